/*
 * Builds a Build Assembly transaction detail workbook in Excel on a BackgroundWorker thread. It
 * reads the date range from the two date pickers through the Dispatcher and fetches lines with
 * clsBuildAssemblyLine.GetBALine. It copies each line into a buildAssembly object with blank or
 * "0" defaults, then drives a hidden Excel instance: three title rows, a header row, and one row
 * per item written by BAAddreportlineitem. It then asks for a file name with a save dialog. Status
 * text goes out through ReportProgress, and Excel is quit in a finally block whatever the outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Generate the Build Assembly wise report from backgroundworker for excel file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workerBA_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception from reading the pickers, querying or building the workbook ends up in
            // the catch below, which shows its message on the window's thread.
            try
            {
                // These window fields are set to zero at the start of every run, so any totals
                // held in them begin from nothing; none of them is read in this method.
                price = 0;
                cost = 0;
                SOprice = 0;
                SOcost = 0;
                USprice = 0;
                UScost = 0;
                qtybefore = 0;
                qtyAfter = 0;
                BackgroundWorker bw = sender as BackgroundWorker;
                objBuildAssemblyLine = new Model_class.clsBuildAssemblyLine();
                string FromDate = "", ToDate = "";
                // The pickers belong to the window's thread, so they are read through
                // Dispatcher.Invoke. If either picker has no date, SelectedDate.Value throws, and
                // the outer catch shows the message.
                this.Dispatcher.Invoke(() =>
                {
                    FromDate = datefrom.SelectedDate.Value.ToString("yyyy-MM-dd");
                    ToDate = dateto.SelectedDate.Value.ToString("yyyy-MM-dd");
                });

                Excel.Worksheet worksheet;
                if (FromDate != "" && ToDate != "")
                {
                    // Both dates go to the query as yyyy-MM-dd text, e.g. "2024-03-01", which
                    // parses the same in every culture.
                    ArrayList cpGetBA = objBuildAssemblyLine.GetBALine(FromDate, ToDate);
                    // An empty result skips Excel entirely and shows the "No records found"
                    // message instead.
                    if (cpGetBA.Count > 0)
                    {
                        List<buildAssembly> BAlist = new List<buildAssembly>();
                        // Each element is cast to clsBuildAssemblyLine; an element of any other
                        // type throws InvalidCastException, which reaches the outer catch.
                        foreach (Model_class.clsBuildAssemblyLine dr in cpGetBA)
                        {
                            buildAssembly ppr = new buildAssembly();
                            ppr.RefNum = dr.RefNum != null ? dr.RefNum : "";
                            ppr.ItemName = dr.ItemName != null ? dr.ItemName : "";
                            ppr.ItemDesc = dr.ItemDesc != null ? dr.ItemDesc : "";
                            // Null quantities become "0" and null text fields become "", so the
                            // rows written later never hold a null.
                            ppr.Qtyonhand = dr.Qtyonhand != null ? dr.Qtyonhand : "0";
                            // TxnDate is copied as it is, with no default applied.
                            ppr.TxnDate = dr.TxnDate;
                            ppr.ItemQty = dr.ItemQty != null ? dr.ItemQty : "0";
                            ppr.ItemBin = dr.ItemBin != null ? dr.ItemBin : "";
                            ppr.Memo = dr.Memo != null ? dr.Memo : "";
                            ppr.ManufacturerPartNo = dr.ManufacturerPartNo != null ? dr.ManufacturerPartNo : "";
                            ppr.IncomeAccount = dr.IncomeAccount != null ? dr.IncomeAccount : "";
                            BAlist.Add(ppr);

                        }
                        Excel.Application xlexcel = null;
                        Excel.Workbook xlWorkBook;
                        try
                        {
                            bw.ReportProgress(0, "Completed the Binding..");
                            if (cpGetBA.Count > 0)
                            {
                                bw.ReportProgress(0, "Initializing excel Report..");
                                // A new Excel process is started for each report; it stays hidden
                                // and shows no prompts, so it needs no user interaction.
                                xlexcel = new Excel.Application();
                                xlexcel.Visible = false;
                                xlexcel.DisplayAlerts = false;
                                // Workbooks.Add with Type.Missing creates a workbook with Excel's
                                // default sheets; the active sheet receives the whole report.
                                xlWorkBook = xlexcel.Workbooks.Add(Type.Missing);
                                worksheet = (Excel.Worksheet)xlWorkBook.ActiveSheet;
                                // Rows 1 to 3 form the title block: column A holds a label, and
                                // columns B to O are merged into one centered cell per row,
                                // matching the 15 header columns.
                                worksheet.Cells[1, 1] = "Date Range";
                                worksheet.Cells[1, 1].Font.Size = 10;
                                worksheet.Cells[1, 1].Font.Bold = true;
                                worksheet.Cells[1, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                                worksheet.Range[worksheet.Cells[1, 2], worksheet.Cells[1, 15]].Merge();
                                // The merged title in row 1 is the CompanyName value returned by
                                // GetConfigSettings.
                                worksheet.Cells[1, 2] = GetConfigSettings("CompanyName");
                                worksheet.Cells[1, 2].Font.Size = 14;
                                worksheet.Cells[1, 2].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                                // The range is read from the pickers again on the window's thread,
                                // this time as MM/dd/yyyy, e.g. "03/01/2024 to 03/31/2024".
                                this.Dispatcher.Invoke(() =>
                                {
                                    worksheet.Cells[2, 1] = datefrom.SelectedDate.Value.ToString("MM/dd/yyyy") + " to " + dateto.SelectedDate.Value.ToString("MM/dd/yyyy");
                                });
                                worksheet.Cells[2, 1].Font.Size = 10;
                                worksheet.Cells[2, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                                worksheet.Range[worksheet.Cells[2, 2], worksheet.Cells[2, 15]].Merge();
                                worksheet.Cells[2, 2] = "Build Assembly Transaction Detail Report";
                                worksheet.Cells[3, 1].Font.Bold = true;
                                worksheet.Cells[2, 2].Font.Size = 16;
                                worksheet.Cells[2, 2].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                                worksheet.Cells[3, 1] = "Accrual Basis";
                                worksheet.Cells[3, 1].Font.Bold = true;
                                worksheet.Cells[3, 1].Font.Size = 10;
                                worksheet.Cells[3, 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                                worksheet.Range[worksheet.Cells[3, 2], worksheet.Cells[3, 15]].Merge();
                                // Row 3's merged cell shows the date the report was run, not a
                                // date from the data.
                                worksheet.Cells[3, 2] = System.DateTime.Now.ToString("MM/dd/yyyy");
                                worksheet.Cells[3, 2].Font.Size = 14;
                                worksheet.Cells[3, 2].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                                // There are 15 headings, so they fill columns A to O, the same
                                // span as the merged title cells.
                                List<string> hdr = new List<string>();
                                hdr.Add("Type");
                                hdr.Add("Date");
                                hdr.Add("Num");
                                hdr.Add("Memo");
                                hdr.Add("Item");
                                hdr.Add("Item Description");
                                hdr.Add("Manufacturer Part Number");
                                hdr.Add("Account");
                                hdr.Add("QtyOnHand");
                                hdr.Add("Bin Location");
                                hdr.Add("Qty");
                                hdr.Add("Debit");
                                hdr.Add("Credit");
                                hdr.Add("Amount");
                                hdr.Add("Balance");
                                // Excel cells are 1-based, so heading i goes to column i + 1 of
                                // row 4.
                                for (int i = 0; i < hdr.Count; i++)
                                {
                                    worksheet.Cells[4, i + 1] = hdr[i];
                                    worksheet.Cells[4, i + 1].Font.Bold = true;
                                    // This sets the font color of every cell on the sheet, not
                                    // only the heading cell.
                                    worksheet.Cells.Font.Color = System.Drawing.Color.Black;
                                    worksheet.Cells[4, i + 1].HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                                }
                                // Data rows start at row 5, right under the headings; j is the
                                // next free row.
                                int j = 5;
                                foreach (var crp in BAlist)
                                {
                                    // Progress is reported with percentage 1 for every row, so
                                    // only the status text is meaningful here.
                                    bw.ReportProgress(1, "Binding the scanned Item in excel report..");
                                    // The worksheet, the current row number and the item are
                                    // passed to BAAddreportlineitem, which fills that row.
                                    BAAddreportlineitem(worksheet, j, crp);
                                    j++;
                                }
                                // After the loop, j is the first row past the data; with 3 items
                                // it covers rows 5 to 7 and leaves j at 8, so a black top edge is
                                // drawn over rows 8 to 9, columns A to O, closing off the data.
                                worksheet.Range[worksheet.Cells[j, 1], worksheet.Cells[j + 1, 15]].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Color = System.Drawing.Color.Black;
                                // Table covers only the heading row, but EntireColumn.AutoFit
                                // sizes columns A to O across everything written, including data
                                // rows.
                                Excel.Range Table = worksheet.Range[worksheet.Cells[4, 1], worksheet.Cells[4, 15]];
                                Table.EntireColumn.AutoFit();     
                                // The continuous border of weight 2 goes around the heading cells
                                // only.
                                Excel.Borders border = Table.Borders;
                                border.LineStyle = Excel.XlLineStyle.xlContinuous;
                                border.Weight = 2d;
                                j = j + 2;
                                try
                                {
                                    // The SaveFileDialog is created on the window's thread through
                                    // Dispatcher.Invoke, so it can be shown from that thread next.
                                    Microsoft.Win32.SaveFileDialog dlg = this.Dispatcher.Invoke(() => new Microsoft.Win32.SaveFileDialog
                                    {
                                        InitialDirectory = "",
                                        Filter = "Excel Files|*.xls;*.xlsx;*.xlsm",
                                        FilterIndex = 0,
                                        FileName = "",
                                        DefaultExt = "xlsx"
                                    });
                                    // The dialog is made and shown on the window's thread. ShowDialog returns a
                                    // nullable bool, and only an explicit true saves. On cancel
                                    // nothing is written.
                                    Nullable<bool> result = this.Dispatcher.Invoke(() => dlg.ShowDialog());
                                    if (result == true)
                                    {
                                        // xlNoChange keeps the workbook's current access mode. A name
                                        // ending in .xls is saved in that older format; any other
                                        // name gets the default workbook format.
                                        xlWorkBook.SaveAs(dlg.FileName, dlg.FileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? Excel.XlFileFormat.xlExcel8 : Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                        // The workbook is closed only after a successful save;
                                        // after a cancel it stays open until Excel is quit in the
                                        // outer finally.
                                        xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                                        bw.ReportProgress(0, "Created the Report.");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A save error is shown here and not passed on, so Excel is
                                    // still quit afterwards.
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    worksheet = null;
                                    xlWorkBook = null;
                                }
                            }
                            worksheet = null;
                            xlWorkBook = null;
                        }
                        catch (Exception ex)
                        {
                            worksheet = null;
                            xlWorkBook = null;
                            // The exception goes on to the outer catch after the finally below has
                            // quit Excel, so the Excel process does not stay running.
                            throw ex;
                        }
                        finally
                        {
                            // Excel is quit after a save, a cancel or an error alike; with alerts
                            // off, an unsaved workbook is dropped without a prompt.
                            if (xlexcel != null)
                                xlexcel.Quit();
                        }
                    }
                    else
                    {
                        // Reached when the query returns no rows for the chosen dates; no Excel
                        // instance has been started at this point.
                        MessageBox.Show("No records found on the given dates", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // The worker runs off the window's thread, so the error message box is shown
                // through the Dispatcher.
                this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message));
            }
        }
    }
}
