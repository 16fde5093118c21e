/*
 * Looks up one item's stock in QuickBooks and, separately, rewrites the lot quantity of one
 * inventory adjustment line. GetInventoryTS sends a single QBXML message with three queries (the
 * item, its adjustment history with line items, and its per-site or per-bin quantities) through a
 * short RequestProcessor2 session, then walks the response. It collects lot lines from the
 * history, takes the total on-hand quantity and barcode from the item record, and builds one
 * clsItem per site or bin entry, each sharing that lot list. UpdateLotQty takes the first lot
 * entry of a clsItem and sends an InventoryAdjustmentModRq for it in its own session. connectToQB
 * and disconnectFromQB open and close a QBFC session held in the sessionManager field, and
 * DecryptString base64-decodes configuration values.
 */
using Hardcodet.Wpf.TaskbarNotification;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Xml;
using Interop.QBXMLRP2;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Windows.Controls;
using Color = System.Drawing.Color;
using hdlr = Hardcodet.Wpf.TaskbarNotification;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// MainWindow.xaml class
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Get Inventory Items Response from QuickBooks
        /// <summary>
        /// call GetInventory method for calling Quickbooks API methods and 
        /// get response and get the actual data from response.
        /// </summary>
        /// <param name="ItemName">Filter criteria for ItemName.</param>
        /// <param name="site">Filter criteria for site.</param>
        public List< clsItem > GetInventoryTS(string ItemName, string site)
        {
            // Receives one entry per bin-location record, and also one per site record whenever a
            // site filter is passed; if it ends up non-empty it is what the method returns.
            List<clsItem> InventoryItemsBinEnabledList = new List<clsItem>();
            // Receives only site-level records found when the site argument is empty, and is
            // returned only when the bin list above stayed empty.
            List<clsItem> InventoryItemsDetailsList = new List<clsItem>();
            clsItem _clsItem = new clsItem();
            try
            {
                // The request is built with XmlDocument so that the item name is placed as element
                // text and escaped by the DOM rather than pasted into a string.
                XmlDocument requestXmlDoc = new XmlDocument();// Create the XML request                                  

                requestXmlDoc.AppendChild(requestXmlDoc.CreateXmlDeclaration("1.0", null, null));
                // The qbxml processing instruction selects the QBXML message version that
                // QuickBooks parses the request against.
                requestXmlDoc.AppendChild(requestXmlDoc.CreateProcessingInstruction("qbxml",
                                                "version=\"13.0\""));

                XmlElement qbXML = requestXmlDoc.CreateElement("QBXML");
                requestXmlDoc.AppendChild(qbXML);
                XmlElement MainProduct = requestXmlDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(MainProduct);
                // With stopOnError, QuickBooks stops at the first failing request in the set, so a
                // failed item query also leaves out the adjustment and site results that follow
                // it.
                MainProduct.SetAttribute("onError", "stopOnError");

                XmlElement Product = requestXmlDoc.CreateElement("ItemQueryRq");
                MainProduct.AppendChild(Product);

                // The three request IDs 0, 1 and 2 only tag the responses; the parsing below finds
                // results by element name, not by these IDs.
                Product.SetAttribute("requestID", "0");
                XmlElement fullName = requestXmlDoc.CreateElement("FullName");
                // The item is matched by its full name, so a subitem must be passed with its
                // colon-separated parent path.
                fullName.InnerText = ItemName;
                Product.AppendChild(fullName);
               
                XmlElement OwnerID = requestXmlDoc.CreateElement("OwnerID");
                OwnerID.InnerText = "0";
                Product.AppendChild(OwnerID);

                // The adjustment history is fetched in the same round trip so that lot numbers,
                // quantity differences, TxnID and EditSequence are at hand for UpdateLotQty.
                XmlElement InventoryAdjustmentProduct = requestXmlDoc.CreateElement("InventoryAdjustmentQueryRq");
                MainProduct.AppendChild(InventoryAdjustmentProduct);

                InventoryAdjustmentProduct.SetAttribute("requestID", "1");
                XmlElement HistoryInventoryFilter = requestXmlDoc.CreateElement("ItemFilter");
                InventoryAdjustmentProduct.AppendChild(HistoryInventoryFilter);

                HistoryInventoryFilter.AppendChild(requestXmlDoc.CreateElement("FullName")).InnerText = ItemName;
                // IncludeLineItems makes QuickBooks return the InventoryAdjustmentLineRet
                // children, which are the only place the lot number and quantity difference
                // appear.
                InventoryAdjustmentProduct.AppendChild(requestXmlDoc.CreateElement("IncludeLineItems")).InnerText = "true";
                
                // ItemSitesQuery returns one ItemSitesRet per site or per bin that holds the item,
                // which becomes one clsItem each.
                XmlElement SiteProduct = requestXmlDoc.CreateElement("ItemSitesQueryRq");
                MainProduct.AppendChild(SiteProduct);

                SiteProduct.SetAttribute("requestID", "2");
                XmlElement ItemSiteFilter = requestXmlDoc.CreateElement("ItemSiteFilter");               
                SiteProduct.AppendChild(ItemSiteFilter);

                XmlElement SiteItemFilter = requestXmlDoc.CreateElement("ItemFilter");
                ItemSiteFilter.AppendChild(SiteItemFilter);

                XmlElement SiteFullName = requestXmlDoc.CreateElement("FullName");
                SiteFullName.InnerText = ItemName;             
                SiteItemFilter.AppendChild(SiteFullName);

                string xmlStr = requestXmlDoc.OuterXml;//get xml

                // The processor lives only for this call: connection opened, one request
                // processed, session and connection closed in finally.
                RequestProcessor2 rp = null;

                //Open connection and begin session with QuickBooks
                string ticket = null;

                String result = null;

                try
                {
                    rp = new RequestProcessor2();
                    // The empty application ID and the name Count Inventory are what QuickBooks
                    // shows when it asks the user to authorise access.
                    rp.OpenConnection("", "Count Inventory");
                    // An empty file path with qbFileOpenDoNotCare attaches to whichever company
                    // file is open in QuickBooks, in any open mode.
                    ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                    result = rp.ProcessRequest(ticket, xmlStr);
                }
                catch (COMException) { }//no connection with Quickbooks
                finally
                {
                    // EndSession is only called when BeginSession returned a ticket;
                    // CloseConnection still runs whenever the processor was created, even if
                    // OpenConnection failed.
                    if (rp != null)
                    {
                        if (ticket != null)
                        {
                            rp.EndSession(ticket);
                        }
                        rp.CloseConnection();
                    }
                }

                try
                {
                    //load the response
                    XmlDocument ResponseXmlDoc = new XmlDocument();
                    // When the COM call failed, result is still null and LoadXml throws, so the
                    // catch below returns the two lists while both are still empty and the caller
                    // gets an empty list.
                    ResponseXmlDoc.LoadXml(result);

                    #region Variable Initialization

                    // Inventory and assembly items come back under different element names, so
                    // both are collected and read the same way below.
                    XmlNodeList MainItem = ResponseXmlDoc.GetElementsByTagName("ItemInventoryRet");
                    XmlNodeList AssemblyItem = ResponseXmlDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                    XmlNodeList SiteRet = ResponseXmlDoc.GetElementsByTagName("ItemSitesRet");
                    XmlNodeList InventoryAdjustment = ResponseXmlDoc.GetElementsByTagName("InventoryAdjustmentRet");
                    // Defaults to "0" when the response carries no item record, so TotalQtyOnHand
                    // is never left unset.
                    string itemQty = "0";
                    string BarcodeValue = string.Empty;
                    // One list for the whole response; every clsItem built below is handed this
                    // same instance, so a change through one item is seen by all of them.
                    List<LotList> LotNumbersListTransaction = new List<LotList>();
                    LotList getlotlist;
                    bool itemMatches = false;

                    #endregion
                    #region HistoryInventory
                    if (InventoryAdjustment != null)
                    {
                        // Each InventoryAdjustmentRet is one adjustment transaction; its header
                        // fields come before its line elements in the response, which is why the
                        // header copy in the line case already holds them.
                        foreach (object childItem1 in InventoryAdjustment)
                        {
                            // Header values (TxnID, EditSequence, site) are set once on
                            // adjustmentHeader, and each line below gets its own LotList copied
                            // from it, so a listed line is not overwritten by later lines.
                            getlotlist = new LotList();
                            LotList adjustmentHeader = getlotlist;
                            // Reset per transaction and per line so that a match on one line does
                            // not let other lines through.
                            itemMatches = false;
                            XmlElement ItemChild = (XmlElement)childItem1;

                            foreach (XmlElement item in ItemChild.ChildNodes)
                            {
                                var Item = item.Name;

                                switch (Item)
                                {
                                    case "TxnID":
                                        getlotlist.TxnID = item.InnerText;
                                        break;
                                    case "EditSequence":
                                        getlotlist.EditSequence = item.InnerText;
                                        break;
                                    case "InventorySiteRef":
                                        // In a QBXML ref element the first child is the ListID and
                                        // the second the FullName, so index 1 takes the site's
                                        // full name; bin is cleared because a site-level ref has
                                        // none.
                                        getlotlist.site = item.ChildNodes[1].InnerText;
                                        getlotlist.bin = "";
                                        break;
                                    case "InventoryAdjustmentLineRet":
                                        // The copy takes the header values as they stand, so a
                                        // line inherits the site from InventorySiteRef unless its
                                        // own InventorySiteLocationRef below replaces it.
                                        getlotlist = new LotList { TxnID = adjustmentHeader.TxnID, EditSequence = adjustmentHeader.EditSequence, site = adjustmentHeader.site, bin = adjustmentHeader.bin };
                                        itemMatches = false;
                                        foreach (XmlElement LineItem in item.ChildNodes)
                                        {
                                            switch (LineItem.Name)
                                            {
                                                case "TxnLineID":
                                                    getlotlist.TxnLineID = LineItem.InnerText;
                                                    break;

                                                case "ItemRef":

                                                    getlotlist.ItemName = LineItem.ChildNodes[1].InnerText;
                                                    // Case is ignored in this comparison, so an item
                                                    // stored as "Widget" matches a request for "widget";
                                                    // lines for other items in the same adjustment stay
                                                    // unlisted.
                                                    if (getlotlist.ItemName.ToLower() == ItemName.ToLower())
                                                        itemMatches = true;                                                    
                                                    break;

                                                case "LotNumber":
                                                    getlotlist.LotNumber = LineItem.InnerText;
                                                    break;

                                                case "QuantityDifference":
                                                    // Kept as the raw response text and later sent back
                                                    // unchanged by UpdateLotQty, so no number parsing or
                                                    // culture formatting happens here.
                                                    getlotlist.LotQuantityDifference = LineItem.InnerText;
                                                    break;

                                                case "InventorySiteLocationRef":
                                                    // A location ref's full name is "site:bin"; for
                                                    // "Main:Shelf3" the site becomes "Main" and the bin
                                                    // "Shelf3", while a name without a colon is used
                                                    // whole as the site.
                                                    string siteBin = LineItem.ChildNodes[1].InnerText;
                                                    if (siteBin.Contains(':'))
                                                    {
                                                        var Data = siteBin.Split(':');
                                                        if (Data.Length > 0)
                                                        {
                                                            getlotlist.site = Data[0];
                                                            getlotlist.bin = Data[1];
                                                        }
                                                    }
                                                    else
                                                        getlotlist.site = siteBin;
                                                    break;
                                            }
                                        }
                                        // A line is listed only if it belongs to the requested
                                        // item and carries both an item name and a lot number, so
                                        // lines without a lot are dropped.
                                        if (itemMatches && getlotlist.ItemName != null && getlotlist.ItemName != ""
                                            && getlotlist.LotNumber != null && getlotlist.LotNumber != "")
                                        {
                                            // The lot number comparison is exact and
                                            // case-sensitive, and the first line seen for a lot
                                            // wins: if lot "A7" appears in two adjustments, only
                                            // the earlier one in the response is kept.
                                            var result1 = LotNumbersListTransaction.AsEnumerable().Where(x => x.LotNumber.ToString().Equals(getlotlist.LotNumber.ToString()))
                                            .Select(x => x).ToList();
                                            if (result1 != null && result1.Count == 0)
                                                LotNumbersListTransaction.Add(getlotlist);
                                        }
                                        break;
                                }
                            }


                        }
                    }
                    #endregion
                    #region Inventory Qty

                    // Both item kinds are read in turn; when both kinds are returned, the assembly
                    // values, read last, are the ones kept.
                    if (MainItem != null || AssemblyItem != null)
                    {
                        if (MainItem.Count > 0)
                        {
                            foreach (object childItem in MainItem)
                            {
                                XmlElement ItemChild = (XmlElement)childItem;
                                foreach (XmlElement item in ItemChild.ChildNodes)
                                {
                                    var Item = item.Name;
                                    switch (Item)
                                    {
                                        case "QuantityOnHand":
                                            // If several records come back, the last one read sets
                                            // the quantity, and the string is passed on unchanged
                                            // as TotalQtyOnHand.
                                            itemQty = item.InnerText.ToString();
                                            break;

                                        case "BarCodeValue":
                                            BarcodeValue = item.InnerText;
                                            break;

                                    }
                                }
                            }
                        }
                        #region Assembly item Qty
                        if (AssemblyItem.Count > 0)
                        {
                            foreach (object childItem1 in AssemblyItem)
                            {
                                XmlElement ItemChild = (XmlElement)childItem1;
                                foreach (XmlElement item in ItemChild.ChildNodes)
                                {
                                    var Item = item.Name;
                                    switch (Item)
                                    {
                                        case "QuantityOnHand":
                                            itemQty = item.InnerText.ToString();
                                            break;

                                        case "BarCodeValue":
                                            BarcodeValue = item.InnerText;
                                            break;

                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region SiteEnabled

                    // Each ItemSitesRet yields at most one clsItem; one that has neither a
                    // location ref nor a site ref, or neither an inventory nor an assembly ref,
                    // adds nothing.
                    if (SiteRet != null)
                    {
                        foreach (XmlElement childItem in SiteRet)
                        {
                            char[] delimiter = new char[] { ':' };

                           // A fresh object per record, so entries added to the lists do not share
                           // field values with each other.
                           _clsItem = new clsItem();
                            // The child nodes are copied to a list so the name checks below can be
                            // run as LINQ queries.
                            List<XmlNode> ChildItem = childItem.Cast<XmlNode>().ToList();

                            #region Variable initialization
                            
                            // These four lists only record which ref elements are present; their
                            // counts pick the branch, and a bin-location ref is checked before a
                            // site ref.
                            List<string> SiteLocObj = ChildItem.AsEnumerable().Where(x => x.Name.Equals("InventorySiteLocationRef"))
                            .Select(x => x.Name).ToList();

                            List<string> SiteObj = ChildItem.AsEnumerable().Where(x => x.Name.Equals("InventorySiteRef"))
                            .Select(x => x.Name).ToList();

                            List<string> ItemObj = ChildItem.AsEnumerable().Where(x => x.Name.Equals("ItemInventoryRef"))
                           .Select(x => x.Name).ToList();

                            List<string> AssemblyItemObj = ChildItem.AsEnumerable().Where(x => x.Name.Equals("ItemInventoryAssemblyRef"))
                            .Select(x => x.Name).ToList();
                            #endregion

                            #region SiteBinIsEnabledFalse
                            if (SiteLocObj.Count > 0)
                            {
                                // An inventory item ref is checked before an assembly ref, so a
                                // record with both is read as an inventory item.
                                if (ItemObj.Count > 0)
                                {
                                    #region ItemObj

                                    
                                    // The switch walks the children in document order, so fields
                                    // are filled as they appear in the record.
                                    foreach (XmlElement item in childItem.ChildNodes)
                                    {

                                        var Item = item.Name;
                                        switch (Item)
                                        {

                                            case "InventorySiteLocationRef":
                                                // The location's full name is split on colons into
                                                // the site part and the bin part, as with the
                                                // adjustment lines above.
                                                var Site = item.ChildNodes[1].InnerText.Split(delimiter);
                                                if (Site.Length == 0)
                                                    continue;
                                                // SiteBinRefID and SiteBinRefName keep the
                                                // location's ListID and full "site:bin" name, while
                                                // Site and Bin below hold the two parts.
                                                _clsItem.SiteBinRefID = item.ChildNodes[0].InnerText;
                                                _clsItem.SiteBinRefName = item.ChildNodes[1].InnerText;
                                                // Site is cut to at most 10 characters while
                                                // SiteName keeps the whole text; for
                                                // "Warehouse-North" (15 characters) Site is
                                                // "Warehouse-" and SiteName is unchanged.
                                                _clsItem.Site = Site[0].Length <= 10 ? Site[0] : Site[0].Substring(0, 10);
                                                _clsItem.SiteName = Site[0];
                                                _clsItem.Bin = Site[1];
                                                _clsItem.SiteEnabled = false;

                                                break;

                                            case "InventorySiteRef":
                                                var SiteRefID = item.ChildNodes[0].InnerText;
                                                break;

                                            case "ItemInventoryRef":
                                                _clsItem.ItemID = item.ChildNodes[0].InnerText;
                                                _clsItem.Item = item.ChildNodes[1].InnerText;
                                                // Takes the last segment of a colon path, so
                                                // "Tools:Hammer" gives "Hammer"; further down, both
                                                // branches replace it with the ItemName argument.
                                                _clsItem.FullItemName = _clsItem.Item.Split(':')[_clsItem.Item.Split(':').Length - 1];
                                                break;

                                            case "QuantityOnHand":
                                                // The invariant culture makes "12.5" parse as twelve
                                                // and a half even on machines whose locale uses a
                                                // comma as the decimal separator.
                                                _clsItem.QtyOnHand = Convert.ToDouble(item.InnerText, CultureInfo.InvariantCulture);
                                                break;
                                        }
                                    }
                                    #endregion
                                    
                                    // A non-empty site filter adds the configured bin list to the
                                    // item; the filter is not compared against the record's own
                                    // site here, so every record is still added.
                                    if (!string.IsNullOrWhiteSpace(site))
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        // The BinList setting is stored encoded, so it is passed
                                        // through DecryptString and then read as a JSON array of
                                        // BinList1.
                                        List<BinList1> BinList = JsonConvert.DeserializeObject<List<BinList1>>(DecryptString(GetConfigSettings("BinList")));
                                        _clsItem.AllSiteBins = BinList;
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        // This is the shared lot list built from the adjustment
                                        // history, not one filtered to this site or bin.
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled"); 
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }
                                    else
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        // Without a site filter AllSiteBins is left unset, and a
                                        // bin-location record still goes to the bin list, not the
                                        // details list.
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled"); 
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }
                                }
                                else if (AssemblyItemObj.Count > 0)
                                {
                                    #region AssemblyItemObj

                                  

                                    // Same handling as the inventory-item branch above, reading
                                    // the assembly ref element in place of the inventory ref.
                                    foreach (XmlElement item in childItem.ChildNodes)
                                    {

                                        var Item = item.Name;
                                        switch (Item)
                                        {

                                            case "InventorySiteLocationRef":
                                                var Site = item.ChildNodes[1].InnerText.Split(delimiter);
                                                if (Site.Length == 0)
                                                    continue;
                                                _clsItem.SiteBinRefID = item.ChildNodes[0].InnerText;
                                                _clsItem.SiteBinRefName = item.ChildNodes[1].InnerText;
                                                // Same 10-character cut as above, with SiteName
                                                // keeping the full site text.
                                                _clsItem.Site = Site[0].Length <= 10 ? Site[0] : Site[0].Substring(0, 10);
                                                _clsItem.SiteName = Site[0];
                                                _clsItem.Bin = Site[1];
                                                _clsItem.SiteEnabled = false;

                                                break;

                                            case "InventorySiteRef":
                                                var SiteRefID = item.ChildNodes[0].InnerText;
                                                break;

                                            case "ItemInventoryAssemblyRef":
                                                _clsItem.ItemID = item.ChildNodes[0].InnerText;
                                                _clsItem.Item = item.ChildNodes[1].InnerText;
                                                _clsItem.FullItemName = _clsItem.Item.Split(':')[_clsItem.Item.Split(':').Length - 1];
                                                break;

                                            case "QuantityOnHand":
                                                _clsItem.QtyOnHand = Convert.ToDouble(item.InnerText, CultureInfo.InvariantCulture);
                                                break;
                                        }
                                    }
                                    #endregion

                                    // As in the inventory branch, the site filter only decides
                                    // whether AllSiteBins is loaded; the record goes to the bin
                                    // list either way.
                                    if (!string.IsNullOrWhiteSpace(site))
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        List<BinList1> BinList = JsonConvert.DeserializeObject<List<BinList1>>(DecryptString(GetConfigSettings("BinList")));
                                        _clsItem.AllSiteBins = BinList;
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled"); 
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }
                                    else
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled"); 
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }

                                }
                            }
                            #endregion

                            #region SiteBinIsEnabledTrue
                            else if (SiteObj.Count > 0)
                            {
                                // Site-level records, with no bin location, are read here; they
                                // get an empty Bin and SiteEnabled set to true.
                                if (ItemObj.Count > 0)
                                {
                                    #region ItemObj

                                   

                                    foreach (XmlElement item in childItem.ChildNodes)
                                    {

                                        var Item = item.Name;
                                        switch (Item)
                                        {
                                            case "InventorySiteRef":
                                                // A site ref carries only the site name, so the
                                                // first part of the split is the whole name unless
                                                // it contains a colon.
                                                var Site = item.ChildNodes[1].InnerText.Split(delimiter);
                                                if (Site.Length == 0)
                                                    continue;
                                                var SiteRefID = item.ChildNodes[0].InnerText;

                                                _clsItem.SiteBinRefID = item.ChildNodes[0].InnerText;
                                                _clsItem.SiteBinRefName = item.ChildNodes[1].InnerText;
                                                _clsItem.Site = Site[0].Length <= 10 ? Site[0] : Site[0].Substring(0, 10);
                                                _clsItem.SiteName = Site[0];
                                                // An empty bin marks this entry as stock held at the
                                                // site itself rather than in a bin.
                                                _clsItem.Bin = "";
                                                _clsItem.SiteEnabled = true;
                                                break;

                                            case "ItemInventoryRef":
                                                _clsItem.ItemID = item.ChildNodes[0].InnerText;
                                                _clsItem.Item = item.ChildNodes[1].InnerText;
                                                _clsItem.FullItemName = _clsItem.Item.Split(':')[_clsItem.Item.Split(':').Length - 1];
                                                break;

                                            case "QuantityOnHand":
                                                _clsItem.QtyOnHand = Convert.ToDouble(item.InnerText, CultureInfo.InvariantCulture);
                                                break;


                                        }
                                    }
                                    #endregion

                                    // With a site filter this record goes to the bin list, so the
                                    // result includes it whether or not bin-location records were
                                    // also found.
                                    if (!string.IsNullOrWhiteSpace(site))
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        List<BinList1> BinList = JsonConvert.DeserializeObject<List<BinList1>>(DecryptString(GetConfigSettings("BinList")));
                                        _clsItem.AllSiteBins = BinList;
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }
                                    else
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                        // Only this path, and its assembly twin below, fill the
                                        // details list, which is returned only when no
                                        // bin-location records were found.
                                        InventoryItemsDetailsList.Add(_clsItem);
                                    }

                                }
                                else if (AssemblyItemObj.Count > 0)
                                {
                                    #region AssemblyItemObj

                                 

                                    // Same handling as the site-level inventory branch, reading
                                    // the assembly ref element in its place.
                                    foreach (XmlElement item in childItem.ChildNodes)
                                    {

                                        var Item = item.Name;
                                        switch (Item)
                                        {
                                            case "InventorySiteRef":
                                                var Site = item.ChildNodes[1].InnerText.Split(delimiter);
                                                if (Site.Length == 0)
                                                    continue;
                                                var SiteRefID = item.ChildNodes[0].InnerText;

                                                _clsItem.SiteBinRefID = item.ChildNodes[0].InnerText;
                                                _clsItem.SiteBinRefName = item.ChildNodes[1].InnerText;
                                                _clsItem.Site = Site[0].Length <= 10 ? Site[0] : Site[0].Substring(0, 10);
                                                _clsItem.SiteName = Site[0];
                                                _clsItem.Bin = "";
                                                _clsItem.SiteEnabled = true;
                                                break;

                                            case "ItemInventoryAssemblyRef":
                                                _clsItem.ItemID = item.ChildNodes[0].InnerText;
                                                _clsItem.Item = item.ChildNodes[1].InnerText;
                                                _clsItem.FullItemName = _clsItem.Item.Split(':')[_clsItem.Item.Split(':').Length - 1];

                                                break;

                                            case "QuantityOnHand":
                                                _clsItem.QtyOnHand = Convert.ToDouble(item.InnerText, CultureInfo.InvariantCulture);
                                                break;


                                        }
                                    }
                                    #endregion

                                    // As above, a site filter sends the record to the bin list
                                    // along with the decoded bin list.
                                    if (!string.IsNullOrWhiteSpace(site))
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        List<BinList1> BinList = JsonConvert.DeserializeObject<List<BinList1>>(DecryptString(GetConfigSettings("BinList")));
                                        _clsItem.AllSiteBins = BinList;
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                        InventoryItemsBinEnabledList.Add(_clsItem);
                                    }
                                    else
                                    {
                                        _clsItem.QtyOnHand = Convert.ToDouble(_clsItem.QtyOnHand);
                                        _clsItem.TotalQtyOnHand = itemQty;
                                        _clsItem.FullItemName = ItemName;
                                        _clsItem.BarcodeValue = BarcodeValue != null ? BarcodeValue.ToString() : "";
                                        _clsItem.BinCheck = GetConfigSettings("BinEnabled");
                                        _clsItem.LotNumberList = LotNumbersListTransaction;
                                        _clsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                        // As with inventory items, an unfiltered site-level
                                        // assembly record goes to the details list.
                                        InventoryItemsDetailsList.Add(_clsItem);
                                    }

                                }
                            }
                            #endregion
                        }

                    }
                    #endregion
                }
                catch (Exception) 
                {
                    // A parse or conversion error partway through returns whatever entries were
                    // built before it, with the same choice between the two lists as at the end.
                    if (InventoryItemsBinEnabledList.Count == 0)
                        return InventoryItemsDetailsList;
                    else
                        return InventoryItemsBinEnabledList;
                }
            }
            catch (Exception)
            {
                // Errors from building the request land here and get the same choice of list as a
                // normal return.
                if (InventoryItemsBinEnabledList.Count == 0)
                    return InventoryItemsDetailsList;
                else
                    return InventoryItemsBinEnabledList;
            }
            // The bin list takes priority: when it has any entry, the site-level details list is
            // dropped. With no filter, two site records and one bin record, only the one bin entry
            // is returned.
            if (InventoryItemsBinEnabledList.Count == 0)
            {
                return InventoryItemsDetailsList;
            }
            else
                return InventoryItemsBinEnabledList;
        }
        #endregion

        #region Connect to QuickBooks
        /// <summary>
        /// connect with Quickbooks for fetching inventory items data
        /// </summary>
        private void connectToQB()
        {
            try
            {
                // The session manager is stored in a field, so it stays open after this call until
                // disconnectFromQB ends it.
                sessionManager = new Interop.QBFC13.QBSessionManager();
                sessionManager.OpenConnection("", ModGlobal.APPNAME);
                // GetExistingPort runs after the connection is opened and before the session
                // begins, so any work it does happens on an open connection.
                GetExistingPort();
                sessionManager.BeginSession(ModGlobal.QBFILE, Interop.QBFC13.ENOpenMode.omDontCare);
            }
            catch (Exception ex)
            {
                // Any failure is passed to the caller; sessionManager may already hold a manager
                // whose connection or session did not open.
                throw ex;
            }        
        }
        #endregion

        #region Disconnect from QuickBooks

        /// <summary>
        /// method can be used to disconnect from Quickbooks
        /// </summary>
        private void disconnectFromQB()
        {
            // Nothing is done when no manager is held, so calling this twice in a row is harmless.
            if (sessionManager != null)
            {
                try
                {
                    // The session is ended before the connection is closed, the reverse of the
                    // order connectToQB opens them.
                    sessionManager.EndSession();
                    sessionManager.CloseConnection();
                    // Clearing the field only happens when both calls succeed; if EndSession or
                    // CloseConnection throws, the error is swallowed and the field keeps the old
                    // manager.
                    sessionManager = null;
                }
                catch (Exception) { }
            }

        }

        #endregion     
        #region DecryptString
        /// <summary>
        /// Returns the base64-decoded text of a stored configuration value, or an empty string when
        /// the value is not valid base64.
        /// </summary>
        public static string DecryptString(string cipherText)
        {
            try
            {
                byte[] b;
                string pass = "";
                try
                {

                    // For example, "SGk=" decodes to the two bytes of "Hi"; a string with
                    // characters outside the base64 alphabet or a bad length raises
                    // FormatException.
                    b = Convert.FromBase64String(cipherText);
                    // The bytes are read as ASCII, so any byte above 127 comes out as a question
                    // mark.
                    pass = Encoding.ASCII.GetString(b);

                }
                catch (FormatException)
                {
                    // Malformed input yields an empty string instead of an error, which the JSON
                    // read of BinList then receives in GetInventoryTS.
                    pass = "";
                }

                return pass;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #region Update Lot Qty
        /// <summary>
        /// method can be used to update Lot Qty
        /// </summary>
        public void UpdateLotQty(clsItem ItemData)
        {
            // Sends one InventoryAdjustmentModRq for the first entry of ItemData.LotNumberList
            // only. An empty or null list, a failed connection and a rejected modification all
            // throw to the caller, so returning means the change was applied.
            try
            {
                // The message has the same QBXML header and stopOnError setting as the query in
                // GetInventoryTS.
                XmlDocument requestXmlDoc = new XmlDocument();// Create the XML request

                requestXmlDoc.AppendChild(requestXmlDoc.CreateXmlDeclaration("1.0", null, null));
                requestXmlDoc.AppendChild(requestXmlDoc.CreateProcessingInstruction("qbxml",
                                                "version=\"13.0\""));

                XmlElement qbXML = requestXmlDoc.CreateElement("QBXML");
                requestXmlDoc.AppendChild(qbXML);
                XmlElement MainProduct = requestXmlDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(MainProduct);
                MainProduct.SetAttribute("onError", "stopOnError");

                // A single modification request with a single line; only the first entry of
                // LotNumberList is used.
                XmlElement AdjustInventoryRq = requestXmlDoc.CreateElement("InventoryAdjustmentModRq");
                MainProduct.AppendChild(AdjustInventoryRq);

                XmlElement InventoryAdjustmentMod = requestXmlDoc.CreateElement("InventoryAdjustmentMod");
                AdjustInventoryRq.AppendChild(InventoryAdjustmentMod);

                // Indexing the first entry throws when the list is empty or null, which the method
                // passes to the caller before any connection is made.
                InventoryAdjustmentMod.AppendChild(requestXmlDoc.CreateElement("TxnID")).InnerText = ItemData.LotNumberList[0].TxnID;
                // QuickBooks rejects the modification if this EditSequence no longer matches the
                // transaction's current one, so the entry must come from a recent query of that
                // adjustment.
                InventoryAdjustmentMod.AppendChild(requestXmlDoc.CreateElement("EditSequence")).InnerText = Convert.ToString(ItemData.LotNumberList[0].EditSequence);
                XmlElement LineRet = requestXmlDoc.CreateElement("InventoryAdjustmentLineMod");
                InventoryAdjustmentMod.AppendChild(LineRet);
                // TxnLineID picks which line of the adjustment is changed; the lot number and
                // quantity difference below are written to that line.
                LineRet.AppendChild(requestXmlDoc.CreateElement("TxnLineID")).InnerText = ItemData.LotNumberList[0].TxnLineID;
                LineRet.AppendChild(requestXmlDoc.CreateElement("LotNumber")).InnerText = ItemData.LotNumberList[0].LotNumber;
                // The quantity difference is sent as the text it holds, so it must already be in
                // the format QuickBooks accepts.
                LineRet.AppendChild(requestXmlDoc.CreateElement("QuantityDifference")).InnerText = ItemData.LotNumberList[0].LotQuantityDifference;

                string xmlStr = requestXmlDoc.OuterXml;//get xml

                // As in GetInventoryTS, this processor is opened for one request and closed in
                // finally.
                RequestProcessor2 rp = null;


                //Open connection and begin session with QuickBooks             
                string ticket = null;

                try
                {
                    rp = new RequestProcessor2();
                    rp.OpenConnection("", "Count Inventory");
                    // An empty path attaches to the company file currently open in QuickBooks.
                    ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                    // A rejected modification comes back without an InventoryAdjustmentRet, and
                    // its status message is thrown.
                    XmlDocument responseXmlDoc = new XmlDocument();
                    responseXmlDoc.LoadXml(rp.ProcessRequest(ticket, xmlStr));
                    if (responseXmlDoc.GetElementsByTagName("InventoryAdjustmentRet").Count == 0)
                        throw new Exception(responseXmlDoc.SelectSingleNode("//InventoryAdjustmentModRs")?.Attributes?["statusMessage"]?.Value ?? "Lot quantity update failed");
                }
                catch (Exception) { throw; }//no connection with Quickbooks, reported to the caller
                finally
                {
                    // rp is non-null whenever a ticket was issued, since only rp.BeginSession sets
                    // the ticket.
                    if (ticket != null)
                        rp.EndSession(ticket);
                    // The connection is closed after the session ends, on success and on failure
                    // alike.
                    if (rp != null)
                        rp.CloseConnection();
                }
            }
            catch (Exception) { throw; }
        }
        #endregion

    }
}
