/*
 * A row shape for grid display that combines item stock fields from clsItem with transfer fields:
 * source and destination site names, home and destination bins, bin quantity and transfer
 * quantity. Nothing in it computes values.
 */
using System.Collections.Generic;

namespace Counting_Inventory_Moblie_Connector
{
    public class clsgriddata
    {
        /// <summary>
        /// A public field, unlike LotNumberList, and null until assigned.
        /// </summary>
        public List<CustomList> CustomFieldList;
        public string TotalQtyOnHand { get; set; }
        public string QuantityOnSalesOrder { get; set; }
        public string SiteBinRefID { get; set; }
        public string SiteBinRefName { get; set; }
        public string EditSequence { get; set; }
        public string ItemID { get; set; }
        public string FullItemName { get; set; }
        public string Item { get; set; }
        public string Description { get; set; }
        public string Site { get; set; }
        public string SiteName { get; set; }
        /// <summary>
        /// BinName and Bin, like SiteName and Site, are separate fields; nothing here keeps them in
        /// step.
        /// </summary>
        public string BinName { get; set; }
        public string Bin { get; set; }
        public double QtyOnHand { get; set; }
        public int PopupOrGrid { get; set; }
        public string AccountName { get; set; }
        public bool SiteEnabled { get; set; }
        public string PrefVendor { get; set; }
        public string QtyOnPO { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string MinMaxcheck { get; set; }
        public string BinQty { get; set; }
        /// <summary>
        /// Text here, whereas clsTransferItem.TransferQty is a double, so moving values between
        /// them needs parsing.
        /// </summary>
        public string TransferQty { get; set; }
        public string HomeSiteBin { get; set; }
        public string DestSiteBin { get; set; }
        public string FromSiteName { get; set; }
        public string ToSiteName { get; set; }
        public List<LotList> LotNumberList { get; set; }



    }
}
