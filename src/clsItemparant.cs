/*
 * Pairs an item name with a parent name, both plain text.
 */
namespace Counting_Inventory_Moblie_Connector
{
    public class clsItemparant
    {
        public string ItemName { get; set; }
        public string Parent { get; set; }
    }
}
