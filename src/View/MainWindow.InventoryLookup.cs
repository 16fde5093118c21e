/*
 * Looks up one item through the qbXML request processor and turns the reply into clsItem rows, one
 * for each item-site record that the site filter keeps. GetInventory sends one batched request
 * with item, inventory adjustment, item site and build assembly queries in a single session. It
 * then parses the reply in a fixed order: component quantities from builds, lot lines from
 * adjustments, item-level fields, and last the per-site records, which copy every earlier value
 * onto each row. Bin-level and site-level rows collect in two lists, and the site argument decides
 * which rows are kept and which list is returned. A parse failure returns the rows built up to
 * that point.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Web;
using Interop.QBXMLRP2;
 
 
namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns the rows for ItemName, filtered by site. A blank site keeps every record. A site
        /// equal to a record's site ListID keeps that record. A trimmed "01" keeps every record and
        /// sends records that do not match into InventoryList2. Bin-level rows always land in
        /// InventoryList2, and that list wins whenever it holds anything. ItemName must be the
        /// exact full name, since all four queries filter on FullName.
        /// </summary>
        public List<clsItem> GetInventory(string ItemName, string site)
        {
            // Collects site-level rows, from records with an InventorySiteRef but no location ref,
            // when they pass the site filter. It is returned only if InventoryList2 ends up empty.
            List<clsItem> InventoryList = new List<clsItem>();
            // Collects every kept bin-level row, plus the site-level rows taken under "01". When
            // it holds anything it is the result, after grouping when site is "01".
            List<clsItem> InventoryList2 = new List<clsItem>();
            // A new instance replaces this one for each ItemSitesRet below, so this first instance
            // is never added to either list.
            clsItem objclsItem = new clsItem();
 
            // The outer try catches failures while the request is built, failures from the request
            // processor other than COMException, and anything thrown inside the inner catch. Its
            // handler applies the same return rules as the end of the method.
            try
            {
                XmlDocument inputXMLDoc2 = new XmlDocument();
                // The XML declaration and the qbxml processing instruction must come before the
                // QBXML root. Version 13.0 sets which qbXML spec is used to read the request, so
                // every element added below must exist in that version.
                inputXMLDoc2.AppendChild(inputXMLDoc2.CreateXmlDeclaration("1.0", null, null));
                inputXMLDoc2.AppendChild(inputXMLDoc2.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                XmlElement qbXML = (XmlElement)inputXMLDoc2.AppendChild(inputXMLDoc2.CreateElement("QBXML"));
                XmlElement qbXMLMsgsRq = (XmlElement)qbXML.AppendChild(inputXMLDoc2.CreateElement("QBXMLMsgsRq"));                
                // With stopOnError, the requests after a failing one are not run. A failure early
                // in the batch then leaves the later result sets out of the reply, and their parse
                // steps below simply find no nodes.
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
 
                XmlElement ItemQueryRq = (XmlElement)qbXMLMsgsRq.AppendChild(inputXMLDoc2.CreateElement("ItemQueryRq"));
                // The requestID values 0 to 3 only label the four requests. The parser never reads
                // them and finds each result set by element name across the whole reply.
                ItemQueryRq.SetAttribute("requestID", "0");
                XmlElement FullName = (XmlElement)ItemQueryRq.AppendChild(inputXMLDoc2.CreateElement("FullName"));
                // The same ItemName goes into all four filters. A child item is found only by its
                // full path, such as "Parts:Bolts", not by its last segment.
                FullName.InnerText = ItemName;
                XmlElement OwnerID = (XmlElement)ItemQueryRq.AppendChild(inputXMLDoc2.CreateElement("OwnerID"));
                // OwnerID 0 asks for the item's public custom fields, which come back as
                // DataExtRet elements and feed CustValuesList below.
                OwnerID.InnerText = "0";
                //inventory adjustments
                XmlElement InventoryAdjustmentQueryRq = (XmlElement)qbXMLMsgsRq.AppendChild(inputXMLDoc2.CreateElement("InventoryAdjustmentQueryRq"));
                InventoryAdjustmentQueryRq.SetAttribute("requestID", "1");
 
                // This filter selects adjustments by item. Parsing still checks every line's
                // ItemRef through itemMatches, so only lines for ItemName can add lots.
                XmlElement ItemFilter = (XmlElement)InventoryAdjustmentQueryRq.AppendChild(inputXMLDoc2.CreateElement("ItemFilter"));
                XmlElement ItemFilterFullName = (XmlElement)ItemFilter.AppendChild(inputXMLDoc2.CreateElement("FullName"));
                ItemFilterFullName.InnerText = ItemName;
                XmlElement IncludeLineItems = (XmlElement)InventoryAdjustmentQueryRq.AppendChild(inputXMLDoc2.CreateElement("IncludeLineItems"));
                // Without IncludeLineItems the adjustments would come back with no
                // InventoryAdjustmentLineRet, and no lot numbers could be collected.
                IncludeLineItems.InnerText = "true";
                //sites
                XmlElement ItemSitesQueryRq = (XmlElement)qbXMLMsgsRq.AppendChild(inputXMLDoc2.CreateElement("ItemSitesQueryRq"));
                // Each ItemSitesRet in the reply becomes at most one returned row, so this query
                // decides how many rows the method can produce.
                ItemSitesQueryRq.SetAttribute("requestID", "2");
                XmlElement ItemSiteFilter = (XmlElement)ItemSitesQueryRq.AppendChild(inputXMLDoc2.CreateElement("ItemSiteFilter"));
                XmlElement ItemSitesItemFilter = (XmlElement)ItemSiteFilter.AppendChild(inputXMLDoc2.CreateElement("ItemFilter"));
                XmlElement ItemSitesFullName = (XmlElement)ItemSitesItemFilter.AppendChild(inputXMLDoc2.CreateElement("FullName"));
                ItemSitesFullName.InnerText = ItemName;
                
                XmlElement BuildAssemblyQueryRq = (XmlElement)qbXMLMsgsRq.AppendChild(inputXMLDoc2.CreateElement("BuildAssemblyQueryRq"));
                // The parser reads only the component lines of these builds, and only the
                // QuantityNeeded of lines whose ItemRef equals ItemName.
                BuildAssemblyQueryRq.SetAttribute("requestID", "3");
                XmlElement ItemFilterBuildAssembly = (XmlElement)BuildAssemblyQueryRq.AppendChild(inputXMLDoc2.CreateElement("ItemFilter"));
                XmlElement FullNameBuildAssembly = (XmlElement)ItemFilterBuildAssembly.AppendChild(inputXMLDoc2.CreateElement("FullName"));
                FullNameBuildAssembly.InnerText = ItemName;
                // Component lines are returned only when asked for.
                XmlElement IncludeComponentLineItems = (XmlElement)BuildAssemblyQueryRq.AppendChild(inputXMLDoc2.CreateElement("IncludeComponentLineItems"));
                IncludeComponentLineItems.InnerText = "true";
                // The request is serialized once here, and this exact string is what
                // ProcessRequest receives.
                string chkXML = inputXMLDoc2.OuterXml;                
 
                // These start as null so the finally block can tell how far the connection got
                // before a failure.
                RequestProcessor2 rp = null;
                string ticket = null;
                string result = null;
 
                try
                {
                    rp = new RequestProcessor2();
                    // The steps must run in this order. Open the connection, begin a session to
                    // get a ticket, then process the request with that ticket.
                    rp.OpenConnection("", "Count Inventory");
                    ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                    // If any step throws a COMException, result stays null. LoadXml then throws
                    // below, and the inner catch returns the still empty InventoryList.
                    result = rp.ProcessRequest(ticket, chkXML);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
                finally
                {
                    // EndSession runs only when BeginSession returned a ticket, and it comes
                    // before CloseConnection because the session lives on the open connection.
                    // Both steps also run after a COMException.
                    if (ticket != null)
                        rp.EndSession(ticket);
                    // rp is null only when the RequestProcessor2 constructor itself failed. In
                    // every other case the connection is closed, even if opening it failed.
                    if (rp != null)
                        rp.CloseConnection();
                }
 
                // All parsing runs inside this try. A malformed or unexpected reply stops parsing
                // at the first exception, and the catch returns whatever rows had already been
                // added.
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);
                    // These item-level values come from ItemInventoryRet or
                    // ItemInventoryAssemblyRet and are copied onto every row. QuantityOnHand
                    // starts as "0" and the others as empty strings, which is what a row gets when
                    // the element is absent.
                    string QuantityOnHand = "0";
                    string SalesDesc = string.Empty;
                    string BarCodeValue = string.Empty;
                    string QuantityOnSalesOrder = string.Empty;
                    string Max = string.Empty;
                    string ReorderPoint = string.Empty;
                    string EditSequence = string.Empty;
                    string UofM =  string.Empty;
                    // GetElementsByTagName searches the whole reply, so each list holds the nodes
                    // of one kind at any depth.
                    XmlNodeList ItemInventoryRetNodeList = doc.GetElementsByTagName("ItemInventoryRet");
                    XmlNodeList ItemInventoryAssemblyRetNodeList = doc.GetElementsByTagName("ItemInventoryAssemblyRet");
                    XmlNodeList ItemSitesRetNodeList = doc.GetElementsByTagName("ItemSitesRet");
                    XmlNodeList InventoryAdjRetNodeList = doc.GetElementsByTagName("InventoryAdjustmentRet");
                    XmlNodeList BuildAssemblyRetNodeList = doc.GetElementsByTagName("BuildAssemblyRet");
                    // Both lists are built once and assigned by reference to every row. All
                    // returned rows therefore share the same two list objects, and changing one
                    // row's list changes them all.
                    List<CustomList> CustValuesList = new List<CustomList>();
                    List<LotList> LotNbrValuesList = new List<LotList>();
                    // Marks whether the adjustment line being read is for ItemName. It is reset at
                    // the start of each adjustment and again for each line.
                    bool itemMatches = false;
 
                    string componentItemName = string.Empty;
                    // componentItemName and qtyonbuildassemble live across every build and every
                    // component line, so the total covers all returned builds together.
                    double qtyonbuildassemble = 0;
                    if (BuildAssemblyRetNodeList.Count > 0)
                    {
                        foreach (var BuildAssemblyRetNode in BuildAssemblyRetNodeList)
                        {
                            // Only ComponentItemLineRet children are read. The build's own fields,
                            // including the built quantity, do not touch the total.
                            foreach (XmlElement BuildAssemblyRetNodeChildNode in ((XmlElement)BuildAssemblyRetNode).ChildNodes)
                            {
                                if(BuildAssemblyRetNodeChildNode.Name== "ComponentItemLineRet")
                                {
                                    foreach (XmlElement componentLine in BuildAssemblyRetNodeChildNode.ChildNodes)
                                    {
                                        switch (componentLine.Name)
                                        {
                                            
                                            case "ItemRef":
                                                
                                                // ChildNodes[0] of a qbXML ref is ListID and [1] is
                                                // FullName. componentItemName keeps its value across
                                                // lines, so each QuantityNeeded is judged by the
                                                // ItemRef read before it.
                                                componentItemName = componentLine.ChildNodes[1].InnerText;
                                                    
                                                
                                                break;
                                            
                                                                                        
                                            case "QuantityNeeded":
                                                // This comparison is exact and case-sensitive,
                                                // unlike the case-insensitive match on adjustment
                                                // lines below. A component named "bolt" does not
                                                // count toward a lookup of "Bolt".
                                                if (componentItemName == ItemName)
                                                {
                                                    // Fractional quantities such as "2.5" are kept.
                                                    // For example, two builds needing 3 each give
                                                    // QtyOnBA "6".
                                                    qtyonbuildassemble +=Convert.ToDouble(componentLine.InnerText, CultureInfo.InvariantCulture);
                                                }
                                                break;
                                               
                                        }
                                    }
                                }
                            }
                        }
                      }
                     
                    if (InventoryAdjRetNodeList != null)
                    {
                        // Adjustments are walked in reply order, and that order decides which line
                        // is kept when a lot number repeats.
                        foreach (XmlElement InventoryAdjRetNode in InventoryAdjRetNodeList)
                        {
                            // objAdjHeader keeps the adjustment's header values, and each line
                            // below gets its own LotList copied from it. itemMatches is reset per
                            // line, so a match on one line does not carry into the next.
                            LotList objLotList = new LotList();
                            // objAdjHeader is the same object as objLotList until the first line
                            // replaces objLotList. Header elements must therefore come before the
                            // first InventoryAdjustmentLineRet; a header element after a line
                            // would be written onto that line's object.
                            LotList objAdjHeader = objLotList;
                            itemMatches = false;
                            foreach (XmlElement InventoryAdjRetNodeChildNode in InventoryAdjRetNode.ChildNodes)
                            {
                                switch (InventoryAdjRetNodeChildNode.Name)
                                {
                                    case "TxnID":
                                        objLotList.TxnID = InventoryAdjRetNodeChildNode.InnerText;
                                        break;
                                    case "EditSequence":
                                        objLotList.EditSequence = InventoryAdjRetNodeChildNode.InnerText;
                                        break;
                                    case "InventorySiteRef":
                                        // The header site is the site's full name, ChildNodes[1].
                                        // The bin starts empty and changes only when a line names
                                        // a location that contains ':'.
                                        objLotList.site = InventoryAdjRetNodeChildNode.ChildNodes[1].InnerText;
                                        objLotList.bin = "";
                                        break;
                                    case "InventoryAdjustmentLineRet":
                                        // Each line starts from a new copy of the header values.
                                        // The LotList added for one line therefore does not change
                                        // when the next line is read.
                                        objLotList = new LotList { TxnID = objAdjHeader.TxnID, EditSequence = objAdjHeader.EditSequence, site = objAdjHeader.site, bin = objAdjHeader.bin };
                                        itemMatches = false;
                                        foreach (XmlElement InventoryAdjustmentLineRet in InventoryAdjRetNodeChildNode.ChildNodes)
                                        {
                                            switch (InventoryAdjustmentLineRet.Name)
                                            {
                                                case "TxnLineID":
                                                    objLotList.TxnLineID = InventoryAdjustmentLineRet.InnerText;
 
                                                    break;
                                                case "ItemRef":
                                                    objLotList.ItemName = InventoryAdjustmentLineRet.ChildNodes[1].InnerText;
                                                    // Both sides are lowered before comparing, so
                                                    // "bolt-m6" on a line matches a lookup of "Bolt-M6".
                                                    if (objLotList.ItemName.ToLower() == ItemName.ToLower())
                                                    {
                                                        itemMatches = true;
                                                    }
                                                    break;
                                                case "LotNumber":
                                                    objLotList.LotNumber = InventoryAdjustmentLineRet.InnerText;
 
                                                    break;
                                                case "QuantityDifference":
                                                    // QuantityDifference is stored as the raw reply text
                                                    // and is never parsed as a number here.
                                                    objLotList.LotQuantityDifference = InventoryAdjustmentLineRet.InnerText;
 
                                                    break;
                                                case "InventorySiteLocationRef":
                                                    string SiteBinName = InventoryAdjustmentLineRet.ChildNodes[1].InnerText;
                                                    // A location named "Main:A1" sets site "Main" and
                                                    // bin "A1". With more colons, as in "Main:A1:X",
                                                    // only the first two parts are used. A name without
                                                    // ':' replaces only the site and keeps the header's
                                                    // bin.
                                                    if (SiteBinName.Contains(':'))
                                                    {
                                                        string[] Arr_SiteBinName = SiteBinName.Split(new char[] { ':' });
                                                        if (Arr_SiteBinName.Length > 0)
                                                        {
                                                            objLotList.site = Arr_SiteBinName[0];
                                                            objLotList.bin = Arr_SiteBinName[1];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objLotList.site = SiteBinName;
                                                    }
 
                                                    break;
                                            }
                                        }
                                        if (itemMatches == true)
                                        {
                                            // A line is kept only when it is for ItemName and has
                                            // both an item name and a lot number. Matching lines
                                            // without a LotNumber add nothing.
                                            if (objLotList.ItemName != null && objLotList.ItemName != "" && objLotList.LotNumber != null && objLotList.LotNumber != "")
                                            {
                                                // Lot numbers are compared exactly, case included,
                                                // against the lots already kept. The first line seen
                                                // for a lot wins, and later lines with that lot are
                                                // dropped without adding their quantities. Two
                                                // adjustments of lot L1, by +5 and then -2, leave
                                                // only the +5 line.
                                                List<LotList> chk = LotNbrValuesList.AsEnumerable().Where(x => x.LotNumber.ToString().Equals(objLotList.LotNumber.ToString())).Select(x => x).ToList();
                                                if (chk != null && chk.Count == 0)
                                                {
                                                    LotNbrValuesList.Add(objLotList);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
 
                    // Inventory items and assembly items fill the same item-level variables. If
                    // both result sets held nodes, the assembly values, read second, would
                    // overwrite the inventory ones, while custom fields from both would be
                    // appended to one list.
                    if (ItemInventoryRetNodeList != null || ItemInventoryAssemblyRetNodeList != null)
                    {
                        if (ItemInventoryRetNodeList.Count > 0)
                        {
                            
                            // Each field keeps the last value seen, so if several ItemInventoryRet
                            // nodes came back, the last one decides the item-level values.
                            foreach (var QOHNode in ItemInventoryRetNodeList)
                            {
 
                                foreach (XmlElement SQO in ((XmlElement)QOHNode).ChildNodes)
                                {
                                    switch (SQO.Name)
                                    {
                                        case "QuantityOnHand":
                                            // Kept as the raw reply string and copied as-is into
                                            // every row's TotalQtyOnHand. Unlike
                                            // QuantityOnSalesOrder, it is not reformatted.
                                            QuantityOnHand = SQO.InnerText.ToString();
                                            break;
                                        case "SalesDesc":
                                            SalesDesc = SQO.InnerText.ToString();
                                            break;
                                        case "BarCodeValue":
                                            BarCodeValue = SQO.InnerText;
                                            break;
                                        case "QuantityOnSalesOrder":
 
                                            // Parsed as a double with the invariant culture of
                                            // qbXML numbers and written back with the current
                                            // culture, so "3.00000" becomes "3". Text that does
                                            // not parse throws and ends parsing with empty lists.
                                            double Qtyonsalesorder = Convert.ToDouble(SQO.InnerText, CultureInfo.InvariantCulture);
                                            QuantityOnSalesOrder = Qtyonsalesorder.ToString();
                                            break;
                                        case "DataExtRet":
                                            CustomList objCustomList = new CustomList();
                                            // The name and value are read by position, [1] and
                                            // [3], so each DataExtRet must keep that child order.
                                            // One with fewer than four children throws and ends
                                            // parsing.
                                            objCustomList.CustomFieldName = Convert.ToString(SQO.ChildNodes[1].InnerText);
                                            objCustomList.CustomFieldValue = Convert.ToString(SQO.ChildNodes[3].InnerText);
                                            CustValuesList.Add(objCustomList);
                                            break;
                                        case "ReorderPoint":
                                            // ReorderPoint becomes the row's MinValue.
                                            ReorderPoint = SQO.InnerText;
                                            break;
                                        case "Max":
                                            Max = SQO.InnerText;
                                            break;
                                        case "EditSequence":
                                            // This is the item's EditSequence, not an
                                            // adjustment's, and every row gets the same value.
                                            EditSequence = SQO.InnerText;
                                            break;
                                            case "UnitOfMeasureSetRef":
                                            // The unit of measure set is taken by its full name,
                                            // ChildNodes[1]. An item without one gives rows an
                                            // empty UOM.
                                            UofM = SQO.ChildNodes[1].InnerText;
                                            
                                            break;
 
                                    }
                                }
                            }
                        }
                        // Assembly items follow the same steps as inventory items, with two
                        // differences. BuildPoint stands in for ReorderPoint, and there is no
                        // separate Max source.
                        if (ItemInventoryAssemblyRetNodeList.Count > 0)
                        {
                            
                            foreach (var QOHNode in ItemInventoryAssemblyRetNodeList)
                            {
                                foreach (XmlElement SQOAssm in ((XmlElement)QOHNode).ChildNodes)
                                {
                                    switch (SQOAssm.Name)
                                    {
                                        case "QuantityOnHand":
                                            QuantityOnHand = SQOAssm.InnerText.ToString();
                                            break;
                                        case "SalesDesc":
                                            SalesDesc = SQOAssm.InnerText.ToString();
                                            break;
                                        case "BarCodeValue":
                                            BarCodeValue = SQOAssm.InnerText;
                                            break;
                                        case "QuantityOnSalesOrder":
                                            // Normalized the same way as for inventory items, by
                                            // parsing with the invariant culture and writing back
                                            // with the current culture.
                                            double Qtyonsalesorder = Convert.ToDouble(SQOAssm.InnerText, CultureInfo.InvariantCulture);
                                            QuantityOnSalesOrder = Qtyonsalesorder.ToString();
                                            break;
                                        case "DataExtRet":
                                            CustomList objCustomListAssm = new CustomList();
                                            objCustomListAssm.CustomFieldName = Convert.ToString(SQOAssm.ChildNodes[1].InnerText);
                                            objCustomListAssm.CustomFieldValue = Convert.ToString(SQOAssm.ChildNodes[3].InnerText);
                                            CustValuesList.Add(objCustomListAssm);
                                            break;
                                        case "BuildPoint":
                                            // BuildPoint is stored in ReorderPoint, so both item
                                            // types reach MinValue through one variable.
                                            ReorderPoint = SQOAssm.InnerText;
                                            break;
                                        case "Max":
                                            Max = SQOAssm.InnerText;
                                            break;
                                        case "EditSequence":
                                            EditSequence = SQOAssm.InnerText;
                                            break;
                                            case "UnitOfMeasureSetRef":
                                            UofM = SQOAssm.ChildNodes[1].InnerText;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                   
                    if (ItemSitesRetNodeList != null)
                    {
                        // Each record yields at most one row. Which references the record contains
                        // and the site argument decide whether a row is added and to which list.
                        foreach (XmlElement ItemSitesRet in ItemSitesRetNodeList)
                        {
                            char[] delim = new[] { ':' };
                            // siteVal holds this record's site ListID. It is reset for each
                            // record, so a record without an InventorySiteRef compares as an empty
                            // string.
                            string siteVal = "";
                            // A new clsItem for each record is required. Reusing one would make
                            // every added row the same object, showing only the last record's
                            // values.
                            objclsItem = new clsItem();
                            // Enumerating the element yields its direct children. The four name
                            // lists below are used only for their counts, to tell which references
                            // the record has.
                            List<XmlNode> ItemSitesChildNodes = ItemSitesRet.Cast<XmlNode>().ToList();
                            if (ItemSitesChildNodes.Count > 0)
                            {
                                List<string> SiteLocationRefList = ItemSitesChildNodes.AsEnumerable().Where(x => x.Name.Equals("InventorySiteLocationRef")).Select(x => x.Name).ToList();
                                List<string> SiteRefList = ItemSitesChildNodes.AsEnumerable().Where(x => x.Name.Equals("InventorySiteRef")).Select(x => x.Name).ToList();
                                List<string> ItemRefList = ItemSitesChildNodes.AsEnumerable().Where(x => x.Name.Equals("ItemInventoryRef")).Select(x => x.Name).ToList();
                                List<string> AssemblyRefList = ItemSitesChildNodes.AsEnumerable().Where(x => x.Name.Equals("ItemInventoryAssemblyRef")).Select(x => x.Name).ToList();
                                // Records with a location ref are bin-level and are checked first,
                                // even when they also carry an InventorySiteRef. Every row added
                                // in this branch goes to InventoryList2.
                                if (SiteLocationRefList.Count > 0)
                                {
                                    // An ItemInventoryRef marks an inventory item, and the else-if
                                    // below handles ItemInventoryAssemblyRef. A record with
                                    // neither reference adds no row.
                                    if (ItemRefList.Count > 0)
                                    {
                                        foreach (XmlElement itemattributes in ItemSitesRet.ChildNodes)
                                        {
                                            string xmlparam = itemattributes.Name;
                                            switch (xmlparam)
                                            {
                                                case "InventorySiteLocationRef":
                                                    // The location's full name must contain ':' because
                                                    // arrVal[1] is read as the bin. "Main:A1" gives
                                                    // SiteName "Main" and Bin "A1", while a name without
                                                    // ':' throws and stops parsing.
                                                    string[] arrVal = itemattributes.ChildNodes[1].InnerText.Split(delim);
                                                    if (arrVal.Length > 0)
                                                    {
                                                        // SiteBinRefID and SiteBinRefName keep the
                                                        // location's own ListID and full name, not the
                                                        // site's.
                                                        objclsItem.SiteBinRefID = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefName = itemattributes.ChildNodes[1].InnerText;
                                                        // Site keeps at most 10 characters while SiteName
                                                        // keeps the whole name. "MainWarehouse" gives Site
                                                        // "MainWareho".
                                                        objclsItem.Site = arrVal[0].Length > 10 ? arrVal[0].Substring(0, 10) : arrVal[0];
                                                        objclsItem.SiteName = arrVal[0];
                                                        objclsItem.Bin = arrVal[1];
                                                        // False marks a bin-level row. Site-level rows
                                                        // further down set it to true.
                                                        objclsItem.SiteEnabled = false;
                                                    }
                                                    break;
                                                case "InventorySiteRef":
                                                    // Only the site's ListID is kept, and only for the
                                                    // filter. The row's site name comes from the
                                                    // location ref.
                                                    siteVal = itemattributes.ChildNodes[0].InnerText;
                                                    break;
                                                case "ItemInventoryRef":
                                                    objclsItem.ItemID = itemattributes.ChildNodes[0].InnerText;
                                                    objclsItem.Item = itemattributes.ChildNodes[1].InnerText;
                                                    // Keeps the last ':' segment of the item's full
                                                    // name. "Parts:Bolts:M6" gives "M6".
                                                    objclsItem.FullItemName = objclsItem.Item.Split(new char[] { ':' })[objclsItem.Item.Split(new char[] { ':' }).Length - 1];
                                                    break;
                                                case "QuantityOnHand":
                                                    // This is the record's own quantity, parsed with the
                                                    // invariant culture. It sits beside TotalQtyOnHand,
                                                    // which holds the item-level string.
                                                    objclsItem.QtyOnHand = Convert.ToDouble(itemattributes.InnerText, CultureInfo.InvariantCulture);
                                                    break;
                                            }
                                        }

                                        // A blank or null site keeps every record. Otherwise the
                                        // caller's site is compared with the record's site ListID,
                                        // not its name.
                                        if (string.IsNullOrWhiteSpace(site) == false)
                                        {
                                            // The == comparison is ordinal and case-sensitive over
                                            // the whole string, with no trimming. A site of " 01 "
                                            // fails here but passes the "01" check below.
                                            if (site == siteVal)
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                // Every row of the item carries the same item-level
                                                // total next to its own QtyOnHand.
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                // The locals copied here start as string.Empty and
                                                // only receive InnerText, so a missing element
                                                // leaves an empty string. The null fallbacks then
                                                // change nothing: a missing QuantityOnSalesOrder
                                                // gives "" rather than "0".
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                // The three config settings are read again for every
                                                // row added, once per kept record.
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                // Formatted with the current culture, so 2.5 becomes
                                                // "2.5" or "2,5" depending on the machine's number
                                                // format.
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                InventoryList2.Add(objclsItem);
                                            }
                                            else if (site.Trim() == "01")
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = (GetConfigSettings("LotsEnabled"));
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                InventoryList2.Add(objclsItem);
                                            }
                                        }
                                        else
                                        {
                                            // With no site given, every bin-level record of the
                                            // item is kept.
                                            objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                            objclsItem.TotalQtyOnHand = QuantityOnHand;
                                            objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                            objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                            objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                            objclsItem.CustomFieldList = CustValuesList;
                                            objclsItem.LotNumberList = LotNbrValuesList;
                                            objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                            objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                            objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                            objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                            objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                            objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                            objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                            objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                            InventoryList2.Add(objclsItem);
                                        }
                                    }
                                    else if (AssemblyRefList.Count > 0)
                                    {
                                        // This repeats the inventory branch for assembly items,
                                        // taking the item identity from ItemInventoryAssemblyRef.
                                        foreach (XmlElement itemattributes in ItemSitesRet.ChildNodes)
                                        {
                                            string xmlparam = itemattributes.Name;
                                            switch (xmlparam)
                                            {
                                                case "InventorySiteLocationRef":
                                                    // The same ':' requirement applies, because
                                                    // arrVal[1] becomes the bin.
                                                    string[] arrVal = itemattributes.ChildNodes[1].InnerText.Split(delim);
                                                    if (arrVal.Length > 0)
                                                    {
                                                        objclsItem.SiteBinRefID = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefName = itemattributes.ChildNodes[1].InnerText;
                                                        objclsItem.Site = arrVal[0].Length > 10 ? arrVal[0].Substring(0, 10) : arrVal[0];
                                                        objclsItem.SiteName = arrVal[0];
                                                        objclsItem.Bin = arrVal[1];
                                                        objclsItem.SiteEnabled = false;
                                                    }
                                                    break;
                                                case "InventorySiteRef":
                                                    siteVal = itemattributes.ChildNodes[0].InnerText;
                                                    break;
                                                case "ItemInventoryAssemblyRef":
                                                    objclsItem.ItemID = itemattributes.ChildNodes[0].InnerText;
                                                    objclsItem.Item = itemattributes.ChildNodes[1].InnerText;
                                                    objclsItem.FullItemName = objclsItem.Item.Split(new char[] { ':' })[objclsItem.Item.Split(new char[] { ':' }).Length - 1];
                                                    break;
                                                case "QuantityOnHand":
                                                    objclsItem.QtyOnHand = Convert.ToDouble(itemattributes.InnerText, CultureInfo.InvariantCulture);
                                                    break;
                                            }
                                        }

                                        if (string.IsNullOrWhiteSpace(site) == false)
                                        {
                                            // Matching records, "01" records and unfiltered
                                            // records all go to InventoryList2, like every
                                            // bin-level row.
                                            if (site == siteVal)
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                InventoryList2.Add(objclsItem);
                                            }
                                            else if (site.Trim() == "01")
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = (GetConfigSettings("LotsEnabled"));
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                InventoryList2.Add(objclsItem);
                                            }
                                        }
                                        else
                                        {
                                            objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                            objclsItem.TotalQtyOnHand = QuantityOnHand;
                                            objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                            objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                            objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                            objclsItem.CustomFieldList = CustValuesList;
                                            objclsItem.LotNumberList = LotNbrValuesList;
                                            objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                            objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                            objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                            objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                            objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                            objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                            objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                            objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                            InventoryList2.Add(objclsItem);
                                        }
                                    }
                                }
                                else if (SiteRefList.Count > 0)
                                {
                                    // Site-level records have an InventorySiteRef but no location
                                    // ref, so the site alone identifies the row.
                                    if (ItemRefList.Count > 0)
                                    {
                                        foreach (XmlElement itemattributes in ItemSitesRet.ChildNodes)
                                        {
                                            string xmlparam = itemattributes.Name;
                                            switch (xmlparam)
                                            {
                                                case "InventorySiteRef":
                                                    // Here the site's own full name is split. A name
                                                    // without ':' leaves arrVal[0] as the whole name, so
                                                    // unlike the bin case no ':' is needed.
                                                    string[] arrVal = itemattributes.ChildNodes[1].InnerText.Split(delim);
                                                    if (arrVal.Length > 0)
                                                    {
                                                        // siteVal and SiteBinRefID both hold the site's
                                                        // ListID, so the filter compares against the same
                                                        // value the row exposes.
                                                        siteVal = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefID = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefName = itemattributes.ChildNodes[1].InnerText;
                                                        objclsItem.Site = arrVal[0].Length > 10 ? arrVal[0].Substring(0, 10) : arrVal[0];
                                                        objclsItem.SiteName = arrVal[0];
                                                        // Site-level rows carry an empty Bin and SiteEnabled
                                                        // true.
                                                        objclsItem.Bin = "";
                                                        objclsItem.SiteEnabled = true;
                                                    }
                                                    break;
                                                case "ItemInventoryRef":
                                                    objclsItem.ItemID = itemattributes.ChildNodes[0].InnerText;
                                                    objclsItem.Item = itemattributes.ChildNodes[1].InnerText;
                                                    objclsItem.FullItemName = objclsItem.Item.Split(new char[] { ':' })[objclsItem.Item.Split(new char[] { ':' }).Length - 1];
                                                    break;
                                                case "QuantityOnHand":
                                                    objclsItem.QtyOnHand = Convert.ToDouble(itemattributes.InnerText, CultureInfo.InvariantCulture);
                                                    break;
                                            }
                                        }

                                        if (string.IsNullOrWhiteSpace(site) == false)
                                        {
                                            if (site == siteVal)
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                // A matching site-level row goes to InventoryList,
                                                // which is returned only if no bin-level row was
                                                // kept.
                                                InventoryList.Add(objclsItem);
                                            }
                                            else if (site.Trim() == "01")
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = (GetConfigSettings("LotsEnabled"));
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                // Under "01" site-level rows go to InventoryList2
                                                // instead. There they join any bin-level rows and
                                                // take part in the grouping.
                                                InventoryList2.Add(objclsItem);
                                            }
                                        }
                                        else
                                        {
                                            objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                            objclsItem.TotalQtyOnHand = QuantityOnHand;
                                            objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                            objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                            objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                            objclsItem.CustomFieldList = CustValuesList;
                                            objclsItem.LotNumberList = LotNbrValuesList;
                                            objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                            objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                            objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                            objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                            objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                            objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                            objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                            objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                            // With no site given, site-level rows go to
                                            // InventoryList. They are dropped from the result as
                                            // soon as any bin-level row exists.
                                            InventoryList.Add(objclsItem);
                                        }
                                    }
                                    else if (AssemblyRefList.Count > 0)
                                    {
                                        // This is the assembly form of the site-level branch, the
                                        // same except that ItemInventoryAssemblyRef supplies the
                                        // item.
                                        foreach (XmlElement itemattributes in ItemSitesRet.ChildNodes)
                                        {
                                            string xmlparam = itemattributes.Name;
                                            switch (xmlparam)
                                            {
                                                case "InventorySiteRef":
                                                    string[] arrVal = itemattributes.ChildNodes[1].InnerText.Split(delim);
                                                    if (arrVal.Length > 0)
                                                    {
                                                        siteVal = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefID = itemattributes.ChildNodes[0].InnerText;
                                                        objclsItem.SiteBinRefName = itemattributes.ChildNodes[1].InnerText;
                                                        objclsItem.Site = arrVal[0].Length > 10 ? arrVal[0].Substring(0, 10) : arrVal[0];
                                                        objclsItem.SiteName = arrVal[0];
                                                        objclsItem.Bin = "";
                                                        objclsItem.SiteEnabled = true;
                                                    }
                                                    break;
                                                case "ItemInventoryAssemblyRef":
                                                    objclsItem.ItemID = itemattributes.ChildNodes[0].InnerText;
                                                    objclsItem.Item = itemattributes.ChildNodes[1].InnerText;
                                                    objclsItem.FullItemName = objclsItem.Item.Split(new char[] { ':' })[objclsItem.Item.Split(new char[] { ':' }).Length - 1];
                                                    break;
                                                case "QuantityOnHand":
                                                    objclsItem.QtyOnHand = Convert.ToDouble(itemattributes.InnerText, CultureInfo.InvariantCulture);
                                                    break;
                                            }
                                        }

                                        if (string.IsNullOrWhiteSpace(site) == false)
                                        {
                                            if (site == siteVal)
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                // Routed like the inventory site-level branch: a
                                                // match goes to InventoryList, and "01" goes to
                                                // InventoryList2.
                                                InventoryList.Add(objclsItem);
                                            }
                                            else if (site.Trim() == "01")
                                            {
                                                objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                                objclsItem.TotalQtyOnHand = QuantityOnHand;
                                                objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                                objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                                objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                                objclsItem.CustomFieldList = CustValuesList;
                                                objclsItem.LotNumberList = LotNbrValuesList;
                                                objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                                objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                                objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                                objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                                objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                                objclsItem.LotCheck = (GetConfigSettings("LotsEnabled"));
                                                objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                                objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                                InventoryList2.Add(objclsItem);
                                            }
                                        }
                                        else
                                        {
                                            objclsItem.QtyOnHand = System.Convert.ToDouble(objclsItem.QtyOnHand);
                                            objclsItem.TotalQtyOnHand = QuantityOnHand;
                                            objclsItem.BarcodeValue = BarCodeValue != null ? BarCodeValue.ToString() : "";
                                            objclsItem.QuantityOnSalesOrder = QuantityOnSalesOrder != null ? QuantityOnSalesOrder : "0";
                                            objclsItem.Description = SalesDesc != null ? SalesDesc.ToString() : "";
                                            objclsItem.CustomFieldList = CustValuesList;
                                            objclsItem.LotNumberList = LotNbrValuesList;
                                            objclsItem.MinValue = ReorderPoint != null ? ReorderPoint.ToString() : "0";
                                            objclsItem.MaxValue = Max != null ? Max.ToString() : "0";
                                            objclsItem.EditSequence = EditSequence != null ? EditSequence.ToString() : "";
                                            objclsItem.UOM = UofM != null ? UofM.ToString() : "";
                                            objclsItem.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                                            objclsItem.LotCheck = GetConfigSettings("LotsEnabled");
                                            objclsItem.EditAdvancedCheck = GetConfigSettings("EditAdvancedCheck");
                                            objclsItem.QtyOnBA = Convert.ToString(qtyonbuildassemble);
                                            InventoryList.Add(objclsItem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception message)
                {
                    // Returns the rows built before the failure under the same rules as the
                    // method's end. A reply that fails partway still yields the rows parsed before
                    // that point.
                    if (InventoryList2.Count == 0)
                    {
                        // InventoryList may still hold site-level rows added before the exception.
                        return InventoryList;
                    }
                    else if (site.Trim() == "01")
                    {
                        // For "01", rows that agree on FullItemName, QtyOnHand, SiteName and Bin
                        // collapse to the first one. Bins Main:A1 and Main:B2 both holding 4 stay
                        // two rows.
                        var groups = InventoryList2.GroupBy(item => new { item.FullItemName, item.QtyOnHand, item.SiteName, item.Bin }).Select(x => x).ToList();
                        List<clsItem> results = new List<clsItem>();
                        // GroupBy yields groups in the order their first member appears, so the
                        // result keeps the reply's record order.
                        foreach (var x in groups)
                        {
                            var item = x.First();
                            // Each group becomes a new clsItem copied from its first member. The
                            // returned rows are separate objects from those in InventoryList2,
                            // though their custom field and lot lists are still the shared ones.
                            results.Add(new clsItem() { FullItemName = item.FullItemName, QtyOnHand = item.QtyOnHand, SiteName = item.SiteName, Item = item.Item, ItemID = item.ItemID, TotalQtyOnHand = item.TotalQtyOnHand, SiteBinRefID = item.SiteBinRefID, SiteBinRefName = item.SiteBinRefName, EditSequence = item.EditSequence, Site = item.Site, Bin = item.Bin, QuantityOnSalesOrder = item.QuantityOnSalesOrder, Description = item.Description, PopupOrGrid = item.PopupOrGrid, AccountName = item.AccountName, SiteEnabled = item.SiteEnabled, PrefVendor = item.PrefVendor, QtyOnPO = item.QtyOnPO, MinValue = item.MinValue, MaxValue = item.MaxValue, BarcodeValue = item.BarcodeValue, CustomFieldList = item.CustomFieldList, LotNumberList = item.LotNumberList, MinMaxcheck = item.MinMaxcheck, LotCheck = item.LotCheck, EditAdvancedCheck = item.EditAdvancedCheck, QtyOnBA = item.QtyOnBA, UOM = item.UOM });
                        }
                        return results;
                    }
                    else
                    {
                        // For any other site, the bin-level rows come back ungrouped, one per kept
                        // record.
                        return InventoryList2;
                    }
                }
            }
            catch (Exception message)
            {
                // An exception before parsing, such as one from the request processor that is not
                // a COMException, leaves both lists empty, so the empty InventoryList is returned.
                if (InventoryList2.Count == 0)
                {
                    return InventoryList;
                }else if (site.Trim() == "01")
                {
                    var groups = InventoryList2.GroupBy(item => new { item.FullItemName, item.QtyOnHand, item.SiteName, item.Bin }).Select(x => x).ToList();
                    List<clsItem> results = new List<clsItem>();
                    foreach (var x in groups)
                    {
                        var item = x.First();
                        results.Add(new clsItem() { FullItemName = item.FullItemName, QtyOnHand = item.QtyOnHand, SiteName = item.SiteName, Item = item.Item, ItemID = item.ItemID, TotalQtyOnHand = item.TotalQtyOnHand, SiteBinRefID = item.SiteBinRefID, SiteBinRefName = item.SiteBinRefName, EditSequence = item.EditSequence, Site = item.Site, Bin = item.Bin, QuantityOnSalesOrder = item.QuantityOnSalesOrder, Description = item.Description, PopupOrGrid = item.PopupOrGrid, AccountName = item.AccountName, SiteEnabled = item.SiteEnabled, PrefVendor = item.PrefVendor, QtyOnPO = item.QtyOnPO, MinValue = item.MinValue, MaxValue = item.MaxValue, BarcodeValue = item.BarcodeValue, CustomFieldList = item.CustomFieldList, LotNumberList = item.LotNumberList, MinMaxcheck = item.MinMaxcheck, LotCheck = item.LotCheck, EditAdvancedCheck = item.EditAdvancedCheck, QtyOnBA = item.QtyOnBA, UOM = item.UOM });
                    }
                    return results;
                }
                else
                {
                    return InventoryList2;
                }
               
                
            }
            // Reached only when parsing finished without an exception.
            if (InventoryList2.Count == 0)
            {
                return InventoryList;
            }
            else if (site.Trim() == "01")
            {
                // Grouping applies only under "01", where records from every site meet in
                // InventoryList2.
                var groups = InventoryList2.GroupBy(item => new { item.FullItemName, item.QtyOnHand, item.SiteName, item.Bin }).Select(x => x).ToList();
                List<clsItem> results = new List<clsItem>();
                foreach (var x in groups)
                {
                    var item = x.First();
                    results.Add(new clsItem() { FullItemName = item.FullItemName, QtyOnHand = item.QtyOnHand, SiteName = item.SiteName, Item = item.Item, ItemID = item.ItemID, TotalQtyOnHand = item.TotalQtyOnHand, SiteBinRefID = item.SiteBinRefID, SiteBinRefName = item.SiteBinRefName, EditSequence = item.EditSequence, Site = item.Site, Bin = item.Bin, QuantityOnSalesOrder = item.QuantityOnSalesOrder, Description = item.Description, PopupOrGrid = item.PopupOrGrid, AccountName = item.AccountName, SiteEnabled = item.SiteEnabled, PrefVendor = item.PrefVendor, QtyOnPO = item.QtyOnPO, MinValue = item.MinValue, MaxValue = item.MaxValue, BarcodeValue = item.BarcodeValue, CustomFieldList = item.CustomFieldList, LotNumberList = item.LotNumberList, MinMaxcheck = item.MinMaxcheck, LotCheck = item.LotCheck, EditAdvancedCheck = item.EditAdvancedCheck, QtyOnBA = item.QtyOnBA, UOM = item.UOM });
                }
                return results;
            }
            else
            {
                // For any other site, InventoryList2 holds only bin-level rows, returned as built.
                return InventoryList2;
            }
 
            
 
        }
    }
}
