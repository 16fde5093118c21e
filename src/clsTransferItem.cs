/*
 * Describes a transfer of an item, named by full name, between two named sites.
 */
namespace Counting_Inventory_Moblie_Connector
{
    public class clsTransferItem
    {
        public string FromSiteName { get; set; }
        public string ToSiteName { get; set; }
        public string FullItemName { get; set; }
        public double TransferQty { get; set; }
    }
}
