using System;

namespace FT.TradingBL
{
    // The signed-in user, kept in the ASP.NET session.
    [Serializable]
    public class User
    {
        // A Dictionary<string, string> of the product ids allowed, or an int.
        public object ProductsAllowed;
        public DateTime DateLastLogin;
        public string UserId;
        public string GroupId;
        public string UserName;
        public bool LoginThroughOdin;
    }
}
