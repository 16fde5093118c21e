/*
 * Data shapes for order and invoice lines. SalesOrder holds one line with its item, quantities,
 * transaction IDs, site and bin, two address groups and the site and bin choices offered for it;
 * InvoiceOrder holds one line with lot, serial and expiry details. Sitelist1 and BinList1 are the
 * choice entries, and BinList1 is also used by clsItem.AllSiteBins.
 */
using System;
using System.Collections.Generic;

namespace Counting_Inventory_Moblie_Connector
{
    public class SalesOrder
    {
        public string ItemfullName { get; set; }
        public string SalesOrderNumber { get; set; }
        /// <summary>
        /// QtyOnHand is a whole number, while Quantity and ShipQty are double, so fractional
        /// quantities fit only in the latter two.
        /// </summary>
        public int QtyOnHand { get; set; }
        public double Quantity { get; set; }
        public double ShipQty { get; set; }

        public string FullName { get; set; }
        public string ItemDesc { get; set; }
        public string Rate { get; set; }
        public string Amount { get; set; }
        public string CustomerFullName { get; set; }
        public string TxnID { get; set; }
        public bool SiteBin { get; set; }
        public string TxnLineID { get; set; }
        public string SiteName { get; set; }
        public string BinName { get; set; }
        /// <summary>
        /// The B-prefixed fields form one address group and the unprefixed Addr1 to Country fields
        /// form another; they are separate, and nothing here copies between them.
        /// </summary>
        public string BAddr1 { get; set; }
        public string BAddr2 { get; set; }
        public string BAddr3 { get; set; }
        public string BAddr4 { get; set; }
        public string BAddr5 { get; set; }
        public string BCity { get; set; }
        public string BState { get; set; }
        public string BPostalCode { get; set; }
        public string BCountry { get; set; }
        public string Addr1 { get; set; }
        public string Addr2 { get; set; }
        public string Addr3 { get; set; }
        public string Addr4 { get; set; }
        public string Addr5 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        public List<Sitelist1> sitelist { get; set; }
        public List<BinList1> binList { get; set; }
    }
    public class InvoiceOrder
    {
        public string ItemName { get; set; }
        public string ItemDesc { get; set; }
        public string LotNumber { get; set; }
        public string SerialNumber { get; set; }
        public string ExpDate { get; set; }        
        public string BarcodeValue { get; set; }
        public string OrderNumber { get; set; }
        public string CustomerFullName { get; set; }
        public string TxnID { get; set; }
        /// <summary>
        /// Qty is text, while Quantity below is a double; both exist, and neither is derived from
        /// the other here.
        /// </summary>
        public string Qty { get; set; }
        public string TxnLineID { get; set; }
        public string CustomerJobName { get; set; }
        public string CustomerName { get; set; }
        public string JobName { get; set; }
        public string Site { get; set; }
        public string Bin { get; set; }
        public string EditSequence { get; set; }
        public double Quantity { get; set; }
        public string LotNumCheck { get; set; }
        public string ExpDateCheck { get; set; }
        public string UpdateValue { get; set; }
        public int InvType { get; set; }
        public string Type { get; set; }
        public int Position { get; set; }
        public string Date { get; set; }

    }
        /// <summary>
        /// Holds SiteName and SiteID in public fields, not properties, so property-based WPF data
        /// binding does not see them; BinList1 uses properties.
        /// </summary>
        public class Sitelist1
        {
            public string SiteName;
            public string SiteID;
        }
        public class BinList1
        {
            public string BinId { get; set; }
            public string BinName { get; set; }
        }
  
}
