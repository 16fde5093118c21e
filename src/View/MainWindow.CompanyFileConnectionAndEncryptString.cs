/*
 * Connects to the QuickBooks company file that is currently open, sends one qbXML message holding
 * a preferences query and a company query, and turns the reply into saved label values, UI
 * check-box states and a returned status string. Failures come back as message text rather than
 * exceptions, so callers compare the returned text with "Company file connected" to detect
 * success. The out dictionary reports inventory feature flags to the caller. The two static
 * helpers gather QBW32 process IDs into ModGlobal lists: GetExistingPort takes a snapshot, and
 * GetRunningPort adds IDs missing from that snapshot, so it relies on GetExistingPort having run
 * first. EncryptString only Base64-encodes ASCII bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Hardcodet.Wpf.TaskbarNotification;
using System.Xml;
using Counting_Inventory_Moblie_Connector.View;
using Counting_Inventory_Moblie_Connector.Class;
using System.Security.Cryptography;
using Interop.QBFC13;
using System.Net.NetworkInformation;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns a status message instead of throwing. MultiSite always holds "MultiSite"=false;
        /// "Multi" and "Bin" are added only when the reply contains IsMultiLocationInventoryEnabled
        /// or IsRSBEnabled. For example, a reply with multi-location on and no IsRSBEnabled gives
        /// {MultiSite:false, Multi:true}.
        /// </summary>
        public string ConnectQuickBooksCompanyFile(out Dictionary<string, bool> MultiSite)
        {
            // The out parameter is assigned before the try so every return path, including the
            // catch, satisfies the out rule and hands back a dictionary containing the default
            // key.
            Dictionary<string, bool> ItemAndInventory = new Dictionary<string, bool>();
            ItemAndInventory.Add("MultiSite", false);
            MultiSite = ItemAndInventory;
            // Create the XML document
            try
            {
                // Create the XML document
                XmlDocument doc = new XmlDocument();
                // The declaration must come before the processing instruction and root element,
                // because XmlDocument rejects a declaration placed later in the document.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
                // The qbxml processing instruction tells QuickBooks which qbXML version to parse
                // the request against; both queries below must be valid in that version.
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                XmlElement qbXML = doc.CreateElement("QBXML");
                doc.AppendChild(qbXML);
                XmlElement qbXMLMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbXMLMsgsRq);
                // stopOnError makes QuickBooks skip the remaining request after the first one
                // fails, so a failing preferences query also suppresses the company query.
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");


                XmlElement PreferencesQueryRq = doc.CreateElement("PreferencesQueryRq");
                qbXMLMsgsRq.AppendChild(PreferencesQueryRq);
                // Request IDs tag each response, but the reply is read below by element name, so
                // these values are not matched against anything.
                PreferencesQueryRq.SetAttribute("requestID", "0");

                XmlElement CompanyQueryRq = doc.CreateElement("CompanyQueryRq");
                qbXMLMsgsRq.AppendChild(CompanyQueryRq);
                CompanyQueryRq.SetAttribute("requestID", "1");

                // OuterXml serialises the whole document, declaration and processing instruction
                // included, into the string sent to QuickBooks.
                string InputXML = doc.OuterXml;

                // Connect to QuickBooks and begin a session
                Interop.QBXMLRP2.RequestProcessor2 rp = null;
                // ticket and response are declared outside the inner try so the finally block and
                // the parsing below can still reach them.
                string ticket = null;
                string response = null;
                try
                {
                    rp = new Interop.QBXMLRP2.RequestProcessor2();
                    // The empty first argument is the application ID; the second is the
                    // application name QuickBooks shows when asking the administrator to authorise
                    // access.
                    rp.OpenConnection("", "Count Inventory");
                    // An empty path targets whichever company file is open, and
                    // qbFileOpenDoNotCare accepts it in either single- or multi-user mode.
                    ticket = rp.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                    // The reply is a qbXML string; a QuickBooks-side error inside it surfaces as a
                    // status code in the XML, not as an exception.
                    response = rp.ProcessRequest(ticket, InputXML);
                }
                catch (COMException ex)
                {
                    // COM failures from connecting, beginning the session or processing are
                    // returned as their message text; the finally block still runs before the
                    // method returns.
                    return ex.Message;
                }
                finally
                {
                    // The session is ended before the connection is closed. ticket is only
                    // non-null after rp was created and BeginSession succeeded.
                    if (ticket != null) rp.EndSession(ticket);
                    if (rp != null) rp.CloseConnection();
                }

                // Parse the response XML string into an XmlDocument
                if (response != null)
                {
                    XmlDocument responseXmlDoc = new XmlDocument();
                    // A malformed reply makes LoadXml throw XmlException, which the outer catch
                    // turns into its message.
                    responseXmlDoc.LoadXml(response);

                   
                        // GetElementsByTagName searches the whole tree, so these Ret elements are
                        // found regardless of how deeply the response nests them.
                        XmlNodeList PreferenceRet = responseXmlDoc.GetElementsByTagName("PreferencesRet");
                        XmlNodeList CompanyQueryRet = responseXmlDoc.GetElementsByTagName("CompanyRet");
       
                        // GetElementsByTagName returns an empty list rather than null, so the
                        // Count test is what skips replies without a company.
                        if (CompanyQueryRet != null && CompanyQueryRet.Count > 0)
                        {
                            // Loop through the returned companies
                            foreach (XmlElement company in CompanyQueryRet)
                            {
                                // Each child is cast to XmlElement by foreach; a comment or text
                                // node here would throw InvalidCastException and end up in the
                                // outer catch.
                                foreach (XmlElement companyField in company.ChildNodes)
                                {
                                    if (companyField.Name == "CompanyName")
                                    {
                                        // Every CompanyName child found is passed in turn to
                                        // SaveLabelFile under the same "CompanyName" key.
                                        clsGeneral.SaveLabelFile(companyField.InnerText, "CompanyName");
                                    }
                                }
                            }
                        }

                        if (PreferenceRet.Count > 0)
                        {
                            foreach (XmlElement preferences in PreferenceRet)
                            {
                                foreach (XmlElement Companyrec in preferences.ChildNodes)
                                {
                                    switch (Companyrec.Name)
                                    {
                                        // Only AutomaticLoginUserName is read from the
                                        // access-rights block, and it becomes the global
                                        // ModGlobal.APPUser.
                                        case "CurrentAppAccessRights":

                                            {
                                                foreach (XmlElement userLogin in Companyrec.ChildNodes)
                                                {
                                                    if (userLogin.Name == "AutomaticLoginUserName")
                                                    {
                                                        ModGlobal.APPUser = userLogin.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        case "MultiLocationInventoryPreferences":
                                            {
                                                foreach (XmlElement useredition in Companyrec.ChildNodes)
                                                {
                                                    if (useredition.Name == "IsMultiLocationInventoryEnabled")
                                                    {
                                                        // Convert.ToBoolean accepts "true" or "false" in any
                                                        // case; other text throws FormatException. If a
                                                        // second preferences block repeated this element,
                                                        // Add would throw ArgumentException for the existing
                                                        // key; both reach the outer catch.
                                                        ItemAndInventory.Add("Multi", Convert.ToBoolean(useredition.InnerText));
                                                        MultiSite = ItemAndInventory;
                                                    }
                                                }
                                                break;
                                            }

                                        case "ItemsAndInventoryPreferences":
                                            {
                                                foreach (XmlElement useredition in Companyrec.ChildNodes)
                                                {
                                                    if (useredition.Name == "IsRSBEnabled")
                                                    {
                                                        ItemAndInventory.Add("Bin", Convert.ToBoolean(useredition.InnerText));
                                                        MultiSite = ItemAndInventory;
                                                    }
                                                }
                                                break;
                                            }

                                    }
                                }
                            }
                        }

                        // This second pass over the same preferences runs only when the
                        // ConnectStatus setting is exactly "0", and it updates both the check
                        // boxes and the saved labels.
                        if (GetConfigSettings("ConnectStatus") == "0")
                        {
                            // Set when IsBarcodeEnabled is seen and read later by the
                            // multi-location branch, so its effect depends on
                            // ItemsAndInventoryPreferences coming before
                            // MultiLocationInventoryPreferences among the preference children.
                            Boolean Advanceinvsettings = false;
                            if (PreferenceRet.Count > 0)
                            {
                                foreach (XmlElement preferences in PreferenceRet)
                                {
                                    foreach (XmlElement Companyrec in preferences.ChildNodes)
                                    {
                                        switch (Companyrec.Name)
                                        {
                                            case "ItemsAndInventoryPreferences":
                                                {
                                                    foreach (XmlElement itemsinv in Companyrec.ChildNodes)
                                                    {
                                                        switch (itemsinv.Name)
                                                        {
                                                            case "IsRSBEnabled":
                                                                {
                                                                    // Unlike Convert.ToBoolean above, this comparison is
                                                                    // exact and case-sensitive; any text other than
                                                                    // "true" saves "0".
                                                                    if (itemsinv.InnerText == "true")
                                                                    {
                                                                        BinEnabled.IsChecked = true;
                                                                        clsGeneral.SaveLabelFile("1", "BinEnabled");
                                                                    }
                                                                    else
                                                                    {
                                                                        BinEnabled.IsChecked = false;
                                                                        clsGeneral.SaveLabelFile("0", "BinEnabled");
                                                                    }
                                                                    break;
                                                                }
                                                            case "IsTrackingSerialOrLotNumber":
                                                                {
                                                                    // LotsEnabled stores a three-way code: "2" for
                                                                    // serial numbers, "1" for lot numbers and "0" for
                                                                    // anything else, while the check box only shows on
                                                                    // or off.
                                                                    if (itemsinv.InnerText == "SerialNumber")
                                                                    {
                                                                        LotsEnabled.IsChecked = true;
                                                                        clsGeneral.SaveLabelFile("2", "LotsEnabled");
                                                                    }
                                                                    else if (itemsinv.InnerText == "LotNumber")
                                                                    {
                                                                        LotsEnabled.IsChecked = true;
                                                                        clsGeneral.SaveLabelFile("1", "LotsEnabled");
                                                                    }
                                                                    else
                                                                    {
                                                                        LotsEnabled.IsChecked = false;
                                                                        clsGeneral.SaveLabelFile("0", "LotsEnabled");
                                                                    }
                                                                    break;
                                                                }
                                                            case "IsBarcodeEnabled":
                                                                {
                                                                    // The mere presence of IsBarcodeEnabled, whatever
                                                                    // its value, marks advanced inventory as on; its
                                                                    // value only decides the barcode setting.
                                                                    Advanceinvsettings = true;
                                                                    clsGeneral.SaveLabelFile("1", "AdvancedSettings");
                                                                    AdvancedInventory.IsChecked = true;
                                                                    if (itemsinv.InnerText == "true")
                                                                    {
                                                                        Barcodesenabled.IsChecked = true;
                                                                        clsGeneral.SaveLabelFile("1", "Barcodesenabled");
                                                                    }
                                                                    else 
                                                                    {
                                                                        Barcodesenabled.IsChecked = false;
                                                                        clsGeneral.SaveLabelFile("0", "Barcodesenabled");
                                                                    }
                                                                    break;
                                                                }
                                                            case "IsInventoryExpirationDateEnabled":
                                                                {
                                                                    if (itemsinv.InnerText == "true")
                                                                    {
                                                                        ExpirationDatesenabled.IsChecked = true;
                                                                        clsGeneral.SaveLabelFile("1", "ExpirationDatesenabled");
                                                                    }
                                                                    else
                                                                    {
                                                                        ExpirationDatesenabled.IsChecked = false;
                                                                        clsGeneral.SaveLabelFile("0", "ExpirationDatesenabled");
                                                                    }
                                                                    break;

                                                                }
                                                            default:
                                                                break;
                                                        }
                                                    }
                                                    break;
                                                }

                                            case "MultiLocationInventoryPreferences":
                                                {
                                                    foreach (XmlElement multisite in Companyrec.ChildNodes)
                                                    {
                                                        if (multisite.Name == "IsMultiLocationInventoryEnabled")
                                                        {
                                                            // Three outcomes: multi-location on checks both
                                                            // boxes; off but barcode element seen keeps advanced
                                                            // inventory on with multi-site off; otherwise both
                                                            // are cleared and "0" is saved.
                                                            if (multisite.InnerText == "true")
                                                            {

                                                                AdvancedInventory.IsChecked = true;
                                                                Multiplesitesenabled.IsChecked = true;
                                                                clsGeneral.SaveLabelFile("1", "AdvancedInventory1");
                                                            }
                                                            else if(Advanceinvsettings)
                                                            {
                                                                AdvancedInventory.IsChecked = true;
                                                                Multiplesitesenabled.IsChecked = false;
                                                                clsGeneral.SaveLabelFile("1", "AdvancedInventory1");
                                                                clsGeneral.SaveLabelFile("1", "AdvancedSettings");
                                                            }
                                                            else
                                                            {
                                                                AdvancedInventory.IsChecked = false;
                                                                Multiplesitesenabled.IsChecked = false;
                                                                clsGeneral.SaveLabelFile("0", "AdvancedInventory1");
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                        }
                        // Success is reported whenever a reply was parsed, even if it contained no
                        // company or preference elements.
                        return "Company file connected";
                    
                }
                // Reached only when ProcessRequest returned null without throwing, giving callers
                // an empty status.
                return "";
            }
            catch (Exception ex)
            {
                // Known QuickBooks error texts are matched exactly and replaced with user
                // guidance; any wording difference falls through to returning the raw message.
                if (ex.Message == "A QuickBooks company data file is already open and it is different from the one requested or there are multiple company files open.")
                {
                    return "Another company data file is opened, please open your company data file.";
                }
                else if (ex.Message == "This application is unable to log into this QuickBooks company data file automatically. The QuickBooks administrator must grant permission for an automatic login through the Integrated Application preferences.  If such permission was already granted, the administrator must revoke permission, save preferences, then grant the permission again.")
                {
                    return "To continue please open QuickBooks and grant permission for the selected company data";
                }
                else if (ex.Message == "A model dialog box is showing in the QuickBooks user interface. your application cannot access QuickBooks until the user dismisses the dialog box.")
                {
                    // The modal-dialog case returns the same guidance text as the automatic-login
                    // case above.
                    return "To continue please open QuickBooks and grant permission for the selected company data";
                }
                else if (ex.Message == "This application has not accessed this QuickBooks company data file before. The QuickBooks administrator must grant an application permission to access a QuickBooks company data file for the first time.")
                {
                    return "Your permission might be revoked, so please reconnect the QuickBooks again";
                }
                return ex.Message;
            }
        }

        /// <summary>
        /// Method to GET Already Running Ids
        /// </summary>
        public static void GetExistingPort()
        {
            try
            {
                // GetProcesses returns a snapshot of local processes at call time; instances
                // started afterwards are not seen.
                Process[] processes = Process.GetProcesses();
                foreach (Process RunningProcess in processes)
                {
                    // ProcessName carries no ".exe" suffix, and Equals here is an exact,
                    // case-sensitive comparison.
                    if (RunningProcess.ProcessName.Equals("QBW32"))
                    {
                        // IDs are kept as strings, so the ModGlobal lists hold process IDs in
                        // their text form.
                        String strID = RunningProcess.Id.ToString();

                        // The Contains check keeps each ID once in ExistingPorts across repeated
                        // calls.
                        if (!(ModGlobal.ExistingPorts.Contains(strID)))
                        {
                            ModGlobal.ExistingPorts.Add(strID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to GET Already Running Ids
        /// </summary>
        public static void GetRunningPort()
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process RunningProcess in processes)
                {
                    if (RunningProcess.ProcessName.Equals("QBW32"))
                    {
                        String strID = RunningProcess.Id.ToString();

                        // Membership is checked against ExistingPorts, so only QBW32 processes
                        // absent from the earlier snapshot, i.e. started since GetExistingPort
                        // ran, go into RunningPorts.
                        if (!(ModGlobal.ExistingPorts.Contains(strID)))
                        {
                            ModGlobal.RunningPorts.Add(strID);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encodes the string as Base64
        /// </summary>
        /// <param name="plainText">Text to be encoded</param>
        public static string EncryptString(string plainText)
        {
            try
            {
                // Encoding is reversible with no key. Non-ASCII characters become '?' before
                // encoding. Example: "ab" gives bytes 97,98, which encode to "YWI="; a null input
                // makes GetBytes throw ArgumentNullException, which is rethrown.
                return Convert.ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(plainText));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
