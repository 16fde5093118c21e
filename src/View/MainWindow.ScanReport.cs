/*
 * Builds an inventory scan report in Excel on a background worker. It fetches the scans for the
 * chosen date range from a web service, decrypts and deserializes them, then sends QuickBooks one
 * qbXML message asking for every inventory item and its quantity at each site and bin. Item
 * details are kept by full name. Each site or bin row is matched against the scans to find stock
 * that nobody scanned. The worksheet then gets three sections, scanned rows, site rows with stock
 * on sales orders and unscanned site rows, each closed by a total row read from class fields that
 * are zeroed at the start; the workbook is saved where the user picks and Excel is quit in a
 * finally block.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Interop.QBXMLRP2;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Nancy;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using System.Security.Cryptography;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Runs as a BackgroundWorker's DoWork handler, off the UI thread, so reads of the date
        /// pickers and the save dialog go through Dispatcher.Invoke. Progress text is sent with
        /// ReportProgress, whose percentage argument is only 0 or 1 here. Nothing is passed back
        /// through e.Result.
        /// </summary>
        private void workerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            // The eight totals are class fields and keep their values between runs, so they are
            // zeroed here. The total rows below print them after the Add...lineitem helpers have
            // run, and no other code in this method assigns them.
            price = 0;
            cost = 0;
            SOprice = 0;
            SOcost = 0;
            USprice = 0;
            UScost = 0;
            qtybefore = 0;
            qtyAfter = 0;
            // The sender is the worker that raised DoWork; it is used only for ReportProgress.
            var worker = sender as BackgroundWorker;
            com.quaravex.www.DataConnecter service = new com.quaravex.www.DataConnecter();
            worker.ReportProgress(0, "Please wait getting Scanned item from server");
            // Starts empty so the lambda below can assign it. Invoke is synchronous, so the value
            // is set before the check that follows.
            var scanneditemlist = "";
            Dispatcher.Invoke(() =>
            {
                // The date pickers belong to the UI thread, so the whole service call runs inside
                // Dispatcher.Invoke, and the window waits for the web call. The end date is moved
                // to 23:59:59 so the last day is included in full: a To date of 5 Jan at midnight
                // becomes 5 Jan 23:59:59.
                scanneditemlist = service.GetScannedItemList(clientId, dpfrom.SelectedDate.Value, dpTO.SelectedDate.Value.AddHours(23).AddMinutes(59).AddSeconds(59));
            });

            // The service reports failure by returning the literal text "Error" rather than by
            // throwing. On that reply the mouse cursor override is cleared on the UI thread and
            // the run ends without a report.
            if (scanneditemlist == "Error")
            {
                Dispatcher.Invoke(() => { Mouse.OverrideCursor = null; });
                MessageBox.Show("There is something error in getting scanned items list from server.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Any other reply is an encrypted string; DecryptString turns it back into JSON, which
            // becomes the scan list. This list feeds the first report section and is the lookup
            // target for every site row below.
            var deserializeJsonfromdoc = JsonConvert.DeserializeObject<List<ScanReport>>(DecryptString(scanneditemlist));
            // Only a non-empty scan list goes on to QuickBooks; an empty one jumps to the "No
            // items found" message at the end.
            if (deserializeJsonfromdoc.Count > 0)
            {
                // Qbcustomscanlist holds one record per QuickBooks inventory item, looked up later
                // by full name. SOreportlist holds the site or bin rows that no scan matched and
                // feeds the unscanned section. Totalreportlist holds every site or bin row and
                // feeds the sales order section.
                List<ScanreportQBcustom> Qbcustomscanlist = new List<ScanreportQBcustom>();
                List<UnScanreport> SOreportlist = new List<UnScanreport>();
                List<UnScanreport> Totalreportlist = new List<UnScanreport>();

                    worker.ReportProgress(0, "Connecting the QuickBooks..");

                    worker.ReportProgress(0, "Connected the QuickBooks Session..");
                    // One qbXML document carries both requests. The qbxml processing instruction
                    // declares version 13.0 ahead of the QBXML root.
                    XmlDocument doc1 = new XmlDocument();

                    XmlNode docNode1 = doc1.CreateXmlDeclaration("1.0", null, null);
                    doc1.AppendChild(docNode1);

                    XmlNode qbxmlElement = doc1.CreateProcessingInstruction("qbxml", "version=\"13.0\"");
                    doc1.AppendChild(qbxmlElement);

                    XmlElement qbXML = doc1.CreateElement("QBXML");
                    doc1.AppendChild(qbXML);

                    XmlElement qbXMLMsgsRq = doc1.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);

                    // With stopOnError, QuickBooks does not run the second request if the first
                    // one fails.
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    // OwnerID 0 asks QuickBooks to include public custom fields (DataExtRet) with
                    // each item, which is where Width and Length are read from below. With no
                    // filter the query returns every inventory item.
                    XmlElement ItemInventoryQueryRq = doc1.CreateElement("ItemInventoryQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
                    ItemInventoryQueryRq.SetAttribute("requestID", "0");

                    XmlElement OwnerID = doc1.CreateElement("OwnerID");
                    OwnerID.InnerText = @"0";
                    ItemInventoryQueryRq.AppendChild(OwnerID);

                    // ItemSitesQueryRq returns quantities by inventory site and site location;
                    // these become the rows compared against the scans.
                    XmlElement ItemSitesQueryRq = doc1.CreateElement("ItemSitesQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemSitesQueryRq);
                    ItemSitesQueryRq.SetAttribute("requestID", "1");

                    // This is the serialised request: declaration, processing instruction, then
                    // QBXML holding both requests.
                    string inputXML = doc1.OuterXml;
                    // Declared outside the try so the finally can close what was opened and the
                    // parse below can read the reply.
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string response = null;

                        try
                        {
                            //Application connect to the QB system
                            rp = new RequestProcessor2();
                            // The application id is empty and the name is "Count Inventory". An
                            // empty file name with qbFileOpenDoNotCare works on the company file
                            // currently open in QuickBooks.
                            rp.OpenConnection("", "Count Inventory");
                            ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                            response = rp.ProcessRequest(ticket, inputXML);
                        }
                        catch (System.Runtime.InteropServices.COMException ex)
                        {
                            // After a COM failure, response stays null. LoadXml below then throws,
                            // the empty catch leaves all three lists empty, and response.Contains
                            // later throws into the outer catch, which shows that error; no
                            // workbook is created.
                            MessageBox.Show(ex.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        finally
                        {
                            // The session is ended before the connection is closed, and each step
                            // runs only if the matching open step got far enough to need it.
                            if (ticket != null)
                                rp.EndSession(ticket);
                            if (rp != null)
                                rp.CloseConnection();
                        
                    }

                    // The empty catch below swallows any exception while parsing. A failure midway
                    // leaves the lists holding whatever was added before it, and the report still
                    // goes ahead.
                    try
                    {
                        XmlDocument doc = new XmlDocument();

                        doc.LoadXml(response);

                        // GetElementsByTagName searches the whole reply, so the Ret elements are
                        // found whichever response element holds them.
                        XmlNodeList itemlist = doc.GetElementsByTagName("ItemInventoryRet");

                        XmlNodeList siteinventorylist = doc.GetElementsByTagName("ItemSitesRet");

                        foreach (XmlElement item in itemlist)
                        {

                            ScanreportQBcustom _ScanreportQB = new ScanreportQBcustom();

                            // Each DataExtRet overwrites both values, so nothing carries over from
                            // one custom field to the next.
                            string datavalue = "";
                            string extdataListName = "";

                            foreach (XmlElement itemEleme in item.ChildNodes)
                            {

                                // This relies on Name coming before ParentRef in the returned
                                // element order. ParentRef prefixes the existing name and would
                                // lose it if the order were reversed.
                                switch (itemEleme.Name)
                                {
                                    case "ListID":

                                        // ListID is stored but not used for matching; every lookup
                                        // in this method goes by ItemName.
                                        _ScanreportQB.ListID = itemEleme.InnerText;
                                        break;
                                    case "Name":

                                        // The item's own name; with the parent's full name put
                                        // before it below, a sub-item gets its full name.
                                        _ScanreportQB.ItemName = itemEleme.InnerText;
                                        break;
                                    case "ParentRef":

                                        // In a qbXML ref element ListID comes first and FullName
                                        // second, so ChildNodes[1] is the parent's full path.
                                        // Parent "Lumber" with name "2x4" gives "Lumber:2x4", and
                                        // a deeper item gets every level.
                                        _ScanreportQB.ItemName = itemEleme.ChildNodes[1].InnerText + ":" + _ScanreportQB.ItemName;
                                        break;

                                    case "SalesDesc":

                                        _ScanreportQB.Description = itemEleme.InnerText;
                                        break;
                                    case "QuantityOnSalesOrder":

                                        // This is the item-wide quantity on sales orders; the
                                        // sales order section filters on it.
                                        _ScanreportQB.QtyOnSalesOrder = itemEleme.InnerText;
                                        break;
                                    case "PurchaseCost":

                                        _ScanreportQB.Cost = itemEleme.InnerText;
                                        break;
                                    case "SalesPrice":

                                        _ScanreportQB.SalesPrice = itemEleme.InnerText;
                                        break;
                                    case "DataExtRet":

                                        // A qbXML DataExtRet holds OwnerID, DataExtName,
                                        // DataExtType and DataExtValue in that order, so index 1
                                        // is the field name and index 3 its value. The name is
                                        // stripped of spaces and upper-cased before the further
                                        // clean-up, so "Width " and "width" give the same result.
                                        extdataListName = itemEleme.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                        extdataListName = System.Text.RegularExpressions.Regex.Replace(RemoveSpecialCharacters(extdataListName), @"\s+", "").Replace("/", "");
                                        datavalue = itemEleme.ChildNodes[3].InnerText;

                                        // Only these two custom fields are kept; any other
                                        // DataExtRet is read and ignored.
                                        if (extdataListName == "WIDTH")
                                            _ScanreportQB.Width = datavalue;

                                        if (extdataListName == "LENGTH")
                                            _ScanreportQB.Length = datavalue;

                                        break;
                                }
                            }
                            // Every item is added, even one lacking some fields, which then keep
                            // the defaults of ScanreportQBcustom.
                            Qbcustomscanlist.Add(_ScanreportQB);
                        }

                        foreach (XmlElement item in siteinventorylist)
                        {
                            // The direct children are listed so the presence checks below can look
                            // at element names before any value is read.
                            List<XmlNode> Nodelist = item.Cast<XmlNode>().ToList();
                            if (Nodelist.Count > 0)
                            {

                                // These lists hold only matching element names; just their counts
                                // are used, to choose the kind of row.
                                var unScannedItemNode = Nodelist.Where(x => x.Name.Equals("InventorySiteLocationRef")).Select(x => x.Name).ToList();
                                var unScannedItemName = Nodelist.Where(x => x.Name.Equals("ItemInventoryRef")).Select(x => x.Name).ToList();
                                var unScannedItemSite = Nodelist.Where(x => x.Name.Equals("InventorySiteRef")).Select(x => x.Name).ToList();
                                // A row with an item and a bin location is handled here as a
                                // bin-level row. A row with an item and a site but no location
                                // goes to the else branch. Rows lacking ItemInventoryRef, or
                                // lacking both place refs, are skipped.
                                if (unScannedItemNode.Count > 0 && unScannedItemName.Count > 0)
                                {
                                    char[] delimiter = new char[] { ':' };
                                    UnScanreport _UnScanreport = new UnScanreport();
                                    // Quantities start at "0" so a row without QuantityOnHand or
                                    // QuantityOnSalesOrders still converts to a number later.
                                    _UnScanreport.Qty = "0";
                                    _UnScanreport.QtyOnSales = "0";
                                    // unscanitem starts non-null. It becomes null only when the
                                    // Find below runs and List.Find finds no match, and null is
                                    // what marks the row as unscanned.
                                    ScanReport unscanitem = new ScanReport();

                                    foreach (XmlElement itemEleme in item.ChildNodes)
                                    {
                                        switch (itemEleme.Name)
                                        {
                                            case "ItemInventoryRef":

                                                // ChildNodes[1] is the item's FullName, the same
                                                // form built for ItemName above, so the two compare
                                                // directly.
                                                _UnScanreport.ItemName = itemEleme.ChildNodes[1].InnerText;
                                                break;
                                            case "InventorySiteLocationRef":

                                                // A location FullName is split on ':' into site and
                                                // bin. "Main:Shelf A" gives "Main" and "Shelf A".
                                                var strlist = itemEleme.ChildNodes[1].InnerText.Split(delimiter);
                                                // Extra ':' parts are dropped: "Main:Shelf A:Top"
                                                // gives bin "Shelf A". A name with no ':' makes
                                                // strlist[1] throw, which ends the parse through the
                                                // empty catch. Site.Contains in the Find is a
                                                // substring test, so site "Main" also matches a
                                                // scanned site "Main Warehouse".
                                                _UnScanreport.Bin = strlist[1];
                                                // The scanned name must equal the QuickBooks name,
                                                // the scanned site must contain this site and the
                                                // scanned bin must equal this bin.
                                                // ItemName must already be set, which relies on
                                                // ItemInventoryRef coming before the location in the
                                                // element order.
                                                unscanitem = deserializeJsonfromdoc.Find(x => x.ItemName == _UnScanreport.ItemName && x.Site.Contains(strlist[0]) && (x.Bin ?? "") == _UnScanreport.Bin);

                                                _UnScanreport.Site = strlist[0];
                                                break;
                                            case "QuantityOnHand":

                                                _UnScanreport.Qty = itemEleme.InnerText;
                                                break;
                                            case "QuantityOnSalesOrders":

                                                _UnScanreport.QtyOnSales = itemEleme.InnerText;
                                                break;
                                        }
                                    }
                                    // A row with no matching scan goes to both lists. A matched
                                    // row goes only to Totalreportlist, so it can still show in
                                    // the sales order section but never as unscanned.
                                    if (unscanitem == null)
                                    {
                                        SOreportlist.Add(_UnScanreport);
                                        Totalreportlist.Add(_UnScanreport);
                                    }
                                    else
                                    {
                                        Totalreportlist.Add(_UnScanreport);
                                    }
                                }
                                else if (unScannedItemSite.Count > 0 && unScannedItemName.Count > 0)
                                {
                                    // Site-level branch: the same steps as above, except that the
                                    // place comes from InventorySiteRef and no bin is set on the
                                    // row.
                                    char[] delimiter = new char[] { ':' };
                                    UnScanreport _UnScanreport = new UnScanreport();
                                    ScanReport unscanitem = new ScanReport();
                                    _UnScanreport.Qty = "0";
                                    _UnScanreport.QtyOnSales = "0";
                                    foreach (XmlElement itemEleme in item.ChildNodes)
                                    {
                                        switch (itemEleme.Name)
                                        {
                                            case "ItemInventoryRef":

                                                _UnScanreport.ItemName = itemEleme.ChildNodes[1].InnerText;
                                                break;
                                            case "InventorySiteRef":

                                                // A site FullName has no ':' of its own, so
                                                // strlist[0] is normally the whole site name. A site
                                                // row has no bin, so only a scan without a bin matches.
                                                var strlist = itemEleme.ChildNodes[1].InnerText.Split(delimiter);
                                                unscanitem = deserializeJsonfromdoc.Find(x => x.ItemName == _UnScanreport.ItemName && x.Site.Contains(strlist[0]) && (x.Bin ?? "") == _UnScanreport.Bin);

                                                _UnScanreport.Site = strlist[0];
                                                break;
                                            case "QuantityOnHand":

                                                _UnScanreport.Qty = itemEleme.InnerText;
                                                break;
                                            case "QuantityOnSalesOrders":

                                                _UnScanreport.QtyOnSales = itemEleme.InnerText;
                                                break;
                                        }
                                    }
                                    // As above, null after the Find means no scan matched this
                                    // site row.
                                    if (unscanitem == null)
                                    {
                                        SOreportlist.Add(_UnScanreport);
                                        Totalreportlist.Add(_UnScanreport);
                                    }
                                    else
                                    {
                                        Totalreportlist.Add(_UnScanreport);
                                    }
                                }
                            }
                        }

                    }

                    catch (Exception)
                    {
                    }

                    // Declared outside the try so the finally can quit Excel whatever happens
                    // inside.
                    Worksheet worksheet = null;
                    Workbook xlWorkBook = null;
                    Microsoft.Office.Interop.Excel.Application xlApp = null;
                    try
                    {

                        worker.ReportProgress(0, "Completed the Binding..");
                        // The workbook is built only if QuickBooks returned at least one item or
                        // site row; otherwise the method ends with nothing shown.
                        if (response.Contains("ItemInventoryRet") || response.Contains("ItemSitesRet"))
                        {
                            worker.ReportProgress(0, "Initializing excel Report..");
                            xlApp = new Microsoft.Office.Interop.Excel.Application();

                            // Make it invisible, otherwise will show the Excel sheet
                            xlApp.Visible = false;
                            // Turn off alerts
                            xlApp.DisplayAlerts = false;
                            // Workbooks.Add(Type.Missing) creates a workbook with the default
                            // sheets, and the report is written to its active sheet.
                            xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
                            worksheet = (Worksheet)xlWorkBook.ActiveSheet;
                            // The title and date rows are merged across A–N, the width of the 14
                            // headings below.
                            worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[1, 14]].Merge();
                            worksheet.Cells[1, 1] = "Inventory Scanned Item Report";
                            worksheet.Cells[1, 1].Font.Size = 15;
                            worksheet.Cells[1, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                            worksheet.Range[worksheet.Cells[2, 1], worksheet.Cells[2, 14]].Merge();

                            Dispatcher.Invoke(() =>
                            {
                                // The date pickers again need the UI thread; both dates are
                                // written month first.
                                worksheet.Cells[2, 1] = dpfrom.SelectedDate.Value.ToString("MM/dd/yyyy") + " - " + dpTO.SelectedDate.Value.ToString("MM/dd/yyyy");
                            });
                            
                            worksheet.Cells[2, 1].Font.Size = 12;
                            worksheet.Cells[2, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                            // These 14 headings fix the column numbers the total row writes to: 6
                            // and 7 for the two quantities, 13 for Cost and 14 for Price.
                            List<string> stlist = new List<string> { "Record no", "Email", "Date&Time", " ItemName", "Description", "QtyOnHandBefore", "QtyOnHandAfter", "QtyOnSalesOrder", "Bin", "Site", "Width", "Length", "Cost", "Price" };


                            for (int y = 0; y < stlist.Count; y++)
                            {
                                worksheet.Cells[3, y + 1] = stlist[y];
                                worksheet.Cells[3, y + 1].Font.Bold = true;
                                // worksheet.Cells covers the whole sheet, so each pass sets the
                                // font colour of every cell, not only this heading.
                                worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                                worksheet.Cells[3, y + 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                            }
                            
                            // aux is the next free row and runs through every section; scan rows
                            // start at row 4, under the headings.
                            int aux = 4;

                            foreach (var item in deserializeJsonfromdoc)
                            {
                                worker.ReportProgress(1, "Binding the scanned Item in excel report..");
                                // The QuickBooks item is matched where its full name equals the
                                // scanned name. With no match, an empty record is used so the
                                // scanned row is still written.
                                var info = Qbcustomscanlist.Find(x => x.ItemName == item.ItemName);

                                info = info == null ? new ScanreportQBcustom() : info;
                                // The helper writes row aux from the scan and its QuickBooks
                                // record, and aux moves on one row per scan. With 3 scans the rows
                                // are 4, 5 and 6, and the Total row lands on 7.
                                Addreportlineitem(worksheet, aux, item, info);
                                aux++;
                            }

                            // The Total label is merged over A–E, which leaves columns 6, 7, 13
                            // and 14 free for the figures.
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 5]].Merge();
                            worksheet.Cells[aux, 1] = "Total";
                            worksheet.Cells[aux, 1].Font.Size = 15;
                            worksheet.Cells[aux, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                            worksheet.Cells[aux, 6] = qtybefore.ToString();
                            worksheet.Cells[aux, 7] = qtyAfter.ToString();
                            worksheet.Cells[aux, 13] = cost.ToString();
                            worksheet.Cells[aux, 14] = price.ToString();

                            // The range spans the Total row and the row after it; only its top
                            // edge is coloured, which draws a line above the totals.
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux + 1, 14]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;

                            // AutoFit sizes columns A–N to what has been written so far, and the
                            // heading cells get a continuous border of weight 2.
                            var range1 = worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[3, 14]];
                            range1.EntireColumn.AutoFit();
                            Borders border = range1.Borders;
                            border.LineStyle = XlLineStyle.xlContinuous;
                            border.Weight = 2d;

                            // One blank row separates sections: with the Total on row 7, the next
                            // title goes on row 9.
                            aux = aux + 2;

                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Merge();
                            worksheet.Cells[aux, 1] = "Items on Sales Order List";
                            worksheet.Cells[aux, 1].Font.Size = 15;
                            worksheet.Cells[aux, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            worksheet.Cells[aux, 11].Borders[XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
                            aux++;

                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            // This section has 11 columns, so its title and total rows are merged
                            // and bordered only up to column 11.
                            List<string> stlist1 = new List<string> { "Record no", "ItemName", "Description", "Qty", " QtyOnSalesOrder", "Bin", "Site", "Width", "Length", "Cost", "Price" };


                            for (int y = 0; y < stlist1.Count; y++)
                            {
                                worksheet.Cells[aux, y + 1] = stlist1[y];
                                worksheet.Cells[aux, y + 1].Font.Bold = true;
                                worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                                worksheet.Cells[aux, y + 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                            }
                            worksheet.Cells[aux, 11].Borders[XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
                            aux++;
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            // Rows come from Totalreportlist, so scanned and unscanned site rows
                            // alike can appear here.
                            foreach (var item in Totalreportlist)
                            {
                                worker.ReportProgress(1, "Binding the Items list in excel report..");
                                var info = Qbcustomscanlist.Find(x => x.ItemName == item.ItemName);
                                if (!string.IsNullOrWhiteSpace(item.Qty) && info != null && Convert.ToDouble(item.Qty) > 0 && !string.IsNullOrWhiteSpace(item.QtyOnSales) && info.QtyOnSalesOrder != null && Convert.ToDouble(info.QtyOnSalesOrder) >0)
                                {
                                    // aux moves only for rows actually written, so skipped rows
                                    // leave no gaps.
                                    AddSOreportlineitem(worksheet, aux, item, info);
                                    aux++;
                                }
                            }
                            // The label is merged over A–I, leaving columns 10 and 11, Cost and
                            // Price in this section's headings.
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 9]].Merge();
                            worksheet.Cells[aux, 1] = "Total";
                            worksheet.Cells[aux, 1].Font.Size = 15;
                            worksheet.Cells[aux, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                            worksheet.Cells[aux, 10] = SOcost.ToString();
                            worksheet.Cells[aux, 11] = SOprice.ToString();
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux + 1, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;

                            var range = worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[3, 11]];
                            // AutoFit runs again so columns A–K also fit the sales order rows just
                            // written.
                            range.EntireColumn.AutoFit();
                            Borders border1 = range.Borders;
                            border1.LineStyle = XlLineStyle.xlContinuous;
                            border1.Weight = 2d;

                            aux = aux + 2;


                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Merge();
                            worksheet.Cells[aux, 1] = "UnScanned Item List";
                            worksheet.Cells[aux, 1].Font.Size = 15;
                            worksheet.Cells[aux, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            worksheet.Cells[aux, 11].Borders[XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
                            aux++;

                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            // This section puts Site and Bin before ItemName, unlike the sales
                            // order section.
                            List<string> UnScannedReportItems = new List<string> { "Record no", "Site", "Bin", "ItemName", "Description", "Qty", " QtyOnSalesOrder", "Width", "Length", "Cost", "Price" };


                            for (int y = 0; y < UnScannedReportItems.Count; y++)
                            {
                                worksheet.Cells[aux, y + 1] = UnScannedReportItems[y];
                                worksheet.Cells[aux, y + 1].Font.Bold = true;
                                worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                                worksheet.Cells[aux, y + 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

                            }
                            worksheet.Cells[aux, 11].Borders[XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
                            aux++;
                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                            // SOreportlist holds only the site rows that no scan matched.
                            foreach (var item in SOreportlist)
                            {
                                worker.ReportProgress(1, "Binding the unscanned Item in excel report..");
                                var info = Qbcustomscanlist.Find(x => x.ItemName == item.ItemName);
                                // Rows with zero, negative or blank stock are left out, and so are
                                // rows whose item has no QuickBooks record, so only stock on hand
                                // that went unscanned is listed.
                                if (!string.IsNullOrWhiteSpace(item.Qty) && info != null && Convert.ToDouble(item.Qty) > 0)
                                {
                                    // Unlike the other two helpers, this one takes the QuickBooks
                                    // record before the site row.
                                    AddUnscannedreportlineitem(worksheet, aux, info, item);
                                    aux++;
                                }
                            }

                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux, 9]].Merge();
                            worksheet.Cells[aux, 1] = "Total";
                            worksheet.Cells[aux, 1].Font.Size = 15;
                            worksheet.Cells[aux, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                            // Columns 10 and 11 are Cost and Price, matching this section's
                            // headings.
                            worksheet.Cells[aux, 10] = UScost.ToString();
                            worksheet.Cells[aux, 11] = USprice.ToString();

                            worksheet.Range[worksheet.Cells[aux, 1], worksheet.Cells[aux + 1, 11]].Borders[XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;

                            try
                            {
                                // The dialog is created and shown on the UI thread through
                                // Dispatcher.Invoke. ShowDialog returns a nullable bool, so the
                                // comparison with true treats both a cancel and a null as "don't
                                // save".
                                SaveFileDialog sfd = Dispatcher.Invoke(() => new SaveFileDialog());
                                sfd.InitialDirectory = @"";
                                // One filter entry covers .xls, .xlsx and .xlsm, and DefaultExt
                                // adds .xlsx when the user types no extension.
                                sfd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
                                sfd.FilterIndex = 0;
                                sfd.FileName = "";
                                sfd.DefaultExt = "xlsx";
                                if (Dispatcher.Invoke(() => sfd.ShowDialog()) == true)
                                {
                                    // The workbook is saved under the chosen name, and with alerts
                                    // off any existing file of that name is replaced. A name ending
                                    // in .xls is saved in that older format.
                                    xlWorkBook.SaveAs(sfd.FileName, sfd.FileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? XlFileFormat.xlExcel8 : Type.Missing,
System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Type.Missing, XlSaveAsAccessMode.xlNoChange,
System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                                    // With DisplayAlerts off, closing raises no save prompt.
                                    xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                                    worker.ReportProgress(0, "Created the Report.");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A save error is shown on the UI thread, and the outer finally
                                // still quits Excel.
                                Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
                            }
                            finally
                            {
                                // This drops the method's references to the sheet and workbook;
                                // xlApp is kept for the Quit in the outer finally.
                                worksheet = null;
                                xlWorkBook = null;
                            }

                        }

                        worksheet = null;
                        xlWorkBook = null;
                    }
                    catch (Exception ex)
                    {
                        // Errors from building the sheet end up here and are shown on the UI
                        // thread, including the one raised when response is null after a failed
                        // QuickBooks call.
                        Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
                        worksheet = null;
                        xlWorkBook = null;
                    }
                    finally
                    {
                        // Excel is quit after a save, a cancel or an error alike; with alerts off,
                        // an unsaved workbook is dropped without a prompt.
                        if (xlApp != null)
                            xlApp.Quit();
                    }

            }
            else
            {
                // Reached when the decrypted scan list is empty; QuickBooks is never contacted.
                MessageBox.Show("No items found","Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
        }
    }
}
