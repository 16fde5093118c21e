/*
 * Looks up one sales order or one invoice by its reference number with qbXML requests sent through
 * the RequestProcessor2 COM interface, and flattens the transaction's lines into a list of
 * SalesOrder or InvoiceOrder rows. Both methods follow the same path. They build a query document,
 * open a connection, begin a session and send the query, then end the session and close the
 * connection in a finally block. They walk only the first transaction in the reply and, for each
 * line whose item has a name, open a separate connection to fetch that item's record. A COM error
 * while connecting or sending is caught and leaves the reply null, and a parsing error ends the
 * walk, returning the rows added before it. The sales order path runs only when the
 * QBConnectiontype setting is "0"; the invoice path has no such check.
 */
using Counting_Inventory_Moblie_Connector.View;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Web;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.View
{
	public partial class MainWindow
    {
        /// <summary>
        /// Returns one SalesOrder for each SalesOrderLineRet inside the first SalesOrderRet that
        /// matches OrderNumber. Each row gets its quantity on hand from a separate item query and
        /// the decrypted site and bin lists from settings. The result is never null: a connection
        /// type other than "0", a failed session, or an exception anywhere inside gives an empty or
        /// partly filled list.
        /// </summary>
        public List<SalesOrder> GetSalesOrder(string OrderNumber)
        {
            // Compared as a string, so only the exact text "0" enables the lookup; any other
            // value, including null, falls through to the empty list at the end of the method.
            string ConnectionType = this.GetConfigSettings("QBConnectiontype");
            if (ConnectionType == "0")
            {
                List<SalesOrder> _SalesOrder = new List<SalesOrder>();
                // Placeholder only: it is never added to the list. Each SalesOrderLineRet below
                // replaces it with a new object before filling it, so no field from one line
                // carries into the next.
                SalesOrder salesOrder = new SalesOrder();
                try
                {
                    XmlDocument requestDoc = new XmlDocument();
                    requestDoc.AppendChild(requestDoc.CreateXmlDeclaration("1.0", null, null));
                    // Every request built in this method declares qbXML version 13.0 in this
                    // processing instruction.
                    requestDoc.AppendChild(requestDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXML = requestDoc.CreateElement("QBXML");
                    requestDoc.AppendChild(qbXML);
                    XmlElement qbXMLMsgsRq = requestDoc.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);
                    // With stopOnError, a failing request in this message set stops the requests
                    // that follow it in the same set.
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    XmlElement SalesOrderQueryRq = requestDoc.CreateElement("SalesOrderQueryRq");
                    qbXMLMsgsRq.AppendChild(SalesOrderQueryRq);
                    SalesOrderQueryRq.SetAttribute("requestID", "0");
                    XmlElement RefNumber = requestDoc.CreateElement("RefNumber");
                    // InnerText escapes markup characters, so an order number such as "A&B" is
                    // sent as text and cannot break the XML structure.
                    RefNumber.InnerText = OrderNumber;
                    SalesOrderQueryRq.AppendChild(RefNumber);
                    XmlElement IncludeLineItems = requestDoc.CreateElement("IncludeLineItems");
                    IncludeLineItems.InnerText = "true";
                    SalesOrderQueryRq.AppendChild(IncludeLineItems);
                    XmlElement OwnerID = requestDoc.CreateElement("OwnerID");
                    OwnerID.InnerText = "0";
                    SalesOrderQueryRq.AppendChild(OwnerID);

                    // Sent in the same message set after the order query, with requestID 1, so one
                    // session carries both requests.
                    XmlElement InventorySiteQueryRq = requestDoc.CreateElement("InventorySiteQueryRq");
                    qbXMLMsgsRq.AppendChild(InventorySiteQueryRq);
                    InventorySiteQueryRq.SetAttribute("requestID", "1");

                    // The request is serialized once here and sent unchanged in the session below.
                    string strrequest = requestDoc.OuterXml;

                    // Declared outside the try blocks so the finally blocks can end whatever
                    // session was begun. request, result and response3 are reused for every line's
                    // item lookup further down.
                    Interop.QBXMLRP2.RequestProcessor2 request = null;
                    String ticket = null;
                    String response = null;
                    String result = null;
                    String response3 = null;

                    try
                    {
                        // Create the session manager object
                        request = new Interop.QBXMLRP2.RequestProcessor2();

                        // Opened with an empty application ID and the name "Count Inventory", the
                        // same pair used for every connection in this file.
                        request.OpenConnection("", "Count Inventory");

                        // The returned ticket identifies the session. It must be passed to
                        // ProcessRequest and later to EndSession.
                        ticket = request.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                        // If any of these three calls throws a COMException, response stays null,
                        // and the parse below then fails and returns an empty list.
                        response = request.ProcessRequest(ticket, strrequest);
                    }

                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }

                    finally
                    {
                        // ticket is non-null only when BeginSession succeeded, so a session is
                        // ended only if one was begun.
                        if (ticket != null)
                            request.EndSession(ticket);

                        // The connection is closed even when BeginSession or ProcessRequest
                        // failed, as long as the processor object itself was created.
                        if (request != null)
                            request.CloseConnection();
                    }
                    try
                    {
                        XmlDocument xml3 = new XmlDocument();
                        // When the session failed, response is null, LoadXml throws, and the empty
                        // catch after this block leaves the list empty.
                        xml3.LoadXml(response);
                        // Only the first match is read below. A reply holding several orders with
                        // the same reference number yields the lines of the first one only.
                        XmlNodeList SalesOrderRet = xml3.GetElementsByTagName("SalesOrderRet");
                        // Filled as the header elements are met. Each line copies whatever values
                        // have been read by the time that line is finished, so header elements
                        // must precede the lines in the reply for the rows to carry them.
                        string customerref = string.Empty;
                        string tr_id = string.Empty;
                        if (SalesOrderRet != null && SalesOrderRet.Count > 0)
                        {
                            // The cast to XmlElement relies on the order element holding only
                            // element children.
                            foreach (XmlElement node in SalesOrderRet[0].ChildNodes)
                            {
                                switch (node.Name)
                                {
                                    case "CustomerRef":
                                        // Takes the text of the reference's second child element;
                                        // the first child is skipped.
                                        customerref = node.ChildNodes[1].InnerText;
                                        break;
                                    case "TxnID":
                                        tr_id = node.InnerText;
                                        break;
                                    case "SalesOrderLineRet":
                                        // A new row per order line, keyed by the order number that
                                        // was searched for rather than by any value read from the
                                        // reply.
                                        salesOrder = new SalesOrder();
                                        salesOrder.SalesOrderNumber = OrderNumber;
                                        foreach (XmlElement element in node.ChildNodes)
                                        {
                                            {
                                                // The item name is taken from the second child of
                                                // ItemRef, matching the position used for
                                                // CustomerRef above.
                                                if (element.Name.Equals("ItemRef") && element.ChildNodes[1].InnerText != null)
                                                {
                                                    salesOrder.ItemfullName = element.ChildNodes[1].InnerText;

                                                    // Only a line with a non-empty item name triggers an
                                                    // item query. Each such line opens its own
                                                    // connection and session, so an order with n named
                                                    // items costs n+1 round trips.
                                                    if (salesOrder.ItemfullName != null && salesOrder.ItemfullName != "")
                                                    {
                                                        // A separate request document, so the order request
                                                        // and its reply are left untouched.
                                                        XmlDocument requestDoc3 = new XmlDocument();

                                                        requestDoc3.AppendChild(requestDoc3.CreateXmlDeclaration("1.0", null, null));
                                                        requestDoc3.AppendChild(requestDoc3.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                                        XmlElement qbXML3 = requestDoc3.CreateElement("QBXML");
                                                        requestDoc3.AppendChild(qbXML3);
                                                        XmlElement qbXMLMsgsRq3 = requestDoc3.CreateElement("QBXMLMsgsRq");
                                                        qbXML3.AppendChild(qbXMLMsgsRq3);
                                                        qbXMLMsgsRq3.SetAttribute("onError", "stopOnError");

                                                        // Queries the item by its full name, with requestID
                                                        // 1.
                                                        XmlElement ItemQueryRq = requestDoc3.CreateElement("ItemQueryRq");
                                                        qbXMLMsgsRq3.AppendChild(ItemQueryRq);
                                                        ItemQueryRq.SetAttribute("requestID", "1");
                                                        XmlElement ItemRef = requestDoc3.CreateElement("FullName");
                                                        ItemRef.InnerText = salesOrder.ItemfullName;
                                                        ItemQueryRq.AppendChild(ItemRef);

                                                        // Also asks for the item's site records filtered by
                                                        // the same full name, with requestID 2. Only the
                                                        // item records are read from this reply below.
                                                        XmlElement ItemSitesQueryRq = requestDoc3.CreateElement("ItemSitesQueryRq");
                                                        qbXMLMsgsRq3.AppendChild(ItemSitesQueryRq);
                                                        ItemSitesQueryRq.SetAttribute("requestID", "2");
                                                        XmlElement ItemSiteFilter = requestDoc3.CreateElement("ItemSiteFilter");
                                                        ItemSitesQueryRq.AppendChild(ItemSiteFilter);
                                                        XmlElement ItemFilter = requestDoc3.CreateElement("ItemFilter");
                                                        ItemSiteFilter.AppendChild(ItemFilter);
                                                        var eleIncludeRetElement2 = requestDoc3.CreateElement("FullName");
                                                        eleIncludeRetElement2.InnerText = salesOrder.ItemfullName;
                                                        ItemFilter.AppendChild(eleIncludeRetElement2);

                                                        string strrequest3 = requestDoc3.OuterXml;
                                                        // Cleared before each item session so the finally
                                                        // block below ends only a ticket begun for this
                                                        // line, never one left over from the previous line's
                                                        // lookup, and so a failed lookup leaves no reply.
                                                        result = null;
                                                        response3 = null;
                                                        try
                                                        {
                                                            // Create the session manager object
                                                            request = new Interop.QBXMLRP2.RequestProcessor2();

                                                            request.OpenConnection("", "Count Inventory");

                                                            result = request.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                                                            // result holds this lookup's ticket. A COMException
                                                            // from any of these calls leaves response3 null.
                                                            response3 = request.ProcessRequest(result, strrequest3);
                                                        }
                                                        catch (System.Runtime.InteropServices.COMException)
                                                        {
                                                        }
                                                        finally
                                                        {
                                                            // The same guard as the order query: end the session
                                                            // only when BeginSession returned a ticket.
                                                            if (result != null)
                                                                request.EndSession(result);

                                                            if (request != null)
                                                                request.CloseConnection();
                                                        }

                                                        // A failed lookup loads an empty reply, so the line
                                                        // keeps a quantity on hand of 0.
                                                        xml3.LoadXml(response3 ?? "<QBXML />");
                                                        // LoadXml replaces xml3's content while the loop
                                                        // above still walks the first order element. That
                                                        // element keeps its own children after it leaves the
                                                        // document, so the walk goes on unchanged. The three
                                                        // lists cover stock items, assemblies and non-stock
                                                        // items.
                                                        XmlNodeList ItemInventoryRet = xml3.GetElementsByTagName("ItemInventoryRet");
                                                        XmlNodeList ItemInventoryAssemblyRet = xml3.GetElementsByTagName("ItemInventoryAssemblyRet");
                                                        XmlNodeList ItemNonInventoryRet = xml3.GetElementsByTagName("ItemNonInventoryRet");
                                                        // Checked in the order stock, assembly, non-stock.
                                                        // If a reply held more than one kind, the last kind
                                                        // found sets QtyOnHand.
                                                        if (ItemInventoryRet != null)
                                                        {
                                                            if (ItemInventoryRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemInventoryRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "QuantityOnHand")
                                                                    {
                                                                        if (elements.Name.Equals("QuantityOnHand"))
                                                                        {
                                                                            // The text is parsed with the invariant culture, so
                                                                            // "." is the decimal separator whatever the
                                                                            // machine's locale. The cast then truncates toward
                                                                            // zero: "12.75" becomes 12 and "-2.5" becomes -2.
                                                                            // Text that is not a number throws, and the catch
                                                                            // after this block ends the walk.
                                                                            salesOrder.QtyOnHand = (int)Convert.ToDouble(elements.InnerText, CultureInfo.InvariantCulture);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The same extraction for assembly items; it
                                                        // overwrites a value set by the stock item branch.
                                                        if (ItemInventoryAssemblyRet != null)
                                                        {
                                                            if (ItemInventoryAssemblyRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemInventoryAssemblyRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "QuantityOnHand")
                                                                    {
                                                                        if (elements.Name.Equals("QuantityOnHand"))
                                                                        {
                                                                            // Same truncating conversion as for stock items.
                                                                            salesOrder.QtyOnHand = (int)Convert.ToDouble(elements.InnerText, CultureInfo.InvariantCulture);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The same extraction for non-stock items. It runs
                                                        // last, so its value wins if this element is
                                                        // present.
                                                        if (ItemNonInventoryRet != null)
                                                        {
                                                            if (ItemNonInventoryRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemNonInventoryRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "QuantityOnHand")
                                                                    {
                                                                        if (elements.Name.Equals("QuantityOnHand"))
                                                                        {
                                                                            // Same truncating conversion as for stock items.
                                                                            salesOrder.QtyOnHand = (int)Convert.ToDouble(elements.InnerText, CultureInfo.InvariantCulture);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                else if (element.Name.Equals("Desc"))
                                                {
                                                    // Description, rate and amount are stored as raw
                                                    // reply text without parsing, so their format is
                                                    // whatever the reply carries.
                                                    salesOrder.ItemDesc = element.InnerText;
                                                }
                                                else if (element.Name.Equals("Rate"))
                                                {
                                                    salesOrder.Rate = element.InnerText;
                                                }
                                                else if (element.Name.Equals("Amount"))
                                                {
                                                    salesOrder.Amount = element.InnerText;
                                                }
                                                else if (element.Name.Equals("Quantity"))
                                                {
                                                    // The same text is parsed twice, so both fields
                                                    // start equal. For example, "4" gives Quantity 4.0
                                                    // and ShipQty 4.0. Non-numeric text throws, which
                                                    // ends the walk and keeps only the rows already
                                                    // added.
                                                    salesOrder.Quantity = System.Convert.ToDouble(element.InnerText, CultureInfo.InvariantCulture);
                                                    salesOrder.ShipQty = Convert.ToDouble(element.InnerText, CultureInfo.InvariantCulture);
                                                }
                                                else if (element.Name.Equals("TxnLineID"))
                                                {
                                                    // The line ID is kept as text so the row can be
                                                    // matched back to its order line later.
                                                    salesOrder.TxnLineID = element.InnerText;
                                                }
                                                else if (element.Name.Equals("InventorySiteLocationRef"))
                                                {
                                                    // The location's second child holds site and bin
                                                    // joined by a colon. "Main:A1" splits into site
                                                    // "Main" and bin "A1", and any parts after a second
                                                    // colon are ignored.
                                                    char[] separator = { ':' };

                                                    String[] strlist = element.ChildNodes[1].InnerText.Split(separator);
                                                    if (strlist.Length != 0)
                                                    {
                                                        salesOrder.SiteName = strlist[0];
                                                        salesOrder.BinName = strlist[1];
                                                    }
                                                }
                                            }
                                        }
                                        // Header values are applied after the line's children are
                                        // read, giving every row of this order the same customer
                                        // and transaction ID.
                                        salesOrder.CustomerFullName = customerref;
                                        salesOrder.TxnID = tr_id;


                                        // Both settings are decrypted and deserialized again for
                                        // each line. Every row therefore holds list objects of its
                                        // own, not shared with other rows.
                                        var BinList1 = JsonConvert.DeserializeObject<List<BinList1>>(DecryptString(
                                            this.GetConfigSettings("BinList")));
                                        var Sitelist1 = JsonConvert.DeserializeObject<List<Sitelist1>>(DecryptString(
                                            this.GetConfigSettings("SiteList")));

                                        List<Sitelist1> StelistfoTemp = new List<Sitelist1>();

                                        if (Sitelist1 != null && Sitelist1.Count > 0)
                                        {
                                            foreach (var element in Sitelist1)
                                            {
                                                Sitelist1 SiteListTemp = new Sitelist1();
                                                SiteListTemp = element;
                                                StelistfoTemp.Add(SiteListTemp);
                                            }
                                        }
                                        // Each row carries the full site and bin lists from
                                        // settings, not a subset filtered for its item.
                                        salesOrder.sitelist = Sitelist1;
                                        salesOrder.binList = BinList1;
                                        // A row is added only after all of its children have been
                                        // processed. A line that throws midway is not added.
                                        _SalesOrder.Add(salesOrder);

                                        // Leaves the switch for this child only; the loop goes on
                                        // to the next child of the order.
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        
                    }
                }
                catch (Exception Ex)
                {
                    // An exception outside the parse block, such as one while building the
                    // request, returns the list as it stands at that point.
                    return _SalesOrder;
                }
                // Rows added before any caught parsing error are kept, so a partial order can be
                // returned without any signal to the caller.
                return _SalesOrder;
            }
            // Reached only when the connection type is not "0"; no request is sent.
            List<SalesOrder> _SalesOrdere = new List<SalesOrder>();

            return _SalesOrdere;
        }

        /// <summary>
        /// Returns one InvoiceOrder for each invoice line in the first InvoiceRet matching
        /// OrderNumber, including lines nested inside line groups. Each row gets a barcode from a
        /// separate item query and the lot and expiration settings. There is no connection type
        /// check here, and the query itself is built outside any try block.
        /// </summary>
        public List<InvoiceOrder> GetInvoiceOrder(string OrderNumber)
        {
            List<InvoiceOrder> _SalesOrder = new List<InvoiceOrder>();
            // Placeholder only; every line branch below replaces it before filling and adding.
            InvoiceOrder InvoiceOrder = new InvoiceOrder();

            XmlDocument requestDoc = new XmlDocument();
            requestDoc.AppendChild(requestDoc.CreateXmlDeclaration("1.0", null, null));
            // The invoice query declares qbXML version 16.0, while the item lookups further down
            // declare 13.0.
            requestDoc.AppendChild(requestDoc.CreateProcessingInstruction("qbxml", "version=\"16.0\""));
            XmlElement qbXML = requestDoc.CreateElement("QBXML");
            requestDoc.AppendChild(qbXML);
            XmlElement qbXMLMsgsRq = requestDoc.CreateElement("QBXMLMsgsRq");
            qbXML.AppendChild(qbXMLMsgsRq);
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

            // Same shape as the sales order query: match by RefNumber, include line items, OwnerID
            // 0, requestID 0. No site query is added here.
            XmlElement InvoiceQueryRq = requestDoc.CreateElement("InvoiceQueryRq");
            qbXMLMsgsRq.AppendChild(InvoiceQueryRq);
            InvoiceQueryRq.SetAttribute("requestID", "0");
            XmlElement RefNumber = requestDoc.CreateElement("RefNumber");
            RefNumber.InnerText = OrderNumber;
            InvoiceQueryRq.AppendChild(RefNumber);
            XmlElement IncludeLineItems = requestDoc.CreateElement("IncludeLineItems");
            IncludeLineItems.InnerText = "true";
            InvoiceQueryRq.AppendChild(IncludeLineItems);
            XmlElement OwnerID = requestDoc.CreateElement("OwnerID");
            OwnerID.InnerText = "0";
            InvoiceQueryRq.AppendChild(OwnerID);

            // Serialized once and sent unchanged below.
            string strrequest = requestDoc.OuterXml;

            // Declared at method scope so the finally blocks can see them. itemTicket and
            // itemResponse are shared by every item lookup in both the plain-line and group
            // branches.
            Interop.QBXMLRP2.RequestProcessor2 request = null;
            String ticket = null;
            String response = null;
            String itemTicket = null;
            String itemResponse = null;

            try
            {
                // Create the session manager object
                request = new Interop.QBXMLRP2.RequestProcessor2();

                // The same application name as every other connection in this file.
                request.OpenConnection("", "Count Inventory");

                ticket = request.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                // A COMException from any of these calls is swallowed and leaves response null.
                response = request.ProcessRequest(ticket, strrequest);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
            finally
            {
                // Ends the session only if BeginSession returned a ticket.
                if (ticket != null)
                    request.EndSession(ticket);

                // Closes the connection whenever the processor object was created, even if a later
                // step failed.
                if (request != null)
                    request.CloseConnection();
            }

            // A null response makes LoadXml throw here, and the outer catch returns the empty
            // list.
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(response);
                XmlNodeList InvoiceRet = xml.GetElementsByTagName("InvoiceRet");
                string customerref = string.Empty;
                string tr_id = string.Empty;
                // This inner catch and the outer one below both return the list as built so far,
                // so the difference between them does not change the result.
                try
                {
                    // Only the first matching invoice is read.
                    if (InvoiceRet.Count > 0 && InvoiceRet != null)
                    {
                        // Header elements must come before the line elements for rows to carry the
                        // customer and transaction ID, because each row copies them when it is
                        // finished.
                        foreach (XmlElement node in InvoiceRet[0].ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case "CustomerRef":
                                    // Second child of the reference, as in the sales order path.
                                    customerref = node.ChildNodes[1].InnerText;
                                    break;
                                case "TxnID":
                                    tr_id = node.InnerText;
                                    break;
                                // A plain invoice line, not part of a group.
                                case "InvoiceLineRet":
                                    InvoiceOrder = new InvoiceOrder();
                                    InvoiceOrder.OrderNumber = OrderNumber;
                                    // Each child of the line is matched by name, and children with
                                    // other names are ignored.
                                    foreach (XmlElement element in node.ChildNodes)
                                    {
                                        // Only the second child of ItemRef is used as the item's
                                        // full name.
                                        if (element.Name.Equals("ItemRef") && element.ChildNodes[1].InnerText != null)
                                        {
                                            InvoiceOrder.ItemName = element.ChildNodes[1].InnerText;

                                            // An empty or missing name skips the lookup, and the
                                            // row keeps no barcode.
                                            if (InvoiceOrder.ItemName != null && InvoiceOrder.ItemName != "")
                                            {
                                                // Same two-request item query as in the sales order
                                                // path: the item by full name plus its site records
                                                // filtered by that name.
                                                XmlDocument requestDoc3 = new XmlDocument();

                                                requestDoc3.AppendChild(requestDoc3.CreateXmlDeclaration("1.0", null, null));
                                                requestDoc3.AppendChild(requestDoc3.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                                XmlElement qbXML3 = requestDoc3.CreateElement("QBXML");
                                                requestDoc3.AppendChild(qbXML3);
                                                XmlElement qbXMLMsgsRq3 = requestDoc3.CreateElement("QBXMLMsgsRq");
                                                qbXML3.AppendChild(qbXMLMsgsRq3);
                                                qbXMLMsgsRq3.SetAttribute("onError", "stopOnError");

                                                XmlElement ItemQueryRq = requestDoc3.CreateElement("ItemQueryRq");
                                                qbXMLMsgsRq3.AppendChild(ItemQueryRq);
                                                ItemQueryRq.SetAttribute("requestID", "1");
                                                XmlElement ItemRef = requestDoc3.CreateElement("FullName");
                                                ItemRef.InnerText = InvoiceOrder.ItemName;
                                                ItemQueryRq.AppendChild(ItemRef);

                                                XmlElement ItemSitesQueryRq = requestDoc3.CreateElement("ItemSitesQueryRq");
                                                qbXMLMsgsRq3.AppendChild(ItemSitesQueryRq);
                                                ItemSitesQueryRq.SetAttribute("requestID", "2");
                                                XmlElement ItemSiteFilter = requestDoc3.CreateElement("ItemSiteFilter");
                                                ItemSitesQueryRq.AppendChild(ItemSiteFilter);
                                                XmlElement ItemFilter = requestDoc3.CreateElement("ItemFilter");
                                                ItemSiteFilter.AppendChild(ItemFilter);
                                                XmlElement FilterFullName = requestDoc3.CreateElement("FullName");
                                                FilterFullName.InnerText = InvoiceOrder.ItemName;
                                                ItemFilter.AppendChild(FilterFullName);

                                                string strrequest3 = requestDoc3.OuterXml;
                                                // Cleared before each lookup so the finally block
                                                // ends only the session begun for this item, not one
                                                // from an earlier line, and so a failed lookup leaves
                                                // no reply.
                                                itemTicket = null;
                                                itemResponse = null;
                                                try
                                                {
                                                    // Create the session manager object
                                                    request = new Interop.QBXMLRP2.RequestProcessor2();

                                                    // A fresh processor and connection for each item.
                                                    // The earlier connection has already been closed in
                                                    // its finally block.
                                                    request.OpenConnection("", "Count Inventory");

                                                    itemTicket = request.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                                                    // A COMException leaves itemResponse null, and the
                                                    // empty reply below stands in for it.
                                                    itemResponse = request.ProcessRequest(itemTicket, strrequest3);
                                                }
                                                catch (System.Runtime.InteropServices.COMException)
                                                {
                                                }
                                                finally
                                                {
                                                    // Uses this lookup's own ticket, which was reset
                                                    // before the try.
                                                    if (itemTicket != null)
                                                        request.EndSession(itemTicket);

                                                    // Closes this lookup's connection whether or not the
                                                    // request succeeded.
                                                    if (request != null)
                                                        request.CloseConnection();
                                                }

                                                // A failed lookup loads an empty reply, so the line
                                                // gets no barcode.
                                                xml.LoadXml(itemResponse ?? "<QBXML />");
                                                // Reloading xml replaces the invoice reply, but the
                                                // loop over the first invoice element keeps walking
                                                // that element's own children. The three lists cover
                                                // stock items, assemblies and non-stock items.
                                                XmlNodeList ItemInventoryRet = xml.GetElementsByTagName("ItemInventoryRet");
                                                XmlNodeList ItemInventoryAssemblyRet = xml.GetElementsByTagName("ItemInventoryAssemblyRet");
                                                XmlNodeList ItemNonInventoryRet = xml.GetElementsByTagName("ItemNonInventoryRet");
                                                // Checked in the order stock, assembly, non-stock. A
                                                // later kind overwrites BarcodeValue if more than
                                                // one kind appears.
                                                if (ItemInventoryRet != null && ItemInventoryRet.Count > 0)
                                                {
                                                    foreach (XmlElement elements in ItemInventoryRet[0].ChildNodes)
                                                    {
                                                        if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                        {
                                                            // Stored as raw text. If the item record has no
                                                            // BarCodeValue element, BarcodeValue keeps whatever
                                                            // it held before.
                                                            InvoiceOrder.BarcodeValue = elements.InnerText;
                                                        }
                                                    }
                                                }
                                                // Same barcode extraction for assemblies,
                                                // overwriting a stock item value.
                                                if (ItemInventoryAssemblyRet != null && ItemInventoryAssemblyRet.Count > 0)
                                                {
                                                    foreach (XmlElement elements in ItemInventoryAssemblyRet[0].ChildNodes)
                                                    {
                                                        if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                        {
                                                            InvoiceOrder.BarcodeValue = elements.InnerText;
                                                        }
                                                    }
                                                }
                                                // Same barcode extraction for non-stock items, which
                                                // runs last and therefore wins.
                                                if (ItemNonInventoryRet != null && ItemNonInventoryRet.Count > 0)
                                                {
                                                    foreach (XmlElement elements in ItemNonInventoryRet[0].ChildNodes)
                                                    {
                                                        if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                        {
                                                            InvoiceOrder.BarcodeValue = elements.InnerText;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (element.Name.Equals("Desc"))
                                        {
                                            InvoiceOrder.ItemDesc = element.InnerText;
                                        }
                                        else if (element.Name.Equals("SerialNumber"))
                                        {
                                            // Serial numbers and lot numbers share LotNumber. If a
                                            // line carried both, the one appearing later in the
                                            // reply would be kept.
                                            InvoiceOrder.LotNumber = element.InnerText;
                                        }
                                        else if (element.Name.Equals("LotNumber"))
                                        {
                                            InvoiceOrder.LotNumber = element.InnerText;
                                        }
                                        else if (element.Name.Equals("ExpirationDateForSerialLotNumber"))
                                        {
                                            // The expiration date is kept as reply text with no
                                            // date parsing.
                                            InvoiceOrder.ExpDate = element.InnerText;
                                        }
                                        else if (element.Name.Equals("Quantity"))
                                        {
                                            // Quantity stays text here, so an unusual number
                                            // format does not throw as it does in the sales order
                                            // path.
                                            InvoiceOrder.Qty = element.InnerText;
                                        }
                                        else if (element.Name.Equals("TxnLineID"))
                                        {
                                            // The line ID is kept as text to identify this invoice
                                            // line.
                                            InvoiceOrder.TxnLineID = element.InnerText;
                                        }
                                    }
                                    // Header values are copied after the line's children are read.
                                    InvoiceOrder.CustomerFullName = customerref;
                                    InvoiceOrder.TxnID = tr_id;
                                    // Both settings are read again for every row and copied as raw
                                    // strings, so every row of one call carries the same flags.
                                    InvoiceOrder.LotNumCheck = this.GetConfigSettings("LotsEnabled");
                                    InvoiceOrder.ExpDateCheck = this.GetConfigSettings("ExpirationDatesenabled");
                                    // Added only after the line and its item lookup have finished
                                    // without throwing.
                                    _SalesOrder.Add(InvoiceOrder);
                                    break;
                                // A group line: its component InvoiceLineRet children become rows,
                                // each handled like a plain line.
                                case "InvoiceLineGroupRet":
                                    // The group's own ID, name and quantity are written to this
                                    // placeholder. It is never added, and it is replaced as soon
                                    // as the first component line is met, so only component lines
                                    // reach the result.
                                    InvoiceOrder = new InvoiceOrder();
                                    InvoiceOrder.OrderNumber = OrderNumber;
                                    foreach (XmlElement groupNode in node.ChildNodes)
                                    {
                                        switch (groupNode.Name)
                                        {
                                            case "TxnLineID":
                                                InvoiceOrder.TxnLineID = groupNode.InnerText;
                                                break;
                                            case "ItemGroupRef":
                                                // Group name from the second child of ItemGroupRef,
                                                // kept only on the placeholder.
                                                InvoiceOrder.ItemName = groupNode.ChildNodes[1].InnerText;
                                                break;
                                            case "Quantity":
                                                InvoiceOrder.Qty = groupNode.InnerText;
                                                break;
                                            case "InvoiceLineRet":
                                                // A new row per component, so no group-level field
                                                // carries into it.
                                                InvoiceOrder = new InvoiceOrder();
                                                InvoiceOrder.OrderNumber = OrderNumber;
                                                foreach (XmlElement element in groupNode.ChildNodes)
                                                {
                                                    // From here the component is handled exactly as a
                                                    // plain invoice line, including its own item
                                                    // connection.
                                                    if (element.Name.Equals("ItemRef") && element.ChildNodes[1].InnerText != null)
                                                    {
                                                        InvoiceOrder.ItemName = element.ChildNodes[1].InnerText;

                                                        if (InvoiceOrder.ItemName != null && InvoiceOrder.ItemName != "")
                                                        {
                                                            // Same item and item-site request as in the
                                                            // plain-line branch.
                                                            XmlDocument requestDoc3 = new XmlDocument();

                                                            requestDoc3.AppendChild(requestDoc3.CreateXmlDeclaration("1.0", null, null));
                                                            requestDoc3.AppendChild(requestDoc3.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                                            XmlElement qbXML3 = requestDoc3.CreateElement("QBXML");
                                                            requestDoc3.AppendChild(qbXML3);
                                                            XmlElement qbXMLMsgsRq3 = requestDoc3.CreateElement("QBXMLMsgsRq");
                                                            qbXML3.AppendChild(qbXMLMsgsRq3);
                                                            qbXMLMsgsRq3.SetAttribute("onError", "stopOnError");

                                                            XmlElement ItemQueryRq = requestDoc3.CreateElement("ItemQueryRq");
                                                            qbXMLMsgsRq3.AppendChild(ItemQueryRq);
                                                            ItemQueryRq.SetAttribute("requestID", "1");
                                                            XmlElement ItemRef = requestDoc3.CreateElement("FullName");
                                                            ItemRef.InnerText = InvoiceOrder.ItemName;
                                                            ItemQueryRq.AppendChild(ItemRef);

                                                            XmlElement ItemSitesQueryRq = requestDoc3.CreateElement("ItemSitesQueryRq");
                                                            qbXMLMsgsRq3.AppendChild(ItemSitesQueryRq);
                                                            ItemSitesQueryRq.SetAttribute("requestID", "2");
                                                            XmlElement ItemSiteFilter = requestDoc3.CreateElement("ItemSiteFilter");
                                                            ItemSitesQueryRq.AppendChild(ItemSiteFilter);
                                                            XmlElement ItemFilter = requestDoc3.CreateElement("ItemFilter");
                                                            ItemSiteFilter.AppendChild(ItemFilter);
                                                            XmlElement FilterFullName = requestDoc3.CreateElement("FullName");
                                                            FilterFullName.InnerText = InvoiceOrder.ItemName;
                                                            ItemFilter.AppendChild(FilterFullName);

                                                            string strrequest3 = requestDoc3.OuterXml;
                                                            // Cleared for the same reasons as in the top-level
                                                            // line branch: the finally block must end only this
                                                            // component's session, and a failed lookup leaves
                                                            // no reply.
                                                            itemTicket = null;
                                                            itemResponse = null;
                                                            try
                                                            {
                                                                // Create the session manager object
                                                                request = new Interop.QBXMLRP2.RequestProcessor2();

                                                                // Another fresh connection for this component. A
                                                                // group with k named components opens k more
                                                                // sessions.
                                                                request.OpenConnection("", "Count Inventory");

                                                                itemTicket = request.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);

                                                                itemResponse = request.ProcessRequest(itemTicket, strrequest3);
                                                            }
                                                            catch (System.Runtime.InteropServices.COMException)
                                                            {
                                                            }
                                                            finally
                                                            {
                                                                // Ends only this component's session.
                                                                if (itemTicket != null)
                                                                    request.EndSession(itemTicket);

                                                                if (request != null)
                                                                    request.CloseConnection();
                                                            }

                                                            // An empty reply stands in for a failed lookup, so
                                                            // the component gets no barcode. Reloading xml again
                                                            // leaves the group walk on its detached elements
                                                            // unaffected.
                                                            xml.LoadXml(itemResponse ?? "<QBXML />");
                                                            XmlNodeList ItemInventoryRet = xml.GetElementsByTagName("ItemInventoryRet");
                                                            XmlNodeList ItemInventoryAssemblyRet = xml.GetElementsByTagName("ItemInventoryAssemblyRet");
                                                            XmlNodeList ItemNonInventoryRet = xml.GetElementsByTagName("ItemNonInventoryRet");
                                                            // Same stock, assembly, non-stock order; the last
                                                            // kind found sets the barcode.
                                                            if (ItemInventoryRet != null && ItemInventoryRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemInventoryRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                                    {
                                                                        InvoiceOrder.BarcodeValue = elements.InnerText;
                                                                    }
                                                                }
                                                            }
                                                            if (ItemInventoryAssemblyRet != null && ItemInventoryAssemblyRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemInventoryAssemblyRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                                    {
                                                                        InvoiceOrder.BarcodeValue = elements.InnerText;
                                                                    }
                                                                }
                                                            }
                                                            if (ItemNonInventoryRet != null && ItemNonInventoryRet.Count > 0)
                                                            {
                                                                foreach (XmlElement elements in ItemNonInventoryRet[0].ChildNodes)
                                                                {
                                                                    if (elements.Name == "BarCodeValue" && elements.Name.Equals("BarCodeValue"))
                                                                    {
                                                                        InvoiceOrder.BarcodeValue = elements.InnerText;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (element.Name.Equals("Desc"))
                                                    {
                                                        InvoiceOrder.ItemDesc = element.InnerText;
                                                    }
                                                    else if (element.Name.Equals("SerialNumber"))
                                                    {
                                                        // As in the plain-line branch, serial and lot
                                                        // numbers share LotNumber, and a later one
                                                        // overwrites an earlier one.
                                                        InvoiceOrder.LotNumber = element.InnerText;
                                                    }
                                                    else if (element.Name.Equals("LotNumber"))
                                                    {
                                                        InvoiceOrder.LotNumber = element.InnerText;
                                                    }
                                                    else if (element.Name.Equals("ExpirationDateForSerialLotNumber"))
                                                    {
                                                        InvoiceOrder.ExpDate = element.InnerText;
                                                    }
                                                    else if (element.Name.Equals("Quantity"))
                                                    {
                                                        InvoiceOrder.Qty = element.InnerText;
                                                    }
                                                    else if (element.Name.Equals("TxnLineID"))
                                                    {
                                                        InvoiceOrder.TxnLineID = element.InnerText;
                                                    }
                                                }
                                                // The component inherits the invoice header values
                                                // read so far, not anything from its group.
                                                InvoiceOrder.CustomerFullName = customerref;
                                                InvoiceOrder.TxnID = tr_id;
                                                // Read per component, the same as for plain lines.
                                                InvoiceOrder.LotNumCheck = this.GetConfigSettings("LotsEnabled");
                                                InvoiceOrder.ExpDateCheck = this.GetConfigSettings("ExpirationDatesenabled");
                                                // Each finished component becomes its own row, in
                                                // reply order.
                                                _SalesOrder.Add(InvoiceOrder);
                                                break;
                                        }
                                    }
                                    // Ends handling of this group; the walk continues with the
                                    // invoice's next child.
                                    break;
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Keeps rows added before the error; the failing line is lost.
                    return _SalesOrder;
                }
            }
            catch (Exception Ex)
            {
                // Reached when the reply could not be loaded, such as a null response after a
                // failed session, and returns the empty list.
                return _SalesOrder;
            }
            // The returned list holds plain and component lines in the order they appear in the
            // invoice reply.
            return _SalesOrder;
        }
    }
}
