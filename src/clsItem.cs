/*
 * Plain data types for one item's stock at a site and bin, with custom fields, lot lines and bin
 * choices attached. clsget.GetInventory creates one clsItem per site-location row and fills only
 * the ID, names, site, bin, quantity and location reference fields; the rest are left for other
 * code to set.
 */
using System.Collections.Generic;

namespace Counting_Inventory_Moblie_Connector
{
    public class clsItem
    {
        /// <summary>
        /// CustomFieldList and LotNumberList are public fields, not properties, and stay null until
        /// assigned.
        /// </summary>
        public List<CustomList> CustomFieldList;
        public List<LotList> LotNumberList;
        public string TotalQtyOnHand { get; set; }
        public string txtOriginalTotalQtyOnHand { get; set; }
        public string SiteBinRefID { get; set; }
        /// <summary>
        /// GetInventory puts the full location name here, such as "Main:A1", and its split parts in
        /// Site and Bin.
        /// </summary>
        public string SiteBinRefName { get; set; }
        public string EditSequence { get; set; }
        public string ItemID { get; set; }
        public string FullItemName { get; set; }
        public string Item { get; set; }
        public string Site { get; set; }
        public string SiteName { get; set; }
        public string Bin { get; set; }
        /// <summary>
        /// Numeric, unlike most quantities here; GetInventory stores 0 when QuickBooks reports no
        /// on-hand amount.
        /// </summary>
        public double QtyOnHand { get; set; }
        public string QuantityOnSalesOrder { get; set; }
        public string Description { get; set; }
        public int PopupOrGrid { get; set; }
        public string AccountName { get; set; }
        public bool SiteEnabled { get; set; }
        public string PrefVendor { get; set; }
        public string QtyOnPO { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string MinMaxcheck { get; set; }
        public string BarcodeValue { get; set; }
        public string BinCheck { get; set; }
        public string LotCheck { get; set; }
        public string EditAdvancedCheck { get; set; }
        public int Check { get; set; }
        public string QtyOnBA { get; set; }
        public string UOM { get; set; }
        public List<DestSiteBins> DestSiteBins { get; set; }
        public List<BinList1> AllSiteBins { get; set; }
    }

    public class DestSiteBins
    {
        public string BinNames { get; set; }

    }
    public class CustomList
    {
        public string CustomFieldName { get; set; }
        public string CustomFieldValue { get; set; }
    }
    /// <summary>
    /// One lot line, tying a transaction and its line IDs to a lot number and a quantity difference
    /// kept as text.
    /// </summary>
    public class LotList
    {
        public string TxnID { get; set; }
        public string EditSequence { get; set; }
        public string TxnLineID { get; set; }
        public string ItemName { get; set; }
        public string LotNumber { get; set; }
        public string LotQuantityDifference { get; set; }
        public string site { get; set; }
        public string bin { get; set; }
    }
}
