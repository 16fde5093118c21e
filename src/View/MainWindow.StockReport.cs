/*
 * Builds an Excel stock-status report from QuickBooks inventory items on a BackgroundWorker
 * thread. worker_DoWork sends one qbXML ItemInventoryQueryRq through a QBXMLRP2 session and parses
 * every ItemInventoryRet in the reply. It passes each item, with its target row, to Addeditem,
 * starting at row 5 below three title rows and a header row. Items that carry a ParentRef are
 * grouped under their parent, whose running totals live in a shared parent record. A group is
 * closed by an Other row and a Total row when a top-level item or the end of the list arrives. The
 * progress bar and the save dialog are reached through the window's Dispatcher, and Excel, once
 * started, is quit in the final cleanup.
 */
using Counting_Inventory_Moblie_Connector;
using Counting_Inventory_Moblie_Connector.Class;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Newtonsoft.Json;
using System.Windows.Threading;
using System.Windows.Interop;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using Button = System.Windows.Controls.Button;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;
using ScanreportQBcustom = Counting_Inventory_Moblie_Connector.Class.ScanreportQBcustom;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {

        /// <summary>
        /// DoWork handler, run off the UI thread. Exceptions raised after the QuickBooks call are
        /// shown and rethrown, so they reach the BackgroundWorker's completion handler as its
        /// error.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            XmlNodeList ItemInventoryRet;
            // ReportProgress throws InvalidOperationException unless the worker has
            // WorkerReportsProgress enabled. Every call here passes 0 percent and uses the status
            // string as UserState.
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "Connecting the QuickBooks..");
            worker.ReportProgress(0, "Connected the QuickBooks Session..");
            // The request is an XML declaration, a qbxml processing instruction naming version
            // 13.0, then the nesting QBXML > QBXMLMsgsRq > ItemInventoryQueryRq. It holds a single
            // query with requestID 0.
            XmlDocument request = new XmlDocument();
            request.AppendChild(request.CreateXmlDeclaration("1.0", null, null));
            request.AppendChild(request.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement qbXML = request.CreateElement("QBXML");
            request.AppendChild(qbXML);
            XmlElement qbXMLMsgsRq = request.CreateElement("QBXMLMsgsRq");
            qbXML.AppendChild(qbXMLMsgsRq);
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            XmlElement ItemInventoryQueryRq = request.CreateElement("ItemInventoryQueryRq");
            qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
            ItemInventoryQueryRq.SetAttribute("requestID", "0");
            // The OwnerID of 0 asks QuickBooks to return custom-field data (DataExtRet) with each
            // item; the MAINLOCATION lookup further down depends on it.
            XmlElement OwnerID = request.CreateElement("OwnerID");
            OwnerID.InnerText = "0";
            ItemInventoryQueryRq.AppendChild(OwnerID);
            // ProcessRequest takes the request as a string, so the finished document is serialized
            // once here.
            string requestXML = request.OuterXml;




            Interop.QBXMLRP2.RequestProcessor2 rp = null;
            string ticket = null;
            String QBFileName = "";
            String applicationName = "Count Inventory";



            string response = null;
            // Open connection and begin a QuickBooks session.
            worker.ReportProgress(0, "Waiting for QuickBooks data Response..");
            try
            {
                // The order is fixed: the connection must be open before BeginSession, and the
                // ticket BeginSession returns is needed by ProcessRequest and EndSession. A
                // COMException at any step is caught with nothing done, which leaves response
                // null, so LoadXml below throws into the outer catch.
                rp = new Interop.QBXMLRP2.RequestProcessor2();
                rp.OpenConnection(QBFileName, applicationName);
                ticket = rp.BeginSession(QBFileName, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                response = rp.ProcessRequest(ticket, requestXML);
            }
            catch (COMException ex)
            {


            }
            finally
            {

                // End the session and close the connection to QuickBooks.
                if (ticket != null)
                {
                    // Reached only when BeginSession returned a ticket; the session is ended
                    // before the connection is closed.
                    rp.EndSession(ticket);
                }
                // rp is non-null once the RequestProcessor2 object exists, so CloseConnection is
                // attempted even when OpenConnection or BeginSession threw.
                if (rp != null)
                {
                    rp.CloseConnection();
                }

            }
            worker.ReportProgress(0, "Received the response from QuickBooks");
            // Declared outside the try so the outer finally can quit Excel. It stays null when no
            // items come back, and then no Excel instance is started.
            Microsoft.Office.Interop.Excel.Application visexcel = null;
            Microsoft.Office.Interop.Excel.Workbook visworkbook;
            Microsoft.Office.Interop.Excel.Worksheet worksheet;
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(response);
                // GetElementsByTagName collects ItemInventoryRet elements at any depth, in
                // document order. The grouping below relies on that order. With zero items the
                // method ends without starting Excel, asking for a file or setting
                // Class.Global.StockReport.
                ItemInventoryRet = xd.GetElementsByTagName("ItemInventoryRet");
                if (ItemInventoryRet.Count > 0)
                {
                    worker.ReportProgress(0, "Initializing excel Report..");
                    // Excel runs hidden with alerts off, so SaveAs onto an existing file and the
                    // final Quit do not stop for a prompt.
                    visexcel = new Microsoft.Office.Interop.Excel.Application();
                    visexcel.Visible = false;
                    visexcel.DisplayAlerts = false;
                    visworkbook = visexcel.Workbooks.Add(Type.Missing);
                    worksheet = (Worksheet)visworkbook.ActiveSheet;
                    worksheet.Name = "Inventory Stock Status by Item";
                    // The three title rows are each merged across columns 1 to 9, matching the
                    // nine header columns written on row 4. Row 1 gets the value GetConfigSettings
                    // returns for "CompanyName".
                    worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[1, 9]].Merge();
                    worksheet.Cells[1, 1] = GetConfigSettings("CompanyName");
                    worksheet.Cells[1, 1].Font.Size = 15;
                    worksheet.Cells[1, 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    worksheet.Range[worksheet.Cells[2, 1], worksheet.Cells[2, 9]].Merge();
                    worksheet.Cells[2, 1] = "Inventory Stock Status by Item";
                    worksheet.Cells[2, 1].Font.Size = 15;
                    worksheet.Cells[2, 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[3, 9]].Merge();
                    // The period runs from the first of the current month to today. A run on the
                    // 17th of a month gives "<Month> 1 - 17, <year>".
                    DateTime selectedDate = DateTime.Now;
                    DateTime fday = new DateTime(selectedDate.Year, selectedDate.Month, 1);
                    worksheet.Cells[3, 1] = fday.ToString("MMMM d") + " - " + selectedDate.Day.ToString() + ", " + selectedDate.Year.ToString();
                    worksheet.Cells[3, 1].Font.Size = 12;
                    worksheet.Cells[3, 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    // Header i goes to column i+1, so "On Hand" is column 2 and "Main Location" is
                    // column 9. The borders drawn later over columns 2 to 5 rely on this order.
                    List<string> itemlist = new List<string> { "Inventory Item Name", "On Hand", "Available", "On PO", "On Sales Order", "Reorder Pt (Min)", "Reorder Qty", "Order", "Main Location" };
                    for (int i = 0; i < itemlist.Count; i++)
                    {
                        worksheet.Cells[4, i + 1] = itemlist[i];
                        worksheet.Cells[4, i + 1].Font.Bold = true;

                        worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                    }
                    // i1 is the next free row. Rows 1 to 4 are taken, so it starts at 5, and every
                    // Addeditem call receives i1 and is followed by i1++.
                    int i1 = 5;
                    worker.ReportProgress(0, "Binding the Item stock in excel report..");
                    List<ClsStockReport> items = new List<ClsStockReport>();
                    // parentitems carries the running totals of the parent group being built. A
                    // non-blank ItemName on it is what the code treats as "a group is open".
                    // parentitemsOther is the record written as the group's "- Other" row when the
                    // group closes.
                    ClsStockReport parentitems = new ClsStockReport();
                    ClsStockReport parentitemsOther = new ClsStockReport();
                    foreach (XmlElement element in ItemInventoryRet)
                    {
                        // WPF controls belong to the UI thread, so the bar is set through
                        // Dispatcher.Invoke. The worker blocks until that runs. Maximum and Value
                        // are reset on every element.
                        this.Dispatcher.Invoke(() => { progressBar1.Maximum = ItemInventoryRet.Count-1; progressBar1.Value = 0; });
                        ClsStockReport StockReport = new ClsStockReport();
                        double? ReorderPt = null;
                        string FullName = null;
                        string FullNamewithDesc = null;
                        string PurchaseDesc = null;

                        // An item with a ParentRef child is a sub-item and takes this branch.
                        // Items without one take the top-level branch below.
                        if (element.Cast<XmlNode>().Where(x => x.Name.Equals("ParentRef")).Select(x => x.Name).ToList().Count > 0)
                        {
                            // The switch puts Name, FullName, PurchaseDesc and Max into locals for
                            // naming and reordering. Quantities, the reorder point and the main
                            // location go straight onto StockReport.
                            foreach (XmlElement itemElement in element.ChildNodes)
                            {
                                switch (itemElement.Name)
                                {
                                    case "Name":
                                        FullName = itemElement.InnerText;
                                        break;
                                    case "FullName":
                                        FullNamewithDesc = itemElement.InnerText;
                                        break;
                                    case "PurchaseDesc":
                                        PurchaseDesc = itemElement.InnerText;
                                        break;
                                    // The local ReorderPt is filled from Max, not from
                                    // ReorderPoint. When present, it becomes the target quantity
                                    // in the reorder calculation below.
                                    case "Max":
                                        ReorderPt = Convert.ToDouble(itemElement.InnerText);
                                        break;
                                    case "ReorderPoint":
                                        StockReport.ReorderPt = itemElement.InnerText;
                                        break;
                                    // While a group is open, each sub-item's quantity is added
                                    // into the parent's running total. The first one is copied as
                                    // text, later ones are summed as doubles: children with 4 and
                                    // 6 give "4", then "10". The sums happen as children are read,
                                    // so if ParentRef comes before the quantity children, the
                                    // group it opens is the one credited.
                                    case "QuantityOnHand":
                                        StockReport.OnHand = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnHand = !string.IsNullOrWhiteSpace(parentitems.OnHand) ? (Convert.ToDouble(parentitems.OnHand) + Convert.ToDouble(StockReport.OnHand)).ToString() : StockReport.OnHand;
                                        break;
                                    case "QuantityOnOrder":
                                        StockReport.OnPo = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnPo = !string.IsNullOrWhiteSpace(parentitems.OnPo) ? (Convert.ToDouble(parentitems.OnPo) + Convert.ToDouble(StockReport.OnPo)).ToString() : StockReport.OnPo;
                                        break;
                                    case "QuantityOnSalesOrder":
                                        StockReport.OnSalesOrder = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnSalesOrder = !string.IsNullOrWhiteSpace(parentitems.OnSalesOrder) ? (Convert.ToDouble(parentitems.OnSalesOrder) + Convert.ToDouble(StockReport.OnSalesOrder)).ToString() : StockReport.OnSalesOrder;
                                        break;
                                    // The parent's name is taken from the text of ParentRef's
                                    // second child. If it differs from the open group's name, that
                                    // group's row is written and a new group starts under the new
                                    // name. With no group open, a group is simply started.
                                    case "ParentRef":
                                        string ParentName = itemElement.ChildNodes[1].InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                        {
                                            if (ParentName != parentitems.ItemName)
                                            {
                                                Addeditem(worksheet, i1, parentitems);
                                                i1++;
                                                parentitems = new ClsStockReport();
                                                parentitems.ItemName = ParentName;
                                            }
                                        }
                                        else
                                        {
                                            parentitems = new ClsStockReport();
                                            parentitems.ItemName = ParentName;

                                        }
                                        break;
                                    // The custom field counts as the main location when its second
                                    // child's text, with spaces removed and uppercased, equals
                                    // MAINLOCATION, so "Main Location" or "main location" both
                                    // match. The value comes from the fourth child.
                                    case "DataExtRet":
                                        if (itemElement.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim() == "MAINLOCATION")
                                        {
                                            StockReport.MainLocation = itemElement.ChildNodes[3].InnerText;
                                        }

                                        break;

                                }


                            }
                            // When this item's name equals the open group's name, the parent row
                            // is written, the group restarts under that name and this item is kept
                            // as parentitemsOther. Any other named item is written under its
                            // name-with-description.
                            if (!string.IsNullOrWhiteSpace(StockReport.ItemName))
                            {
                                if (StockReport.ItemName == parentitems.ItemName)
                                {
                                    Addeditem(worksheet, i1, parentitems);
                                    i1++;
                                    parentitems = new ClsStockReport();
                                    parentitems.ItemName = StockReport.ItemName;
                                    parentitemsOther = StockReport;



                                }
                                else
                                {
                                    StockReport.ItemName = StockReport.ItemNamewithDesc;
                                    Addeditem(worksheet, i1, StockReport);
                                    i1++;
                                }
                            }

                            // FullName is only tested for presence; the row name comes from Name.
                            // With a PurchaseDesc, the display name becomes "Name (PurchaseDesc)",
                            // for example "Bolt (Steel bolt)".
                            if (FullNamewithDesc != null)
                            {
                                StockReport.ItemName = FullName;
                                if (PurchaseDesc != null)
                                {

                                    StockReport.ItemNamewithDesc = StockReport.ItemName + " (" + PurchaseDesc + ")";
                                }
                                else
                                {
                                    StockReport.ItemNamewithDesc = StockReport.ItemName;
                                }
                            }
                            // Available is on hand minus on sales order, for example 12 - 4 = 8.
                            // It is computed only when both values are present, and it is added
                            // into the open group's Available total.
                            if (!string.IsNullOrWhiteSpace(StockReport.OnHand) && !string.IsNullOrWhiteSpace(StockReport.OnSalesOrder))
                            {
                                StockReport.Available = (Convert.ToDouble(StockReport.OnHand) - Convert.ToDouble(StockReport.OnSalesOrder)).ToString();
                                if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                {
                                    parentitems.Available = !string.IsNullOrWhiteSpace(parentitems.Available) ? (Convert.ToDouble(parentitems.Available) + Convert.ToDouble(StockReport.Available)).ToString() : StockReport.Available;
                                }
                            }
                            if ((Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)) < (Convert.ToDouble(StockReport.ReorderPt)))
                            {
                                StockReport.order = "X";
                                if (ReorderPt != null)
                                {
                                    StockReport.ReorderQty = ((ReorderPt - (Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)))).ToString();
                                }
                                else
                                {
                                    StockReport.ReorderQty = ((Convert.ToDouble(StockReport.ReorderPt) - (Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)) + 1)).ToString();
                                }
                            }
                            else
                            {
                                StockReport.order = "";
                                StockReport.ReorderQty = "0";
                            }
                            // The row is written under its display name, the name with the
                            // purchase description when one was found.
                            StockReport.ItemName = StockReport.ItemNamewithDesc;


                            Addeditem(worksheet, i1, StockReport);
                            i1++;

                        }
                        else
                        {
                            // A top-level item arriving while a group is open closes that group
                            // first. An "- Other" row and a "Total" row are written before this
                            // item's own row.
                            if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                            {
                                StockReport.ItemName = StockReport.ItemNamewithDesc;
                                StockReport = new ClsStockReport();
                                // The Other row is named from parentitemsOther's own name when it
                                // has one, otherwise from the parent's name, for example
                                // "Fasteners - Other".
                                if (parentitemsOther.ItemName != null && parentitemsOther.ItemName != "")
                                {
                                    parentitemsOther.ItemName = parentitemsOther.ItemName + " - Other";
                                }
                                else
                                {
                                    parentitemsOther.ItemName = parentitems.ItemName + " - Other";
                                }
                                Addeditem(worksheet, i1, parentitemsOther);
                                i1++;
                                parentitemsOther = new ClsStockReport();
                                parentitems.OnHand = (Convert.ToDouble(parentitems.OnHand) + Convert.ToDouble(parentitemsOther.OnHand)).ToString();
                                parentitems.Available = (Convert.ToDouble(parentitems.Available) + Convert.ToDouble(parentitemsOther.Available)).ToString();
                                parentitems.OnPo = (Convert.ToDouble(parentitems.OnPo) + Convert.ToDouble(parentitemsOther.OnPo)).ToString();
                                parentitems.OnSalesOrder = (Convert.ToDouble(parentitems.OnSalesOrder) + Convert.ToDouble(parentitemsOther.OnSalesOrder)).ToString();
                                parentitems.ItemName = "Total " + parentitems.ItemName;
                                Addeditem(worksheet, i1, parentitems);
                                // A top border over columns 2 to 5 (On Hand, Available, On PO, On
                                // Sales Order) sets the total row apart from the rows summed above
                                // it.
                                worksheet.Range[worksheet.Cells[i1, 2], worksheet.Cells[i1, 5]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;

                                i1++;
                                // A new parent record replaces the closed group, so the next group
                                // starts from fresh totals.
                                parentitems = new ClsStockReport();
                            }
                            // Same reading as the sub-item branch but with no ParentRef case, so a
                            // top-level item can never open a group here. Its quantities join a
                            // running total only if parentitems still names a group.
                            foreach (XmlElement itemElement in element.ChildNodes)
                            {
                                switch (itemElement.Name)
                                {
                                    case "Name":
                                        FullName = itemElement.InnerText;
                                        break;
                                    case "FullName":
                                        FullNamewithDesc = itemElement.InnerText;
                                        break;
                                    case "PurchaseDesc":
                                        PurchaseDesc = itemElement.InnerText;
                                        break;
                                    case "Max":
                                        ReorderPt = Convert.ToDouble(itemElement.InnerText);
                                        break;
                                    case "ReorderPoint":
                                        StockReport.ReorderPt = itemElement.InnerText;
                                        break;
                                    case "QuantityOnHand":
                                        StockReport.OnHand = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnHand = !string.IsNullOrWhiteSpace(parentitems.OnHand) ? (Convert.ToDouble(parentitems.OnHand) + Convert.ToDouble(StockReport.OnHand)).ToString() : StockReport.OnHand;
                                        break;
                                    case "QuantityOnOrder":
                                        StockReport.OnPo = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnPo = !string.IsNullOrWhiteSpace(parentitems.OnPo) ? (Convert.ToDouble(parentitems.OnPo) + Convert.ToDouble(StockReport.OnPo)).ToString() : StockReport.OnPo;
                                        break;
                                    case "QuantityOnSalesOrder":
                                        StockReport.OnSalesOrder = itemElement.InnerText;
                                        if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                            parentitems.OnSalesOrder = !string.IsNullOrWhiteSpace(parentitems.OnSalesOrder) ? (Convert.ToDouble(parentitems.OnSalesOrder) + Convert.ToDouble(StockReport.OnSalesOrder)).ToString() : StockReport.OnSalesOrder;
                                        break;

                                    case "DataExtRet":
                                        if (itemElement.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim() == "MAINLOCATION")
                                        {
                                            StockReport.MainLocation = itemElement.ChildNodes[3].InnerText;
                                        }

                                        break;

                                }


                            }
                            // Same naming rule as the sub-item branch. A name matching the open
                            // group writes the parent row and keeps this item as parentitemsOther;
                            // any other name writes the item directly.
                            if (!string.IsNullOrWhiteSpace(StockReport.ItemName))
                            {
                                if (StockReport.ItemName == parentitems.ItemName)
                                {
                                    Addeditem(worksheet, i1, parentitems);
                                    i1++;
                                    parentitems = new ClsStockReport();
                                    parentitems.ItemName = StockReport.ItemName;
                                    parentitemsOther = StockReport;



                                }
                                else
                                {
                                    StockReport.ItemName = StockReport.ItemNamewithDesc;
                                    Addeditem(worksheet, i1, StockReport);
                                    i1++;
                                }
                            }

                            if (FullNamewithDesc != null)
                            {
                                StockReport.ItemName = FullName;
                                if (PurchaseDesc != null)
                                {

                                    StockReport.ItemNamewithDesc = StockReport.ItemName + " (" + PurchaseDesc + ")";
                                }
                                else
                                {
                                    StockReport.ItemNamewithDesc = StockReport.ItemName;
                                }
                            }
                            // Available = on hand − on sales order, as in the sub-item branch, and
                            // it also feeds the open group's total.
                            if (!string.IsNullOrWhiteSpace(StockReport.OnHand) && !string.IsNullOrWhiteSpace(StockReport.OnSalesOrder))
                            {
                                StockReport.Available = (Convert.ToDouble(StockReport.OnHand) - Convert.ToDouble(StockReport.OnSalesOrder)).ToString();
                                if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                                {
                                    parentitems.Available = !string.IsNullOrWhiteSpace(parentitems.Available) ? (Convert.ToDouble(parentitems.Available) + Convert.ToDouble(StockReport.Available)).ToString() : StockReport.Available;
                                }
                            }
                            // Same reorder rule as the sub-item branch: Max, when read, is the
                            // target; otherwise the shortfall below ReorderPoint plus 1 is
                            // ordered.
                            if ((Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)) < (Convert.ToDouble(StockReport.ReorderPt)))
                            {
                                StockReport.order = "X";
                                if (ReorderPt != null)
                                {
                                    StockReport.ReorderQty = ((ReorderPt - (Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)))).ToString();
                                }
                                else
                                {
                                    StockReport.ReorderQty = ((Convert.ToDouble(StockReport.ReorderPt) - (Convert.ToDouble(StockReport.OnHand) + Convert.ToDouble(StockReport.OnPo)) + 1)).ToString();
                                }
                            }
                            else
                            {
                                StockReport.order = "";
                                StockReport.ReorderQty = "0";
                            }
                            StockReport.ItemName = StockReport.ItemNamewithDesc;


                            Addeditem(worksheet, i1, StockReport);
                            i1++;

                        }
                    }
                    // A list that ends on sub-items leaves its group open; its Other and Total
                    // rows are written here as a following top-level item would write them.
                    if (!string.IsNullOrWhiteSpace(parentitems.ItemName))
                    {
                        parentitemsOther.ItemName = !string.IsNullOrEmpty(parentitemsOther.ItemName) ? parentitemsOther.ItemName + " - Other" : parentitems.ItemName + " - Other";
                        Addeditem(worksheet, i1, parentitemsOther);
                        i1++;
                        parentitems.OnHand = Convert.ToDouble(parentitems.OnHand).ToString();
                        parentitems.Available = Convert.ToDouble(parentitems.Available).ToString();
                        parentitems.OnPo = Convert.ToDouble(parentitems.OnPo).ToString();
                        parentitems.OnSalesOrder = Convert.ToDouble(parentitems.OnSalesOrder).ToString();
                        parentitems.ItemName = "Total " + parentitems.ItemName;
                        Addeditem(worksheet, i1, parentitems);
                        worksheet.Range[worksheet.Cells[i1, 2], worksheet.Cells[i1, 5]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                        i1++;
                    }
                    try
                    {
                        // Formatting and saving happen only after every row is written. A failure
                        // here is shown without reaching the outer catch.
                        worker.ReportProgress(0, "Completed the Binding..");
                        // A top border on the first row past the last item closes the table across
                        // all nine columns.
                        worksheet.Range[worksheet.Cells[i1, 1], worksheet.Cells[i1, 9]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                        // AutoFit on the header row's entire columns sizes columns 1 to 9 to
                        // everything in them. The thin continuous borders are drawn around the
                        // header cells only.
                        Range UsedRange = worksheet.Range[worksheet.Cells[4, 1], worksheet.Cells[4, 9]];
                        UsedRange.EntireColumn.AutoFit();
                        Microsoft.Office.Interop.Excel.Borders borders = UsedRange.Borders;
                        borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                        borders.Weight = 2d;
                        // The dialog is created and shown through the Dispatcher so the modal
                        // window runs on the UI thread, while the worker waits on Invoke for the
                        // answer.
                        Microsoft.Win32.SaveFileDialog dlg = this.Dispatcher.Invoke(() => new Microsoft.Win32.SaveFileDialog());
                        dlg.InitialDirectory = "";
                        dlg.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
                        dlg.FilterIndex = 0;
                        dlg.FileName = "";
                        dlg.DefaultExt = "xlsx";
                        Nullable<bool> result = this.Dispatcher.Invoke(() => dlg.ShowDialog());

                        // ShowDialog returns true only when a file was chosen. On cancel nothing
                        // is saved, and the workbook is dropped when Excel quits.
                        if (result == true)
                        {
                            // A name ending in .xls is saved in that older format.
                            visworkbook.SaveAs(dlg.FileName, dlg.FileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? XlFileFormat.xlExcel8 : Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            // The workbook is closed only after a successful save. The cancel path
                            // leaves it open for the final Quit.
                            visworkbook.Close(Type.Missing, Type.Missing, Type.Missing);
                            worker.ReportProgress(0, "Created the Report.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The shared flag Class.Global.StockReport is set to true on the error
                        // path here, in the finally, and after it, so it ends up true after a
                        // save, a cancel or a failure.
                        Class.Global.StockReport = true;
                        // A failure while formatting or saving is reported by message box and the
                        // method carries on to the cleanup instead of rethrowing.
                        System.Windows.MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // The local references to the sheet and workbook are cleared whether the
                        // save succeeded or not.
                        Class.Global.StockReport = true;
                        worksheet = null;
                        visworkbook = null;
                    }
                    Class.Global.StockReport = true;
                    worksheet = null;
                    visworkbook = null;

                }


            }
            catch (Exception ex)
            {
                // Any failure from parsing onward, including a null response from a failed
                // QuickBooks call, sets the flag and shows the message on the UI thread. It is
                // then rethrown so the BackgroundWorker reports it as the job's error.
                Class.Global.StockReport = true;
                worksheet = null;
                visworkbook = null;
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
                throw ex;
            }
            finally
            {
                // Excel is quit after a save, a cancel or an error alike; with alerts off, an
                // unsaved workbook is dropped without a prompt.
                if (visexcel != null)
                    visexcel.Quit();
            }
        }
    }
}
