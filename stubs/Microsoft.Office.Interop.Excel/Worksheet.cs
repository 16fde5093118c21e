// Stand-in for the spreadsheet program's Worksheet and Range automation types
// (Microsoft.Office.Interop.Excel). A worksheet keeps the value written to each cell by
// (row, column); a range is a cell or a rectangle of cells on it. Formatting members (font,
// alignment, borders, merging, column widths) take their values and change nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int RowCount = 1048576;
        internal const int ColumnCount = 16384;

        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, RowCount, ColumnCount);
            Range = new RangeIndexer();
        }

        public string Name { get; set; }

        /// <summary>Every cell of the sheet; <c>Cells[row, column]</c> is one cell.</summary>
        public Range Cells { get; }

        /// <summary><c>Range[cell1, cell2]</c> is the rectangle with those two cells at its corners.</summary>
        public RangeIndexer Range { get; }

        public class RangeIndexer
        {
            public Range this[object Cell1, object Cell2]
            {
                get
                {
                    var first = (Range)Cell1;
                    var second = (Range)Cell2;
                    return new Range(first.Sheet,
                        Math.Min(first.Row1, second.Row1), Math.Min(first.Column1, second.Column1),
                        Math.Max(first.Row2, second.Row2), Math.Max(first.Column2, second.Column2));
                }
            }
        }
    }

    public class Range
    {
        internal readonly Worksheet Sheet;
        internal readonly int Row1, Column1, Row2, Column2;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            Sheet = sheet;
            Row1 = row1;
            Column1 = column1;
            Row2 = row2;
            Column2 = column2;
        }

        /// <summary>
        /// The cell at the given row and column, counted from this range's top left cell.
        /// Assigning to it stores the value in that cell.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Row1 + Convert.ToInt32(RowIndex) - 1;
                int column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Sheet, row, column, row, column);
            }
            set
            {
                int row = Row1 + Convert.ToInt32(RowIndex) - 1;
                int column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                Sheet.Values[Tuple.Create(row, column)] = value;
            }
        }

        public Range EntireColumn
        {
            get { return new Range(Sheet, 1, Column1, Worksheet.RowCount, Column2); }
        }

        public Font Font { get; } = new Font();

        public Borders Borders { get; } = new Borders();

        public object HorizontalAlignment { get; set; }

        public void Merge()
        {
        }

        public void AutoFit()
        {
        }
    }

    public class Font
    {
        public object Size { get; set; }

        public object Bold { get; set; }

        public object Color { get; set; }
    }

    public class Borders
    {
        public Border this[XlBordersIndex Index]
        {
            get { return new Border(); }
        }

        public object LineStyle { get; set; }

        public object Weight { get; set; }
    }

    public class Border
    {
        public object Color { get; set; }
    }
}
