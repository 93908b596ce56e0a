using System;
using System.IO;
using System.Web;
using FT.TradingBL;

namespace FT
{
    public class BasePage : System.Web.UI.Page
    {
        // Folder of the style sheets.
        public const string CSSFolder = "Styles/";
    }

    public class Utility
    {
        // The style sheet link for strName.
        public static string IncludeCSS(string strName)
        {
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + BasePage.CSSFolder + strName + ".css\" />";
        }

        public static bool IsMobileDevice()
        {
            return !IsTabletDevice() && (HttpContext.Current.Request.Browser.IsMobileDevice || UserAgent().Contains("Mobile"));
        }

        public static bool IsTabletDevice()
        {
            string strAgent = UserAgent();
            return strAgent.Contains("iPad") || strAgent.Contains("Tablet") || (strAgent.Contains("Android") && !strAgent.Contains("Mobile"));
        }

        private static string UserAgent()
        {
            return Convert.ToString(HttpContext.Current.Request.UserAgent);
        }
    }

    public class SessionManager
    {
        // The session key under which sign-in puts the User.
        public const string LOGGEDIN_USER = "LoggedinUser";

        public static object GetSessionObject(string strKey)
        {
            return HttpContext.Current.Session[strKey];
        }

        public static User GetLoggedinUser
        {
            get { return (User)GetSessionObject(LOGGEDIN_USER); }
        }
    }

    public class ResourceManager
    {
        private static readonly System.Resources.ResourceManager objNames = new System.Resources.ResourceManager("Program.FT.Names", typeof(ResourceManager).Assembly);

        // The name in the request's UI culture, or the name itself where none is found.
        public static string GetCultureSpecificNames(string strName)
        {
            return objNames.GetString(strName) ?? strName;
        }
    }

    public class ErrorLog
    {
        // Appends the page, the method and the message, with the stack trace if asked, to App_Data/ErrorLog.txt.
        public static void WriteLog(string strPage, string strMethod, bool bStackTrace, Exception ex)
        {
            string strPath = HttpContext.Current.Server.MapPath("~/App_Data/ErrorLog.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.AppendAllText(strPath, DateTime.Now.ToString("s") + " " + strPage + " " + strMethod + ": " + ex.Message
                + (bStackTrace ? Environment.NewLine + ex.StackTrace : "") + Environment.NewLine);
        }
    }

    public class CommonMethods
    {
        public static bool CacheCheck(string strKey)
        {
            return HttpContext.Current.Cache[strKey] != null;
        }
    }
}
