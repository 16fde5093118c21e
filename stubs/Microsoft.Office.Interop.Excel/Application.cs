// Stand-in for the spreadsheet program's automation types Application, Workbooks and Workbook
// (Microsoft.Office.Interop.Excel), a host program that is not on these machines. A new workbook
// holds one worksheet; SaveAs writes its cells to the named file as tab-separated text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet = new Worksheet();

        public object ActiveSheet
        {
            get { return sheet; }
        }

        /// <summary>
        /// Writes one line per row, from row 1 to the last row that holds a value, each with the
        /// cells from column 1 to the last column that holds a value, separated by tabs. Only the
        /// file name is used.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local)
        {
            int lastRow = 0, lastColumn = 0;
            foreach (var cell in sheet.Values.Keys)
            {
                lastRow = Math.Max(lastRow, cell.Item1);
                lastColumn = Math.Max(lastColumn, cell.Item2);
            }
            var lines = new List<string>();
            for (int row = 1; row <= lastRow; row++)
            {
                var line = new StringBuilder();
                for (int column = 1; column <= lastColumn; column++)
                {
                    if (column > 1)
                        line.Append('\t');
                    object value;
                    if (sheet.Values.TryGetValue(Tuple.Create(row, column), out value))
                        line.Append(Convert.ToString(value));
                }
                lines.Add(line.ToString());
            }
            File.WriteAllLines(Convert.ToString(Filename), lines);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }
}
