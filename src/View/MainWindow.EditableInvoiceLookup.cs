/*
 * Looks up one invoice by its reference number through the QuickBooks request processor and
 * flattens it into a list of InvoiceOrder rows, one per invoice line and one per line group. The
 * method sends an InvoiceQueryRq, ends that session, and then walks the first InvoiceRet in the
 * reply. For each line with an item name, it opens a fresh session to fetch that item's record and
 * copy its BarCodeValue. Header values from the invoice (customer name, TxnID, EditSequence) are
 * held in locals and stamped onto each row as it is finished. The position and groupNumber
 * counters run across the whole invoice, so rows stay ordered and group lines stay tied to their
 * group.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using Interop.QBXMLRP2;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns an empty list when no invoice matches or the first request fails, and a partial
        /// list when parsing throws part way through. Plain lines get InvType 0 and a Position of
        /// their own, group rows get InvType 1, 2 and so on, and lines inside a group carry their
        /// group's InvType and Position. Example: a plain line, then a group with two lines, then
        /// another plain line gives five rows carrying Positions 1, 2, 2, 2, 3 and InvTypes 0, 1,
        /// 1, 1, 0.
        /// </summary>
        public List<InvoiceOrder> AddEditGetInvoiceOrder(string OrderNumber)
        {
            string CustomerFullName1 = string.Empty;

            // Every row is added here, and both return paths, including the catch, return this
            // list, so callers get whatever was built before a failure.
            List<InvoiceOrder> InvoiceOrderList1 = new List<InvoiceOrder>();
            // Holds the current line outside or inside a group. Each InvoiceLineRet replaces it
            // with a new instance before filling it, so rows already in the list are not
            // overwritten.
            InvoiceOrder InvoiceOrder = new InvoiceOrder();
            // Holds the current group row, replaced with a new instance for each
            // InvoiceLineGroupRet.
            InvoiceOrder invoiceOrderLineGroup = new InvoiceOrder();
            XmlDocument inputXMLDoc = new XmlDocument();
            // Holds the invoice reply first and is then reloaded with each item lookup's reply in
            // turn.
            XmlDocument outputXMLiaDoc = new XmlDocument();
            inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
            // The qbxml processing instruction selects version 16.0 for the invoice query; the
            // item lookups below use 13.0.
            inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"16.0\""));
            XmlElement qbXML = inputXMLDoc.CreateElement("QBXML");
            inputXMLDoc.AppendChild(qbXML);
            XmlElement qbXMLMsgsRq = inputXMLDoc.CreateElement("QBXMLMsgsRq");
            qbXML.AppendChild(qbXMLMsgsRq);
            // stopOnError makes QuickBooks halt the message set at the first failing request; this
            // message set holds only the one query.
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            XmlElement InvoiceQueryRq = inputXMLDoc.CreateElement("InvoiceQueryRq");
            qbXMLMsgsRq.AppendChild(InvoiceQueryRq);
            // The reply echoes requestID 0, but nothing below reads it back.
            InvoiceQueryRq.SetAttribute("requestID", "0");
            // The invoice is matched by RefNumber, so the text passed in is the invoice's
            // reference number, not its TxnID.
            XmlElement RefNumber = inputXMLDoc.CreateElement("RefNumber");
            RefNumber.InnerText = OrderNumber;
            InvoiceQueryRq.AppendChild(RefNumber);
            // Without IncludeLineItems set to true, the reply would hold only the invoice header,
            // with no InvoiceLineRet or InvoiceLineGroupRet elements for the walk below.
            XmlElement IncludeLineItems = inputXMLDoc.CreateElement("IncludeLineItems");
            IncludeLineItems.InnerText = "true";
            InvoiceQueryRq.AppendChild(IncludeLineItems);
            // Adds OwnerID 0 to the query. The walk below has no case for child elements other
            // than the ones it names, so anything extra this brings back is skipped.
            XmlElement IncludeLinkedTxns = inputXMLDoc.CreateElement("OwnerID");
            IncludeLinkedTxns.InnerText = "0";
            InvoiceQueryRq.AppendChild(IncludeLinkedTxns);
            //GET INVOICE DETAILS
            string inputXml = inputXMLDoc.OuterXml;
            // Declared outside the try so the finally block can end the session and close the
            // connection whichever step failed.
            RequestProcessor2 rp = null;
            string ticket = null;
            string response = null;
            string ticketInner = null;
            string responseInner = null;
            // Any COMException from opening, starting the session or processing is swallowed and
            // leaves response null. Other exception types are not caught here and leave the
            // method.
            try
            {
                rp = new RequestProcessor2();
                // The empty first argument is the application ID, and "Count Inventory" is the
                // application name the connection presents to QuickBooks.
                rp.OpenConnection("", "Count Inventory");
                // An empty file name asks for the company file QuickBooks already has open, and
                // qbFileOpenDoNotCare accepts it in whatever mode it is open.
                ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                response = rp.ProcessRequest(ticket, inputXml);
            }
            catch (COMException ex)
            {
            }
            finally
            {
                // rp is assigned before ticket, so a non-null ticket means rp is non-null here and
                // EndSession can be called on it.
                if (ticket != null)
                {
                    rp.EndSession(ticket);
                }
                // CloseConnection runs whenever the processor object was created, even when
                // OpenConnection or BeginSession threw.
                if (rp != null)
                {
                    rp.CloseConnection();
                }
            }
            try
            {
                // If the request failed, response is still null and LoadXml throws, so the outer
                // catch returns the still empty list.
                outputXMLiaDoc.LoadXml(response);
                // Only the first InvoiceRet is read; if several invoices share the RefNumber, the
                // rest are ignored.
                XmlNodeList InvoiceRetList = outputXMLiaDoc.GetElementsByTagName("InvoiceRet");

                string customerFullName = string.Empty;
                string txnID = string.Empty; string editSequence = string.Empty;
                // Counts groups across the whole invoice, starting at 0 so the first group gets 1.
                int groupNumber = 0;
                // Each plain line, and each group at its TxnLineID, takes the next position. Lines
                // inside a group reuse the group's value.
                int position = 0;
                if (InvoiceRetList.Count > 0 && InvoiceRetList != null)
                {
                    // Children are handled in document order. Lines copy the customer name, TxnID
                    // and EditSequence read so far, so those header elements must come earlier in
                    // the InvoiceRet than the lines.
                    foreach (XmlElement InvoiceQueryFilter in InvoiceRetList[0].ChildNodes)
                    {
                        switch (InvoiceQueryFilter.Name)
                        {
                            case "CustomerRef":
                                // The name is read by position as the second child of CustomerRef,
                                // which is FullName when ListID comes first. A reference with only
                                // one child makes this throw, ending the walk through the outer
                                // catch.
                                customerFullName = InvoiceQueryFilter.ChildNodes[1].InnerText;
                                break;
                            case "TxnID":
                                txnID = InvoiceQueryFilter.InnerText;
                                break;
                            case "EditSequence":
                                editSequence = InvoiceQueryFilter.InnerText;
                                break;
                            // A plain line outside any group becomes one row.
                            case "InvoiceLineRet":
                                //INVENTORY ITEM
                                InvoiceOrder = new InvoiceOrder();
                                InvoiceOrder.OrderNumber = OrderNumber;
                                InvoiceOrder.InvType = 0;
                                // Position advances once per plain line, so this row sorts after
                                // every earlier line or group.
                                position = position + 1;
                                InvoiceOrder.Position = position;
                                foreach (XmlElement Xmldocument in InvoiceQueryFilter.ChildNodes)
                                {
                                    // The item name is the second child of ItemRef, read the same
                                    // positional way as the customer name.
                                    if (Xmldocument.Name.Equals("ItemRef") && Xmldocument.ChildNodes[1].InnerText != null)
                                    {
                                        InvoiceOrder.ItemName = Xmldocument.ChildNodes[1].InnerText;

                                        // A lookup is made only for a non-empty item name; a line
                                        // without one gets no barcode.
                                        if (InvoiceOrder.ItemName != null && InvoiceOrder.ItemName != "")
                                        {
                                            XmlDocument inputXMLDocInner = new XmlDocument();
                                            inputXMLDocInner.AppendChild(inputXMLDocInner.CreateXmlDeclaration("1.0", null, null));
                                            inputXMLDocInner.AppendChild(inputXMLDocInner.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                            XmlElement qbXMLInner = inputXMLDocInner.CreateElement("QBXML");
                                            inputXMLDocInner.AppendChild(qbXMLInner);
                                            XmlElement qbXMLMsgsRqInner = inputXMLDocInner.CreateElement("QBXMLMsgsRq");
                                            qbXMLInner.AppendChild(qbXMLMsgsRqInner);
                                            qbXMLMsgsRqInner.SetAttribute("onError", "stopOnError");
                                            // Two requests share one message set: ItemQueryRq
                                            // fetches the item record by full name and
                                            // ItemSitesQueryRq asks about the same item. With
                                            // stopOnError, a failing item query also stops the
                                            // second request.
                                            XmlElement ItemQueryRqInner = inputXMLDocInner.CreateElement("ItemQueryRq");
                                            qbXMLMsgsRqInner.AppendChild(ItemQueryRqInner);
                                            // The reply echoes requestIDs 1 and 2, but the parse
                                            // below finds elements by tag name and never reads
                                            // these IDs.
                                            ItemQueryRqInner.SetAttribute("requestID", "1");
                                            XmlElement FullName = inputXMLDocInner.CreateElement("FullName");
                                            FullName.InnerText = InvoiceOrder.ItemName;
                                            ItemQueryRqInner.AppendChild(FullName);
                                            // The code below looks only for the three item-record
                                            // element names and has no step that reads an
                                            // item-sites element.
                                            XmlElement ItemSitesQueryRq = inputXMLDocInner.CreateElement("ItemSitesQueryRq");
                                            qbXMLMsgsRqInner.AppendChild(ItemSitesQueryRq);
                                            ItemSitesQueryRq.SetAttribute("requestID", "2");
                                            XmlElement ItemSiteFilter = inputXMLDocInner.CreateElement("ItemSiteFilter");
                                            ItemSitesQueryRq.AppendChild(ItemSiteFilter);
                                            XmlElement ItemFilter = inputXMLDocInner.CreateElement("ItemFilter");
                                            ItemSiteFilter.AppendChild(ItemFilter);
                                            XmlElement FullNameInner = inputXMLDocInner.CreateElement("FullName");
                                            FullNameInner.InnerText = InvoiceOrder.ItemName;
                                            ItemFilter.AppendChild(FullNameInner);
                                            string inputXmlInner = inputXMLDocInner.OuterXml;
                                            // Cleared so that a failed lookup leaves no reply
                                            // instead of the previous line's.
                                            responseInner = null;
                                            try
                                            {
                                                // Each lookup makes its own RequestProcessor2,
                                                // connection and session. An invoice with three
                                                // named item lines therefore opens four connections
                                                // in total, counting the invoice query.
                                                rp = new RequestProcessor2();
                                                rp.OpenConnection("", "Count Inventory");
                                                ticketInner = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                                                responseInner = rp.ProcessRequest(ticketInner, inputXmlInner);
                                            }
                                            catch (COMException ex)
                                            {
                                            }
                                            finally
                                            {
                                                if (ticketInner != null)
                                                {
                                                    rp.EndSession(ticketInner);
                                                    // The ticket is cleared after ending, so a later
                                                    // lookup whose BeginSession throws does not call
                                                    // EndSession again with this ticket.
                                                    ticketInner = null;
                                                }
                                                if (rp != null)
                                                {
                                                    // rp is reassigned for every lookup and closed here,
                                                    // so no connection stays open between lines.
                                                    rp.CloseConnection();
                                                }
                                            }
                                            // This reloads the same document the invoice came
                                            // from, so InvoiceRetList no longer reflects the
                                            // invoice afterwards. Only the element already taken
                                            // from it is still walked. A failed lookup loads an
                                            // empty reply, so the line gets no barcode.
                                            outputXMLiaDoc.LoadXml(responseInner ?? "<QBXML />");
                                            // GetElementsByTagName searches the whole reply. Item
                                            // kinds other than these three leave BarcodeValue
                                            // unset.
                                            XmlNodeList ItemInventoryRetList = outputXMLiaDoc.GetElementsByTagName("ItemInventoryRet");
                                            XmlNodeList ItemInventoryAssemblyRetList = outputXMLiaDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                                            XmlNodeList ItemNonInventoryRetList = outputXMLiaDoc.GetElementsByTagName("ItemNonInventoryRet");

                                            // Only the direct children of the first match are
                                            // scanned for BarCodeValue.
                                            if (ItemInventoryRetList != null && ItemInventoryRetList.Count > 0)
                                            {
                                                foreach (XmlElement ItemInventoryRetDocument in ItemInventoryRetList[0].ChildNodes)
                                                {
                                                    if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                    {
                                                        InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                    }
                                                }
                                            }
                                            // This list is checked after the inventory one, so if
                                            // both kinds came back the assembly's barcode would
                                            // replace it. The non-inventory check below can
                                            // replace either in turn.
                                            if (ItemInventoryAssemblyRetList != null && ItemInventoryAssemblyRetList.Count > 0)
                                            {
                                                foreach (XmlElement ItemInventoryRetDocument in ItemInventoryAssemblyRetList[0].ChildNodes)
                                                {
                                                    if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                    {
                                                        InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                    }
                                                }
                                            }
                                            if (ItemNonInventoryRetList != null && ItemNonInventoryRetList.Count > 0)
                                            {
                                                foreach (XmlElement ItemInventoryRetDocument in ItemNonInventoryRetList[0].ChildNodes)
                                                {
                                                    if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                    {
                                                        InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (Xmldocument.Name.Equals("InventorySiteRef"))
                                    {
                                        // Site is the second child of InventorySiteRef, read by
                                        // position.
                                        InvoiceOrder.Site = Xmldocument.ChildNodes[1].InnerText;
                                    }
                                    else if (Xmldocument.Name.Equals("InventorySiteLocationRef"))
                                    {
                                        // Bin takes the part after a single colon, or the whole
                                        // name when there is none: "Main:A-12" gives "A-12", and
                                        // "A-12" stays "A-12".
                                        string locationName = Xmldocument.ChildNodes[1].InnerText;
                                        if (locationName.Contains(":"))
                                        {
                                            string[] loc = locationName.Split(':');
                                            // A name with two or more colons, such as "X:Y:Z",
                                            // splits into three or more parts and leaves Bin
                                            // unset.
                                            if (loc.Length == 2)
                                            {
                                                InvoiceOrder.Bin = loc[1].ToString();
                                            }
                                        }
                                        else
                                        {
                                            InvoiceOrder.Bin = locationName.ToString();
                                        }
                                    }
                                    else if (Xmldocument.Name.Equals("Desc"))
                                    {
                                        InvoiceOrder.ItemDesc = Xmldocument.InnerText;
                                    }
                                    else if (Xmldocument.Name.Equals("Quantity"))
                                    {
                                        // Quantity is parsed with the invariant culture of qbXML
                                        // numbers and throws on text it cannot read. That
                                        // exception ends the whole loop through the outer catch.
                                        InvoiceOrder.Quantity = Convert.ToDouble(Xmldocument.InnerText, CultureInfo.InvariantCulture);
                                    }
                                    else if (Xmldocument.Name.Equals("TxnLineID"))
                                    {
                                        InvoiceOrder.TxnLineID = Xmldocument.InnerText;
                                        // A plain line's InvType stays 0, the same value set when
                                        // the row was created.
                                        InvoiceOrder.InvType = 0;
                                    }
                                    else if (Xmldocument.Name.Equals("SerialNumber"))
                                    {
                                        InvoiceOrder.SerialNumber = Xmldocument.InnerText;
                                    }
                                    else if (Xmldocument.Name.Equals("LotNumber"))
                                    {
                                        InvoiceOrder.LotNumber = Xmldocument.InnerText;
                                    }
                                }
                                // Header values are stamped after all children are read. A
                                // CustomerRef, TxnID or EditSequence that appears later in the
                                // InvoiceRet would leave these fields as empty strings.
                                CustomerFullName1 = customerFullName.ToString();
                                InvoiceOrder.CustomerFullName = CustomerFullName1;
                                InvoiceOrder.TxnID = txnID;
                                InvoiceOrder.EditSequence = editSequence;
                                // The row is added only once the whole line has been read, after
                                // any barcode lookup.
                                InvoiceOrderList1.Add(InvoiceOrder);
                                break;
                            // A group produces one row for the group itself plus one row per line
                            // inside it.
                            case "InvoiceLineGroupRet":
                                invoiceOrderLineGroup = new InvoiceOrder();
                                InvoiceOrder.OrderNumber = OrderNumber;
                                // The group's children are walked in order. Its position and
                                // number are assigned at its TxnLineID, so lines read after that
                                // element pick up those values.
                                foreach (XmlElement trnGroup in InvoiceQueryFilter.ChildNodes)
                                {
                                    switch (trnGroup.Name)
                                    {
                                        case "TxnLineID":
                                            invoiceOrderLineGroup.TxnLineID = trnGroup.InnerText;
                                            // Type "Group" is set only on group rows; lines inside
                                            // the group leave it unset.
                                            invoiceOrderLineGroup.Type = "Group";
                                            // groupNumber numbers the groups 1, 2, 3 in order. It
                                            // is kept apart from the plain lines' InvType 0, so a
                                            // group never gets 0.
                                            groupNumber = groupNumber + 1;
                                            invoiceOrderLineGroup.InvType = groupNumber;
                                            // The group takes one position slot, which all of its
                                            // lines then share.
                                            position = position + 1;
                                            invoiceOrderLineGroup.Position = position;
                                            break;
                                        case "ItemGroupRef":
                                            // The group's item name is read by position, like the
                                            // other references.
                                            invoiceOrderLineGroup.ItemName = trnGroup.ChildNodes[1].InnerText;
                                            break;
                                        case "Quantity":
                                            invoiceOrderLineGroup.Quantity = Convert.ToDouble(trnGroup.InnerText, CultureInfo.InvariantCulture);
                                            break;
                                        // The group row is added only when its TotalAmount element
                                        // is reached, with the header values known at that point.
                                        // A group without TotalAmount is never added. The row
                                        // lands in the list before or after the group's lines,
                                        // depending on where TotalAmount sits among them.
                                        case "TotalAmount":
                                            invoiceOrderLineGroup.TxnID = txnID;
                                            invoiceOrderLineGroup.CustomerFullName = customerFullName;
                                            invoiceOrderLineGroup.EditSequence = editSequence;
                                            invoiceOrderLineGroup.OrderNumber = OrderNumber;
                                            InvoiceOrderList1.Add(invoiceOrderLineGroup);
                                            break;
                                        // A line inside the group; unlike a plain line, it does
                                        // not advance position.
                                        case "InvoiceLineRet":
                                            //INVENTORY ITEM
                                            InvoiceOrder = new InvoiceOrder();
                                            InvoiceOrder.OrderNumber = OrderNumber;
                                            foreach (XmlElement Xmldocument in trnGroup.ChildNodes)
                                            {
                                                // The barcode lookup works as for plain lines, but
                                                // this row takes InvType and Position from the
                                                // enclosing group instead of its own counters.
                                                if (Xmldocument.Name.Equals("ItemRef") && Xmldocument.ChildNodes[1].InnerText != null)
                                                {
                                                    InvoiceOrder.ItemName = Xmldocument.ChildNodes[1].InnerText;
                                                    if (InvoiceOrder.ItemName != null && InvoiceOrder.ItemName != "")
                                                    {
                                                        XmlDocument inputXMLDocInner = new XmlDocument();
                                                        inputXMLDocInner.AppendChild(inputXMLDocInner.CreateXmlDeclaration("1.0", null, null));
                                                        inputXMLDocInner.AppendChild(inputXMLDocInner.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                                        XmlElement qbXMLInner = inputXMLDocInner.CreateElement("QBXML");
                                                        inputXMLDocInner.AppendChild(qbXMLInner);
                                                        XmlElement qbXMLMsgsRqInner = inputXMLDocInner.CreateElement("QBXMLMsgsRq");
                                                        qbXMLInner.AppendChild(qbXMLMsgsRqInner);
                                                        qbXMLMsgsRqInner.SetAttribute("onError", "stopOnError");
                                                        XmlElement ItemQueryRqInner = inputXMLDocInner.CreateElement("ItemQueryRq");
                                                        qbXMLMsgsRqInner.AppendChild(ItemQueryRqInner);
                                                        ItemQueryRqInner.SetAttribute("requestID", "1");
                                                        XmlElement FullName = inputXMLDocInner.CreateElement("FullName");
                                                        FullName.InnerText = InvoiceOrder.ItemName;
                                                        ItemQueryRqInner.AppendChild(FullName);
                                                        XmlElement ItemSitesQueryRq = inputXMLDocInner.CreateElement("ItemSitesQueryRq");
                                                        qbXMLMsgsRqInner.AppendChild(ItemSitesQueryRq);
                                                        ItemSitesQueryRq.SetAttribute("requestID", "2");
                                                        XmlElement ItemSiteFilter = inputXMLDocInner.CreateElement("ItemSiteFilter");
                                                        ItemSitesQueryRq.AppendChild(ItemSiteFilter);
                                                        XmlElement ItemFilter = inputXMLDocInner.CreateElement("ItemFilter");
                                                        ItemSiteFilter.AppendChild(ItemFilter);
                                                        XmlElement FullNameInner = inputXMLDocInner.CreateElement("FullName");
                                                        FullNameInner.InnerText = InvoiceOrder.ItemName;
                                                        ItemFilter.AppendChild(FullNameInner);
                                                        string inputXmlInner = inputXMLDocInner.OuterXml;
                                                        responseInner = null;
                                                        try
                                                        {
                                                            rp = new RequestProcessor2();
                                                            rp.OpenConnection("", "Count Inventory");
                                                            // This lookup runs in its own session like the one
                                                            // above, and the same ticket and reply resets
                                                            // apply.
                                                            ticketInner = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                                                            responseInner = rp.ProcessRequest(ticketInner, inputXmlInner);
                                                        }
                                                        catch (COMException ex)
                                                        {
                                                        }
                                                        finally
                                                        {
                                                            if (ticketInner != null)
                                                            {
                                                                rp.EndSession(ticketInner);
                                                                ticketInner = null;
                                                            }
                                                            if (rp != null)
                                                            {
                                                                rp.CloseConnection();
                                                            }
                                                        }
                                                        outputXMLiaDoc.LoadXml(responseInner ?? "<QBXML />");
                                                        XmlNodeList ItemInventoryRetList = outputXMLiaDoc.GetElementsByTagName("ItemInventoryRet");
                                                        XmlNodeList ItemInventoryAssemblyRetList = outputXMLiaDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                                                        XmlNodeList ItemNonInventoryRetList = outputXMLiaDoc.GetElementsByTagName("ItemNonInventoryRet");

                                                        // This runs the same three-kind scan as for plain
                                                        // lines, with the last kind found winning.
                                                        if (ItemInventoryRetList != null && ItemInventoryRetList.Count > 0)
                                                        {
                                                            foreach (XmlElement ItemInventoryRetDocument in ItemInventoryRetList[0].ChildNodes)
                                                            {
                                                                if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                                {
                                                                    InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                                }
                                                            }
                                                        }
                                                        if (ItemInventoryAssemblyRetList != null && ItemInventoryAssemblyRetList.Count > 0)
                                                        {
                                                            foreach (XmlElement ItemInventoryRetDocument in ItemInventoryAssemblyRetList[0].ChildNodes)
                                                            {
                                                                if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                                {
                                                                    InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                                }
                                                            }
                                                        }
                                                        if (ItemNonInventoryRetList != null && ItemNonInventoryRetList.Count > 0)
                                                        {
                                                            foreach (XmlElement ItemInventoryRetDocument in ItemNonInventoryRetList[0].ChildNodes)
                                                            {
                                                                if (ItemInventoryRetDocument.Name == "BarCodeValue" && ItemInventoryRetDocument.Name.Equals("BarCodeValue"))
                                                                {
                                                                    InvoiceOrder.BarcodeValue = ItemInventoryRetDocument.InnerText;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (Xmldocument.Name.Equals("InventorySiteRef"))
                                                {
                                                    InvoiceOrder.Site = Xmldocument.ChildNodes[1].InnerText;
                                                }
                                                else if (Xmldocument.Name.Equals("InventorySiteLocationRef"))
                                                {
                                                    // Bin is split the same way as for plain lines, so a
                                                    // location with more than one colon leaves it unset.
                                                    string locationName = Xmldocument.ChildNodes[1].InnerText;
                                                    if (locationName.Contains(":"))
                                                    {
                                                        string[] loc = locationName.Split(':');
                                                        if (loc.Length == 2)
                                                        {
                                                            InvoiceOrder.Bin = loc[1].ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        InvoiceOrder.Bin = locationName.ToString();
                                                    }
                                                }
                                                else if (Xmldocument.Name.Equals("Desc"))
                                                {
                                                    InvoiceOrder.ItemDesc = Xmldocument.InnerText;
                                                }
                                                else if (Xmldocument.Name.Equals("Quantity"))
                                                {
                                                    InvoiceOrder.Quantity = Convert.ToDouble(Xmldocument.InnerText, CultureInfo.InvariantCulture);
                                                }
                                                else if (Xmldocument.Name.Equals("TxnLineID"))
                                                {
                                                    InvoiceOrder.TxnLineID = Xmldocument.InnerText;
                                                    // The group's number and position are copied only
                                                    // when the line has a TxnLineID. For a first group
                                                    // at position 2, each of its lines gets InvType 1
                                                    // and Position 2.
                                                    InvoiceOrder.InvType = groupNumber;
                                                    InvoiceOrder.Position = position;
                                                }
                                                else if (Xmldocument.Name.Equals("SerialNumber"))
                                                {
                                                    InvoiceOrder.SerialNumber = Xmldocument.InnerText;
                                                }
                                                else if (Xmldocument.Name.Equals("LotNumber"))
                                                {
                                                    InvoiceOrder.LotNumber = Xmldocument.InnerText;
                                                }
                                            }
                                            // Header values are stamped the same way as for plain
                                            // lines, after all of the line's children are read.
                                            CustomerFullName1 = customerFullName.ToString();
                                            InvoiceOrder.CustomerFullName = CustomerFullName1;
                                            InvoiceOrder.TxnID = txnID;

                                            InvoiceOrder.EditSequence = editSequence;
                                            // Each line inside the group becomes its own row,
                                            // added after its barcode lookup.
                                            InvoiceOrderList1.Add(InvoiceOrder);
                                            break;
                                    }
                                }
                                // Leaves the group case; the group row is already in the list if
                                // its TotalAmount came before this point.
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while parsing returns the rows added so far, including those from
                // a null or unparsable reply, a reference with too few children, a bad quantity,
                // or a lookup failure that is not a COMException.
                return InvoiceOrderList1;
            }
            // Reached when the walk finishes normally. With no InvoiceRet in the reply, the list
            // is empty.
            return InvoiceOrderList1;
        }
    }
}
