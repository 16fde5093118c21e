/*
 * Builds a cycle count report of scanned items as an Excel workbook, running as a BackgroundWorker
 * job. The worker fetches the encrypted scan list from the server for the chosen date range. It
 * then sends one unfiltered qbXML request to the open QuickBooks company file for inventory items
 * and item sites, and matches each scan to a QuickBooks item by full name. Each matched pair
 * becomes one worksheet row through AddCycleCountreportlineitem, followed by a totals row taken
 * from the qtybefore and qtyAfter fields, which the method zeroes first along with the price and
 * cost fields. Controls and dialogs are reached through the Dispatcher, and the user picks where
 * the workbook is saved.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Counting_Inventory_Moblie_Connector.View;
using MaterialDesignThemes.Wpf;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nancy;
using Nancy.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using static Microsoft.Office.Interop.Excel.XlBordersIndex;
using Point = System.Drawing.Point;

namespace Counting_Inventory_Moblie_Connector.View
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : System.Windows.Window
    {

        /// <summary>
        /// Runs on the worker thread, so each read of a control and each dialog goes through
        /// Dispatcher.Invoke. The early returns set no result and raise no exception, so the
        /// completed handler sees no error for them.
        /// </summary>
        private void workerCCScan_DoWork(object sender, DoWorkEventArgs e)
        {
            // These totals are window fields, zeroed at the start of each run so a second report
            // does not add onto the figures of the one before.
            price = 0;
            cost = 0;
            SOprice = 0;
            SOcost = 0;
            USprice = 0; UScost = 0;
            qtybefore = 0;
            qtyAfter = 0;


            // The sender is the worker running this handler. ReportProgress carries the status
            // text as its user state, with 0 or 1 as the percentage.
            BackgroundWorker b = sender as BackgroundWorker;
            DataConnecter service = new DataConnecter();
            b.ReportProgress(0, "Please wait getting Scanned item from server");
            string scannedresult = "";
            // The server call runs on the UI thread through Invoke, where the date pickers can be
            // read, and the worker blocks until it returns. The end date is pushed to 23:59:59, so
            // picking the same day for both ends covers that whole day.
            this.Dispatcher.Invoke(() =>
            {
                scannedresult = service.GetCycleCountScannedItemList(clientId, dpfrom.SelectedDate.Value, dpTO.SelectedDate.Value.AddHours(23).AddMinutes(59).AddSeconds(59));
            });
            // A result equal to "Error" is treated as failure. The wait cursor is cleared on the
            // UI thread before the message, and no report is made.
            if (scannedresult == "Error")
            {
                this.Dispatcher.Invoke(() => { System.Windows.Input.Mouse.OverrideCursor = null; });
                System.Windows.MessageBox.Show("There is something error in getting scanned items list from server.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // The server text is passed through DecryptString before it is read as JSON into the
            // list of scanned rows.
            var sclist = JsonConvert.DeserializeObject<List<ScanReport>>(DecryptString(scannedresult));

            // An empty list ends the run with a message, before any QuickBooks request is built.
            if (sclist.Count <= 0)
            {
                System.Windows.MessageBox.Show("No items found", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
           


            // Holds one entry per ItemInventoryRet in the QuickBooks response. It is searched by
            // ItemName when the rows are written.
            List<ScanreportQBcustom> ScItems = new List<ScanreportQBcustom>();
            b.ReportProgress(0,"Connecting the QuickBooks..");
            b.ReportProgress(0, "Connected the QuickBooks Session..");

            string sRequestxmlString;
            XmlDocument inputxmlDocument = new XmlDocument();
            inputxmlDocument.AppendChild(inputxmlDocument.CreateXmlDeclaration("1.0", null, null));
            inputxmlDocument.AppendChild(inputxmlDocument.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

            XmlElement qbXML = inputxmlDocument.CreateElement("QBXML");
            inputxmlDocument.AppendChild(qbXML);
            XmlElement qbXMLMsgsRq = inputxmlDocument.CreateElement("QBXMLMsgsRq");
            qbXML.AppendChild(qbXMLMsgsRq);
            // With stopOnError, QuickBooks does not process the second query if the first one
            // fails.
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            XmlElement ItemInventoryQueryRq = inputxmlDocument.CreateElement("ItemInventoryQueryRq");
            qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);
            ItemInventoryQueryRq.SetAttribute("requestID", "0");
            XmlElement OwnerID = inputxmlDocument.CreateElement("OwnerID");
            // OwnerID 0 asks QuickBooks to include the public custom fields, which arrive as the
            // DataExtRet elements parsed below.
            OwnerID.InnerText = "0";
            ItemInventoryQueryRq.AppendChild(OwnerID);



            // Item sites are requested in the same message under requestID 1. Below, only whether
            // ItemSitesRet appears in the response is checked; the site data itself is not read.
            XmlElement ItemSitesQueryRq = inputxmlDocument.CreateElement("ItemSitesQueryRq");
            qbXMLMsgsRq.AppendChild(ItemSitesQueryRq);
            ItemSitesQueryRq.SetAttribute("requestID", "1");

            sRequestxmlString = inputxmlDocument.OuterXml;
            Interop.QBXMLRP2.RequestProcessor2 rpnew = null;
            String ticket = null;
            String responseString = null;
            // The connection opens under the application name "Count Inventory", and the session
            // uses whatever company file is open (empty path with qbFileOpenDoNotCare).
            try
            {
                rpnew = new Interop.QBXMLRP2.RequestProcessor2();
                rpnew.OpenConnection("", "Count Inventory");
                ticket = rpnew.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                // Both queries go in one call, and the reply is a single qbXML document holding
                // both result sets.
                responseString = rpnew.ProcessRequest(ticket, sRequestxmlString);
            }
            catch (COMException)
            {

            }
            finally
            {
                // A COM failure is swallowed, leaving responseString null. The session is ended
                // only if BeginSession returned a ticket, and the connection is closed whenever
                // the processor was created, so QuickBooks is released at whatever step the try
                // stopped.
                if (ticket != null)
                {
                    rpnew.EndSession(ticket);
                }
                if (rpnew != null)
                {
                    rpnew.CloseConnection();
                }
            }

            // Any parse error is swallowed, and the items added to ScItems before it are kept.
            try
            {
                XmlDocument responseXMLDoc = new XmlDocument();
                responseXMLDoc.LoadXml(responseString);

                // GetElementsByTagName searches the whole document, so item elements are found
                // whatever response element they sit under.
                XmlNodeList itemInventoryRetNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryRet");

                foreach (XmlElement itemInventoryRetNode in itemInventoryRetNodeList)
                {
                    ScanreportQBcustom objitem = new ScanreportQBcustom();
                    // These two hold the name and value of the current DataExtRet and are
                    // overwritten by each one in the item.
                    string CustSearchColNameprefix = "";
                    string CustSearchvalue = "";

                    foreach (XmlElement itemInventoryDetails in itemInventoryRetNode.ChildNodes)
                    {
                        switch (itemInventoryDetails.Name)
                        {
                            case "ListID":
                                objitem.ListID = itemInventoryDetails.InnerText;
                                break;
                            case "Name":
                                objitem.ItemName = itemInventoryDetails.InnerText;
                                break;
                            case "ParentRef":
                                // Relies on Name having been read earlier in this element. If
                                // ParentRef came first, the Name case would overwrite the prefixed
                                // name. Index 1 is taken as the parent's FullName inside ParentRef,
                                // so the result is the sub-item's full name.
                                objitem.ItemName = itemInventoryDetails.ChildNodes[1].InnerText + ":" + objitem.ItemName;
                                break;
                            case "SalesDesc":
                                objitem.Description = itemInventoryDetails.InnerText;
                                break;
                            case "QuantityOnSalesOrder":
                                objitem.QtyOnSalesOrder = itemInventoryDetails.InnerText;
                                break;
                            case "PurchaseCost":
                                objitem.Cost = itemInventoryDetails.InnerText;
                                break;
                            case "SalesPrice":
                                objitem.SalesPrice = itemInventoryDetails.InnerText;
                                break;
                            case "DataExtRet":

                                // Inside DataExtRet, child index 1 is read as the custom field's
                                // name and index 3 as its value, so the position of those children
                                // matters. Spaces are removed and the name is upper-cased, so
                                // "width" and "Width " both become WIDTH.
                                CustSearchColNameprefix = itemInventoryDetails.ChildNodes[1].InnerText.Replace(" ", string.Empty).ToUpper().Trim();
                                CustSearchColNameprefix = Regex.Replace(RemoveSpecialCharacters(CustSearchColNameprefix), @"\s+", "").Replace("/", "");
                                CustSearchvalue = itemInventoryDetails.ChildNodes[3].InnerText;
                                // Only a name that reduces exactly to WIDTH or LENGTH fills a
                                // field. Other custom fields are read and dropped, and a later
                                // DataExtRet with the same name overwrites an earlier one.
                                if (CustSearchColNameprefix == "WIDTH")
                                {
                                    objitem.Width = CustSearchvalue;
                                }
                                if (CustSearchColNameprefix == "LENGTH")
                                {
                                    objitem.Length = CustSearchvalue;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // Every ItemInventoryRet yields one entry, whichever of the fields above it
                    // carried.
                    ScItems.Add(objitem);
                }
            }
            catch (Exception)
            {

            }

            // These are declared outside the try so that the finally can quit Excel however the
            // block exits.
            Worksheet worksheet = null;
            Workbook workbook = null;
            Microsoft.Office.Interop.Excel.Application excel = null;
            try
            {
                // If the response holds neither ItemInventoryRet nor ItemSitesRet, the workbook
                // step is skipped and the method ends with no message.
                b.ReportProgress(0, "Completed the Binding..");
                // run the binded data to excel report
                if (responseString.Contains("ItemInventoryRet") || responseString.Contains("ItemSitesRet"))
                {
                    b.ReportProgress(0, "Initializing excel Report..");
                    excel = new Microsoft.Office.Interop.Excel.Application();
                    // Excel runs hidden with alerts off, so no window or prompt appears while the
                    // worker fills the sheet.
                    excel.Visible = false;
                    excel.DisplayAlerts = false;
                    workbook = excel.Workbooks.Add(Type.Missing);
                    // Excel object 
                    worksheet = (Worksheet)workbook.ActiveSheet;

                    // Row 1 holds the title, merged across the seven report columns A to G.
                    worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[1, 7]].Merge();
                    worksheet.Cells[1, 1] = "Cycle Count Scanned Item Report";
                    worksheet.Cells[1, 1].Font.Size = 15;
                    worksheet.Cells[1, 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;

                    worksheet.Range[worksheet.Cells[2, 1], worksheet.Cells[2, 7]].Merge();
                    // Row 2 shows the date range. The pickers are read on the UI thread and
                    // formatted as MM/dd/yyyy.
                    this.Dispatcher.Invoke(() =>
                    {
                        worksheet.Cells[2, 1] = dpfrom.SelectedDate.Value.ToString("MM/dd/yyyy") + " - " + dpTO.SelectedDate.Value.ToString("MM/dd/yyyy");
                    });
                    worksheet.Cells[2, 1].Font.Size = 12;
                    worksheet.Cells[2, 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;


                    // Row 3 holds these seven headings, which line up with the seven columns that
                    // the title merges and the border range span.
                    List<string> scheader = new List<string>() { "Record no", "Date&Time", " ItemName", "Description", "QtyOnHandBefore", "QtyOnHandAfter", "QtyOnSalesOrder" };
                    for (int i = 0; i < scheader.Count; i++)
                    {
                        worksheet.Cells[3, i + 1] = scheader[i];
                        worksheet.Cells[3, i + 1].Font.Bold = true;
                        // This colours the font of every cell on the sheet, not only the heading,
                        // and it is repeated on each pass.
                        worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                        worksheet.Cells[3, i + 1].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    }
                    // Data rows start at row 4, one per scanned record in server order. rowc ends
                    // one past the last data row, so three scans fill rows 4 to 6 and the totals
                    // land on row 7.
                    int rowc = 4;
                    foreach (ScanReport item in sclist)
                    {
                        b.ReportProgress(1, "Binding the scanned Item in excel report..");
                        // Picks the QuickBooks item whose full name equals the scanned name. With
                        // no match, an empty item is used so the scanned row is still written.
                        ScanreportQBcustom itemTable = ScItems.Find(x => x.ItemName == item.ItemName);
                        // Find returns the first match, so if two QuickBooks items share a full
                        // name, the one earlier in the response is used.
                        itemTable = itemTable == null ? new ScanreportQBcustom() : itemTable;
                        AddCycleCountreportlineitem(worksheet, rowc, item, itemTable);
                        rowc++;
                    }

                    // The totals row merges columns 1 to 4 for its label and puts totals under
                    // QtyOnHandBefore and QtyOnHandAfter. QtyOnSalesOrder gets no total.
                    worksheet.Range[worksheet.Cells[rowc, 1], worksheet.Cells[rowc, 4]].Merge();
                    worksheet.Cells[rowc, 1] = "Total";
                    worksheet.Cells[rowc, 1].Font.Size = 15;
                    worksheet.Cells[rowc, 1].HorizontalAlignment = XlHAlign.xlHAlignRight;

                    // The values written are whatever qbefore and qtyAfter hold after the row
                    // loop; this method itself only zeroes them.
                    worksheet.Cells[rowc, 5] = qtybefore.ToString();
                    worksheet.Cells[rowc, 6] = qtyAfter.ToString();

                    // On a two-row range, xlEdgeTop draws only the line above its first row, so
                    // this rules a line above the totals row across columns 1 to 7.
                    worksheet.Range[worksheet.Cells[rowc, 1], worksheet.Cells[rowc + 1, 7]].Borders[xlEdgeTop].Color = System.Drawing.Color.Black;

                    // AutoFit on the heading cells' entire columns sizes columns A to G to all
                    // their content. The heading cells then get a continuous border of weight 2,
                    // which is xlThin.
                    Range columnHeading = worksheet.Range[worksheet.Cells[3, 1], worksheet.Cells[3, 7]];
                    columnHeading.EntireColumn.AutoFit();
                    Borders border = columnHeading.Borders;
                    border.LineStyle = XlLineStyle.xlContinuous;
                    border.Weight = 2d;
                    // A failure while saving is shown to the user and not rethrown, so the outer
                    // catch never sees it.
                    try
                    {
                        // Create Save As dialog box and configure it.
                        SaveFileDialog saveFile = this.Dispatcher.Invoke(() => new SaveFileDialog());
                        saveFile.InitialDirectory = ""; //path
                        // The filter offers .xls, .xlsx and .xlsm, and DefaultExt adds xlsx when
                        // the user types a name with no extension.
                        saveFile.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
                        saveFile.FilterIndex = 0;
                        saveFile.FileName = "";
                        saveFile.DefaultExt = "xlsx";
                        // Check if user did not cancel out of dialog.
                        if (this.Dispatcher.Invoke(() => saveFile.ShowDialog()) == true)
                        {
                            // Save the file to user-defined location; a name ending in .xls is saved
                            // in that older format.
                            workbook.SaveAs(saveFile.FileName, saveFile.FileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? XlFileFormat.xlExcel8 : Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            // The workbook is closed only after a save. On cancel it stays open
                            // until Excel quits in the outer finally.
                            workbook.Close(Type.Missing, Type.Missing, Type.Missing);
                            b.ReportProgress(0, "Created the Report.");
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Only the local references are cleared here. Excel itself is ended by the
                        // Quit in the outer finally.
                        worksheet = null;
                        workbook = null;
                    }
                }
                worksheet = null;
                workbook = null;
            }
            catch (Exception ex)
            {
                worksheet = null;
                workbook = null;
                // The message is shown on the UI thread before the exception leaves the handler.
                this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
                // Rethrowing hands the exception to the BackgroundWorker, which passes it to
                // RunWorkerCompleted as e.Error after the finally has quit Excel.
                throw ex;
            }
            finally
            {
                // Excel is quit after a save, a cancel or an error alike; with alerts off, an
                // unsaved workbook is dropped without a prompt.
                if (excel != null)
                    excel.Quit();
            }
        }
    }
}
