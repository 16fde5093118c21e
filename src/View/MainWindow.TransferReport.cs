/*
 * Builds an Excel report of inventory transfer scans for the date range picked in the window,
 * running as a BackgroundWorker's DoWork handler. It fetches the scan records from a web service,
 * decrypts and deserializes them, then asks QuickBooks through its COM request processor for all
 * inventory items and item sites. Each scan is matched to a QuickBooks item by full name and
 * written as one row, followed by a totals row. Date pickers, the cursor and the save dialog
 * belong to the UI thread, so they are reached through the Dispatcher. The totals row reads the
 * price, cost and quantity fields, which this handler zeroes first.
 */
using Counting_Inventory_Moblie_Connector.Class;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {


        private void workerTScan_DoWork(object sender, DoWorkEventArgs e)
        {
            // Zeroing the shared totals here keeps sums from an earlier report run out of this
            // report's totals row.
            price = 0;
            cost = 0;
            SOprice = 0;
            SOcost = 0;
            USprice = 0;
            UScost = 0;
            qtybefore = 0; qtyAfter = 0;
            // The progress messages below go through this worker, and BackgroundWorker throws
            // InvalidOperationException from ReportProgress unless WorkerReportsProgress is set.
            BackgroundWorker worker = sender as BackgroundWorker;
            com.quaravex.www.DataConnecter service = new com.quaravex.www.DataConnecter();
            worker.ReportProgress(0, "Please wait getting Scanned item from server");
            string response = "";

            // The date pickers can only be read on the UI thread, so the whole server call runs
            // inside Dispatcher.Invoke and blocks the UI until the server answers. The end date is
            // pushed to 23:59:59 so scans from the whole last day are included; for example, a To
            // date of 03/05 becomes 03/05 23:59:59. SelectedDate.Value throws if either picker has
            // no date.
            this.Dispatcher.Invoke(new Action(() =>
            {
                response = service.GetTransferScannedItemList(clientId, dpfrom.SelectedDate.Value, dpTO.SelectedDate.Value.AddHours(23).AddMinutes(59).AddSeconds(59));

            }));
            // The service marks failure with the plain text "Error" instead of encrypted data. The
            // override cursor is cleared on the UI thread before the handler stops.
            if (response == "Error")
            {
                this.Dispatcher.Invoke(new Action(() => { Mouse.OverrideCursor = null; }));
                System.Windows.MessageBox.Show("There is something error in getting scanned items list from server.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The response arrives encrypted and is only turned into JSON for the ScanReport list
            // after DecryptString runs.
            string decryptdata = DecryptString(response);
            List<ScanReport> scanitemlist = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ScanReport>>(decryptdata);
            if (scanitemlist.Count > 0)
            {

                List<TransferScanreportQBcustom> qboReportitemlist = new List<TransferScanreportQBcustom>();
                worker.ReportProgress(0, "Connecting the QuickBooks..");
                worker.ReportProgress(0, "Connected the QuickBooks Session..");
                //item query 
                System.Xml.XmlDocument itemxmldoc = new System.Xml.XmlDocument();
                // One qbXML message set carries two queries, with requestIDs 0 and 1 to tell their
                // responses apart. With stopOnError, QuickBooks skips the second query if the
                // first fails.
                itemxmldoc.AppendChild(itemxmldoc.CreateXmlDeclaration("1.0", null, null));
                itemxmldoc.AppendChild(itemxmldoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                System.Xml.XmlElement qbXML = itemxmldoc.CreateElement("QBXML");
                itemxmldoc.AppendChild(qbXML);
                System.Xml.XmlElement qbXMLMsgsRq = itemxmldoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbXMLMsgsRq);
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
                System.Xml.XmlElement ItemInventoryQueryRq = itemxmldoc.CreateElement("ItemInventoryQueryRq");
                qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
                ItemInventoryQueryRq.SetAttribute("requestID", "0");
                // An OwnerID of 0 asks QuickBooks to return each item's public custom fields as
                // DataExtRet elements. The Width and Length parsing below depends on those
                // elements.
                System.Xml.XmlElement OwnerID = itemxmldoc.CreateElement("OwnerID");
                OwnerID.InnerText = "0";
                ItemInventoryQueryRq.AppendChild(OwnerID);

                // An ItemSitesQueryRq with no filters asks for every item site record.
                System.Xml.XmlElement ItemSitesQueryRq = itemxmldoc.CreateElement("ItemSitesQueryRq");
                qbXMLMsgsRq.AppendChild(ItemSitesQueryRq);
                ItemSitesQueryRq.SetAttribute("requestID", "1");
                string input = itemxmldoc.OuterXml;

                /* you need to connect to Interop.QBXMLRP2 by using
                 * project -> add reference -> COM -> Interop.QBXMLRP2
                 */

                Interop.QBXMLRP2.RequestProcessor2 rp = null;
                string ticket = null;
                string result = null;
                // A COMException, for example when QuickBooks is not running, is swallowed here
                // and leaves result null.
                try
                {
                    rp = new Interop.QBXMLRP2.RequestProcessor2();


                    // if you get an exception with E_NOINTERFACE, make sure the installed QBSDK match the platform you are running your application!
                    rp.OpenConnection("", "Count Inventory");
                    // An empty file name attaches to whatever company file QuickBooks has open,
                    // and qbFileOpenDoNotCare accepts either single-user or multi-user mode.
                    ticket = rp.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                    result = rp.ProcessRequest(ticket, input);

                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // if you get an exception with error -2147220472 (E_NOINTERFACE), you are probably running 64bit code, and the    
                    // QBX interop is compiled only against x86.  You can try to override the default platform with x86, as shown here.
                }
                finally
                {
                    // The session is ended before the connection is closed, and only if
                    // BeginSession returned a ticket.
                    if (ticket != null) rp.EndSession(ticket);
                    if (rp != null) rp.CloseConnection();
                }



                // If the QuickBooks call failed, result is null, so LoadXml throws and the empty
                // catch below leaves the QuickBooks item list empty.
                try
                {
                    System.Xml.XmlDocument itemret = new System.Xml.XmlDocument();
                    itemret.LoadXml(result);
                    System.Xml.XmlNodeList itemretList = itemret.GetElementsByTagName("ItemInventoryRet");
                    System.Xml.XmlNodeList itemSiteRetList = itemret.GetElementsByTagName("ItemSitesRet");

                    // Each ItemInventoryRet becomes one record, with values kept as the text
                    // QuickBooks returned. Elements that are absent leave the matching property
                    // unset.
                    foreach (System.Xml.XmlElement item in itemretList)
                    {
                        string datext = "", datextvalue = "";
                        TransferScanreportQBcustom rep = new TransferScanreportQBcustom();
                        foreach (System.Xml.XmlElement childNode in item.ChildNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "ListID":
                                    rep.ListID = childNode.InnerText;
                                    break;
                                case "Name":
                                    rep.ItemName = childNode.InnerText;
                                    break;
                                case "ParentRef":
                                    {
                                        // This prefixes the parent's full name, taken from the
                                        // ParentRef's second child, onto the item's own Name, which
                                        // gives the sub-item's full name. It relies on Name
                                        // appearing before ParentRef among the item's children.
                                        rep.ItemName = childNode.ChildNodes[1].InnerText + ":" + rep.ItemName;
                                    }
                                    break;
                                case "SalesDesc":
                                    rep.Description = childNode.InnerText;
                                    break;
                                case "QuantityOnSalesOrder":
                                    rep.QtyOnSalesOrder = childNode.InnerText;
                                    break;
                                case "PurchaseCost":
                                    rep.Cost = childNode.InnerText;
                                    break;
                                case "SalesPrice":
                                    rep.SalesPrice = childNode.InnerText;
                                    break;
                                case "DataExtRet":
                                    // In a DataExtRet, child 1 is DataExtName and child 3 is
                                    // DataExtValue, after OwnerID and DataExtType. Spaces are
                                    // removed and the name is upper-cased so that, for example,
                                    // "Width " compares equal to WIDTH.
                                    datext = childNode.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                    datext = Regex.Replace(RemoveSpecialCharacters(datext), @"\s+", "").Replace("/", "");
                                    datextvalue = childNode.ChildNodes[3].InnerText;

                                    if (datext == "WIDTH") { rep.Width = datextvalue; }
                                    if (datext == "LENGTH") { rep.Length = datextvalue; }
                                    break;
                            }
                        }
                        // Items are added even when no Width or Length field was found, so every
                        // QuickBooks item can be matched.
                        qboReportitemlist.Add(rep);
                    }
                }
                catch (Exception ex)
                {
                }
                // Work sheet 
                Microsoft.Office.Interop.Excel.Worksheet worksheet;
                Microsoft.Office.Interop.Excel.Workbook workbook;
                Microsoft.Office.Interop.Excel.Application excel = null;
                try
                {
                    worker.ReportProgress(0, "Completed the Binding..");
                    // A response with no ItemInventoryRet ends the handler without a report. The
                    // finally block still runs, but excel is still null at that point. If result
                    // is null, this line throws, and the outer catch handles it.
                    if (!result.Contains("ItemInventoryRet"))
                    {
                        return;
                    }
                    // Create a new Excel Sheet
                    worker.ReportProgress(0, "Initializing excel Report..");
                    // Excel runs hidden with alerts off, so no Excel window or prompt appears
                    // while the sheet is built.
                    excel = new Microsoft.Office.Interop.Excel.Application();
                    excel.Visible = false;
                    excel.DisplayAlerts = false;

                    // Creation a new Workbook
                    workbook = excel.Workbooks.Add(System.Type.Missing);

                    worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.ActiveSheet;
                    #region Report Headings

                    // The title and date-range rows are merged across 13 columns, one for each
                    // heading written on row 3.
                    worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[1, 13]].Merge();
                    worksheet.Cells[1, 1] = "Transfer Inventory Scanned Item Report";
                    worksheet.Cells[1, 1].Font.Size = 15;
                    worksheet.Cells[1, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    worksheet.Range[worksheet.Cells[2, 1], worksheet.Cells[2, 13]].Merge();
                    // The date pickers are read again on the UI thread to label the report's date
                    // range.
                    this.Dispatcher.Invoke(new Action(() =>
                    {

                        worksheet.Cells[2, 1] = dpfrom.SelectedDate.Value.ToString("MM/dd/yyyy") + " - " + dpTO.SelectedDate.Value.ToString("MM/dd/yyyy");
                    }));

                    worksheet.Cells[2, 1].Font.Size = 12;

                    worksheet.Cells[2, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    List<string> headings = new List<string>() { "Record no", "Email", "Date&Time", " ItemName", "Description", "QtyOnHandBefore", "QtyOnHandAfter", "QtyOnSalesOrder", "Bin", "Site", "Rug Type", "Cost", "Price" };
                    for (int i = 0; i < headings.Count; i++)
                    {
                        worksheet.Cells[3, i + 1] = headings[i];
                        worksheet.Cells[3, i + 1].Font.Bold = true;
                        worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                        worksheet.Cells[3, i + 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    }
                    #endregion
                    #region Report Data Binding

                    // Data starts on row 4, below the title, the date range and the headings.
                    int rowCount = 4;
                    foreach (var item in scanitemlist)
                    {
                        worker.ReportProgress(1, "Binding the scanned Item in excel report..");
                        // The QuickBooks item whose full name equals the scanned name is used, so
                        // a scan of "Rugs:Blue" never takes "Rugs:Blue Large".
                        var qbitem = qboReportitemlist.Find(x => x.ItemName == item.ItemName);
                        // A scan with no matching QuickBooks item still gets a row, filled from an
                        // empty record.
                        qbitem = qbitem == null ? new TransferScanreportQBcustom() : qbitem;
                        AddTransferreportlineitem(worksheet, rowCount, item, qbitem);
                        rowCount++;
                    }
                    #endregion

                    #region Total 
                    // The totals row is the first row after the data. For example, three scans
                    // fill rows 4 to 6, so the totals land on row 7. Columns 6, 7, 12 and 13 line
                    // up with the QtyOnHandBefore, QtyOnHandAfter, Cost and Price headings.
                    worksheet.Range[worksheet.Cells[rowCount, 1], worksheet.Cells[rowCount, 5]].Merge();
                    worksheet.Cells[rowCount, 1] = "Total";
                    worksheet.Cells[rowCount, 1].Font.Size = 15;
                    worksheet.Cells[rowCount, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                    worksheet.Cells[rowCount, 6] = qtybefore.ToString();
                    worksheet.Cells[rowCount, 7] = qtyAfter.ToString();
                    worksheet.Cells[rowCount, 12] = cost.ToString();
                    worksheet.Cells[rowCount, 13] = price.ToString();
                    #endregion
                    #region Adjusting the layout of excel report 
                    // A black top border marks where the data ends and the totals begin.
                    worksheet.Range[worksheet.Cells[rowCount, 1], worksheet.Cells[rowCount + 1, 13]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                    // Column widths are fitted across whole columns, found through the heading
                    // row, and that heading row gets a continuous border.
                    Microsoft.Office.Interop.Excel.Range allCells1 = worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[3, 13]];
                    allCells1.EntireColumn.AutoFit();
                    Microsoft.Office.Interop.Excel.Borders border1 = allCells1.Borders;
                    border1.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                    border1.Weight = 2;
                    rowCount = rowCount + 2;
                    #endregion

                    try
                    {
                        // The dialog is created and shown on the UI thread through the Dispatcher,
                        // because this handler runs on a worker thread.
                        Microsoft.Win32.SaveFileDialog saveFileDialog1 = this.Dispatcher.Invoke(() => new Microsoft.Win32.SaveFileDialog());
                        saveFileDialog1.InitialDirectory = "";
                        saveFileDialog1.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
                        saveFileDialog1.FilterIndex = 0;
                        saveFileDialog1.FileName = "";
                        saveFileDialog1.DefaultExt = "xlsx";
                        // ShowDialog returns a nullable bool, and only an explicit true leads to a
                        // save. A cancel skips the save, and the workbook is dropped when Excel
                        // quits.
                        bool? res = this.Dispatcher.Invoke(() => saveFileDialog1.ShowDialog());
                        if (res == true)
                        {
                            // A name ending in .xls is saved in that older format, any other in the
                            // default workbook format; DefaultExt supplies "xlsx" when the user
                            // types no extension.
                            workbook.SaveAs(saveFileDialog1.FileName, saveFileDialog1.FileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8 : System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);


                            // The workbook is closed only after a successful save.
                            workbook.Close(System.Type.Missing, System.Type.Missing, System.Type.Missing);
                            worker.ReportProgress(0, "Created the Report.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A save error is shown but not rethrown, so the Excel cleanup below still
                        // runs and the handler finishes normally.
                        System.Windows.MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        worksheet = null; workbook = null;
                    }
                    worksheet = null; workbook = null;
                }
                catch (System.Exception theException)
                {
                    // The message is shown on the UI thread, then the exception is rethrown.
                    // BackgroundWorker hands it to RunWorkerCompleted through the Error property
                    // of its event arguments.
                    worksheet = null;
                    workbook = null;
                    this.Dispatcher.Invoke(new Action(() => System.Windows.MessageBox.Show(theException.Message)));
                    throw theException;
                }
                finally
                {
                    // Excel is quit after a save, a cancel or an error alike; with alerts off, an
                    // unsaved workbook is dropped without a prompt.
                    if (excel != null)
                        excel.Quit();
                }

            }
            else
            {
                // Reached when the server returns an empty scan list; no QuickBooks or Excel work
                // is done.
                System.Windows.MessageBox.Show("No items found", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

        }
    }
}
