/*
 * Builds the header, footer and navigation of a page that hosts allied products, choosing what to
 * show from query-string values, session values, the logged-in user and configuration switches.
 * Page_Load runs on every request. It sets device flags, the title and header/footer display each
 * time, and on first load only (not postback) fills the page's public string fields, restricts
 * DIET menus by product rights, sets the logout link, and toggles navigation, header and logo by
 * product. LoadFooterDiv supplies footer HTML from a file and caches it for twenty minutes under a
 * key the caller gives. Exceptions in Page_Load are logged and swallowed, so the page renders with
 * whatever was set before the failure.
 */
using System;
using FT.TradingBL;
using FT.GenericBL;
using FT.Constants;
using System.Web;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using FT;
using System.Threading;

public partial class NetNetAllied : FT.BasePage
{
 
    public string strUserId = string.Empty;
    public string strGroupId = string.Empty;
    public string strMenuId = string.Empty;
    public string strSubMenuId = string.Empty;
    /// <summary>
    /// Upper limit for the shown user name: a 20-character name is cut to its first 15 characters
    /// in strDisplayName, while strHoverName keeps all 20.
    /// </summary>
    public int iUserNameChars = 15;
    public string strLastLoginTime = string.Empty;
    public string strDisplayName = string.Empty;
    public string strHoverName = string.Empty;
    public string strMembership = string.Empty;
    public string strTnC = string.Empty;
    public string strDisclaimer = string.Empty;
    public string strCipherDisc = string.Empty;
    public string strFromSL = string.Empty;
    public string strFromHTML5 = string.Empty;
    protected string strCSS = string.Empty;
    protected User objUser;
    public string strFromProduct = string.Empty;

    /// <summary>
    /// Set to true either when the user logged in through Odin while trading is active, or when the
    /// product is SSO; in both cases the logout link becomes "Close" with the 'Y' argument.
    /// </summary>
    public bool bLoginThroughOdin = false;
    
    public bool bTabletRequest = false;

    public bool bMobileRequest = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // These device flags and the stylesheet are set on every request, postbacks included,
            // unlike most fields, which only the first-load branch assigns.
            strCSS  = Utility.IncludeCSS("NetNet");
            bMobileRequest = Utility.IsMobileDevice();
            bTabletRequest = Utility.IsTabletDevice();

            this.Page.Title = "Net.Net " + ConfigManager.MAIN_PAGE_TITLE;
            bool hasDiet = false; bool hasTWS = false;

            // MenuId is read here, before the IsPostBack check, so that the DIET product check
            // further down can see it.
            if (Request.QueryString["MenuId"] != null)
            {
                strMenuId = Convert.ToString(Request.QueryString["MenuId"]);
            }

            if (Request.QueryString["FromHTML5"] != null)
            {
                strFromHTML5 = Convert.ToString(Request.QueryString["FromHTML5"]);
            }
            // With FromSL present, both footer and header menu are hidden. Without it, a tablet
            // hides only the header menu and leaves the footer style untouched. Any other device
            // shows both.
            if (Request.QueryString["FromSL"] != null)
            {
                strFromSL = Convert.ToString(Request.QueryString["FromSL"]);
                newFooter.Style.Add("display", "none");
                dvHeaderMenu.Style.Add("display", "none");
            }
            else if (!bTabletRequest)
            {
                newFooter.Style.Add("display", "");
                dvHeaderMenu.Style.Add("display", "");
            }
            else
            {
                dvHeaderMenu.Style.Add("display", "none");
            }

