/*
 * Process-wide static state shared by the connector: clsget writes the company file path, the
 * auto-login user, the QBW32 process id lists and, after a successful connect, the shared session
 * manager; APPNAME is sent when opening QuickBooks connections.
 */
using Nancy;
using System.Collections.Generic;

namespace Counting_Inventory_Moblie_Connector
{
    public class ModGlobal
    {
        public ModGlobal()
        {
        }
        public static string formpermission = "NNNNN";
        public static string QBFILE = "";
        public static string ConnectID = "";
        public static string APPNAME = "Count Inventory Moblie Connector";
        public static string APPUser = "";
        public static bool IsAutoLogin = false;
        public static List<string> RunningPorts = new List<string>();
        public static List<string> ExistingPorts = new List<string>();
        public static Interop.QBFC13.QBSessionManager sessionManager = null;

    }
}
