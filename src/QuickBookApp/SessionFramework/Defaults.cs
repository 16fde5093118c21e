using Interop.QBFC13;

namespace QuickBookApp.SessionFramework
{
    static class Defaults
    {
        public const ENConnectionType CONNECTION_TYPE = ENConnectionType.ctLocalQBD;
        public const ENOpenMode SESSION_MODE = ENOpenMode.omDontCare;
        public const ENEdition EDITION = ENEdition.edUS;
        /// <summary>
        /// 102400 bytes is 100 x 1024.
        /// </summary>
        public const int MAX_LOG_FILESIZE = 102400;             // 100kByte
        /// <summary>
        /// 51200 bytes is 50 x 1024, half of MAX_LOG_FILESIZE.
        /// </summary>
        public const int DEFAULT_LOG_FILESIZE = 51200;          // 50kByte
        public const ENLogLevel DEFAULT_LOG_LEVEL = ENLogLevel.CRITICAL;

        // Internal Settings - you should NEVER change these.
        public const string APPID = "";
        /// <summary>
        /// Unlike the const values above, these static fields can be reassigned at runtime.
        /// </summary>
        public static string QBFILE = "";
        public static string PRODUCT_VERSION = "";
        public static string APPNAME = "Count Inventory";

        public static readonly System.Guid SUBSCRIBER_ID = new System.Guid("908d6d36-72e4-4cb0-a8ef-e9d5158ec3b5");
        // never change this! this will be used to find our saved session in the registry
        public const string REG_KEY = "Software\\SELLETIA\\RKNEW1";
    }
}
