/*
 * Queries QuickBooks for one item by full name through the qbXML request processor COM object, and
 * handles the cycle count report button plus a few small window actions. GetInventoryCC builds an
 * ItemQueryRq document, opens a connection and a session, sends the request, and ends the session
 * and closes the connection in a finally block. It then maps the response elements onto a clsItem.
 * The report button checks the connection setting and the date range, then starts a
 * BackgroundWorker whose completion handler restores the progress bar, the button, the cursor and
 * the StockReport flag. Addeditem writes one ClsStockReport row into an Excel worksheet, and
 * syncreset zeroes the stored sync counters.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Counting_Inventory_Moblie_Connector.Class;
using Microsoft.Win32;
using Hardcodet.Wpf.TaskbarNotification;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Media;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Looks up one item by full name and returns a list. When parsing succeeds the list holds
        /// exactly one clsItem, even if the response has no item, and the failure paths inside the
        /// try blocks return the list empty. A name with no match therefore gives a list with one
        /// blank item.
        /// </summary>
        public List<clsItem> GetInventoryCC(string ItemName)
        {

            // Both branches build the same request. The else branch differs in two ways: a COM
            // failure falls through to parsing with a null response, and a null Description is
            // replaced with an empty string.
            if (GetConfigSettings("QBConnectiontype") == "0")
            {
                List<clsItem> lstItem = new List<clsItem>();
                clsItem ItemInventory = new clsItem();
                try
                {
                    // CLSID of the request processor COM class; it is created below with Activator
                    // from this CLSID rather than with new.
                    System.Guid CLSID_RequestProcessor2 = new System.Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB");
                    System.Xml.XmlDocument mXMLDoc = new System.Xml.XmlDocument();
                    mXMLDoc.AppendChild(mXMLDoc.CreateXmlDeclaration("1.0", null, null));
                    // qbXML version header; the request elements below must be valid for this
                    // version.
                    mXMLDoc.AppendChild(mXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement mXMLRoot = mXMLDoc.CreateElement("QBXML");
                    mXMLDoc.AppendChild(mXMLRoot);
                    XmlElement mXMLMsgsRq = mXMLDoc.CreateElement("QBXMLMsgsRq");
                    mXMLRoot.AppendChild(mXMLMsgsRq);
                    // stopOnError makes the processor stop at the first failing request; with only
                    // this one request in the set, it just ends processing there.
                    mXMLMsgsRq.SetAttribute("onError", "stopOnError");
                    XmlElement mXMLItemQueryRq = mXMLDoc.CreateElement("ItemQueryRq");
                    mXMLMsgsRq.AppendChild(mXMLItemQueryRq);
                    // The processor echoes the requestID on the matching response; only one
                    // request is sent, so "1" is enough.
                    mXMLItemQueryRq.SetAttribute("requestID", "1");
                    // FullName limits the query to the item whose full name matches ItemName.
                    XmlElement element = mXMLDoc.CreateElement("FullName");
                    element.InnerText = ItemName;
                    mXMLItemQueryRq.AppendChild(element);
                    // OwnerID 0 asks for the item's public custom field data in DataExtRet
                    // elements, which the DataExtRet cases below read.
                    XmlElement element1 = mXMLDoc.CreateElement("OwnerID");
                    element1.InnerText = "0";
                    mXMLItemQueryRq.AppendChild(element1);

                    string inputXMLDoc = mXMLDoc.OuterXml;
                    Interop.QBXMLRP2.RequestProcessor2 requestProcessor = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        requestProcessor = (Interop.QBXMLRP2.RequestProcessor2)Activator.CreateInstance(
                            Type.GetTypeFromCLSID(CLSID_RequestProcessor2));
                        // The empty application ID and the "Count Inventory" name identify this
                        // application to QuickBooks for the connection.
                        requestProcessor.OpenConnection("", "Count Inventory");
                        // An empty file path with qbFileOpenDoNotCare attaches to the company file
                        // that is currently open, in whatever mode it was opened.
                        ticket = requestProcessor.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                        resp = requestProcessor.ProcessRequest(ticket, inputXMLDoc);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // A COM failure returns the empty list; the finally block below still runs
                        // before the method returns.
                        return lstItem;

                    }
                    finally
                    {
                        // EndSession needs the ticket, so it runs only when BeginSession
                        // succeeded. CloseConnection runs whenever the COM object was created,
                        // even if OpenConnection failed. The session is ended before the
                        // connection closes.
                        if (ticket != null)
                            requestProcessor.EndSession(ticket);

                        if (requestProcessor != null)
                            requestProcessor.CloseConnection();
                    }
                    try
                    {
                        System.Xml.XmlDocument oXmlDoc = new System.Xml.XmlDocument();
                        oXmlDoc.LoadXml(resp);

                        // GetElementsByTagName searches the whole response, so each list holds
                        // every matching item return at any depth.
                        System.Xml.XmlNodeList itemNodeList = oXmlDoc.GetElementsByTagName("ItemInventoryRet");
                        System.Xml.XmlNodeList itemAssemblyList = oXmlDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                        // One custom field list is shared across all item returns in the response,
                        // and it is attached only to the final clsItem below.
                        List<CustomList> customlist = new List<CustomList>();
                        // Plain inventory items are checked first. Assembly returns are read only
                        // when the response holds no ItemInventoryRet element.
                        if (itemNodeList.Count > 0)
                        {
                            foreach (XmlElement nodeParent1 in itemNodeList)
                            {
                                // Each item return starts a fresh clsItem, so after the loop
                                // ItemInventory holds only the last return's fields. Child
                                // elements not named in the cases below are ignored.
                                ItemInventory = new clsItem();
                                System.Xml.XmlNodeList childNodes = nodeParent1.ChildNodes;
                                if (childNodes.Count > 0)
                                {
                                    foreach (XmlNode node in childNodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "ListID":
                                                ItemInventory.ItemID = node.InnerText;
                                                break;
                                            case "Name":
                                                ItemInventory.Item = node.InnerText;
                                                break;
                                            case "SalesDesc":
                                                ItemInventory.Description = node.InnerText;
                                                break;
                                            case "EditSequence":
                                                ItemInventory.EditSequence = node.InnerText;
                                                break;
                                            case "QuantityOnSalesOrder":
                                                // Parsing to a double and back trims the trailing
                                                // zeros in the response, for example "12.00000"
                                                // becomes "12". The text is read with the invariant
                                                // culture of qbXML numbers and written back with the
                                                // current culture.
                                                ItemInventory.QuantityOnSalesOrder = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture).ToString();
                                                break;
                                            case "QuantityOnHand":
                                                // Stored as the raw response text, without the
                                                // trimming applied to QuantityOnSalesOrder.
                                                ItemInventory.TotalQtyOnHand = node.InnerText;
                                                break;
                                            case "DataExtRet":
                                                CustomList clstlist = new CustomList();
                                                // Takes the second and fourth child nodes of
                                                // DataExtRet as name and value. The indexes are
                                                // positional, so the mapping depends on the child
                                                // order in the response. A DataExtRet with fewer
                                                // than four children throws, and the parsing catch
                                                // handles it.
                                                clstlist.CustomFieldName = Convert.ToString(node.ChildNodes[1].InnerText);
                                                clstlist.CustomFieldValue = Convert.ToString(node.ChildNodes[3].InnerText);
                                                customlist.Add(clstlist);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (itemAssemblyList.Count > 0)
                        {
                            // Same field mapping as the inventory loop, applied to assembly item
                            // returns.
                            foreach (XmlElement nodeParent1 in itemAssemblyList)
                            {
                                ItemInventory = new clsItem();
                                System.Xml.XmlNodeList childNodes = nodeParent1.ChildNodes;
                                if (childNodes.Count > 0)
                                {
                                    foreach (XmlNode node in childNodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "ListID":
                                                ItemInventory.ItemID = node.InnerText;
                                                break;
                                            case "Name":
                                                ItemInventory.Item = node.InnerText;
                                                break;
                                            case "SalesDesc":
                                                ItemInventory.Description = node.InnerText;
                                                break;
                                            case "EditSequence":
                                                ItemInventory.EditSequence = node.InnerText;
                                                break;
                                            case "QuantityOnSalesOrder":
                                                // Same trailing-zero trimming and culture handling
                                                // as in the inventory loop.
                                                ItemInventory.QuantityOnSalesOrder = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture).ToString();
                                                break;
                                            case "QuantityOnHand":
                                                ItemInventory.TotalQtyOnHand = node.InnerText;
                                                break;
                                            case "DataExtRet":
                                                CustomList clstlist = new CustomList();
                                                // Same positional read of the second and fourth
                                                // children as in the inventory loop.
                                                clstlist.CustomFieldName = Convert.ToString(node.ChildNodes[1].InnerText);
                                                clstlist.CustomFieldValue = Convert.ToString(node.ChildNodes[3].InnerText);
                                                customlist.Add(clstlist);
                                                break;
                                        }


                                    }
                                }
                            }
                        }
                        // Also reached when neither list had entries. ItemInventory is then still
                        // the blank clsItem created before the try, and it is returned with an
                        // empty custom field list.
                        ItemInventory.CustomFieldList = customlist;
                        lstItem.Add(ItemInventory);
                        return lstItem;

                    }

                    catch (Exception ex)
                    {
                        // Parsing errors, such as malformed response text, return before anything
                        // is added, so the list is empty.
                        return lstItem;
                    }
                }
                catch (Exception exc)
                {
                    // Any other exception, for example while creating the COM object or building
                    // the request, also returns the empty list.
                    return lstItem;
                }
            }
            else
            {
                List<clsItem> lstItem = new List<clsItem>();
                clsItem ItemInventory = new clsItem();
                try
                {
                    // This branch repeats the request building of the first branch step by step.
                    System.Guid CLSID_RequestProcessor2 = new System.Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB");
                    XmlDocument oXmlDoc1;
                    XmlElement oXmlMsgsRq1;
                    XmlElement oXmlRoot1;

                    oXmlDoc1 = new XmlDocument();

                    oXmlDoc1.AppendChild(oXmlDoc1.CreateXmlDeclaration("1.0", null, null));
                    oXmlDoc1.AppendChild(oXmlDoc1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    oXmlRoot1 = oXmlDoc1.CreateElement("QBXML");
                    oXmlDoc1.AppendChild(oXmlRoot1);
                    oXmlMsgsRq1 = oXmlDoc1.CreateElement("QBXMLMsgsRq");
                    oXmlRoot1.AppendChild(oXmlMsgsRq1);
                    oXmlMsgsRq1.SetAttribute("onError", "stopOnError");
                    XmlElement mItemInventoryQueryRq = oXmlDoc1.CreateElement("ItemQueryRq");
                    oXmlMsgsRq1.AppendChild(mItemInventoryQueryRq);
                    mItemInventoryQueryRq.SetAttribute("requestID", "1");
                    XmlElement element = oXmlDoc1.CreateElement("FullName");
                    element.InnerText = ItemName;
                    mItemInventoryQueryRq.AppendChild(element);
                    XmlElement element1 = oXmlDoc1.CreateElement("OwnerID");
                    element1.InnerText = "0";
                    mItemInventoryQueryRq.AppendChild(element1);
                    string inputXML = oXmlDoc1.OuterXml;
                    Interop.QBXMLRP2.RequestProcessor2 oSessionManager = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        oSessionManager = (Interop.QBXMLRP2.RequestProcessor2)Activator.CreateInstance(
                         Type.GetTypeFromCLSID(CLSID_RequestProcessor2));
                        // Same connection and session steps as the other branch, with the same
                        // cleanup rules in the finally block.
                        oSessionManager.OpenConnection("", "Count Inventory");
                        ticket = oSessionManager.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                        resp = oSessionManager.ProcessRequest(ticket, inputXML);

                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    { }
                    finally
                    {
                        if (ticket != null)
                            oSessionManager.EndSession(ticket);

                        if (oSessionManager != null)
                            oSessionManager.CloseConnection();
                    }
                    // Unlike the other branch, a COMException above is swallowed, so resp stays
                    // null. LoadXml then throws on the null text, and the catch below returns the
                    // empty list.
                    try
                    {

                        System.Xml.XmlDocument oXmlDoc = new System.Xml.XmlDocument();
                        oXmlDoc.LoadXml(resp);

                        // Both element lists are collected from anywhere in the response, as in
                        // the first branch.
                        System.Xml.XmlNodeList itemNodeList = oXmlDoc.GetElementsByTagName("ItemInventoryRet");
                        System.Xml.XmlNodeList itemAssemblyList = oXmlDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                        List<CustomList> customlist = new List<CustomList>();
                        // Inventory item returns take priority; assembly returns are used only
                        // when there are none.
                        if (itemNodeList.Count > 0)
                        {
                            foreach (System.Xml.XmlElement nodeParent1 in itemNodeList)
                            {
                                // A fresh clsItem per return, so only the last return survives the
                                // loop.
                                ItemInventory = new clsItem();
                                System.Xml.XmlNodeList childNodes = nodeParent1.ChildNodes;
                                if (childNodes.Count > 0)
                                {
                                    foreach (System.Xml.XmlNode node in childNodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "ListID":
                                                ItemInventory.ItemID = node.InnerText;
                                                break;
                                            case "Name":
                                                ItemInventory.Item = node.InnerText;
                                                break;
                                            case "SalesDesc":
                                                ItemInventory.Description = node.InnerText;
                                                break;
                                            case "EditSequence":
                                                ItemInventory.EditSequence = node.InnerText;
                                                break;
                                            case "QuantityOnSalesOrder":
                                                // Same trailing-zero trimming as the first branch,
                                                // read with the invariant culture.
                                                ItemInventory.QuantityOnSalesOrder = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture).ToString();
                                                break;
                                            case "QuantityOnHand":
                                                ItemInventory.TotalQtyOnHand = node.InnerText;
                                                break;
                                            case "DataExtRet":
                                                CustomList clstlist = new CustomList();
                                                // Positional read of the name and value children, as
                                                // in the first branch.
                                                clstlist.CustomFieldName = Convert.ToString(node.ChildNodes[1].InnerText);
                                                clstlist.CustomFieldValue = Convert.ToString(node.ChildNodes[3].InnerText);
                                                customlist.Add(clstlist);
                                                break;
                                        }
                                    }

                                }
                            }
                        }
                        else if (itemAssemblyList.Count > 0)
                        {
                            // Same mapping for assembly returns.
                            foreach (System.Xml.XmlElement nodeParent1 in itemAssemblyList)
                            {
                                ItemInventory = new clsItem();
                                System.Xml.XmlNodeList childNodes = nodeParent1.ChildNodes;
                                if (childNodes.Count > 0)
                                {
                                    foreach (System.Xml.XmlNode node in childNodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "ListID":
                                                ItemInventory.ItemID = node.InnerText;
                                                break;
                                            case "Name":
                                                ItemInventory.Item = node.InnerText;
                                                break;
                                            case "SalesDesc":
                                                ItemInventory.Description = node.InnerText;
                                                break;
                                            case "EditSequence":
                                                ItemInventory.EditSequence = node.InnerText;
                                                break;
                                            case "QuantityOnSalesOrder":
                                                ItemInventory.QuantityOnSalesOrder = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture).ToString();
                                                break;
                                            case "QuantityOnHand":
                                                ItemInventory.TotalQtyOnHand = node.InnerText;
                                                break;
                                            case "DataExtRet":
                                                CustomList clstlist = new CustomList();
                                                clstlist.CustomFieldName = Convert.ToString(node.ChildNodes[1].InnerText);
                                                clstlist.CustomFieldValue = Convert.ToString(node.ChildNodes[3].InnerText);
                                                customlist.Add(clstlist);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // The shared custom field list, holding fields from every return, goes
                        // onto the last item only.
                        ItemInventory.CustomFieldList = customlist;
                        // Only this branch turns a missing SalesDesc into an empty string, so an
                        // item returned from this path always has a non-null Description.
                        if (ItemInventory.Description == null)
                        {
                            ItemInventory.Description = "";
                        }
                        lstItem.Add(ItemInventory);
                        return lstItem;
                    }
                    catch (Exception ex)
                    {
                        // Parse failures, including the null response left by a swallowed COM
                        // error, give the empty list.
                        return lstItem;
                    }
                }
                catch (Exception exc)
                {
                    // Any other failure returns the empty list as well.
                    return lstItem;
                }
            }

        }
        /// <summary>
        /// Runs CheckSessionVlidate on the calling thread; the body contains no await.
        /// </summary>
        private async void fncSessionProcess()
        {
            CheckSessionVlidate();
        }
       /// <summary>
       /// Resets the sync state. It empties the account combo box, saves the current time as
       /// SyncDate and zero as ItemSync and ItemSyncCount through clsGeneral.SaveLabelFile, and
       /// shows a zero count in the label. SyncDate is written in the current culture's default
       /// date and time format.
       /// </summary>
       public void syncreset()
        {
            cboboxaccount.ItemsSource = new List<string>();
            Counting_Inventory_Moblie_Connector.Class.clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");
            Counting_Inventory_Moblie_Connector.Class.clsGeneral.SaveLabelFile("0", "ItemSync");
            Counting_Inventory_Moblie_Connector.Class.clsGeneral.SaveLabelFile("0", "ItemSyncCount");
          lblitemcout.Text = "Synced Item Count : 0";
        }
        /// <summary>
        /// Writes one ClsStockReport into row rowcount, filling columns 1 to 9 in the field order
        /// shown. Excel cell indexes start at 1, so rowcount must be at least 1.
        /// </summary>
        public void Addeditem(Microsoft.Office.Interop.Excel.Worksheet worksheet, int rowcount, ClsStockReport nameList)
        {
            worksheet.Cells[rowcount, 1] = nameList.ItemName;
            worksheet.Cells[rowcount, 2] = nameList.OnHand;
            worksheet.Cells[rowcount, 3] = nameList.Available;
            worksheet.Cells[rowcount, 4] = nameList.OnPo;
            worksheet.Cells[rowcount, 5] = nameList.OnSalesOrder;
            worksheet.Cells[rowcount, 6] = nameList.ReorderPt;
            worksheet.Cells[rowcount, 7] = nameList.ReorderQty;
            worksheet.Cells[rowcount, 8] = nameList.order; ;
            worksheet.Cells[rowcount, 9] = nameList.MainLocation;
            // Centers column 8 and draws a black right border on column 9, which closes the right
            // edge of the row.
            worksheet.Cells[rowcount, 8].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            worksheet.Cells[rowcount, 9].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
           // Sets the font color of every cell in the sheet, not just this row, on each call.
           worksheet.Cells.Font.Color = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Plays playalert, shows a fixed sample balloon through myN, and then calls HideBalloonTip
        /// straight away.
        /// </summary>
        private void test_Click(object sender, RoutedEventArgs e)
        {
            String balloonTitle = "WPF NotifyIcon";
            String balloonMessage = "This is a standard balloon";
            playalert.Play();
            myN.ShowBalloonTip(balloonTitle, balloonMessage, BalloonIcon.Info);
            myN.HideBalloonTip();
        }

        /// <summary>
        /// Starts cycle count report generation only when the stored ConnectStatus setting is "1"
        /// and both date pickers hold text with To not earlier than From.
        /// </summary>
        private void btnGenerateCycleCountReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string qbConnectionStatus = GetConfigSettings("ConnectStatus");
                if (qbConnectionStatus == "1")
                {
                    if (string.IsNullOrWhiteSpace(dpfrom.Text))
                    {
                        MessageBox.Show("Please Select the From Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(dpTO.Text))
                    {
                        MessageBox.Show("Please Select the To Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // Comparing nullable dates gives false when either is null, so this rejects
                    // only when both dates are set and To is earlier. Equal dates pass, which
                    // allows a one-day report.
                    if (dpTO.SelectedDate < dpfrom.SelectedDate)
                    {
                        MessageBox.Show("To date should be greater than from date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }


                    // The click handler already runs on the UI thread, so this block runs
                    // synchronously before the worker starts. StockReport is cleared here and set
                    // back to true in CCScanRunWorkerCompleted.
                    this.Dispatcher.Invoke(new Action(() => {

                        Mouse.OverrideCursor = Cursors.Wait;
                        StockReport = false;
                        progressCyclecountBar.Value = 0;
                        progressCyclecountBar.Visibility = Visibility.Visible;
                    }));

                    // A new BackgroundWorker is created on each click and stored in the shared
                    // worker field. The handlers are attached before RunWorkerAsync, so no event
                    // is missed.
                    worker = new System.ComponentModel.BackgroundWorker();
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerCCScan_RunWorkerCompleted);
                    worker.DoWork += new DoWorkEventHandler(workerCCScan_DoWork);
                    worker.ProgressChanged += new ProgressChangedEventHandler(workerCCScan_ProgressChanged);
                    // ReportProgress calls throw InvalidOperationException unless
                    // WorkerReportsProgress is true.
                    worker.WorkerReportsProgress = true;
                    worker.WorkerSupportsCancellation = true;
                    worker.RunWorkerAsync(); //run the worker assynchronously
                }
                else
                {
                    MessageBox.Show("Please connect the company file.", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception)
            {

                // Rethrows with a bare throw, which keeps the original stack trace; no handling is
                // added.
                throw;
            }
        }

        private void workerCCScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A BackgroundWorker started from the UI thread raises RunWorkerCompleted back on that
            // thread, so the cleanup can touch controls directly. The error, result and
            // cancellation values in e are not read, so the same cleanup runs in every case.
            CCScanRunWorkerCompleted();
        }

        /// <summary>
        /// On do work Completed hide the progress bar and enable the main button
        /// </summary>
        private void CCScanRunWorkerCompleted()
        {
            // Hidden keeps the bar's layout space, unlike Collapsed.
            progressCyclecountBar.Visibility = Visibility.Hidden;
            btnGenerateCycleCountReport.IsEnabled = true;
            Mouse.OverrideCursor = null;
            lblfooter.Text = "";
            // Setting StockReport back to true mirrors clearing it when the report starts.
            StockReport = true;
        }
    }
}
