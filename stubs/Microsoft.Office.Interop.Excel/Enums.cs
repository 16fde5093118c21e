// Stand-in for the spreadsheet program's constant sets (Microsoft.Office.Interop.Excel), with the
// members the report writers use and the program's numbers for them.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152,
    }

    public enum XlBordersIndex
    {
        xlEdgeTop = 8,
        xlEdgeRight = 10,
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
    }

    public enum XlFileFormat
    {
        xlExcel8 = 56,
    }
}
