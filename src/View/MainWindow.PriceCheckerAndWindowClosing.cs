/*
 * Puts the price-checker screen's save path and its QuickBooks lookups into MainWindow, along with
 * the window-closing handler. Saving checks that all three multiplier boxes are filled, then a
 * BackgroundWorker encrypts the values and sends them with the checkbox flag and clientId to the
 * DataConnecter service, while the UI-thread handlers drive progressBar3, lblfooter and the wait
 * cursor. GetInventoryItemPC reads the stored multipliers, sends one qbXML request for inventory
 * and assembly items matching a full name, and builds PCNameList entries from the response. For
 * each entry it calls GetItemBinMultiList, which sends a second request to find that item's sites
 * and bins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using System.Windows.Input;
using System.Windows.Controls;
using Counting_Inventory_Moblie_Connector.Class;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Interop.QBXMLRP2;
using System.ComponentModel;
using System.Windows.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Nancy;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using System.Windows.Controls.Primitives;
using System.Collections.Concurrent;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        //StartupGuide Function to call start up guide from anywhere and close StartupGuide
        public async Task HideStartGuide()
        {
            // Stores "1" under both the StartupStep4 and StartupStep5 labels before the guide is
            // refreshed, so StartUpGuide sees both steps as saved when it runs.
            Counting_Inventory_Moblie_Connector.Class.clsGeneral.SaveLabelFile("1", "StartupStep4");            
            Counting_Inventory_Moblie_Connector.Class.clsGeneral.SaveLabelFile("1", "StartupStep5");            
            // Invoke blocks until StartUpGuide runs on the UI thread, which lets callers on any
            // thread use this method. No await is ever reached, so the returned Task is already
            // complete when the method returns.
            this.Dispatcher.Invoke(() =>
            {
                StartUpGuide("");
            });
        }

        /// <summary>
        /// Starts the save of the three price multipliers and the price-checker flag. The work runs
        /// on a new BackgroundWorker held in the shared worker field, and each click replaces the
        /// worker the field held before.
        /// </summary>
        private void btnSavePriceChecker_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The boxes are checked in the order Designer, Wholesale, Sale, and only the first
                // empty one is reported. Only blank or whitespace input is refused here; the text
                // is not checked as a number.
                if (string.IsNullOrWhiteSpace(txtDesignerPM.Text))
                {
                    System.Windows.MessageBox.Show("Enter the Designer price multiplier", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtWholesalePM.Text))
                {
                    System.Windows.MessageBox.Show("Enter the Wholesale price multiplier", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtSalePM.Text))
                {
                    System.Windows.MessageBox.Show("Enter the Sale price multiplier", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }


                // The wait cursor and a reset, visible progressBar3 are set before the worker
                // starts. PCWorkerCompleted later undoes the cursor and hides the bar.
                this.Dispatcher.Invoke(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    progressBar3.Value = 0;
                    progressBar3.Visibility = Visibility.Visible;
                });

                // The Completed and ProgressChanged handlers are attached before RunWorkerAsync.
                // Because the worker starts from this UI event handler, those two events run on
                // the UI thread.
                worker = new BackgroundWorker();
                worker.RunWorkerCompleted += PC_RunWorkerCompleted;
                worker.DoWork += PC_DoWork;
                worker.ProgressChanged += PC_ProgressChanged;
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Called once the DoWork handler has returned, whether or not the save succeeded.
        /// </summary>
        private void PC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PCWorkerCompleted();
        }
        /// <summary>
        /// Hides the bar, clears any cursor override and empties the footer text that
        /// PCProgressChanged wrote.
        /// </summary>
        private void PCWorkerCompleted()
        {
            progressBar3.Visibility = Visibility.Hidden;
            System.Windows.Input.Mouse.OverrideCursor = null;
            lblfooter.Text = "";
        }
        /// <summary>
        /// Runs on the worker thread, but the control reads and the service call are marshalled to
        /// the UI thread through Dispatcher.Invoke, so this thread mostly just waits on them.
        /// </summary>
        private void PC_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                progressBar3.Value = 50;
            });
            // The sender is the BackgroundWorker that raised DoWork, and it is used below to
            // report progress.
            BackgroundWorker Bworker = sender as BackgroundWorker;

            // The checkbox maps to 1 when IsChecked is true. Both false and null (indeterminate)
            // leave it at 0.
            int PcCheck = 0;
            DataConnecter service = new DataConnecter();
            // Reports progress with a percent of 0, so PCProgressChanged adds nothing to the bar
            // and only shows the footer text. Example: the bar was set to 50 just above, and 50 +
            // 0 leaves it at 50. The message appears before the service has answered.
            Bworker.ReportProgress(0, "Saved Successfully...");
            string result = "";
            // result is captured by the lambda and set inside it. Invoke is synchronous, so result
            // holds the service reply by the time it is tested below.
            this.Dispatcher.Invoke(() =>
            {
                if (PcCheckBox.IsChecked == true)
                {
                    PcCheck = 1;
                }
                // Each multiplier is passed through EncryptString before it is sent, and
                // GetInventoryItemPC passes the reply of GetPriceCheckerSettings through
                // DecryptString when reading them back.
                string Designer = EncryptString(txtDesignerPM.Text.ToString());
                string Wholesale = EncryptString(txtWholesalePM.Text.ToString());
                string Sale = EncryptString(txtSalePM.Text.ToString());
                // The service is expected to return the string "1" on success. Any other reply,
                // including an empty string, is treated as a failure below.
                result = service.SetPriceCheckerSettings(clientId, Designer, Wholesale, Sale, PcCheck);
            });

            // The cursor override is cleared on the UI thread in both branches before the message
            // box opens, so the box is not shown under a wait cursor.
            if (result == "1")
            {
                this.Dispatcher.Invoke(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                });
                System.Windows.MessageBox.Show("Saved Successfully.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                this.Dispatcher.Invoke(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                });
                System.Windows.MessageBox.Show("Something went wrong, Please try again later.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }
        /// <summary>
        /// The UserState cast works because PC_DoWork reports a string as its state.
        /// </summary>
        private void PC_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PCProgressChanged(e.ProgressPercentage, (string)e.UserState);
        }
        /// <summary>
        /// Adds percent to the current bar value instead of setting it, so each report moves the
        /// bar forward from where it stands.
        /// </summary>
        private void PCProgressChanged(int percent, string ProgressStatus)
        {
            progressBar3.Value += percent;
            lblfooter.Text = ProgressStatus;
            progressBar3.Visibility = Visibility.Visible;
            lblfooter.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns PCNameList entries for the inventory and assembly items whose full name matches
        /// ItemName. Each entry gets the stored price multipliers, the supplied image string and
        /// its site and bin lists. Errors in the qbXML exchange or in parsing are caught, and the
        /// method returns whatever entries were built up to that point, possibly none.
        /// </summary>
        public List<PCNameList> GetInventoryItemPC(string ItemName, string ItemImageString)
        {

            // These "1" values are the defaults kept when the service returns no settings rows.
            var designerPM = "1";
            var wholeSalePM = "1";
            var salePM = "1";
            DataConnecter service = new DataConnecter();
            // This call runs outside any try block, so a failure in the service call, in
            // decryption or in deserialization reaches the caller instead of giving back an empty
            // list.
            List<PCSettingsList> priceCheckerSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PCSettingsList>>(DecryptString(service.GetPriceCheckerSettings(clientId)));
            // Only the first settings row is used. Any further rows are ignored.
            if (priceCheckerSettings.Count > 0)
            {
                designerPM = priceCheckerSettings[0].designerPriceMultiplier;
                wholeSalePM = priceCheckerSettings[0].wholesalePriceMultiplier;
                salePM = priceCheckerSettings[0].salePriceMultiplier;
            }
            // Chooses a branch by the QBConnectiontype config value "0". The else branch builds
            // and sends the same request and parses it the same way.
            if (GetConfigSettings("QBConnectiontype") == "0")
            {
                // The list is declared outside the try blocks so that both catch paths can return
                // it.
                List<PCNameList> itemNameList = new List<PCNameList>();
                try
                {
                    XmlDocument docRequest = new XmlDocument();
                    // The XML declaration and the qbxml processing instruction, which names qbXML
                    // version 13.0, must come before the QBXML root element. That is why they are
                    // appended to the document first.
                    docRequest.AppendChild(docRequest.CreateXmlDeclaration("1.0", null, null));
                    docRequest.AppendChild(docRequest.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                    XmlElement qbXML = docRequest.CreateElement("QBXML");
                    docRequest.AppendChild(qbXML);

                    XmlElement qbXMLMsgsRq = docRequest.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);
                    // With stopOnError, QuickBooks does not process the second query if the first
                    // one fails, so no assembly results come back in that case.
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    XmlElement ItemInventoryQueryRq = docRequest.CreateElement("ItemInventoryQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
                    // requestID 0 marks the inventory query and requestID 1 marks the assembly
                    // query. The parser below does not use these IDs; it finds the results by
                    // their Ret tag names instead.
                    ItemInventoryQueryRq.SetAttribute("requestID", "0");

                    XmlElement FullName = docRequest.CreateElement("FullName");
                    FullName.InnerText = ItemName;
                    ItemInventoryQueryRq.AppendChild(FullName);

                    // An OwnerID of 0 asks QuickBooks to include the item's public custom fields
                    // as DataExtRet elements, which is where the width and length read below come
                    // from.
                    XmlElement OwnerID = docRequest.CreateElement("OwnerID");
                    OwnerID.InnerText = "0";
                    ItemInventoryQueryRq.AppendChild(OwnerID);

                    // The assembly query uses the same FullName and OwnerID filters, so one round
                    // trip covers both kinds of item.
                    XmlElement ItemInventoryAssemblyQueryRq = docRequest.CreateElement("ItemInventoryAssemblyQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryAssemblyQueryRq);
                    ItemInventoryAssemblyQueryRq.SetAttribute("requestID", "1");

                    XmlElement FullName2 = docRequest.CreateElement("FullName");
                    FullName2.InnerText = ItemName;
                    ItemInventoryAssemblyQueryRq.AppendChild(FullName2);

                    XmlElement OwnerID2 = docRequest.CreateElement("OwnerID");
                    OwnerID2.InnerText = "0";
                    ItemInventoryAssemblyQueryRq.AppendChild(OwnerID2);


                    // The whole request is serialized here, before any connection is opened.
                    String inputXML = docRequest.OuterXml;
                    // Create the session manager object
                    RequestProcessor2 rp = null;
                    // ticket and rp start as null so the finally block can tell how far the
                    // connection got before anything failed.
                    string ticket = null;
                    String resp = null;
                    try
                    {
                        // Opens a connection under the application name "Count Inventory" and
                        // starts a session with qbFileOpenDoNotCare, which uses whatever company
                        // file is open. An empty file path means the file currently open in
                        // QuickBooks.
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                        // A COMException from any of these calls is swallowed and resp stays null.
                        // LoadXml then throws in the parsing try, and that catch returns the list,
                        // which is still empty at that point.
                        resp = rp.ProcessRequest(ticket, inputXML);
                    }
                    catch (COMException ex)
                    {
                    }
                    finally
                    {
                        // The session is ended only if a ticket was obtained, and the connection
                        // is closed whenever the processor object was created. This order, session
                        // first and then connection, holds even when ProcessRequest failed.
                        if (ticket != null)
                        {
                            rp.EndSession(ticket);
                        }
                        if (rp != null)
                        {
                            rp.CloseConnection();
                        }
                    }
                    try
                    {
                        XmlDocument ItemInventoryQueryRsXMLDoc = new XmlDocument();
                        // Parses the raw response text; a malformed or null response jumps to the
                        // catch below.
                        ItemInventoryQueryRsXMLDoc.LoadXml(resp);
                        // GetElementsByTagName searches the whole response, so inventory and
                        // assembly results are told apart by tag name alone.
                        XmlNodeList ItemInventoryltList = ItemInventoryQueryRsXMLDoc.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList ItemInventoryAssemblyltList = ItemInventoryQueryRsXMLDoc.GetElementsByTagName("ItemInventoryAssemblyRet");

                        // The Count check skips this loop when QuickBooks found no inventory item
                        // by that name.
                        if (ItemInventoryltList != null && ItemInventoryltList.Count > 0)
                        {
                            PCNameList Itemlist = new PCNameList();
                            foreach (XmlElement ItemInv in ItemInventoryltList)
                            {

                                string DataExt = "";
                                string DataExtValue = "";
                                // Width and length are cleared before each element is read, so an
                                // element that has no such custom field gets empty strings instead
                                // of the values left from the previous element.
                                Itemlist.width = "";
                                Itemlist.length = "";

                                // Only the direct children listed in the switch are copied. Every
                                // other child element falls to the default case and is ignored.
                                foreach (XmlNode CurrentNode in ItemInv.ChildNodes)
                                {
                                    switch (CurrentNode.Name)
                                    {
                                        case "Name":
                                            Itemlist.itemName = CurrentNode.InnerText;
                                            break;
                                        case "ListID":
                                            Itemlist.ItemID = CurrentNode.InnerText;
                                            break;
                                        case "EditSequence":
                                            Itemlist.EditSequence = CurrentNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            // In a qbXML ref, ListID comes first and FullName
                                            // second, so index 1 takes the parent's full name.
                                            Itemlist.parentItemName = CurrentNode.ChildNodes[1].InnerText;
                                            break;
                                        case "SalesPrice":
                                            Itemlist.salesPrice = CurrentNode.InnerText;
                                            break;

                                        case "SalesDesc":
                                            Itemlist.description = CurrentNode.InnerText;
                                            break;
                                        case "DataExtRet":
                                            // Normalizes the custom field's name, which is the
                                            // second child of DataExtRet, so that spacing and case
                                            // do not matter. Example: "Width" and " width " both
                                            // become "WIDTH".
                                            DataExt = CurrentNode.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                            // After RemoveSpecialCharacters, any remaining
                                            // whitespace and slashes are stripped before the
                                            // comparison with "WIDTH" and "LENGTH".
                                            DataExt = Regex.Replace(RemoveSpecialCharacters(DataExt), @"\s+", "").Replace("/", "");
                                            // DataExtValue is the fourth child of DataExtRet,
                                            // after OwnerID, DataExtName and DataExtType. Custom
                                            // fields with other names are read but not stored.
                                            DataExtValue = CurrentNode.ChildNodes[3].InnerText;
                                            if (DataExt == "WIDTH")
                                            {
                                                Itemlist.width = DataExtValue;
                                            }
                                            if (DataExt == "LENGTH")
                                            {
                                                Itemlist.length = DataExtValue;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }

                                // A top-level item is looked up by its own name. A sub-item needs
                                // its full path for the ItemSites filter.
                                if (string.IsNullOrWhiteSpace(Itemlist.parentItemName))
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                else
                                {
                                    // Builds the FullName that QuickBooks uses for sub-items.
                                    // Example: parent "Rugs" and item "R100" give "Rugs:R100".
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.parentItemName + ":" + Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                // The same multipliers from the settings read, or the "1"
                                // defaults, are copied onto every entry.
                                Itemlist.designerPriceMultiplier = designerPM;
                                Itemlist.wholesalePriceMultiplier = wholeSalePM;
                                Itemlist.salePriceMultiplier = salePM;
                                Itemlist.ItemImageString = ItemImageString;
                                itemNameList.Add(Itemlist);
                            }
                        }

                        // Assemblies are handled after inventory items, so any assembly entries
                        // come after the inventory entries in the returned list.
                        if (ItemInventoryAssemblyltList != null && ItemInventoryAssemblyltList.Count > 0)
                        {
                            PCNameList Itemlist = new PCNameList();
                            foreach (XmlElement ItemAssembly in ItemInventoryAssemblyltList)
                            {
                                string DataExt = "";
                                string DataExtValue = "";
                                Itemlist.width = "";
                                Itemlist.length = "";
                                foreach (XmlNode CurrentNode in ItemAssembly.ChildNodes)
                                {
                                    switch (CurrentNode.Name)
                                    {
                                        case "Name":
                                            Itemlist.itemName = CurrentNode.InnerText;
                                            break;
                                        case "ListID":
                                            Itemlist.ItemID = CurrentNode.InnerText;
                                            break;
                                        case "EditSequence":
                                            Itemlist.EditSequence = CurrentNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            Itemlist.parentItemName = CurrentNode.ChildNodes[1].InnerText;
                                            break;
                                        case "SalesPrice":
                                            Itemlist.salesPrice = CurrentNode.InnerText;
                                            break;

                                        case "SalesDesc":
                                            Itemlist.description = CurrentNode.InnerText;
                                            break;
                                        case "DataExtRet":
                                            DataExt = CurrentNode.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                            DataExt = Regex.Replace(RemoveSpecialCharacters(DataExt), @"\s+", "").Replace("/", "");
                                            DataExtValue = CurrentNode.ChildNodes[3].InnerText;
                                            if (DataExt == "WIDTH")
                                            {
                                                Itemlist.width = DataExtValue;
                                            }
                                            if (DataExt == "LENGTH")
                                            {
                                                Itemlist.length = DataExtValue;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }
                                if (string.IsNullOrWhiteSpace(Itemlist.parentItemName))
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                else
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.parentItemName + ":" + Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                Itemlist.designerPriceMultiplier = designerPM;
                                Itemlist.wholesalePriceMultiplier = wholeSalePM;
                                Itemlist.salePriceMultiplier = salePM;
                                Itemlist.ItemImageString = ItemImageString;
                                itemNameList.Add(Itemlist);
                            }
                        }

                    }
                    catch (Exception ex)
                    {

                    }
                    // Reached after a successful parse and also after the inner catch has
                    // swallowed a parsing or lookup error.
                    return itemNameList;
                }
                catch (Exception ex)
                {
                    return itemNameList;
                }
            }
            else
            {
                // This branch runs for every QBConnectiontype value other than "0".
                List<PCNameList> itemNameList = new List<PCNameList>();
                try
                {
                    XmlDocument docRequest = new XmlDocument();
                    docRequest.AppendChild(docRequest.CreateXmlDeclaration("1.0", null, null));
                    docRequest.AppendChild(docRequest.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                    XmlElement qbXML = docRequest.CreateElement("QBXML");
                    docRequest.AppendChild(qbXML);

                    XmlElement qbXMLMsgsRq = docRequest.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    XmlElement ItemInventoryQueryRq = docRequest.CreateElement("ItemInventoryQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
                    ItemInventoryQueryRq.SetAttribute("requestID", "0");

                    XmlElement FullName = docRequest.CreateElement("FullName");
                    FullName.InnerText = ItemName;
                    ItemInventoryQueryRq.AppendChild(FullName);

                    XmlElement OwnerID = docRequest.CreateElement("OwnerID");
                    OwnerID.InnerText = "0";
                    ItemInventoryQueryRq.AppendChild(OwnerID);

                    XmlElement ItemInventoryAssemblyQueryRq = docRequest.CreateElement("ItemInventoryAssemblyQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryAssemblyQueryRq);
                    ItemInventoryAssemblyQueryRq.SetAttribute("requestID", "1");

                    XmlElement FullName2 = docRequest.CreateElement("FullName");
                    FullName2.InnerText = ItemName;
                    ItemInventoryAssemblyQueryRq.AppendChild(FullName2);

                    XmlElement OwnerID2 = docRequest.CreateElement("OwnerID");
                    OwnerID2.InnerText = "0";
                    ItemInventoryAssemblyQueryRq.AppendChild(OwnerID2);


                    String inputXML = docRequest.OuterXml;
                    // Create the session manager object
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    String resp = null;
                    try
                    {
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                        resp = rp.ProcessRequest(ticket, inputXML);
                    }
                    catch (COMException ex)
                    {
                    }
                    finally
                    {
                        if (ticket != null)
                        {
                            rp.EndSession(ticket);
                        }
                        if (rp != null)
                        {
                            rp.CloseConnection();
                        }
                    }
                    try
                    {
                        XmlDocument ItemInventoryQueryRsXMLDoc = new XmlDocument();
                        ItemInventoryQueryRsXMLDoc.LoadXml(resp);
                        XmlNodeList ItemInventoryltList = ItemInventoryQueryRsXMLDoc.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList ItemInventoryAssemblyltList = ItemInventoryQueryRsXMLDoc.GetElementsByTagName("ItemInventoryAssemblyRet");

                        if (ItemInventoryltList != null && ItemInventoryltList.Count > 0)
                        {
                            PCNameList Itemlist = new PCNameList();
                            foreach (XmlElement ItemInv in ItemInventoryltList)
                            {

                                string DataExt = "";
                                string DataExtValue = "";
                                Itemlist.width = "";
                                Itemlist.length = "";

                                foreach (XmlNode CurrentNode in ItemInv.ChildNodes)
                                {
                                    switch (CurrentNode.Name)
                                    {
                                        case "Name":
                                            Itemlist.itemName = CurrentNode.InnerText;
                                            break;
                                        case "ListID":
                                            Itemlist.ItemID = CurrentNode.InnerText;
                                            break;
                                        case "EditSequence":
                                            Itemlist.EditSequence = CurrentNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            Itemlist.parentItemName = CurrentNode.ChildNodes[1].InnerText;
                                            break;
                                        case "SalesPrice":
                                            Itemlist.salesPrice = CurrentNode.InnerText;
                                            break;

                                        case "SalesDesc":
                                            Itemlist.description = CurrentNode.InnerText;
                                            break;
                                        case "DataExtRet":
                                            DataExt = CurrentNode.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                            DataExt = Regex.Replace(RemoveSpecialCharacters(DataExt), @"\s+", "").Replace("/", "");
                                            DataExtValue = CurrentNode.ChildNodes[3].InnerText;
                                            if (DataExt == "WIDTH")
                                            {
                                                Itemlist.width = DataExtValue;
                                            }
                                            if (DataExt == "LENGTH")
                                            {
                                                Itemlist.length = DataExtValue;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }

                                if (string.IsNullOrWhiteSpace(Itemlist.parentItemName))
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                else
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.parentItemName + ":" + Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                Itemlist.designerPriceMultiplier = designerPM;
                                Itemlist.wholesalePriceMultiplier = wholeSalePM;
                                Itemlist.salePriceMultiplier = salePM;
                                Itemlist.ItemImageString = ItemImageString;
                                itemNameList.Add(Itemlist);
                            }
                        }

                        if (ItemInventoryAssemblyltList != null && ItemInventoryAssemblyltList.Count > 0)
                        {
                            PCNameList Itemlist = new PCNameList();
                            foreach (XmlElement ItemAssembly in ItemInventoryAssemblyltList)
                            {
                                string DataExt = "";
                                string DataExtValue = "";
                                Itemlist.width = "";
                                Itemlist.length = "";
                                foreach (XmlNode CurrentNode in ItemAssembly.ChildNodes)
                                {
                                    switch (CurrentNode.Name)
                                    {
                                        case "Name":
                                            Itemlist.itemName = CurrentNode.InnerText;
                                            break;
                                        case "ListID":
                                            Itemlist.ItemID = CurrentNode.InnerText;
                                            break;
                                        case "EditSequence":
                                            Itemlist.EditSequence = CurrentNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            Itemlist.parentItemName = CurrentNode.ChildNodes[1].InnerText;
                                            break;
                                        case "SalesPrice":
                                            Itemlist.salesPrice = CurrentNode.InnerText;
                                            break;

                                        case "SalesDesc":
                                            Itemlist.description = CurrentNode.InnerText;
                                            break;
                                        case "DataExtRet":
                                            DataExt = CurrentNode.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                            DataExt = Regex.Replace(RemoveSpecialCharacters(DataExt), @"\s+", "").Replace("/", "");
                                            DataExtValue = CurrentNode.ChildNodes[3].InnerText;
                                            if (DataExt == "WIDTH")
                                            {
                                                Itemlist.width = DataExtValue;
                                            }
                                            if (DataExt == "LENGTH")
                                            {
                                                Itemlist.length = DataExtValue;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }
                                if (string.IsNullOrWhiteSpace(Itemlist.parentItemName))
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                else
                                {
                                    Itemlist.sitebinlist = GetItemBinMultiList(Itemlist.parentItemName + ":" + Itemlist.itemName);
                                    Itemlist.siteList = Itemlist.sitebinlist.siteList;
                                    Itemlist.binlist = Itemlist.sitebinlist.binlist;
                                }
                                Itemlist.designerPriceMultiplier = designerPM;
                                Itemlist.wholesalePriceMultiplier = wholeSalePM;
                                Itemlist.salePriceMultiplier = salePM;
                                Itemlist.ItemImageString = ItemImageString;
                                itemNameList.Add(Itemlist);
                            }
                        }

                    }
                    catch (Exception ex)
                    {

                    }
                    return itemNameList;
                }
                catch (Exception ex)
                {
                    return itemNameList;
                }
            }


        }

        /// <summary>
        /// Sends one qbXML request with two queries, one for all inventory sites and one for the
        /// ItemSites records of ItemName. It returns a PCSiteBinList whose siteList holds the
        /// item's sites that match a parent site name, and whose binlist holds the item's bins
        /// other than Unassigned. On any error, or when no site location is found, the object is
        /// returned without these lists being assigned.
        /// </summary>
        public PCSiteBinList GetItemBinMultiList(string ItemName)
        {
            PCSiteBinList PCsitebinlist = new PCSiteBinList();
            List<PCSiteList> sitelist = new List<PCSiteList>();
            List<PCBinList> binlist = new List<PCBinList>();
            try
            {
                XmlDocument docRequest = new XmlDocument();
                docRequest.AppendChild(docRequest.CreateXmlDeclaration("1.0", null, null));
                docRequest.AppendChild(docRequest.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                XmlElement qbXML = docRequest.CreateElement("QBXML");
                docRequest.AppendChild(qbXML);

                XmlElement qbXMLMsgsRq = docRequest.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbXMLMsgsRq);
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                // This query has no filter, so it returns every inventory site in the company
                // file. Those results give the set of names that item sites are checked against.
                XmlElement InventorySiteQueryRq = docRequest.CreateElement("InventorySiteQueryRq");
                qbXMLMsgsRq.AppendChild(InventorySiteQueryRq);
                InventorySiteQueryRq.SetAttribute("requestID", "0");

                // The ItemSites query is limited to the one item through ItemSiteFilter,
                // ItemFilter and FullName, nested in that order.
                XmlElement ItemSitesQueryRq = docRequest.CreateElement("ItemSitesQueryRq");
                qbXMLMsgsRq.AppendChild(ItemSitesQueryRq);
                ItemSitesQueryRq.SetAttribute("requestID", "1");

                // ItemName must be the item's full name, which is why sub-items arrive as
                // "Parent:Child".
                XmlElement ItemSiteFilter = docRequest.CreateElement("ItemSiteFilter");
                ItemSitesQueryRq.AppendChild(ItemSiteFilter);

                XmlElement ItemFilter = docRequest.CreateElement("ItemFilter");
                ItemSiteFilter.AppendChild(ItemFilter);

                XmlElement FullName = docRequest.CreateElement("FullName");
                FullName.InnerText = ItemName;
                ItemFilter.AppendChild(FullName);

                String inputXML = docRequest.OuterXml;

                String resp = null;
                RequestProcessor2 rp = null;
                string ticket = null;
                try
                {
                    rp = new RequestProcessor2();
                    rp.OpenConnection("", "Count Inventory");
                    ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                    resp = rp.ProcessRequest(ticket, inputXML);
                }
                catch (COMException ex)
                {
                }
                finally
                {
                    // The session and connection are released in the same order as in
                    // GetInventoryItemPC, even when ProcessRequest threw.
                    if (ticket != null)
                    {
                        rp.EndSession(ticket);
                    }
                    if (rp != null)
                    {
                        rp.CloseConnection();
                    }
                }
                try
                {
                    XmlDocument SiteQueryRsXMLDoc = new XmlDocument();
                    // A null resp, left by a swallowed COMException, makes LoadXml throw, and the
                    // inner catch returns the empty result.
                    SiteQueryRsXMLDoc.LoadXml(resp);
                    XmlNodeList SiteltList = SiteQueryRsXMLDoc.GetElementsByTagName("InventorySiteRet");
                    XmlNodeList ItemSiteltList = SiteQueryRsXMLDoc.GetElementsByTagName("ItemSitesRet");

                    List<Sitelist> clsSite = new List<Sitelist>();
                    // Only sites that have a ParentSiteRef add a name here, and the name they add
                    // is the parent's name, not their own.
                    if (SiteltList != null && SiteltList.Count > 0)
                    {
                        foreach (var Site in SiteltList)
                        {
                            foreach (XmlElement SiteRetNode in ((XmlElement)Site).ChildNodes)
                            {
                                // A ref's children are ListID then FullName, so index 1 is taken
                                // as the name and index 0 as the ID.
                                if (SiteRetNode.Name == "ParentSiteRef")
                                {
                                    Sitelist site = new Sitelist();
                                    site.SiteName = SiteRetNode.ChildNodes[1].InnerText;
                                    site.SiteID = SiteRetNode.ChildNodes[0].InnerText;
                                    clsSite.Add(site);
                                }
                            }
                        }
                    }
                    // Each ItemSitesRet is one record linking the item to a site location.
                    if (ItemSiteltList != null && ItemSiteltList.Count > 0)
                    {
                        foreach (XmlElement Itemsite in ItemSiteltList)
                        {
                            // The record's child nodes are copied into a list so LINQ can test
                            // which kinds of ref are present.
                            List<XmlNode> lstinfo = Itemsite.Cast<XmlNode>().ToList();
                            if (lstinfo.Count > 0)
                            {
                                // Only the Count of this list is used below, to decide whether the
                                // record has a site location ref at all.
                                List<string> lstsite = lstinfo.AsEnumerable().Where(x => x.Name.Equals("InventorySiteLocationRef")).Select(x => x.Name).ToList();
                                List<string> lstassemgl = lstinfo.AsEnumerable().Where(x => x.Name.Equals("ItemInventoryAssemblyRef")).Select(x => x.Name).ToList();

                                // Records without an InventorySiteLocationRef are skipped and add
                                // nothing to either list.
                                if (lstsite != null && lstsite.Count > 0)
                                {
                                    char[] delimiterChars = { ':' };
                                    string bin = "";
                                    PCSiteList clsSitelist = new PCSiteList();
                                    PCBinList clsBinlist = new PCBinList();
                                    foreach (XmlElement Sitegl in Itemsite.ChildNodes)
                                    {
                                        if (Sitegl.Name == "InventorySiteLocationRef")
                                        {
                                            // The location's full name has the form "Site:Bin".
                                            // Example: "Main:A1" splits into words[0] "Main", the
                                            // site, and words[1] "A1", the bin.
                                            string[] words = Sitegl.ChildNodes[1].InnerText.Split(delimiterChars);
                                            if (words.Length > 0)
                                            {
                                                clsSitelist.siteId = Sitegl.ChildNodes[0].InnerText;
                                                // The site ID stored here is the location ref's
                                                // ListID, taken from index 0.
                                                clsSitelist.siteName = words[0];
                                                // A site name is added at most once across all
                                                // records, so an item with several bins at one site
                                                // lists that site only once.
                                                if (!sitelist.Exists(x => x.siteName == clsSitelist.siteName))
                                                {
                                                    // The site is kept only if its name matches a parent
                                                    // site name from the first query, compared without
                                                    // regard to case with ToLower.
                                                    if (clsSite.Exists(y => y.SiteName.ToLower().Equals(clsSitelist.siteName.ToLower())))
                                                        sitelist.Add(clsSitelist);
                                                }
                                            }
                                            // The bin is the text after the first colon. Anything
                                            // after a second colon is not included.
                                            bin = words[1];
                                            // Bins named "Unassigned" are left out of binlist. The
                                            // site from the same location can still be added
                                            // above.
                                            if (bin != "Unassigned")
                                            {
                                                clsBinlist.BinLocation = bin;
                                                // The BinId is the same location ListID that was
                                                // stored as the siteId above.
                                                clsBinlist.BinId = Sitegl.ChildNodes[0].InnerText;
                                                binlist.Add(clsBinlist);
                                            }
                                        }
                                    }
                                    // The lists are attached inside the record loop, so they are
                                    // set as soon as any record has a site location ref. Later
                                    // records keep adding to the same lists.
                                    PCsitebinlist.siteList = sitelist;
                                    PCsitebinlist.binlist = binlist;
                                }
                            }
                        }
                    }

                    // When no record had a site location ref, siteList and binlist are left as
                    // PCSiteBinList built them.
                    return PCsitebinlist;
                }
                catch (Exception ex)
                {
                    return PCsitebinlist;
                }
            }
            catch (Exception ex)
            {
                return PCsitebinlist;
            }
        }

        /// <summary>
        /// Runs when the window starts to close. It calls the base OnClosed and then restores the
        /// thread execution state that was saved in fPreviousExecutionState.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosed(e);
            // SetThreadExecutionState returns the previous state, or 0 if it failed. Only on 0 is
            // the process killed and an exit with code 0 requested; otherwise closing goes on
            // normally.
            if (NativeMethods.SetThreadExecutionState(fPreviousExecutionState) == 0)
            {
                Process.GetCurrentProcess().Kill();
                Environment.Exit(0);
            }
        }

    }
}
