/*
 * Pulls item, site and custom-field lists from the connected company file through the qbXML
 * request processor and uploads them to the web service used by the mobile app. The worker's
 * DoWork handler runs its whole body through the UI dispatcher. It first checks that at least one
 * item type is ticked and that a company file is connected. It then sends one batched query,
 * parses the reply into item, site, bin and custom-field lists, and posts them as encrypted JSON.
 * Encrypted copies of the lists and the sync markers are collected in a dictionary and written to
 * the settings only when the server's reply matches the item count, and the wait cursor is cleared
 * on each path out of the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Interop.QBXMLRP2;
using Microsoft.Win32;
using Newtonsoft.Json;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Mouse = System.Windows.Input.Mouse;
using UserControl = System.Windows.Controls.UserControl;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Worker For Sync Data

        /// <summary>
        /// DoWork handler for the item sync. Its body is passed to Dispatcher.Invoke, so the query,
        /// the parsing and the web upload all run on the UI thread while the worker thread waits.
        /// That is why check boxes, text boxes and the sync button are read and written directly
        /// below without further marshalling.
        /// </summary>
        private void workersync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Settings gathered during this run: encrypted bin, site and custom-field lists, plus
            // the sync date and counts. They are saved together only in the success branch, so a
            // failed or rejected sync leaves the stored settings unchanged. A new dictionary is
            // made on each run, so each key is added at most once and Add cannot hit a duplicate.
            IDictionary <string, string> ConfigValues = new Dictionary <string, string>();
            try
            {
                // Any exception that escapes this delegate reaches the outer catch at the end of
                // the method, which clears the status text and the cursor and re-enables the sync
                // button.
                Application.Current.Dispatcher.Invoke(delegate
                {
                    // IsChecked is a nullable bool, so comparing it with true treats both null and
                    // false as unticked. At least one of the four item types must be ticked before
                    // anything is queried.
                    if (!(Inventory.IsChecked == true || NonInventory.IsChecked == true ||
                          InventoryAssembly.IsChecked == true || Service.IsChecked == true))
                    {
                        MessageBox.Show("Please Select any One of type", "Mobile Connector",
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                        Mouse.OverrideCursor = null;
                    }
                    else
                    {
                        // Only the setting value "1" means a company file is connected. Any other
                        // value skips the whole query and shows the connect prompt instead.
                        if (GetConfigSettings("CompanyFile") == "1")
                        {
                            // The sender is the BackgroundWorker itself, and ReportProgress on it
                            // drives the status text and the running item count shown during the
                            // sync.
                            var worker1 = sender as BackgroundWorker;

                            worker1.ReportProgress(0, "Connecting QuickBooks Session..");

                            worker1.ReportProgress(0, "Updating Data Requests From QuickBooks..");
                            // This delegate already runs on the UI thread, so this nested Invoke
                            // runs at once and sets the wait cursor before the query starts.
                            this.Dispatcher.Invoke(() => { Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait; });
                            // The request document is a qbXML 13.0 message: an XML declaration,
                            // the qbxml processing instruction, a QBXML root and one QBXMLMsgsRq
                            // holding seven queries.
                            XmlDocument inputXmlDoc1 = new XmlDocument();
                            inputXmlDoc1.AppendChild(inputXmlDoc1.CreateXmlDeclaration("1.0", null, null));
                            inputXmlDoc1.AppendChild(inputXmlDoc1.CreateProcessingInstruction("qbxml",
                                "version=\"13.0\""));
                            XmlElement qbXML1 = inputXmlDoc1.CreateElement("QBXML");
                            inputXmlDoc1.AppendChild(qbXML1);
                            XmlElement qbXMLMsgsRq1 = inputXmlDoc1.CreateElement("QBXMLMsgsRq");
                            qbXML1.AppendChild(qbXMLMsgsRq1);
                            // With stopOnError the processor stops at the first failing request,
                            // so the queries after it in this batch return no results.
                            qbXMLMsgsRq1.SetAttribute("onError", "stopOnError");
                            XmlElement ItemInventoryRq = inputXmlDoc1.CreateElement("ItemInventoryQueryRq");
                            qbXMLMsgsRq1.AppendChild(ItemInventoryRq);
                            // Each query gets its own requestID, from 0 to 6. The parsing below
                            // finds results by element name, not by these IDs.
                            ItemInventoryRq.SetAttribute("requestID", "0");


                            // OwnerID 0 asks for the custom field values with that owner to be
                            // returned inside each inventory item. The parser below does not read
                            // them.
                            XmlElement OwnerId = inputXmlDoc1.CreateElement("OwnerID");
                            OwnerId.InnerText = "0";
                            ItemInventoryRq.AppendChild(OwnerId);



                            // Assembly items are queried the same way, with the same OwnerID
                            // filter.
                            XmlElement ItemInventoryAssemblyRq =
                                inputXmlDoc1.CreateElement("ItemInventoryAssemblyQueryRq");
                            qbXMLMsgsRq1.AppendChild(ItemInventoryAssemblyRq);
                            ItemInventoryAssemblyRq.SetAttribute("requestID", "1");


                            XmlElement AssemblyOwnerId = inputXmlDoc1.CreateElement("OwnerID");
                            AssemblyOwnerId.InnerText = "0";
                            ItemInventoryAssemblyRq.AppendChild(AssemblyOwnerId);


                            // Non-inventory items are queried the same way, with the same OwnerID
                            // filter.
                            XmlElement ItemNonInventoryRq =
                                inputXmlDoc1.CreateElement("ItemNonInventoryQueryRq");
                            qbXMLMsgsRq1.AppendChild(ItemNonInventoryRq);
                            ItemNonInventoryRq.SetAttribute("requestID", "2");

                            XmlElement NonOwnerId = inputXmlDoc1.CreateElement("OwnerID");
                            NonOwnerId.InnerText = "0";
                            ItemNonInventoryRq.AppendChild(NonOwnerId);



                            // Service items are queried the same way, with the same OwnerID
                            // filter.
                            XmlElement ItemServiceRq = inputXmlDoc1.CreateElement("ItemServiceQueryRq");
                            qbXMLMsgsRq1.AppendChild(ItemServiceRq);
                            ItemServiceRq.SetAttribute("requestID", "3");

                            XmlElement ServiceOwnerId = inputXmlDoc1.CreateElement("OwnerID");
                            ServiceOwnerId.InnerText = "0";
                            ItemServiceRq.AppendChild(ServiceOwnerId);


                            // The company query returns the company name. It is compared with the
                            // saved name further down to detect a switch to a different company
                            // file.
                            XmlElement CompanyRq = inputXmlDoc1.CreateElement("CompanyQueryRq");
                            qbXMLMsgsRq1.AppendChild(CompanyRq);
                            CompanyRq.SetAttribute("requestID", "4");


                            // Only custom field definitions assigned to items are requested. Their
                            // names become the custom field list sent to the server.
                            XmlElement DataExtDefRq = inputXmlDoc1.CreateElement("DataExtDefQueryRq");
                            qbXMLMsgsRq1.AppendChild(DataExtDefRq);
                            DataExtDefRq.SetAttribute("requestID", "5");

                            XmlElement AssignToObject = inputXmlDoc1.CreateElement("AssignToObject");
                            AssignToObject.InnerText = "Item";
                            DataExtDefRq.AppendChild(AssignToObject);


                            // The site query returns both top-level sites and bins. The two are
                            // told apart later by whether a site has a ParentSiteRef.
                            XmlElement InventorySiteRq =
                                inputXmlDoc1.CreateElement("InventorySiteQueryRq");
                            qbXMLMsgsRq1.AppendChild(InventorySiteRq);
                            InventorySiteRq.SetAttribute("requestID", "6");


                            // The whole document is serialized once and sent as a single request.
                            string requestXml = inputXmlDoc1.OuterXml;
                            Interop.QBXMLRP2.RequestProcessor2 rp1 = null;

                            string ticket1 = null;

                            string resp1 = null;

                            try
                            {
                                // The COM request processor is created from its class ID. A
                                // failure here or in the calls below is caught as a COMException
                                // only when it arrives as that type.
                                rp1 =
                                    (Interop.QBXMLRP2.RequestProcessor2) Activator.CreateInstance(
                                        Marshal.GetTypeFromCLSID(new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB")))
                                    ;
                                // Opens a connection under the application name "Count Inventory".
                                // A session must be started on this connection before any request
                                // can be processed.
                                rp1.OpenConnection(
                                    "",
                                    "Count Inventory");


                                // BeginSession returns the ticket that both ProcessRequest and
                                // EndSession need. qbFileOpenDoNotCare accepts the company file in
                                // whatever mode it is already open.
                                ticket1 = rp1.BeginSession("",
                                    QBFileMode.qbFileOpenDoNotCare);


                                // One round trip answers all seven queries, and resp1 holds the
                                // full response XML for the parsing step.
                                resp1 = rp1.ProcessRequest(ticket1, requestXml);
                            }
                            catch (COMException ex)
                            {
                                // A failed QuickBooks call resets the cursor, re-enables the
                                // button, shows the error and ends the sync before any parsing.
                                Application.Current.Dispatcher.Invoke(
                                    delegate { Mouse.OverrideCursor = null; });

                                // Re-enables the sync button so the user can retry after the COM
                                // error.
                                btnsycItemAct.IsEnabled = true;
                                MessageBox.Show(ex.Message, "Moblie Connector");
                                return;
                            }
                            finally
                            {
                                // The finally block runs both after success and after the catch
                                // returns. The session is ended before the connection closes. A
                                // null ticket means no session was started, so only the connection
                                // is closed, and a null processor means creation failed and there
                                // is nothing to close.
                                if (ticket1 != null) rp1.EndSession(ticket1);

                                if (rp1 != null) rp1.CloseConnection();
                            }


                            try
                            {
                                XmlDocument xmldoc1 = new XmlDocument();
                                // LoadXml throws on a malformed or null response. That exception
                                // is caught by the catch around this block, which shows its
                                // message.
                                xmldoc1.LoadXml(resp1);


                                // One item list is shared by all four item types and filled in
                                // this order: inventory, assembly, non-inventory, then service.
                                List <NameList> items = new List <NameList>();
                                List <Sitelist> siteitems = new List <Sitelist>();
                                List <BinList> binList = new List <BinList>();
                                List <CustomFieldList> customFields = new List <CustomFieldList>();

                                // GetElementsByTagName searches the whole response, so each list
                                // gathers every matching Ret element wherever it appears. An empty
                                // list means that query returned nothing.
                                XmlNodeList nodeListI = xmldoc1.GetElementsByTagName("ItemInventoryRet");
                                XmlNodeList nodeListA =
                                    xmldoc1.GetElementsByTagName("ItemInventoryAssemblyRet");
                                XmlNodeList nodeListS = xmldoc1.GetElementsByTagName("ItemServiceRet");
                                XmlNodeList nodeListN =
                                    xmldoc1.GetElementsByTagName("ItemNonInventoryRet");
                                XmlNodeList nodeListSite = xmldoc1.GetElementsByTagName("InventorySiteRet");
                                XmlNodeList nodeDataDefRet = xmldoc1.GetElementsByTagName("DataExtDefRet");
                                XmlNodeList nodeCompanyRet = xmldoc1.GetElementsByTagName("CompanyRet");


                                #region CompanyName change event, if user change company file to new one

                                if (nodeCompanyRet != null && nodeCompanyRet.Count > 0)
                                {
                                    // Reads CompanyName from each CompanyRet element.
                                    foreach (var nobj in nodeCompanyRet)
                                    {
                                        XmlElement nObj = (XmlElement) nobj;
                                        foreach (XmlElement xmlElement in nObj.ChildNodes)
                                        {
                                            if (xmlElement.Name == "CompanyName")
                                            {
                                                string qbCompanyName = xmlElement.InnerText;
                                                // When the company name differs from the saved one,
                                                // the new name is stored and the account sync state
                                                // is reset: both counters go to "0", the selected
                                                // account name is cleared and its text box is
                                                // emptied. The account then has to be chosen again
                                                // for the new company file.
                                                if (GetConfigSettings("CompanyName") != qbCompanyName)
                                                {
                                                    Class.clsGeneral.SaveLabelFile(qbCompanyName,
                                                        "CompanyName");

                                                    Class.clsGeneral.SaveLabelFile("0", "AccountSync");

                                                    Class.clsGeneral.SaveLabelFile("0",
                                                        "AccountSyncCount");
                                                    Class.clsGeneral.SaveLabelFile("",
                                                        "AccountSelectedName");
                                                    txtAccountName.Text = "";
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion


                                #region Inventory Items

                                if (nodeListI != null && nodeListI.Count > 0)
                                {
                                    // Inventory items are parsed only when their check box is
                                    // ticked. Otherwise the returned elements are ignored.
                                    if (Inventory.IsChecked == true)
                                    {
                                        foreach (var nobj in nodeListI)
                                        {
                                            XmlNodeList xNodeList = ((XmlElement) nobj).ChildNodes;
                                            // A new NameList is made for each Ret element. Any
                                            // field whose element is missing from the XML keeps
                                            // its default value.
                                            NameList nameItem = new NameList();
                                            foreach (XmlNode node in xNodeList)
                                            {
                                                switch (node.Name)
                                                {
                                                    case "FullName":
                                                        // Keeps the last segment of the colon path. For
                                                        // example, "Hardware:Tools:Hammer" has its last ':'
                                                        // at index 14, so Substring(15) gives "Hammer". With
                                                        // no colon, LastIndexOf returns -1 and the whole
                                                        // name is kept.
                                                        string childName =
                                                            node.InnerText.Substring(node.InnerText.LastIndexOf(':') + 1);
                                                        // A name ending in ':' leaves an empty last segment,
                                                        // so the full name is used instead.
                                                        if (!string.IsNullOrEmpty(childName))
                                                        {
                                                            nameItem.child = childName;
                                                            nameItem.ItemName = childName;
                                                        }
                                                        else
                                                        {
                                                            nameItem.child = node.InnerText;
                                                            nameItem.ItemName = node.InnerText;
                                                        }

                                                        break;
                                                    case "ParentRef":
                                                        // Reads the text of the second child of ParentRef as
                                                        // the parent name. If ParentRef has fewer than two
                                                        // children, the indexer yields null and the
                                                        // InnerText access throws into the catch below.
                                                        nameItem.parent = node.ChildNodes[1].InnerText;
                                                        break;
                                                    case "BarCodeValue":
                                                        nameItem.BarcodeValue = node.InnerText;
                                                        break;
                                                    case "SalesDesc":
                                                        nameItem.Desc = node.InnerText;
                                                        break;
                                                }
                                            }

                                            items.Add(nameItem);
                                            // Because the list is shared, items.Count is a running
                                            // total across all ticked types, not a count for this
                                            // type alone.
                                            worker1.ReportProgress(items.Count, "Count");
                                        }
                                    }
                                }

                                #endregion

                                #region Inventory Assembly Items

                                if (nodeListA != null && nodeListA.Count > 0)
                                {
                                    if (InventoryAssembly.IsChecked == true)
                                    {
                                        foreach (var nobj in nodeListA)
                                        {
                                            XmlNodeList xNodeList = ((XmlElement) nobj).ChildNodes;
                                            NameList nameItem = new NameList();
                                            // Assembly items start with an empty parent, so an
                                            // assembly with no ParentRef is sent with "" rather
                                            // than the default value.
                                            nameItem.parent = string.Empty;
                                            foreach (XmlNode node in xNodeList)
                                            {
                                                switch (node.Name)
                                                {
                                                    case "FullName":
                                                        // Unlike the other three types, assembly items keep
                                                        // the full colon path as their child and item name.
                                                        nameItem.child = node.InnerText;
                                                        nameItem.ItemName = node.InnerText;
                                                        break;
                                                    case "ParentRef":
                                                        nameItem.parent = node.ChildNodes[1].InnerText;
                                                        break;
                                                    case "BarCodeValue":
                                                        nameItem.BarcodeValue = node.InnerText;
                                                        break;
                                                    case "SalesDesc":
                                                        nameItem.Desc = node.InnerText;
                                                        break;
                                                }
                                            }

                                            items.Add(nameItem);
                                            worker1.ReportProgress(items.Count, "Count");
                                        }
                                    }
                                }

                                #endregion

                                #region Non Inventory Items

                                if (nodeListN != null && nodeListN.Count > 0)
                                {
                                    // Non-inventory items are parsed only when their check box is
                                    // ticked.
                                    if (NonInventory.IsChecked == true)
                                    {
                                        foreach (var nobj in nodeListN)
                                        {
                                            XmlNodeList xNodeList = ((XmlElement) nobj).ChildNodes;
                                            NameList nameItem = new NameList();
                                            foreach (XmlNode node in xNodeList)
                                            {
                                                switch (node.Name)
                                                {
                                                    case "FullName":
                                                        // Same last-segment rule as for inventory items.
                                                        string childName =
                                                            node.InnerText.Substring(node.InnerText.LastIndexOf(':') + 1);
                                                        if (!string.IsNullOrEmpty(childName))
                                                        {
                                                            nameItem.child = childName;
                                                            nameItem.ItemName = childName;
                                                        }
                                                        else
                                                        {
                                                            nameItem.child = node.InnerText;
                                                            nameItem.ItemName = node.InnerText;
                                                        }

                                                        break;
                                                    case "ParentRef":
                                                        nameItem.parent = node.ChildNodes[1].InnerText;
                                                        break;
                                                    case "BarCodeValue":
                                                        nameItem.BarcodeValue = node.InnerText;
                                                        break;
                                                    case "SalesOrPurchase":
                                                        // The description comes from the first child of
                                                        // SalesOrPurchase, not from a SalesDesc element.
                                                        nameItem.Desc = node.ChildNodes[0].InnerText;
                                                        break;
                                                }
                                            }

                                            items.Add(nameItem);
                                            worker1.ReportProgress(items.Count, "Count");
                                        }
                                    }
                                }

                                #endregion

                                #region Service Items

                                if (nodeListS != null && nodeListS.Count > 0)
                                {
                                    // Service items are parsed only when their check box is
                                    // ticked, with the same name and description rules as
                                    // non-inventory items.
                                    if (Service.IsChecked == true)
                                    {
                                        foreach (var nobj in nodeListS)
                                        {
                                            XmlNodeList xNodeList = ((XmlElement) nobj).ChildNodes;
                                            NameList nameItem = new NameList();
                                            foreach (XmlNode node in xNodeList)
                                            {
                                                switch (node.Name)
                                                {
                                                    case "FullName":
                                                        string childName =
                                                            node.InnerText.Substring(node.InnerText.LastIndexOf(':') + 1);
                                                        if (!string.IsNullOrEmpty(childName))
                                                        {
                                                            nameItem.child = childName;
                                                            nameItem.ItemName = childName;
                                                        }
                                                        else
                                                        {
                                                            nameItem.child = node.InnerText;
                                                            nameItem.ItemName = node.InnerText;
                                                        }

                                                        break;
                                                    case "ParentRef":
                                                        nameItem.parent = node.ChildNodes[1].InnerText;
                                                        break;
                                                    case "BarCodeValue":
                                                        nameItem.BarcodeValue = node.InnerText;
                                                        break;
                                                    case "SalesOrPurchase":
                                                        nameItem.Desc = node.ChildNodes[0].InnerText;
                                                        break;
                                                }
                                            }

                                            items.Add(nameItem);
                                            worker1.ReportProgress(items.Count, "Count");
                                        }
                                    }
                                }

                                #endregion


                                #region SiteRef

                                if (nodeListSite != null && nodeListSite.Count > 0)
                                {
                                    // Copies the site nodes into a list so that both queries below
                                    // filter the same snapshot.
                                    var SiteRef = nodeListSite.Cast <XmlNode>().ToList();

                                    // A site whose inner XML has no ParentSiteRef tag is treated
                                    // as a top-level site and added to the site list.
                                    var queryLinq = from x in SiteRef.AsEnumerable()
                                        where !x.InnerXml.Contains("<ParentSiteRef>")
                                        select x;

                                    var NonBinResult = queryLinq.Select(x => x).ToList();

                                    // Only sites with a parent are bins, so a top-level site
                                    // never becomes a bin with an empty parent such as ":Main".
                                    var query = from x in SiteRef.AsEnumerable()
                                        where x.InnerXml.Contains("<Name>") && x.InnerXml.Contains("<ParentSiteRef>")
                                        select x;

                                    var BinResult = query.Select(x => x).ToList();


                                    // Each top-level site becomes a Sitelist entry. A missing
                                    // ListID or Name leaves that field as an empty string.
                                    foreach (var nObj in NonBinResult)
                                    {
                                        XmlElement nObj1 = (XmlElement) nObj;

                                        XmlNodeList xNodeList = nObj1.ChildNodes;
                                        string sitename = string.Empty;
                                        string siteid = string.Empty;
                                        foreach (XmlNode node in xNodeList)
                                        {
                                            switch (node.Name)
                                            {
                                                case "ListID":
                                                    siteid = node.InnerText;
                                                    break;
                                                case "Name":
                                                    sitename = node.InnerText;
                                                    break;
                                            }
                                        }

                                        Sitelist sitelist;
                                        sitelist = new Sitelist();
                                        sitelist.SiteName = sitename;
                                        sitelist.SiteID = siteid;
                                        siteitems.Add(sitelist);
                                    }

                                    // Each site that has both a parent and a name becomes a bin
                                    // entry.
                                    foreach (XmlElement node in BinResult)
                                    {
                                        BinList binItem = new BinList();
                                        XmlNodeList xNodeListbin = node.ChildNodes;
                                        string sitename = string.Empty;
                                        string parentName = string.Empty;
                                        foreach (XmlNode node1 in xNodeListbin)
                                        {
                                            switch (node1.Name)
                                            {
                                                case "ParentSiteRef":
                                                    // The parent's name is the text of the second child
                                                    // of ParentSiteRef.
                                                    parentName = node1.ChildNodes[1].InnerText;

                                                    break;
                                                case "Name":
                                                    sitename = node1.InnerText;
                                                    break;
                                            }
                                        }

                                        // The bin name joins the parent and the bin name with a
                                        // colon. For example, parent "Main" and bin "Shelf 2" give
                                        // "Main:Shelf 2".
                                        binItem.BinName = parentName + ":" + sitename;

                                        binList.Add(binItem);
                                    }


                                    // The bin list is stored encrypted as JSON. It is added only
                                    // when the response contained sites, and it is saved only if
                                    // the upload later succeeds.
                                    string binvalue = EncryptString(JsonConvert.SerializeObject(binList));
                                    ConfigValues.Add("BinList", binvalue);
                                }

                                #endregion

                                #region Meta Data

                                try
                                {
                                    // Collects the names of the custom field definitions.
                                    if (nodeDataDefRet.Count > 0 && nodeDataDefRet != null)
                                    {
                                        foreach (var nobj in nodeDataDefRet)
                                        {
                                            XmlElement nObj = (XmlElement) nobj;

                                            XmlNodeList xNodeList = nObj.ChildNodes;
                                            // A definition without a DataExtName element is still
                                            // added, with its Name left at the default value.
                                            CustomFieldList custom = new CustomFieldList();
                                            foreach (XmlNode node in xNodeList)
                                            {
                                                if (node.Name == "DataExtName")
                                                {
                                                    custom.Name = node.InnerText;
                                                }
                                            }

                                            customFields.Add(custom);
                                        }
                                    }

                                    #endregion


                                }
                                catch (Exception ex) // catch any remaining errors
                                {
                                    // Re-enables the sync button and clears the cursor, then
                                    // rethrows. The enclosing catch shows the message and clears
                                    // the progress text.
                                    btnsycItemAct.IsEnabled = true;
                                    Application.Current.Dispatcher.Invoke(
                                        delegate { Mouse.OverrideCursor = null; });
                                    throw;
                                }


                                // Nothing is uploaded when no item was parsed, either because no
                                // items exist for the ticked types or because none of the returned
                                // types were ticked.
                                if (items.Count > 0)
                                {
                                    worker1.ReportProgress(0, "Updating Item Name in server..");

                                    DataConnecter webservice = new DataConnecter();

                                    // The upload payload holds items, sites, custom fields and
                                    // bins. The whole object is serialized to JSON and encrypted
                                    // as one string.
                                    SyncDataList DataList = new SyncDataList {ItemList = items};


                                    DataList.SiteList = siteitems;
                                    DataList.customFields = customFields;
                                    // The custom field and site lists are added to the settings
                                    // here, before the server call, but they are written only in
                                    // the success branch.
                                    ConfigValues.Add("CustomFieldList",
                                        EncryptString(JsonConvert.SerializeObject(customFields)));

                                    DataList.BinLists = binList;
                                    string AllData = EncryptString(JsonConvert.SerializeObject(DataList));
                                    ConfigValues.Add("SiteList",
                                        EncryptString(JsonConvert.SerializeObject(siteitems)));
                                    // Sends the encrypted payload with clientId. The reply text
                                    // decides whether the sync counts as a success.
                                    string response = webservice.SaveItemNameWindows(clientId, AllData);

                                    // Success means the server replied with the item count as
                                    // text. For example, 42 items need the reply "42". Any other
                                    // reply is treated as an error message and shown as it is.
                                    if (response == items.Count.ToString())
                                    {
                                        Dispatcher.Invoke(() =>
                                        {
                                            // Turns the sync button green to mark a completed item
                                            // sync.
                                            btnsycItemAct.Foreground = Brushes.Green;
                                            btnsycItemAct.BorderBrush = Brushes.Green;
                                        });
                                        // Records the sync time in the current culture's format,
                                        // and marks the item sync as done with its count.
                                        ConfigValues.Add("SyncDate", DateTime.Now.ToString());
                                        ConfigValues.Add("ItemSync", "1");

                                        ConfigValues.Add("ItemSyncCount", items.Count.ToString());

                                        // Writes every collected setting at once, including the
                                        // encrypted lists added earlier in this run.
                                        Class.clsGeneral.SyncSaveValues(ConfigValues);


                                        worker1.ReportProgress(items.Count, "Count");
                                        worker1.ReportProgress(0, "Completed");
                                        // While setup step 3 is still "0", the first successful
                                        // sync shows the longer message that points the user on to
                                        // connecting the mobile app.
                                        if (GetConfigSettings("StartupStep3") == "0")
                                        {
                                            MessageBox.Show(
                                                items.Count +
                                                " Item Synced Successfully.\n\nCompleted the basic steps. Proceed to connect your mobile app.\n\nIf needed you can follow and change Step-3.",
                                                "Moblie Connector");
                                            Application.Current.Dispatcher.Invoke(delegate
                                            {
                                                Mouse.OverrideCursor = null;
                                            });
                                        }
                                        else
                                        {
                                            MessageBox.Show(items.Count + " Item Synced Successfully.",
                                                "Moblie Connector");
                                            Application.Current.Dispatcher.Invoke(delegate
                                            {
                                                Mouse.OverrideCursor = null;
                                            });
                                        }

                                        // Marks setup step 3 as done, so later syncs show only the
                                        // short success message.
                                        Class.clsGeneral.SaveLabelFile("1", "StartupStep3");


                                        worker1.ReportProgress(0, "");
                                    }
                                    else
                                    {
                                        // On a rejected upload nothing is saved. The status text
                                        // and the count are reset, and the server's reply is shown
                                        // to the user.
                                        worker1.ReportProgress(0, "");
                                        worker1.ReportProgress(0, "Count");
                                        Mouse.OverrideCursor = null;


                                        MessageBox.Show(response, "Moblie Connector");
                                        Application.Current.Dispatcher.Invoke(delegate
                                        {
                                            Mouse.OverrideCursor = null;
                                        });
                                    }
                                }
                                else
                                {
                                    // With no items, the status text and the count are reset the
                                    // same way before the "No Item Found" message is shown.
                                    worker1.ReportProgress(0, "");
                                    worker1.ReportProgress(0, "Count");
                                    Mouse.OverrideCursor = null;


                                    MessageBox.Show("No Item Found", "Moblie Connector");
                                    Application.Current.Dispatcher.Invoke(delegate
                                    {
                                        Mouse.OverrideCursor = null;
                                    });
                                }

                                // Clears the status text after either branch above.
                                worker1.ReportProgress(0, "");
                                worker1.ReportProgress(0, "");
                            }
                            catch (Exception ex)
                            {
                                // Any error while parsing or uploading lands here. Progress is
                                // reset, the cursor is cleared, the button is re-enabled and the
                                // message is shown, and no sync settings are saved.
                                worker1.ReportProgress(0, "");
                                worker1.ReportProgress(0, "Count");
                                Application.Current.Dispatcher.Invoke(
                                    delegate { Mouse.OverrideCursor = null; });

                                btnsycItemAct.IsEnabled = true;
                                MessageBox.Show(ex.Message, "Moblie Connector");
                            }


                            // Clears the status text again, even after the catch above has run.
                            worker1.ReportProgress(0, "");
                        }
                        else
                        {
                            // Reached when the company file setting is not "1". No request is
                            // sent.
                            MessageBox.Show("Please connect the company file", "Moblie Connector");
                            Application.Current.Dispatcher.Invoke(
                                delegate { Mouse.OverrideCursor = null; });
                        }

                    }
                });
            }
            catch (Exception ex)
            {
                // Final fallback for anything thrown inside the dispatcher delegate. It clears the
                // status through the worker field, resets the cursor and re-enables the button
                // without showing the exception's message.
                worker.ReportProgress(0, "");
                Application.Current.Dispatcher.Invoke(delegate { Mouse.OverrideCursor = null; });
                btnsycItemAct.IsEnabled = true;
            }
        }


        #endregion
    }
}
