/*
 * Writes one data row of an Excel report per call, for four layouts: stock counting, build
 * assembly, cycle count and transfer. Each method takes the Interop worksheet, a 1-based row
 * number and the row's data objects, and puts values into fixed columns. It then centers column 1
 * and draws the right edge of the last filled column. The stock counting, cycle count and transfer
 * methods also parse quantity, cost and price strings and add them into shared fields, so totals
 * build up across calls.
 */
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using Color = System.Drawing.Color;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        #region Counting Inventory - Mobile Connector Excel Report Process Case Functions.
        //Function to export Stock Counting excel.

        private decimal price;
        /// <summary>
        /// Running totals that the stock counting and transfer rows add to, together with price
        /// above; cycle count rows add only to the two quantity totals. Nothing in these methods
        /// resets them, so they keep growing over every call.
        /// </summary>
        private decimal cost;
        private decimal qtybefore;
        private decimal qtyAfter;

        public void Addreportlineitem(Worksheet worksheet, int rowcount, Counting_Inventory_Moblie_Connector.Class.ScanReport nameList, Counting_Inventory_Moblie_Connector.Class.ScanreportQBcustom customData)
        {
            // The sequence number is the row minus 3, so row 4 shows 1 and row 5 shows 2.
            worksheet.Cells[rowcount, 1] = rowcount - 3;
            worksheet.Cells[rowcount, 2] =nameList.Email;
            worksheet.Cells[rowcount, 3] = nameList.DateTime;
            worksheet.Cells[rowcount, 4] = nameList.ItemName;
            worksheet.Cells[rowcount, 5] = customData.Description;
            worksheet.Cells[rowcount, 6] = nameList.QtyOnhandBefore;
            // Blank or whitespace-only text is skipped and leaves the total unchanged. Any other
            // text goes to decimal.Parse, which uses the current culture and throws on text that
            // is not a number, after the cell has already been written.
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandBefore))
            {
                // For example, values "5" and "2.5" on two rows raise qtybefore by 7.5.
                qtybefore = qtybefore + decimal.Parse(nameList.QtyOnhandBefore);
            }
            worksheet.Cells[rowcount, 7] = nameList.QtyOnhandAfter;
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandAfter))
            {
                qtyAfter = qtyAfter + decimal.Parse(nameList.QtyOnhandAfter);
            }
            worksheet.Cells[rowcount, 8] = customData.QtyOnSalesOrder;
            worksheet.Cells[rowcount, 9] = nameList.Bin;
            worksheet.Cells[rowcount, 10] = nameList.Site;
            worksheet.Cells[rowcount, 11] = customData.Width;
            worksheet.Cells[rowcount, 12] = customData.Length;
            worksheet.Cells[rowcount, 13] = customData.Cost;
            if (!string.IsNullOrWhiteSpace(customData.Cost))
            {
                cost = cost + decimal.Parse(customData.Cost);
            }
            worksheet.Cells[rowcount, 14] = customData.SalesPrice;
            if (!string.IsNullOrWhiteSpace(customData.SalesPrice))
            {
                price = price + decimal.Parse(customData.SalesPrice);
            }
            worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            // Only the right edge of column 14, the last filled column, gets a border color,
            // closing off the row.
            worksheet.Cells[rowcount, 14].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = Color.Black;
            // This sets the font color on every cell of the sheet, not only this row, so each call
            // recolors the whole worksheet.
            worksheet.Cells.Font.Color = Color.Black;
        }

        //Function to export Build Assembly excel.
        public void BAAddreportlineitem(Worksheet worksheet, int rowcount, buildAssembly nameList)
        {
            // Column 1 holds a fixed label instead of a sequence number, and this layout adds
            // nothing to the running totals.
            worksheet.Cells[rowcount, 1] = "Build Assembly";
            worksheet.Cells[rowcount, 2] = nameList.TxnDate;
            worksheet.Cells[rowcount, 3] = nameList.RefNum;
            worksheet.Cells[rowcount, 4] = nameList.Memo;
            worksheet.Cells[rowcount, 5] = nameList.ItemName;
            worksheet.Cells[rowcount, 6] = nameList.ItemDesc;
            worksheet.Cells[rowcount, 7] = nameList.ManufacturerPartNo;
            worksheet.Cells[rowcount, 8] = nameList.IncomeAccount;
            worksheet.Cells[rowcount, 9] = nameList.Qtyonhand;
            worksheet.Cells[rowcount, 10] = nameList.ItemBin;
            worksheet.Cells[rowcount, 11] = nameList.ItemQty;
            // Columns 12 to 15 get empty strings, so the row reaches column 15, where the right
            // border is drawn.
            worksheet.Cells[rowcount, 12] = "";
            worksheet.Cells[rowcount, 13] = "";
            worksheet.Cells[rowcount, 14] = "";
            worksheet.Cells[rowcount, 15] = "";
            worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            worksheet.Cells[rowcount, 15].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = Color.Black;
            worksheet.Cells.Font.Color = Color.Black;
        }

        //Function to export Cycle Count excel.
        public void AddCycleCountreportlineitem(Worksheet worksheet, int rowcount, Counting_Inventory_Moblie_Connector.Class.ScanReport nameList, Counting_Inventory_Moblie_Connector.Class.ScanreportQBcustom customData)
        {
            // Same numbering as the stock counting row, but the date comes from Date_Time rather
            // than DateTime, and only seven columns are filled.
            worksheet.Cells[rowcount, 1] = rowcount - 3;
            worksheet.Cells[rowcount, 2] = nameList.Date_Time;
            worksheet.Cells[rowcount, 3] = nameList.ItemName;
            worksheet.Cells[rowcount, 4] = customData.Description;
            worksheet.Cells[rowcount, 5] = nameList.QtyOnhandBefore;
            // Only the two quantity totals are updated here; cost and price are not read for cycle
            // counts.
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandBefore))
            {
                qtybefore = qtybefore + decimal.Parse(nameList.QtyOnhandBefore);
            }

            worksheet.Cells[rowcount, 6] = nameList.QtyOnhandAfter;
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandAfter))
            {
                qtyAfter = qtyAfter + decimal.Parse(nameList.QtyOnhandAfter);
            }

            worksheet.Cells[rowcount, 7] = customData.QtyOnSalesOrder;
            worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            // The border goes on column 7 because that is the last column of this layout.
            worksheet.Cells[rowcount, 7].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = Color.Black;
            worksheet.Cells.Font.Color = Color.Black;
        }

        //Function to export Transfer excel.
        public void AddTransferreportlineitem(Worksheet worksheet, int rowcount, Counting_Inventory_Moblie_Connector.Class.ScanReport nameList, Counting_Inventory_Moblie_Connector.Class.TransferScanreportQBcustom customData)
        {
            worksheet.Cells[rowcount, 1] = rowcount - 3;
            worksheet.Cells[rowcount, 2] = nameList.Email;
            worksheet.Cells[rowcount, 3] = nameList.DateTime;
            worksheet.Cells[rowcount, 4] = nameList.ItemName;
            worksheet.Cells[rowcount, 5] = customData.Description;
            worksheet.Cells[rowcount, 6] = nameList.QtyOnhandBefore;
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandBefore))
            {
                qtybefore = qtybefore + decimal.Parse(nameList.QtyOnhandBefore);
            }
            worksheet.Cells[rowcount, 7] = nameList.QtyOnhandAfter;
            if (!string.IsNullOrWhiteSpace(nameList.QtyOnhandAfter))
            {
                qtyAfter = qtyAfter + decimal.Parse(nameList.QtyOnhandAfter);
            }
            worksheet.Cells[rowcount, 8] = customData.QtyOnSalesOrder;
            worksheet.Cells[rowcount, 9] = nameList.Bin;
            worksheet.Cells[rowcount, 10] = nameList.Site;
            // RugType takes column 11, where the stock counting row puts Width and Length, so cost
            // and price move one column left to 12 and 13.
            worksheet.Cells[rowcount, 11] = customData.RugType;
            worksheet.Cells[rowcount, 12] = customData.Cost;
            if (!string.IsNullOrWhiteSpace(customData.Cost))
            {
                cost = cost + decimal.Parse(customData.Cost);
            }
            worksheet.Cells[rowcount, 13] = customData.SalesPrice;
            if (!string.IsNullOrWhiteSpace(customData.SalesPrice))
            {
                price = price + decimal.Parse(customData.SalesPrice);
            }
            worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            // The right border follows the shorter layout and sits on column 13.
            worksheet.Cells[rowcount, 13].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = Color.Black;
            worksheet.Cells.Font.Color = Color.Black;
        }
        #endregion
    }
}
