namespace Counting_Inventory_Moblie_Connector
{
    /// <summary>
    /// The signed-in account, shared by the login page, App and the windows.
    /// </summary>
    public class ClsCommon
    {
        public static string LoginMailID = "";
        public static string LoginPassword = "";
        /// <summary>
        /// The session number the licence service gave this sign-in; a different number from the
        /// service means the account has signed in elsewhere.
        /// </summary>
        public static int SessionReference = 0;
        public static string FileLocation = "";
    }
}
