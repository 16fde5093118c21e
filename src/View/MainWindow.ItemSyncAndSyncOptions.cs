/*
 * Pulls item, assembly, account, inventory-site and item custom-field data from QuickBooks through
 * the QBXMLRP2 request processor, and uploads the item data to the connector web service for the
 * client in clientId. ItemSync builds one qbXML request holding five queries, runs it in a single
 * session, and parses the reply into name, site, bin, custom-field and account lists. Only when
 * the service's reply equals the number of items sent does it store the encrypted JSON lists and
 * sync counters through clsGeneral.SyncSaveValues, and fill the account combo box from the shared
 * accountlist field. The button handlers gate their work on the "ConnectStatus" and "CompanyFile"
 * settings. They toggle scheduled sync, run an invoice sync, clear synced invoices, or start the
 * account sync on a new BackgroundWorker. The checkbox handlers store "1" or "0" per item type
 * with SaveLabelFile.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Interop.QBXMLRP2;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        #region Item Sync
        /// <summary>
        /// Runs one full item sync. First it checks the company-file flag, then it queries
        /// QuickBooks, then it parses the reply and uploads. Errors end the run at the stage where
        /// they happen. A COM failure shows its message and returns. A parse or upload failure
        /// shows its message. Any other failure only clears the wait cursor.
        /// </summary>
        private void ItemSync()
        {
            // Collects the settings to persist. Each key goes in with Add, which throws on a key
            // that is already present, so every key may be added only once per run. Nothing in it
            // is saved unless the upload count check further down succeeds.
            IDictionary<string, string> ConfigValues = new Dictionary<string, string>();
            try
            {
                // Everything below needs the "CompanyFile" setting to be exactly "1". Any other
                // value, an empty one included, goes to the "Please connect the company file"
                // message.
                if (GetConfigSettings("CompanyFile") == "1") // For Checking Company File is connected or not 
                {
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                    // The qbxml processing instruction tells the request processor which qbXML
                    // spec version to parse the request against. The five query types below are
                    // all requested under version 13.0.
                    XmlProcessingInstruction pi = doc.CreateProcessingInstruction("qbxml", "version=\"13.0\"");
                    doc.AppendChild(xmldecl);
                    doc.AppendChild(pi);
                    XmlElement QBXML = doc.CreateElement("QBXML");
                    doc.AppendChild(QBXML);
                    XmlElement QBXMLMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                    QBXML.AppendChild(QBXMLMsgsRq);
                    // With stopOnError, QuickBooks stops at the first failing query. The queries
                    // after it return no data, and their lists stay empty during parsing.
                    QBXMLMsgsRq.SetAttribute("onError", "stopOnError");
                    XmlElement ItemInventory = doc.CreateElement("ItemInventoryQueryRq");
                    QBXMLMsgsRq.AppendChild(ItemInventory);
                    // The requestIDs 0 to 4 only label the five responses. Parsing below finds
                    // results by element tag name, not by requestID.
                    ItemInventory.SetAttribute("requestID", "0");
                    XmlElement OwnerID1 = doc.CreateElement("OwnerID");
                    // OwnerID 0 asks QuickBooks to return the public custom-field (data extension)
                    // values with each inventory item. The assembly and account queries below pass
                    // the same value.
                    OwnerID1.InnerText = "0";
                    ItemInventory.AppendChild(OwnerID1);

                    XmlElement ItemInventoryAssembly = doc.CreateElement("ItemInventoryAssemblyQueryRq");
                    QBXMLMsgsRq.AppendChild(ItemInventoryAssembly);
                    ItemInventoryAssembly.SetAttribute("requestID", "1");
                    XmlElement OwnerID2 = doc.CreateElement("OwnerID");
                    OwnerID2.InnerText = "0";
                    ItemInventoryAssembly.AppendChild(OwnerID2);
                    XmlElement AccountQueryRq = doc.CreateElement("AccountQueryRq");
                    QBXMLMsgsRq.AppendChild(AccountQueryRq);
                    AccountQueryRq.SetAttribute("requestID", "2");
                    XmlElement OwnerID = doc.CreateElement("OwnerID");
                    OwnerID.InnerText = "0";
                    AccountQueryRq.AppendChild(OwnerID);

                    // The site query has no filters, so every inventory site comes back. Top-level
                    // sites and bins nested under a parent site are both included and are told
                    // apart later by ParentSiteRef.
                    XmlElement Site = doc.CreateElement("InventorySiteQueryRq");
                    QBXMLMsgsRq.AppendChild(Site);
                    Site.SetAttribute("requestID", "3");


                    XmlElement dataExtDefQueryRq = doc.CreateElement("DataExtDefQueryRq");
                    QBXMLMsgsRq.AppendChild(dataExtDefQueryRq);
                    dataExtDefQueryRq.SetAttribute("requestID", "4");

                    // Limits the data extension definition query to custom fields assigned to
                    // items, so the custom-field list holds only item field names.
                    XmlElement Custom = doc.CreateElement("AssignToObject");
                    Custom.InnerText = "Item";

                    dataExtDefQueryRq.AppendChild(Custom);

                    string requestXml = doc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string result = null;

                    // Create the session manager  

                    try
                    {
                        // Creates the QuickBooks request processor COM object from its class id.
                        // rp and ticket stay null until each step succeeds, which the finally
                        // block relies on.
                        Type t = Type.GetTypeFromCLSID(new Guid("{45F5708E-3B43-4FA8-BE7E-A5F1849214CB}"));
                        rp = (RequestProcessor2)Activator.CreateInstance(t);
                        // The second argument is the application name QuickBooks shows when it
                        // asks to authorize the connection.
                        rp.OpenConnection("", "Count Inventory");
                        // An empty file path means the company file currently open in QuickBooks
                        // is used. qbFileOpenDoNotCare accepts it in whatever open mode it is in.
                        ticket = rp.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                        // One ProcessRequest call sends all five queries and returns their
                        // responses together as one qbXML string in result.
                        result = rp.ProcessRequest(ticket, requestXml);
                    }
                    catch (COMException ex)
                    {
                        // Only COM failures are caught here: the error is shown and the sync ends.
                        // Other exceptions go to the outer catch, which only clears the wait
                        // cursor.
                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            System.Windows.MessageBox.Show(ex.Message, "Moblie Connector");
                        }));
                        return;
                    }
                    finally
                    {
                        // Runs on every exit from the try, the return in the COM catch included.
                        // EndSession is called only if BeginSession produced a ticket, and it
                        // comes before CloseConnection because the session belongs to the open
                        // connection.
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
                        XmlDocument resultxmlDoc = new XmlDocument();
                        // Reaching this point means ProcessRequest returned, so result holds the
                        // reply document. A malformed reply throws here and goes to the catch that
                        // shows the message.
                        resultxmlDoc.LoadXml(result);
                        List<NameList> namelist = new List<NameList>();
                        List<Sitelist> siteList = new List<Sitelist>();
                        List<BinList> binlist = new List<BinList>();
                        List<CustomFieldList> customlist = new List<CustomFieldList>();
                        // GetElementsByTagName searches the whole reply. Each list gathers the
                        // records of one query type, whichever response they sit in.
                        XmlNodeList inventoryItemNode = resultxmlDoc.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList inventoryAssemblyItemNode = resultxmlDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                        XmlNodeList accountNode = resultxmlDoc.GetElementsByTagName("AccountRet");
                        XmlNodeList sitenode = resultxmlDoc.GetElementsByTagName("InventorySiteRet");
                        XmlNodeList customNode = resultxmlDoc.GetElementsByTagName("DataExtDefRet");
                        #region Inventory
                        if (inventoryItemNode != null && inventoryItemNode.Count > 0)
                        {
                            foreach (XmlElement itemRet in inventoryItemNode)
                            {
                                XmlNodeList childNodes = itemRet.ChildNodes;
                                NameList name = new NameList();

                                foreach (XmlNode childNode in childNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "FullName":
                                            // Keeps only the text after the last colon of the
                                            // hierarchical name. For "Hardware:Bolts:Hex",
                                            // LastIndexOf finds index 14, and Substring(15) gives
                                            // "Hex". With no colon, LastIndexOf gives -1, so
                                            // Substring(0) keeps the whole name. A name ending in
                                            // a colon yields an empty string and falls to the else
                                            // branch, which keeps the full text.
                                            string itemName = childNode.InnerText.Substring(childNode.InnerText.LastIndexOf(':') + 1);
                                            if (!string.IsNullOrEmpty(itemName))
                                            {
                                                name.child = itemName;
                                                name.ItemName = itemName;
                                            }
                                            else
                                            {
                                                name.child = childNode.InnerText;
                                                name.ItemName = childNode.InnerText;
                                            }
                                            break;
                                        case "ParentRef":
                                            // Takes the second child node of ParentRef. In a qbXML
                                            // ref that is FullName, which follows ListID, so
                                            // parent holds the parent's full path. A ParentRef
                                            // with only one child would throw here.
                                            name.parent = childNode.ChildNodes[1].InnerText;
                                            break;
                                        case "BarCodeValue":
                                            name.BarcodeValue = childNode.InnerText;
                                            break;
                                        case "SalesDesc":
                                            name.Desc = childNode.InnerText;
                                            break;
                                    }
                                }
                                // Every item record is added, even one without FullName,
                                // BarCodeValue or SalesDesc. The fields it lacks keep NameList's
                                // initial values.
                                namelist.Add(name);
                            }
                        }
                        #endregion
                        #region InventoryAssembly
                        if (inventoryAssemblyItemNode != null && inventoryAssemblyItemNode.Count > 0)
                        {
                            foreach (XmlElement assemblyRet in inventoryAssemblyItemNode)
                            {
                                XmlNodeList childNodes = assemblyRet.ChildNodes;
                                NameList name = new NameList();
                                // Assemblies start with an empty parent, so one without ParentRef
                                // sends an empty string. Unlike inventory items, an assembly keeps
                                // its whole colon-separated FullName as both child and ItemName.
                                name.parent = string.Empty;
                                foreach (XmlNode childNode in childNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "FullName":
                                            name.child = childNode.InnerText;
                                            name.ItemName = childNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            name.parent = childNode.ChildNodes[1].InnerText;
                                            break;
                                        case "BarCodeValue":
                                            name.BarcodeValue = childNode.InnerText;
                                            break;
                                        case "SalesDesc":
                                            name.Desc = childNode.InnerText;
                                            break;
                                    }
                                }
                                namelist.Add(name);
                            }
                        }
                        #endregion
                        #region Account
                        if (accountNode != null && accountNode.Count > 0)
                        {
                            // Drops accounts whose type is accounts receivable, fixed asset,
                            // accounts payable or non-posting. Each record's inner XML is
                            // lowercased and stripped of spaces before the check, so
                            // "<AccountType>FixedAsset</AccountType>" becomes
                            // "<accounttype>fixedasset</accounttype>" and matches. All other
                            // account types pass.
                            var records = (from x in accountNode.Cast<XmlNode>().ToList().AsEnumerable().Where(x=>(!x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountsreceivable</accounttype>")) &&
                        (!x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>fixedasset</accounttype>")) &&
                        (!x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountspayable</accounttype>")) &&
                        (!x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>nonposting</accounttype>")))
                                           select x);

                            // Replaces the shared accountlist field on each sync that returns
                            // accounts. The combo box and the "AccountNameList" setting further
                            // down read this list.
                            accountlist = new List<string>();
                            foreach (XmlElement accountRet in records)
                            {
                                XmlNodeList childNodes = accountRet.ChildNodes;
                                string childName = string.Empty, fullName = string.Empty, parentFullName = string.Empty;
                                foreach (XmlNode childNode in childNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "Name":
                                            childName = childNode.InnerText;
                                            break;
                                        case "FullName":
                                            fullName = childNode.InnerText;
                                            break;
                                        case "ParentRef":
                                            parentFullName = childNode.ChildNodes[1].InnerText;
                                            break;
                                    }
                                }
                                // With a parent, the entry is the account's FullName, which already
                                // holds the parent path. Without one, the short Name is used. An
                                // account with no FullName is not added at all.
                                if (parentFullName != "" && fullName != "")
                                {
                                    accountlist.Add(fullName);
                                }
                                else if (fullName != "")
                                {
                                    accountlist.Add(childName);
                                }
                            }
                        }
                        #endregion
                        #region Site
                        if (sitenode != null && sitenode.Count > 0)
                        {
                            // Sites without a ParentSiteRef are treated as top-level sites. A
                            // record with a ParentSiteRef but no Name element is in neither list.
                            var siteRecords = (from x in sitenode.Cast<XmlNode>().ToList()
                                            where !(x.InnerXml.Contains("<ParentSiteRef>"))
                                            select x);
                            // Only named sites with a parent become bins below.
                            var binRecords = (from x in sitenode.Cast<XmlNode>().ToList()
                                           where (x.InnerXml.Contains("<Name>") && x.InnerXml.Contains("<ParentSiteRef>"))
                                           select x);
                            // Each top-level site becomes a Sitelist holding its Name and ListID.
                            // A missing element leaves an empty string for that field.
                            foreach (XmlElement siteRet in siteRecords)
                            {
                                XmlNodeList childNodes = siteRet.ChildNodes;
                                string childName = string.Empty, listID = string.Empty;
                                foreach (XmlNode childNode in childNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "ListID":
                                            listID = childNode.InnerText;
                                            break;
                                        case "Name":
                                            childName = childNode.InnerText;
                                            break;
                                    }
                                }
                                Sitelist siteList1 = new Sitelist();
                                {
                                    siteList1.SiteName = childName;
                                    siteList1.SiteID = listID;
                                }
                                siteList.Add(siteList1);
                            }
                            foreach (XmlElement binRet in binRecords)
                            {     
                                BinList bin = new BinList();
                                XmlNodeList childNodes = binRet.ChildNodes;
                                string childName = string.Empty, parSite = string.Empty;
                                foreach (XmlNode childNode in childNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "ParentSiteRef":
                                            // As with ParentRef, the second child node of
                                            // ParentSiteRef is read, which is the parent site's
                                            // FullName.
                                            parSite = childNode.ChildNodes[1].InnerText;
                                            break;
                                        case "Name":
                                            childName = childNode.InnerText;
                                            break;
                                    }
                                }
                                // A bin under "Main" named "A1" becomes "Main:A1".
                                bin.BinName = parSite + ":" + childName;                               
                                binlist.Add(bin);
                            }
                            {
                                var binNameList = binlist;
                                // The bin list is stored as encrypted JSON under "BinList". It is
                                // added only when the reply had at least one site, so a reply
                                // without sites stores no "BinList" entry.
                                var binname = EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(binNameList));
                                ConfigValues.Add("BinList", binname);
                            }
                        }
                        #endregion
                        #region Customfield
                       
                        try
                        {
                            // Custom-field parsing has its own catch. An exception here only
                            // clears the wait cursor, and the upload below still runs with
                            // whatever definitions were collected before the failure.
                            if (customNode.Count > 0)
                            {
                                if (customNode != null)
                                {
                                    foreach (XmlElement dataExtDefRet in customNode)
                                    {
                                        XmlNodeList childNodes = dataExtDefRet.ChildNodes;
                                        // Each definition is added even without a DataExtName
                                        // child, and then its Name keeps CustomFieldList's initial
                                        // value.
                                        CustomFieldList custom = new CustomFieldList();
                                        foreach (XmlNode childNode in childNodes)
                                        {
                                            if(childNode.Name== "DataExtName")
                                            {
                                                custom.Name = childNode.InnerText;
                                            }
                                        }
                                        customlist.Add(custom);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                System.Windows.Input.Mouse.OverrideCursor = null;
                            }));
                        }

                        #endregion
                        // The upload needs at least one inventory item or assembly. Sites, bins,
                        // accounts or custom fields alone do not count, and give the "No Item
                        // Found" message.
                        if (namelist.Count > 0)
                        {
                            DataConnecter service = new DataConnecter();
                            // One SyncDataList holds items, sites, custom fields and bins. It is
                            // serialized to JSON and encrypted as a single string for the service
                            // call.
                            SyncDataList SyncItemList = new SyncDataList() { ItemList = namelist };
                            SyncItemList.SiteList = siteList;
                            SyncItemList.customFields = customlist;
                            
                            // The custom-field and site lists are also kept locally as encrypted
                            // JSON. They only reach storage if the save further down runs.
                            ConfigValues.Add("CustomFieldList", EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(customlist)));
                            SyncItemList.BinLists = binlist;
                            var item = EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(SyncItemList));

                            ConfigValues.Add("SiteList", EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(siteList)));
                            // The service is called with clientId and the encrypted payload. Its
                            // reply is read as a text count of the items it stored.
                            string insertResult = service.SaveItemNameWindows(clientId, item);
                            // Success means the reply is exactly the item count as text. If 25
                            // items were sent, only "25" passes. Any other reply, an error text
                            // included, is shown to the user, and nothing from this run is saved.
                            if (insertResult == namelist.Count.ToString())
                            {
                                if (accountlist.Count > 0)
                                {
                                    ConfigValues.Add("AccountNameList", EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(accountlist)));
                                    // Dispatcher.Invoke runs the combo box update on the UI thread
                                    // and waits for it to finish. The following lines can
                                    // therefore rely on the list already being bound with its
                                    // first entry selected.
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        cboboxaccount.ItemsSource = accountlist;
                                        cboboxaccount.SelectedIndex = 0;
                                    });
                                    // AccountSyncCount is set from namelist.Count, the number of
                                    // items uploaded.
                                    ConfigValues.Add("AccountSync", "1");
                                    ConfigValues.Add("AccountSyncCount", namelist.Count.ToString());
                                    this.Dispatcher.Invoke(new System.Action(() =>
                                    {
                                        // Reads the combo box text after the first entry was
                                        // selected. It is stored as the selected account and
                                        // copied to txtAccountName. The Add inside this lambda
                                        // finishes before the code continues, because Invoke is
                                        // synchronous.
                                        string accountName = cboboxaccount.Text;
                                        ConfigValues.Add("AccountSelectedName", accountName);
                                        txtAccountName.Text = accountName;
                                    }));
                                }
                                // The sync time uses DateTime.Now with the current culture's
                                // default format.
                                ConfigValues.Add("SyncDate", DateTime.Now.ToString());
                                ConfigValues.Add("ItemSync", "1");
                                ConfigValues.Add("ItemSyncCount", namelist.Count.ToString());
                                // Saves every key collected during this run in one call.
                                // StartupStep3 is then marked as done for the startup guide.
                                clsGeneral.SyncSaveValues(ConfigValues);
                                clsGeneral.SaveLabelFile("1", "StartupStep3");
                            }
                            else
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                {
                                    System.Windows.Input.Mouse.OverrideCursor = null;
                                }));
                                System.Windows.MessageBox.Show(insertResult, "Moblie Connector");
                            }
                        }
                        else
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                System.Windows.Input.Mouse.OverrideCursor = null;
                            }));
                            System.Windows.MessageBox.Show("No Item Found", "Moblie Connector");
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            System.Windows.MessageBox.Show(ex.Message, "Moblie Connector");
                        }));
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Please connect the company file", "Moblie Connector");
                }
            }
            catch (Exception ex)
            {
                // Catches failures from reading the settings or building the request. It only
                // resets the cursor and shows no message.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }));
            }
        }
        /// <summary>
        /// Toggles scheduled sync. The button's caption is the only state read here. "Disable Sync
        /// at set time" means scheduling is on, so a click turns it off, stores "0" under SyncStart
        /// and clears AutoSyncing. Any other caption tries to turn scheduling on.
        /// </summary>
        private void btnStartSync_Clicked(object sender, RoutedEventArgs e)
        {
            if (GetConfigSettings("ConnectStatus") == "1")
            {
                if (btnInvoiceSync.Content.ToString() == "Disable Sync at set time")
                {
                    btnInvoiceSync.Content = "Enable Sync at set time";
                    clsGeneral.SaveLabelFile("0", "SyncStart");
                    AutoSyncing = false;
                }
                else
                {
                    // Turning scheduling on also needs the company-file flag. ConnectStatus was
                    // already checked above, so in practice only CompanyFile decides between
                    // enabling and the "Could not Start" warning.
                    if ((GetConfigSettings("CompanyFile") == "1") && (GetConfigSettings("ConnectStatus") == "1"))
                    {
                        btnInvoiceSync.Content = "Disable Sync at set time";
                        clsGeneral.SaveLabelFile("1", "SyncStart");
                        AutoSyncing = true;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Could not Start Quickbooks ", "Mobile Connectory",
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Please Connect the Company File", "Mobile Connector",
                  MessageBoxButton.OK);
            }

        }
        /// <summary>
        /// Runs an invoice sync on the calling thread with the wait cursor shown. It connects to
        /// the company file first and syncs only if that connection succeeds.
        /// </summary>
        private void btnItemInvSync_Click(object sender, RoutedEventArgs e)
        {
            if (GetConfigSettings("ConnectStatus") == "1")
            {
                try
                {
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                    }));
                    // ConnectQuickBooksCompanyFile also sets MultiSite through the out parameter.
                    // Invoices are synced only when it returns exactly "Company file connected";
                    // any other status is shown instead of the success message. InvoiceSync shows
                    // its own error and returns false when the sync fails.
                    string connectResult = ConnectQuickBooksCompanyFile(out MultiSite);
                    // The && short-circuits, so InvoiceSync is never called unless the connection
                    // status string matches exactly.
                    bool synced = connectResult == "Company file connected" && InvoiceSync();
                    if (synced)
                    {
                        // Stores and shows the sync time as month-day-year with 24-hour time. This
                        // happens only after a successful invoice sync.
                        clsGeneral.SaveLabelFile(System.DateTime.Now.ToString("MM-dd-yyyy HH:mm"), "AutoSyncDate");
                        this.Dispatcher.Invoke(() =>
                        {
                            AutoSyncDate.Text = "Last Sync Date: " + System.DateTime.Now.ToString("MM-dd-yyyy HH:mm");
                        });
                    }
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }));
                    if (synced)
                    {
                        System.Windows.MessageBox.Show("Invoices Sync Successfully ", "Mobile Connector",
                                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else if (connectResult != "Company file connected")
                    {
                        System.Windows.MessageBox.Show(connectResult, "Mobile Connector",
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }));
                    System.Windows.MessageBox.Show(ex.Message, "Mobile Connector",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Please Connect the Company File", "Mobile Connector",
                    MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// Stores "1" under EditAdvancedCheck when the box is checked. The handler below stores "0"
        /// when it is cleared.
        /// </summary>
        private void EditAdvancedInventory_Checked(object sender, RoutedEventArgs e)
        {
            clsGeneral.SaveLabelFile("1", "EditAdvancedCheck");
        }
        private void EditAdvancedInventory_UnChecked(object sender, RoutedEventArgs e)
        {
            clsGeneral.SaveLabelFile("0", "EditAdvancedCheck"); ;
        }
        private void btnSettingsForMobile_Checked(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Setting IsChecked to the value it already has does not raise Checked again, so the
        /// handler does not recurse. The stored flag under "Inventory1" follows the box.
        /// </summary>
        private void Inventory_Checked(object sender, RoutedEventArgs e)
        {
            Inventory.IsChecked = true;
            clsGeneral.SaveLabelFile("1", "Inventory1");
        }
        /// <summary>
        /// Stores "0" under "Inventory1". The other item-type handlers below follow the same
        /// pattern, each with its own label key.
        /// </summary>
        private void Inventory_Unchecked(object sender, RoutedEventArgs e)
        {
            Inventory.IsChecked = false;
            clsGeneral.SaveLabelFile("0", "Inventory1");
        }
        /// <summary>
        /// Non-inventory items use the "NonInventory" key.
        /// </summary>
        private void NonInventory_Checked(object sender, RoutedEventArgs e)
        {
            NonInventory.IsChecked = true;
            clsGeneral.SaveLabelFile("1", "NonInventory");
        }
        private void NonInventory_Unchecked(object sender, RoutedEventArgs e)
        {
            NonInventory.IsChecked = false;
            clsGeneral.SaveLabelFile("0", "NonInventory");
        }
        /// <summary>
        /// Assemblies use the "InventoryAssembly" key.
        /// </summary>
        private void InventoryAssembly_Checked(object sender, RoutedEventArgs e)
        {
            InventoryAssembly.IsChecked = true;
            clsGeneral.SaveLabelFile("1", "InventoryAssembly");
        }
        private void InventoryAssembly_Unchecked(object sender, RoutedEventArgs e)
        {
            InventoryAssembly.IsChecked = false;
            clsGeneral.SaveLabelFile("0", "InventoryAssembly");
        }
        /// <summary>
        /// Service items use the "Service" key.
        /// </summary>
        private void Service_Checked(object sender, RoutedEventArgs e)
        {
            Service.IsChecked = true;
            clsGeneral.SaveLabelFile("1", "Service");
        }
        private void Service_Unchecked(object sender, RoutedEventArgs e)
        {
            Service.IsChecked = false;
            clsGeneral.SaveLabelFile("0", "Service");
        }
        /// <summary>
        /// Clears the invoices already synced for this client through the service after the user
        /// confirms. It then resets the local count and last-sync date. The wait cursor is set
        /// first and cleared at the end on every path, Cancel included.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            }));
            // An empty, missing or "0" InvoiceCount means there is nothing to clear, and goes
            // straight to "No Records Found".
            string mobileCount = GetConfigSettings("InvoiceCount");
            if (!string.IsNullOrEmpty(mobileCount) && mobileCount != "0")
            {
                if (System.Windows.MessageBox.Show("If click 'OK' You can clear the sync invoices", "Warning",
                      MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
                {
                    DataConnecter service = new DataConnecter();
                    string updateResult = string.Empty;
                    try
                    {
                        // A thrown error is shown here, and updateResult stays empty. That empty
                        // value fails the "1" check below, so local values are not reset.
                        updateResult = service.DeleteInvoice(clientId);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(ex.Message, "Mobile Connector",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // The local count and date are reset only when the service returns "1";
                    // otherwise, a failed call included, they keep their values.
                    if (updateResult == "1")
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            System.Windows.Input.Mouse.OverrideCursor = null;
                        }));
                        System.Windows.MessageBox.Show("Invoices are cleared Successfully ", "Mobile Connector",
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        // The local count becomes "0" and the date becomes "--:--" to match the
                        // text shown in the labels just below.
                        clsGeneral.SaveLabelFile("0", "InvoiceCount");
                        clsGeneral.SaveLabelFile("--:--", "AutoSyncDate");
                        this.Dispatcher.Invoke(() =>
                        {
                            AutoSyncInvoice.Text = "Invoice Count : 0";
                            AutoSyncDate.Text = "Last Sync Date:  --:--";
                        });
                    }
                }
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }));
                System.Windows.MessageBox.Show("No Records Found", "Mobile Connector",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }));
        }
        /// <summary>
        /// Starts the account and item sync in the background once both the company-file and
        /// connect flags are "1". Otherwise it points the startup guide back to Step-2 and asks the
        /// user to connect.
        /// </summary>
        private void btnAccountSync_Click(object sender, RoutedEventArgs e)
        {
            DataConnection = true;
            if (DataConnection)
            {
                if ((GetConfigSettings("CompanyFile") == "1") && (GetConfigSettings("ConnectStatus") == "1"))
                {
                    this.Dispatcher.Invoke(new System.Action(() =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                    }));
                    // The sync button is disabled and the progress bar is reset to 0 and shown
                    // before the worker starts. Both are set here on the UI thread.
                    btnsycItemAct.IsEnabled = false;
                    itemsyncprogressBar.Value = 0;
                    itemsyncprogressBar.Visibility = Visibility.Visible;
                    StartUpGuide("");
                    // A new BackgroundWorker is created on each click and stored in the shared
                    // worker field. Its DoWork handler runs on a thread-pool thread, and its
                    // progress and completion events are wired before RunWorkerAsync.
                    worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(workersync_DoWork);
                    worker.ProgressChanged += new ProgressChangedEventHandler(workersync_ProgressChanged);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSynce_RunWorkerCompleted);
                    // Progress reporting must be enabled before RunWorkerAsync, because
                    // ReportProgress throws when WorkerReportsProgress is false.
                    worker.WorkerReportsProgress = true;
                    worker.WorkerSupportsCancellation = true;
                    worker.RunWorkerAsync();
                }
                else
                {
                    StartUpGuide("Step-2");
                    System.Windows.MessageBox.Show("Please connect the company file", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }
        #endregion
    }

}
