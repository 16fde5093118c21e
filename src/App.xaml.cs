/*
 * Picks the first window from values stored in the executable's own config file. With no SecretId
 * stored, or when the server's tray session for the stored user name differs from the stored
 * SessionReference, the login page opens; when they match, the main window starts hidden.
 * GetConfigSettings reads each of those values and returns an empty string for a missing key or
 * any load failure.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.LicenseService;
using Counting_Inventory_Moblie_Connector.View;
using System;
using System.Windows;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private const string MutexName = "CountInventory";
        protected override void OnStartup(StartupEventArgs e)
        {
            Global.ClientId = GetConfigSettings("SecretId");

            if (!string.IsNullOrWhiteSpace(Global.ClientId))
            {
                ClsCommon.SessionReference = Convert.ToInt32(GetConfigSettings("SessionReference"));
                ClsCommon.LoginMailID = GetConfigSettings("UserName");
                InventoryService ObjClsService = new InventoryService();
                string strSessionid = ObjClsService.GetTraySessionStateinv(ClsCommon.LoginMailID.Trim());
                if (string.IsNullOrWhiteSpace(strSessionid))
                {
                    LoginPage obj = new LoginPage();
                    obj.Show();
                }
                else
                {
                    // Both values are compared as integers. On a mismatch, SaveLabelFile is called
                    // with an empty value for the SecretId label before the login page opens.
                    if (Convert.ToInt32(strSessionid) != ClsCommon.SessionReference)
                    {
                        clsGeneral.SaveLabelFile("", "SecretId");
                        LoginPage obj = new LoginPage();
                        obj.Show();
                    }
                    else
                    {
                        MainWindow objClsStockAdd = new MainWindow(false);
                        objClsStockAdd.Show();
                        // Show followed by Hide creates the window and then keeps it running
                        // without being visible.
                        objClsStockAdd.Hide();
                    }
                }
            }
            else
            {
                LoginPage obj = new LoginPage();
                obj.Show();
            }
        }
        public string GetConfigSettings(string strLabel)
        {
            try
            {
                XmlDocument objDoc = new XmlDocument();
                // The path is the executing assembly's location plus ".config", so App.exe reads
                // App.exe.config.
                System.IO.FileInfo filename = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location + ".config");
                objDoc.Load(filename.FullName);
                XmlNode objNode = null;
                XmlNode objConfiguration = objDoc.SelectSingleNode("configuration/appSettings");
                string sReturnval = string.Empty;
                // The first add node whose key equals strLabel wins. A missing appSettings
                // section, or an add node without a key attribute, reaches the catch and yields an
                // empty string.
                foreach (XmlNode objNode_loopVariable in objConfiguration)
                {
                    objNode = objNode_loopVariable;
                    if (objNode.Name == "add" && objNode.Attributes.GetNamedItem("key").Value == strLabel)
                    {
                        sReturnval = objNode.Attributes.GetNamedItem("value").Value;
                        break;
                    }
                }
                return sReturnval;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
