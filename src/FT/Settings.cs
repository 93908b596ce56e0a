/*
 * Exposes Web.config appSettings entries as static read-only properties, grouped into three
 * classes. Every getter looks its key up afresh and none keeps state, so no setup or call order is
 * needed.
 */
using System.Configuration;

// The site's settings, each read from the appSettings key of its own name in Web.config.
namespace FT.Constants
{
    public class ConfigManager
    {
        /// <summary>
        /// If a key is missing from appSettings, these string getters return null rather than
        /// throw.
        /// </summary>
        public static string MAIN_PAGE_TITLE { get { return ConfigurationManager.AppSettings["MAIN_PAGE_TITLE"]; } }
        public static string MEMBERSHIP_LINK_TEXT { get { return ConfigurationManager.AppSettings["MEMBERSHIP_LINK_TEXT"]; } }
        public static string TNC_LINK_TEXT { get { return ConfigurationManager.AppSettings["TNC_LINK_TEXT"]; } }
        public static string DISCLAIMER_LINK_TEXT { get { return ConfigurationManager.AppSettings["DISCLAIMER_LINK_TEXT"]; } }
        public static string CONST_STR_CONTACTUS { get { return ConfigurationManager.AppSettings["CONST_STR_CONTACTUS"]; } }
        public static string CONTACTUS_LINK_TEXT { get { return ConfigurationManager.AppSettings["CONTACTUS_LINK_TEXT"]; } }
        /// <summary>
        /// This flag comes back as the raw string, not as a bool like the switches below, so each
        /// caller does its own test.
        /// </summary>
        public static string SHOW_HEADER_ON_ALLIED_PRODUCTS_IBT { get { return ConfigurationManager.AppSettings["SHOW_HEADER_ON_ALLIED_PRODUCTS_IBT"]; } }
        public static string SHOW_HEADERLOGO_ON_ALLIED_PRODUCTS_CTCL { get { return ConfigurationManager.AppSettings["SHOW_HEADERLOGO_ON_ALLIED_PRODUCTS_CTCL"]; } }
        public static string SOCIAL_NETWORKING { get { return ConfigurationManager.AppSettings["SOCIAL_NETWORKING"]; } }
    }

    public class AdminConfigManager
    {
        public static string ECIPHER_TNC_FLAG { get { return ConfigurationManager.AppSettings["ECIPHER_TNC_FLAG"]; } }
    }
}

namespace FT.GenericBL
{
    // Switches: "ON" is true, anything else false.
    public class GenericConfigManager
    {
        /// <summary>
        /// The test is exact and case-sensitive: "on", " ON" or a missing key (null) all give
        /// false.
        /// </summary>
        public static bool TRADING_ACTIVE_STATUS { get { return ConfigurationManager.AppSettings["TRADING_ACTIVE_STATUS"] == "ON"; } }
        public static bool EXCEPTION_STACKTRACE_STATUS { get { return ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"] == "ON"; } }
    }
}
