/*
 * Data holders for a stock report: ClsStockReport carries one item's figures and ClsStockParent
 * carries the same figures under a parent name. Every quantity is kept as text, so callers format
 * or parse it themselves.
 */
using System.Windows;
using System.Windows.Controls;

namespace Counting_Inventory_Moblie_Connector
{
    public class ClsStockReport
    {
        public string ItemName { get; set; }
        public string ItemNamewithDesc { get; set; }
        public string OnHand { get; set; }
        public string Available { get; set; }
        public string OnPo { get; set; }
        public string OnSalesOrder { get; set; }
        public string ReorderPt { get; set; }
        public string ReorderQty { get; set; }
        public string order { get; set; }
        public string MainLocation { get; set; }
    }
    /// <summary>
    /// Has the same figure fields as ClsStockReport, but is keyed by ParentName and has no
    /// description field.
    /// </summary>
    public class ClsStockParent
    {
        public string ParentName { get; set; }
        public string OnHand { get; set; }
        public string Available { get; set; }
        public string OnPo { get; set; }
        public string OnSalesOrder { get; set; }
        public string ReorderPt { get; set; }
        public string ReorderQty { get; set; }
        public string order { get; set; }
        public string MainLocation { get; set; }
    }
}