            if (!Page.IsPostBack)
            {
                // The default stylesheet is chosen first; it is replaced only when the session
                // product is WMS, compared without regard to case.
                hidCSSFileName.Value = CSSFolder + "styles.css";

                if (SessionManager.GetSessionObject("Product") != null && Convert.ToString(SessionManager.GetSessionObject("Product")).ToUpper() == "WMS")
                {
                    hidCSSFileName.Value = CSSFolder + "stylesapi.css";
                }
                              
                strCipherDisc = AdminConfigManager.ECIPHER_TNC_FLAG;

                //Check for DIET and DIET MwT
                if (Convert.ToString(SessionManager.GetSessionObject("Product")).ToUpper() == "DIET")
                {
                    dvHeaderMenu.Style.Add("display", "none");
                    object objCont = SessionManager.GetLoggedinUser.ProductsAllowed;

                    // When ProductsAllowed holds an int, the menu checks below are skipped
                    // entirely and no transfer happens; otherwise it is treated as a dictionary
                    // keyed by product id.
                    if (objCont.GetType() != typeof(int))
                    {
                        System.Collections.Generic.Dictionary<string, string> objProducts =
                            (System.Collections.Generic.Dictionary<string, string>)objCont;

                        //DIET
                        if (strMenuId == "201")
                        {
                            // Menu 201 requires product key "3" and menu 101 requires key "2". A
                            // user without the key is sent to Message.aspx by Server.Transfer,
                            // which ends this page's own processing.
                            if (objProducts.ContainsKey("3"))
                            {
                                hasDiet = true;
                            }
                            if (!hasDiet)
                            {
                                Server.Transfer("~/./Message.aspx?DietProductId=3", false);
                            }
                        }

                        //DIET MwT
                        if (strMenuId == "101")
                        {
                            if (objProducts.ContainsKey("2"))
                            {
                                hasTWS = true;
                            }
                            if (!hasTWS)
                            {
                                Server.Transfer("~/./Message.aspx?DietProductId=2", false);
                            }
                        }
                    }
                }

                // Read again from the session for the name, ids and last login time that follow.
                objUser = SessionManager.GetLoggedinUser;

                // Formats as the abbreviated month name, two-digit day, four-digit year and
                // 12-hour time with an AM/PM marker.
                strLastLoginTime = objUser.DateLastLogin.ToString("MMM dd yyyy hh:mm:ss tt");
                strUserId = objUser.UserId;
                strGroupId = objUser.GroupId;
                if (objUser.UserName.Length > iUserNameChars)
                {
                    strDisplayName = objUser.UserName.Substring(0, iUserNameChars);
                }
                else
                {
                    strDisplayName = objUser.UserName;
                }

                strHoverName = objUser.UserName;
                strMembership = ConfigManager.MEMBERSHIP_LINK_TEXT;
                strTnC = ConfigManager.TNC_LINK_TEXT;
                strDisclaimer = ConfigManager.DISCLAIMER_LINK_TEXT;

                // The contact-us block appears only when the switch is exactly "ON"; any other
                // value hides it.
                if (ConfigManager.CONST_STR_CONTACTUS == "ON")
                {
                    CustAreaContactUs.Style.Add("display", "");
                    lblContactUs.Text = ConfigManager.CONTACTUS_LINK_TEXT;
                }
                else
                {
                    CustAreaContactUs.Style.Add("display", "none");
                }

                // On first load this gives the same MenuId as the earlier read; a missing
                // parameter leaves the empty string.
                if (Request.QueryString["MenuId"] != null)
                {
                    strMenuId = Convert.ToString(Request.QueryString["MenuId"]);
                }
                else
                {
                    strMenuId = "";
                }

                if (Request.QueryString["SubMenuId"] != null)
                {
                    strSubMenuId = Convert.ToString(Request.QueryString["SubMenuId"]);
                }
                else
                {
                    strSubMenuId = "";
                }

                string strProduct = "";

                // The session product takes precedence over the query string. A missing query
                // value converts to null, which the next check turns into "" so the ToUpper calls
                // below do not throw.
                if (this.Session["Product"] != null)
                {
                    strProduct = Convert.ToString(this.Session["Product"]);
                }
                else
                {
                    strProduct = Convert.ToString(Request.QueryString["Product"]);
                }

                if (string.IsNullOrEmpty(strProduct))
                {
                    strProduct = "";
                }

                // All three Net.Net HT variants (desktop, tablet, mobile) map to the single value
                // NETNETHT.
                if (strProduct.ToUpper() == "NET.NET HT" || strProduct.ToUpper() == "NET.NET HT TAB" || strProduct.ToUpper() == "NET.NET HT MOBILE")
                {
                    strFromProduct = "NETNETHT";
                }

                // The text is localised through ResourceManager after being set. The
                // DIET/TWS/ADMIN hiding and the SSO override below come later, so they take
                // precedence over this choice.
                if (objUser.LoginThroughOdin && GenericConfigManager.TRADING_ACTIVE_STATUS)
                {
                    bLoginThroughOdin = true;
                    LBLogout.InnerText = "Close";
                    LBLogout.InnerText = ResourceManager.GetCultureSpecificNames(LBLogout.InnerText);
                    LBLogout.Attributes.Add("onclick", "javascript:showAlliedConfirmLogOffMsg('Y');");
                }
                else
                {
                    LBLogout.InnerText = "Logout";
                    LBLogout.InnerText = ResourceManager.GetCultureSpecificNames(LBLogout.InnerText);
                    LBLogout.Attributes.Add("onclick", "javascript:showAlliedConfirmLogOffMsg('N');");
                }

                if (!string.IsNullOrEmpty(strProduct))
                {

                    if (strProduct.ToUpper() == "DIET" || strProduct.ToUpper() == "TWS" || strProduct.ToUpper() == "ADMIN")
                    {
                        LBLogout.Visible = false;
                    }
                }

                // For SSO, "Close" with 'Y' is applied whatever the branch above chose.
                if (!string.IsNullOrEmpty(strProduct) && strProduct.ToUpper() == "SSO")
                {
                    bLoginThroughOdin = true;
                    LBLogout.InnerText = "Close";
                    LBLogout.InnerText = ResourceManager.GetCultureSpecificNames(LBLogout.InnerText);
                    LBLogout.Attributes.Add("onclick", "javascript:showAlliedConfirmLogOffMsg('Y');");
                }
                HtmlGenericControl control = null;

                // The footer is filled only when the page has a CustArea6 control. A hi-IN UI
                // culture reads the Hindi file under its own cache key; every other culture uses
                // the default file.
                if (this.FindControl("CustArea6") != null)
                {
                    if (Thread.CurrentThread.CurrentUICulture.ToString() == "hi-IN")
                    {                      
                        // The cache key removed here is "CustArea6", but LoadFooterDiv reads and
                        // writes each culture's own key, so this removal does not force the footer to be
                        // reloaded.
                        HttpContext.Current.Cache.Remove("CustArea6");
                        control = (HtmlGenericControl)this.FindControl("CustArea6");
                        control.InnerHtml = LoadFooterDiv("./Hindi/Files/CA6.htm", "MainPageFooterHindi");
                    }
                    else
                    {                      
                        HttpContext.Current.Cache.Remove("CustArea6");
                        control = (HtmlGenericControl)this.FindControl("CustArea6");
                        control.InnerHtml = LoadFooterDiv("./Files/CA6.htm", "MainPageFooter");
                    }
                }

              //  Adding code for showing systems sections on the bases of  products
				strProduct = strProduct.ToUpper();
                // The interface value is applied after the navigation choices, so an interface of
                // CNT changes only the header and logo checks below, not topNav or the width.
                string strInterface = Convert.ToString(this.Session["Interface"]).ToUpper();                
                // The menu starts at 300px wide and is widened to 450px for ADMIN, TWS and CNT
                // products. For other products topNav visibility is left as it was.
                dvHeaderMenu.Style.Add("width", "300px");
                if (strProduct == "DIET" || strProduct == "IWIN")
                {
                    topNav.Visible = true;
                    topNavCTCL.Visible = false;
                }
                if (strProduct == "ADMIN" || strProduct == "TWS" || strProduct == "CNT")
                {
                    topNav.Visible = false;
                    topNavCTCL.Visible = true;
                    dvHeaderMenu.Style.Add("width", "450px");
                }
                if (strInterface == "CNT")
                {
                    strProduct = "CNT";
                }          
                // The header is hidden only when this switch is "OFF" and the product is DIET or
                // IWIN; the logo switch below works the same way for ADMIN, TWS and CNT.
                if (ConfigManager.SHOW_HEADER_ON_ALLIED_PRODUCTS_IBT=="OFF")
                {
                    if (strProduct == "DIET" || strProduct == "IWIN")
                    {
                        hdr.Visible = false;
                    } 
                }
                if (ConfigManager.SHOW_HEADERLOGO_ON_ALLIED_PRODUCTS_CTCL == "OFF")
                {
                    if (strProduct == "ADMIN" || strProduct == "TWS" || strProduct=="CNT")
                    {
                        imgLogo.Visible = false;
                    }
                }


            }
            // Code added for Facebook and Linkedin
            if (ConfigManager.SOCIAL_NETWORKING == "ON")
            {
                // Social links are shown or hidden on every request, outside the first-load
                // branch.
                social.Visible = true;
            }
            else
            {
                social.Visible = false;
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so the page still renders with whatever
            // values were set before the failure.
            ErrorLog.WriteLog("NetNetAllied.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Returns the footer HTML for the given file. When CommonMethods.CacheCheck reports no entry,
    /// it reads the file from disk and caches the text; otherwise it returns the cached string. A
    /// missing file or any exception gives "", and nothing is cached, so the next call tries the
    /// file again.
    /// </summary>
    protected string LoadFooterDiv(string strFilePath, string strCacheName)
    {
        StreamReader strmReader = null;
        string result = "";
        try
        {

            if (!CommonMethods.CacheCheck(strCacheName))
            {
                if (File.Exists(HttpContext.Current.Server.MapPath(strFilePath)))
                {
                    string path = HttpContext.Current.Server.MapPath(strFilePath);
                    strmReader = new StreamReader(path);
                    result = strmReader.ReadToEnd();

                    // The entry expires twenty minutes after it is added, with no sliding renewal,
                    // so later file edits appear within that time.
                    HttpContext.Current.Cache.Add(strCacheName, result, null, DateTime.Now.AddMinutes(20),
        System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);

                }
            }
            else
            {

                result = (string)HttpContext.Current.Cache[strCacheName];

            }
        }
        catch
        {
        }
        finally
        {
            // The reader is closed in finally so the file handle is released even when reading or
            // caching throws.
            if (strmReader != null)
            {
                strmReader.Close();
                strmReader.Dispose();
            }

        }
        return result;
    }
   
}
