/*
 * Builds qbXML requests by hand with XmlDocument, sends each one to QuickBooks through its own
 * RequestProcessor2 connection and session, and turns the reply into a short status string for the
 * caller. CreateInvoice makes two round trips. First a SalesOrderQueryRq reads the bill and ship
 * addresses of the order named by the first grid line. Then an InvoiceAddRq is built either from
 * those addresses and the grid lines or from links to the order's transaction lines. UpdateInvoice
 * writes "Verified" into an invoice line's custom field, whose name GetConfigSettings reads from
 * the assembly's .config file, and AddEditUpdateInvoice sends one InvoiceModRq for an edited
 * invoice; every request is opened as the application "Count Inventory" against the company file
 * already open. ResizeImage stands apart from the rest and shrinks image bytes into a 160 by 130
 * box, returning Base64.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using System.Xml;
using Hardcodet.Wpf.TaskbarNotification;

using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using System.Reflection;
using Nancy;
using System.Windows.Markup;
using System.Runtime.InteropServices;
using Interop.QBXMLRP2;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns "" for an empty list, "Invoice Created" when the add reply holds an InvoiceRet,
        /// and "Invoice Not Created" when it does not or when the reply cannot be read. FullName
        /// goes into CustomerRef. Only the exact, case-sensitive value "Yes" in Editable chooses
        /// the form with addresses and item lines; any other value, null included, sends lines
        /// linked to the sales order. An exception while building the add request, such as a null
        /// FullName or a non-numeric Rate, also ends in "".
        /// </summary>
        public string CreateInvoice(List<SalesOrder> clsGridSalesOrderLines, string FullName, string Editable)
        {
            if (clsGridSalesOrderLines.Count == 0)
                return "";
            // Holds only the addresses read from the query reply; any field the reply does not set
            // stays null and, in the editable form, is written as an empty element.
            SalesOrder salesOrder = new SalesOrder();
            XmlDocument doc_ = new XmlDocument();
            XmlDocument requestXmlDoc_ = new XmlDocument();
            // qbXML expects the XML declaration and then the qbxml processing instruction before
            // the root element, so these two nodes go in first and the serialized request begins
            // <?xml version="1.0"?><?qbxml version="13.0"?><QBXML>.
            doc_.AppendChild(doc_.CreateXmlDeclaration("1.0", null, null));
            doc_.AppendChild(doc_.CreateProcessingInstruction("qbxml", "version=\"13.0\""));  // version information

            XmlElement outer_ = doc_.CreateElement("QBXML"); // outer main node                
            doc_.AppendChild(outer_);

            XmlElement Ledger_ = doc_.CreateElement("QBXMLMsgsRq");  // inner main node
            outer_.AppendChild(Ledger_);
            // With stopOnError QuickBooks stops processing the message set at the first request
            // that fails; this set holds just the one query.
            Ledger_.SetAttribute("onError", "stopOnError");

            // The query selects the order by its reference number, and OwnerID 0 asks QuickBooks
            // to include the order's public custom fields in the reply.
            XmlElement custaddRq_ = doc_.CreateElement("SalesOrderQueryRq");
            Ledger_.AppendChild(custaddRq_);
            // QuickBooks echoes requestID on the matching response element, which ties a reply to
            // its request.
            custaddRq_.SetAttribute("requestID", "0");

            XmlElement query_ = doc_.CreateElement("RefNumber");
            // The order number is taken from the first line only, and every line is assumed to
            // belong to that order.
            query_.InnerText = clsGridSalesOrderLines[0].SalesOrderNumber.ToString();
            custaddRq_.AppendChild(query_);

            XmlElement query1_ = doc_.CreateElement("OwnerID");
            query1_.InnerText = "0";
            custaddRq_.AppendChild(query1_);

            //below result is the final xml
            string sendxml_ = doc_.OuterXml;

            //below code is used to send the query to process and get the response
            RequestProcessor2 rp_ = null;
            string ticket_ = null;
            string response_ = null;
            try
            {
                // An empty application ID with the name "Count Inventory" opens the connection,
                // and an empty file path in BeginSession uses the company file already open in
                // QuickBooks; qbFileOpenDoNotCare accepts it in single-user or multi-user mode.
                // ProcessRequest returns the whole reply as one XML string.
                rp_ = new RequestProcessor2();
                rp_.OpenConnection("", "Count Inventory");
                ticket_ = rp_.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                response_ = rp_.ProcessRequest(ticket_, sendxml_);  // This is the final response which we can load into XML Doc.                   

            }
            catch (Exception)
            {
                // An editable invoice needs the order's addresses, so it is not sent without them.
                if (Editable == "Yes")
                    return "Invoice Not Created";
            }
            finally
            {
                // EndSession runs only when BeginSession handed out a ticket, and before
                // CloseConnection, since the session belongs to the connection. If OpenConnection
                // itself failed, rp_ exists but ticket_ is null, so only the connection is closed.
                if (ticket_ != null)
                    rp_.EndSession(ticket_);
                if (rp_ != null)
                    rp_.CloseConnection();
            }

            try
            {
                //Below Code is used to Load data & compare attributes
                XmlDocument doc = new XmlDocument();
                // If the query failed, response_ is still null and LoadXml throws. That is
                // swallowed below, so every address field stays null; only an invoice that links
                // to the order lines is still sent then.
                doc.LoadXml(response_);

                // GetElementsByTagName searches the whole reply and only the first SalesOrderRet
                // is read, so a reference number shared by several orders yields the addresses of
                // the first one returned.
                XmlNodeList custRetNodeList = doc.GetElementsByTagName("SalesOrderRet");
                string respons = string.Empty;
                if (custRetNodeList != null && custRetNodeList.Count > 0)
                {
                    foreach (XmlElement custElement in custRetNodeList[0].ChildNodes)
                    {
                        // Only the BillAddress and ShipAddress children are read; the bill address
                        // fills the B-prefixed fields and the ship address the unprefixed ones,
                        // and any address part not named in the inner switch is ignored.
                        switch (custElement.Name)
                        {
                            case "BillAddress":
                                foreach (XmlNode line in custElement.ChildNodes)
                                {
                                    switch (line.Name)
                                    {
                                        case "Addr1":
                                            salesOrder.BAddr1 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr2":
                                            salesOrder.BAddr2 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr3":
                                            salesOrder.BAddr3 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr4":
                                            salesOrder.BAddr4 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr5":
                                            salesOrder.BAddr5 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "City":
                                            salesOrder.BCity = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "State":
                                            salesOrder.BState = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "PostalCode":
                                            salesOrder.BPostalCode = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Country":
                                            salesOrder.BCountry = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                    }
                                }
                                break;
                            case "ShipAddress":
                                foreach (XmlElement line in custElement.ChildNodes)
                                {
                                    switch (line.Name)
                                    {
                                        case "Addr1":
                                            salesOrder.Addr1 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr2":
                                            salesOrder.Addr2 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr3":
                                            salesOrder.Addr3 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr4":
                                            salesOrder.Addr4 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Addr5":
                                            salesOrder.Addr5 = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "City":
                                            salesOrder.City = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "State":
                                            salesOrder.State = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "PostalCode":
                                            salesOrder.PostalCode = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;
                                        case "Country":
                                            salesOrder.Country = line.InnerText != null ? line.InnerText.ToString() : "";
                                            break;

                                    }
                                }
                                break;
                        }

                    }
                }
            }
            catch (Exception ex) { }
            // Second round trip: builds and sends the InvoiceAddRq. An exception outside the inner
            // handlers falls into the empty catch at the end, and the method then returns "".
            try
            {
                if (clsGridSalesOrderLines.Count > 0)
                {
                    List<SalesOrder> getClassLists = new List<SalesOrder>();

                    XmlDocument doc_1 = new XmlDocument();
                    doc_1.AppendChild(doc_1.CreateXmlDeclaration("1.0", null, null));
                    doc_1.AppendChild(doc_1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));  // version information

                    XmlElement outer_1 = doc_1.CreateElement("QBXML"); // outer main node                
                    doc_1.AppendChild(outer_1);

                    XmlElement Ledger_1 = doc_1.CreateElement("QBXMLMsgsRq");  // inner main node
                    outer_1.AppendChild(Ledger_1);
                    Ledger_1.SetAttribute("onError", "stopOnError");

                    XmlElement custaddRq_1 = doc_1.CreateElement("InvoiceAddRq");
                    Ledger_1.AppendChild(custaddRq_1);

                    XmlElement custadd_1 = doc_1.CreateElement("InvoiceAdd");
                    custaddRq_1.AppendChild(custadd_1);

                    // The customer is named by full name only, so FullName must match a customer
                    // in the company file, or QuickBooks rejects the add and "Invoice Not Created"
                    // comes back.
                    XmlElement CustomerRef_1 = doc_1.CreateElement("CustomerRef");
                    custadd_1.AppendChild(CustomerRef_1);

                    XmlElement mandatory2_1 = doc_1.CreateElement("FullName");
                    mandatory2_1.InnerText = FullName.ToString();
                    CustomerRef_1.AppendChild(mandatory2_1);

                    // Only the exact string "Yes" takes this branch; "yes", "YES" and null all go
                    // to the linked form below.
                    if (!string.IsNullOrEmpty(Editable) && Editable == "Yes")
                    {
                        // qbXML checks element order, so BillAddress, then ShipAddress, then the
                        // InvoiceLineAdd elements must follow CustomerRef in this sequence. All
                        // nine address parts are written even when empty, so a part missing from
                        // the reply, or every part when no SalesOrderRet came back, goes out as an
                        // empty element.
                        XmlElement BillAddressBlock_1 = doc_1.CreateElement("BillAddress");
                        custadd_1.AppendChild(BillAddressBlock_1);

                        XmlElement custaddr1_1 = doc_1.CreateElement("Addr1");
                        custaddr1_1.InnerText = salesOrder.BAddr1 != null ? salesOrder.BAddr1.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr1_1);

                        XmlElement custaddr2_1 = doc_1.CreateElement("Addr2");
                        custaddr2_1.InnerText = salesOrder.BAddr2 != null ? salesOrder.BAddr2.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr2_1);

                        XmlElement custaddr3_1 = doc_1.CreateElement("Addr3");
                        custaddr3_1.InnerText = salesOrder.BAddr3 != null ? salesOrder.BAddr3.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr3_1);

                        XmlElement custaddr4_1 = doc_1.CreateElement("Addr4");
                        custaddr4_1.InnerText = salesOrder.BAddr4 != null ? salesOrder.BAddr4.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr4_1);

                        XmlElement custaddr5_1 = doc_1.CreateElement("Addr5");
                        custaddr5_1.InnerText = salesOrder.BAddr5 != null ? salesOrder.BAddr5.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr5_1);

                        XmlElement custaddr6_1 = doc_1.CreateElement("City");
                        custaddr6_1.InnerText = salesOrder.BCity != null ? salesOrder.BCity.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr6_1);

                        XmlElement custaddr7_1 = doc_1.CreateElement("State");
                        custaddr7_1.InnerText = salesOrder.BState != null ? salesOrder.BState.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr7_1);

                        XmlElement custaddr8_1 = doc_1.CreateElement("PostalCode");
                        custaddr8_1.InnerText = salesOrder.BPostalCode != null ? salesOrder.BPostalCode.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr8_1);

                        XmlElement custaddr9_1 = doc_1.CreateElement("Country");
                        custaddr9_1.InnerText = salesOrder.BCountry != null ? salesOrder.BCountry.ToString() : "";
                        BillAddressBlock_1.AppendChild(custaddr9_1);

                        XmlElement ShipAddressBlock_1 = doc_1.CreateElement("ShipAddress");
                        custadd_1.AppendChild(ShipAddressBlock_1);

                        XmlElement custshipaddr1_1 = doc_1.CreateElement("Addr1");
                        custshipaddr1_1.InnerText = salesOrder.Addr1 != null ? salesOrder.Addr1.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr1_1);

                        XmlElement custshipaddr2_1 = doc_1.CreateElement("Addr2");
                        custshipaddr2_1.InnerText = salesOrder.Addr2 != null ? salesOrder.Addr2.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr2_1);

                        XmlElement custshipaddr3_1 = doc_1.CreateElement("Addr3");
                        custshipaddr3_1.InnerText = salesOrder.Addr3 != null ? salesOrder.Addr3.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr3_1);

                        XmlElement custshipaddr4_1 = doc_1.CreateElement("Addr4");
                        custshipaddr4_1.InnerText = salesOrder.Addr4 != null ? salesOrder.Addr4.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr4_1);

                        XmlElement custshipaddr5_1 = doc_1.CreateElement("Addr5");
                        custshipaddr5_1.InnerText = salesOrder.Addr5 != null ? salesOrder.Addr5.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr5_1);

                        XmlElement custshipaddr6_1 = doc_1.CreateElement("City");
                        custshipaddr6_1.InnerText = salesOrder.City != null ? salesOrder.City.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr6_1);

                        XmlElement custshipaddr7_1 = doc_1.CreateElement("State");
                        custshipaddr7_1.InnerText = salesOrder.State != null ? salesOrder.State.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr7_1);

                        XmlElement custshipaddr8_1 = doc_1.CreateElement("PostalCode");
                        custshipaddr8_1.InnerText = salesOrder.PostalCode != null ? salesOrder.PostalCode.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr8_1);

                        XmlElement custshipaddr9_1 = doc_1.CreateElement("Country");
                        custshipaddr9_1.InnerText = salesOrder.Country != null ? salesOrder.Country.ToString() : "";
                        ShipAddressBlock_1.AppendChild(custshipaddr9_1);

                        // Each grid line becomes one InvoiceLineAdd carrying item full name,
                        // description, quantity, rate, amount, site and bin; a null item name or
                        // description is sent as an empty element.
                        foreach (SalesOrder saleOrder in clsGridSalesOrderLines)
                        {
                            XmlElement salesOrderLineAdd_1 = doc_1.CreateElement("InvoiceLineAdd");
                            custadd_1.AppendChild(salesOrderLineAdd_1);

                            XmlElement itemRef = doc_1.CreateElement("ItemRef");
                            salesOrderLineAdd_1.AppendChild(itemRef);

                            XmlElement desc = doc_1.CreateElement("FullName");
                            desc.InnerText = saleOrder.ItemfullName != null ? saleOrder.ItemfullName.ToString() : "";
                            itemRef.AppendChild(desc);

                            XmlElement memo = doc_1.CreateElement("Desc");
                            memo.InnerText = saleOrder.ItemDesc != null ? saleOrder.ItemDesc.ToString() : "";
                            salesOrderLineAdd_1.AppendChild(memo);

                            string Quantity = saleOrder.ShipQty.ToString(CultureInfo.InvariantCulture);
                            // A null Rate is sent as zero. A non-numeric Rate throws
                            // FormatException, which is caught by the outer handler, so the method
                            // returns "". Decimal keeps its scale, so "2.50" stays "2.50", and
                            // only a bare zero comes back as "0". Quantity, rate and amount are
                            // read and written with the invariant culture of qbXML numbers.
                            string price = Convert.ToDecimal(saleOrder.Rate != null ? saleOrder.Rate : "0", CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                            if (price == "0")
                            {
                                price = "0.00";
                            }
                            XmlElement Quantity1 = doc_1.CreateElement("Quantity");
                            Quantity1.InnerText = Quantity;
                            salesOrderLineAdd_1.AppendChild(Quantity1);


                            XmlElement Rate1 = doc_1.CreateElement("Rate");
                            Rate1.InnerText = price;
                            salesOrderLineAdd_1.AppendChild(Rate1);


                            // Amount is quantity times rate, worked in decimal so the scales add:
                            // quantity 3 and rate 2.50 give "7.50", quantity 1.5 and rate 2.50
                            // give "3.750", and quantity 0 with rate 5 gives "0", which the next
                            // step turns into "0.00".
                            string amount = (Convert.ToDecimal(Quantity, CultureInfo.InvariantCulture) * Convert.ToDecimal(price, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
                            if (amount == "0")
                            {
                                amount = "0.00";
                            }
                            XmlElement Amount1 = doc_1.CreateElement("Amount");
                            Amount1.InnerText = amount;
                            salesOrderLineAdd_1.AppendChild(Amount1);

                            // The site comes from SiteName and the bin location from SiteName and
                            // BinName joined by a colon, so site "Main" and bin "A1" give
                            // "Main:A1"; a null BinName still sends "Main:".
                            XmlElement LocationRef = doc_1.CreateElement("InventorySiteRef");
                            salesOrderLineAdd_1.AppendChild(LocationRef);

                            XmlElement listName = doc_1.CreateElement("FullName");
                            listName.InnerText = saleOrder.SiteName;
                            LocationRef.AppendChild(listName);

                            XmlElement FromBinRef = doc_1.CreateElement("InventorySiteLocationRef");
                            salesOrderLineAdd_1.AppendChild(FromBinRef);
                            XmlElement ClassName = doc_1.CreateElement("FullName");
                            ClassName.InnerText = saleOrder.SiteName + ":" + saleOrder.BinName;
                            FromBinRef.AppendChild(ClassName);
                        }
                    }
                    else
                    {
                        // Linked form: each line carries only LinkToTxn with the order's TxnID and
                        // TxnLineID and no item, quantity or rate, so QuickBooks fills the invoice
                        // line from the linked sales order line and the addresses read above are
                        // not used.
                        foreach (SalesOrder saleOrder in clsGridSalesOrderLines)
                        {
                            XmlElement salesOrderLineAdd_1 = doc_1.CreateElement("InvoiceLineAdd");
                            custadd_1.AppendChild(salesOrderLineAdd_1);

                            XmlElement itemRef = doc_1.CreateElement("LinkToTxn");
                            salesOrderLineAdd_1.AppendChild(itemRef);


                            XmlElement desc = doc_1.CreateElement("TxnID");
                            desc.InnerText = saleOrder.TxnID;
                            itemRef.AppendChild(desc);

                            XmlElement memo = doc_1.CreateElement("TxnLineID");
                            memo.InnerText = saleOrder.TxnLineID;
                            itemRef.AppendChild(memo);
                        }
                    }

                    //below result is the final xml
                    string sendxml_1 = doc_1.OuterXml;

                    //below code is used to send the query to process and get the response
                    RequestProcessor2 rp_1 = null;
                    string ticket_1 = null;
                    string response_1 = null;
                    try
                    {
                        rp_1 = new RequestProcessor2();
                        rp_1.OpenConnection("", "Count Inventory");
                        ticket_1 = rp_1.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        response_1 = rp_1.ProcessRequest(ticket_1, sendxml_1);  // This is the final response which we can load into XML Doc.

                    }
                    catch (COMException ex)
                    {
                        // Only COMException is caught here; other exceptions reach the outer
                        // handler and the method returns "". After this box is closed response_1
                        // is still null, so the load below throws and the method returns "Invoice
                        // Not Created".
                        MessageBox.Show("COM Error Description = " + ex.Message, "COM error");
                    }
                    finally
                    {
                        if (ticket_1 != null)
                            rp_1.EndSession(ticket_1);
                        if (rp_1 != null)
                            rp_1.CloseConnection();
                    }

                    try
                    {
                        //Below Code is used to Load data & compare attributes
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(response_1);

                        XmlNodeList custRetNodeList = doc.GetElementsByTagName("InvoiceRet");
                        // Success is judged only by an InvoiceRet somewhere in the reply; the
                        // status of InvoiceAddRs is not read, so an error reply and an unreadable
                        // reply both give "Invoice Not Created".
                        if (custRetNodeList.Count > 0 && custRetNodeList != null)
                        {
                            return "Invoice Created";
                        }
                        else
                        {
                            return "Invoice Not Created";
                        }

                    }
                    catch (Exception ex)
                    {
                        return "Invoice Not Created";
                    }
                }
            }
            catch (Exception ex) { }
            // Reached only when an exception was swallowed above, for example from a null FullName
            // or a non-numeric Rate, so the caller sees the same "" as for an empty list.
            return "";
        }
        /// <summary>
        /// Marks one invoice line by setting its custom field to "Verified". Returns "Custom Field
        /// not selected" when the setting CustomFieldPickVerifyValue is missing or empty, "Updated"
        /// when the reply holds a DataExtRet or ItemInventoryRet, and one of two failure strings
        /// otherwise; exceptions reach the caller.
        /// </summary>
        public string UpdateInvoice(InvoiceOrder invoiceOrder)
        {
            try
            {
                // GetConfigSettings returns "" both for a missing key and for an unreadable config
                // file, so either case stops here before QuickBooks is contacted.
                var customFieldName = GetConfigSettings("CustomFieldPickVerifyValue");
                if (customFieldName == "")
                {
                    return "Custom Field not selected";
                }
                XmlDocument doc_1 = new XmlDocument();

                doc_1.AppendChild(doc_1.CreateXmlDeclaration("1.0", null, null));
                doc_1.AppendChild(doc_1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));  // version information
                XmlElement outer_1 = doc_1.CreateElement("QBXML"); // outer main node                
                doc_1.AppendChild(outer_1);
                XmlElement Ledger_1 = doc_1.CreateElement("QBXMLMsgsRq");  // inner main node
                outer_1.AppendChild(Ledger_1);
                Ledger_1.SetAttribute("onError", "stopOnError");

                // DataExtMod sets a custom field value, with its children in this order: OwnerID 0
                // for a public field, the field name, TxnDataExtType Invoice, then the invoice's
                // TxnID and the line's TxnLineID, so the value lands on that one invoice line.
                XmlElement dataExtModRq = doc_1.CreateElement("DataExtModRq");
                Ledger_1.AppendChild(dataExtModRq);

                XmlElement custadd_1 = doc_1.CreateElement("DataExtMod");
                dataExtModRq.AppendChild(custadd_1);

                var ownerId = doc_1.CreateElement("OwnerID");
                ownerId.InnerText = "0";
                custadd_1.AppendChild(ownerId);

                var dataExtName = doc_1.CreateElement("DataExtName");
                dataExtName.InnerText = customFieldName;
                custadd_1.AppendChild(dataExtName);

                var txnDataExtType = doc_1.CreateElement("TxnDataExtType");
                txnDataExtType.InnerText = "Invoice";
                custadd_1.AppendChild(txnDataExtType);

                // TxnID and TxnLineID go through ToString, so a null value throws
                // NullReferenceException, which the outer handler passes on to the caller.
                var txnID = doc_1.CreateElement("TxnID");
                txnID.InnerText = invoiceOrder.TxnID.ToString();
                custadd_1.AppendChild(txnID);

                var txnLineID = doc_1.CreateElement("TxnLineID");
                txnLineID.InnerText = invoiceOrder.TxnLineID.ToString();
                custadd_1.AppendChild(txnLineID);

                var dataExtValue = doc_1.CreateElement("DataExtValue");
                dataExtValue.InnerText = "Verified";
                custadd_1.AppendChild(dataExtValue);

                string sendxml_1 = doc_1.OuterXml;
                RequestProcessor2 rp_1 = null;
                string ticket_1 = null;
                string response_1 = null;

                try
                {
                    rp_1 = new RequestProcessor2();
                    rp_1.OpenConnection("", "Count Inventory");
                    ticket_1 = rp_1.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                    response_1 = rp_1.ProcessRequest(ticket_1, sendxml_1);
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (ticket_1 != null)
                        rp_1.EndSession(ticket_1);
                    if (rp_1 != null)
                        rp_1.CloseConnection();
                }
                try
                {
                    //Below Code is used to Load data & compare attributes
                    XmlDocument doc = new XmlDocument();
                    // If the send failed, response_1 is null and LoadXml throws; the handler below
                    // rethrows it, so the caller gets that exception rather than the COM error.
                    doc.LoadXml(response_1);

                    XmlNodeList custRetNodeList = doc.GetElementsByTagName("ItemInventoryRet");
                    XmlNodeList custRetNodeList1 = doc.GetElementsByTagName("DataExtRet");
                    // Any DataExtRet or ItemInventoryRet in the reply counts as success; the
                    // status code of DataExtModRs is not consulted for it.
                    if ((custRetNodeList.Count > 0 && custRetNodeList != null) || (custRetNodeList1.Count > 0 && custRetNodeList1 != null))
                    {
                        return "Updated";
                    }
                    else
                    {
                        string QBstatus = string.Empty;
                        var attributes = doc.GetElementsByTagName("DataExtModRs");
                        // QBstatus keeps the statusMessage of the last DataExtModRs, and becomes
                        // null when that element has no such attribute.
                        foreach (XmlNode xmlNode in attributes) { QBstatus = xmlNode?.Attributes?["statusMessage"]?.Value; }
                        // The comparison is exact and case-sensitive, so only this one message
                        // maps to "Update Failed Response from QuickBooks"; any other text, or
                        // null, gives "Update Failed".
                        if (QBstatus == "There was an error adding, modifying or deleting Color because it is already in use.  QuickBooks error message: The transaction could not be locked.  It is in use by another user.")
                        {
                            return "Update Failed Response from QuickBooks";
                        }
                        else
                        {
                            return "Update Failed";
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Applies the mobile app's edit of an invoice to the company file as one InvoiceModRq:
        /// TxnID and EditSequence come from the first line, and each line becomes one line mod,
        /// an existing line by its TxnLineID and a new one as "-1", inside its group's mod when it
        /// has one. Returns "Updated", or the status message of the reply.
        /// </summary>
        public string AddEditUpdateInvoice(List<InvoiceOrder> invoiceOrders, string customerFullName)
        {
            // invoiceOrders must hold at least one line: an empty list throws
            // ArgumentOutOfRangeException at the TxnID read below, before anything is sent, and
            // nothing here catches it.
            XmlDocument doc_1 = new XmlDocument();
            doc_1.AppendChild(doc_1.CreateXmlDeclaration("1.0", null, null));
            doc_1.AppendChild(doc_1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
            XmlElement outer_1 = doc_1.CreateElement("QBXML");
            doc_1.AppendChild(outer_1);
            XmlElement Ledger_1 = doc_1.CreateElement("QBXMLMsgsRq");
            outer_1.AppendChild(Ledger_1);
            Ledger_1.SetAttribute("onError", "stopOnError");

            XmlElement invoiceModRq = doc_1.CreateElement("InvoiceModRq");
            Ledger_1.AppendChild(invoiceModRq);
            XmlElement invoiceMod = doc_1.CreateElement("InvoiceMod");
            invoiceModRq.AppendChild(invoiceMod);

            XmlElement txnID = doc_1.CreateElement("TxnID");
            txnID.InnerText = invoiceOrders[0].TxnID;
            invoiceMod.AppendChild(txnID);
            // QuickBooks compares EditSequence with the invoice's current value and rejects the
            // mod when they differ, for example when the invoice changed after it was read; the
            // rejection's status message is then returned.
            XmlElement editSequence = doc_1.CreateElement("EditSequence");
            editSequence.InnerText = invoiceOrders[0].EditSequence;
            invoiceMod.AppendChild(editSequence);
            // Without a customer name no CustomerRef is sent, and the invoice keeps its current
            // customer.
            if (!string.IsNullOrEmpty(customerFullName))
            {
                XmlElement customerRef = doc_1.CreateElement("CustomerRef");
                invoiceMod.AppendChild(customerRef);
                XmlElement customerName = doc_1.CreateElement("FullName");
                customerName.InnerText = customerFullName;
                customerRef.AppendChild(customerName);
            }

            // A group comes back as its header row (Type "Group") and its lines, which carry the
            // header's InvType; plain lines carry InvType 0. Each group is sent as one
            // InvoiceLineGroupMod holding its lines.
            foreach (InvoiceOrder invoiceOrder in invoiceOrders)
            {
                // Worked case: rows Group (InvType 2), line (InvType 2), line (InvType 2), line
                // (InvType 0) produce one InvoiceLineGroupMod holding two InvoiceLineMods,
                // followed by one top-level InvoiceLineMod. A line with a nonzero InvType and no
                // Group row of that InvType is not sent.
                if (invoiceOrder.Type == "Group")
                {
                    XmlElement invoiceLineGroupMod = doc_1.CreateElement("InvoiceLineGroupMod");
                    invoiceMod.AppendChild(invoiceLineGroupMod);
                    XmlElement groupLineID = doc_1.CreateElement("TxnLineID");
                    groupLineID.InnerText = invoiceOrder.TxnLineID;
                    invoiceLineGroupMod.AppendChild(groupLineID);
                    // Lines are picked from the whole list, not only the rows after the header, so
                    // a group's lines may sit anywhere in invoiceOrders.
                    foreach (InvoiceOrder groupLine in invoiceOrders.Where(l => l.Type != "Group" && l.InvType == invoiceOrder.InvType))
                    {
                        AddInvoiceLineMod(invoiceLineGroupMod, groupLine);
                    }
                }
                else if (invoiceOrder.InvType == 0)
                {
                    AddInvoiceLineMod(invoiceMod, invoiceOrder);
                }
            }

            // A local function declared after its callers, which C# allows; it appends to doc_1,
            // the same document the request is serialized from.
            void AddInvoiceLineMod(XmlElement parent, InvoiceOrder invoiceOrder)
            {
                XmlElement invoiceLineMod = doc_1.CreateElement("InvoiceLineMod");
                parent.AppendChild(invoiceLineMod);

                XmlElement txnLineID = doc_1.CreateElement("TxnLineID");
                // A TxnLineID of "-1" tells QuickBooks to add the line as new; null and empty both
                // map to it.
                txnLineID.InnerText = string.IsNullOrEmpty(invoiceOrder.TxnLineID) ? "-1" : invoiceOrder.TxnLineID;
                invoiceLineMod.AppendChild(txnLineID);

                XmlElement itemRef = doc_1.CreateElement("ItemRef");
                invoiceLineMod.AppendChild(itemRef);
                XmlElement itemName = doc_1.CreateElement("FullName");
                itemName.InnerText = invoiceOrder.ItemName;
                itemRef.AppendChild(itemName);

                XmlElement quantity = doc_1.CreateElement("Quantity");
                // The invariant culture keeps a dot as decimal separator, so 2.5 is sent as "2.5"
                // whatever the machine's regional settings.
                quantity.InnerText = invoiceOrder.Quantity.ToString(CultureInfo.InvariantCulture);
                invoiceLineMod.AppendChild(quantity);

                // Site and bin are optional: with no site neither reference is sent, and a bin
                // without a site is dropped.
                if (!string.IsNullOrEmpty(invoiceOrder.Site))
                {
                    XmlElement siteRef = doc_1.CreateElement("InventorySiteRef");
                    invoiceLineMod.AppendChild(siteRef);
                    XmlElement siteName = doc_1.CreateElement("FullName");
                    siteName.InnerText = invoiceOrder.Site;
                    siteRef.AppendChild(siteName);
                    if (!string.IsNullOrEmpty(invoiceOrder.Bin))
                    {
                        // The location full name is the site and bin joined by a colon.
                        XmlElement binRef = doc_1.CreateElement("InventorySiteLocationRef");
                        invoiceLineMod.AppendChild(binRef);
                        XmlElement binName = doc_1.CreateElement("FullName");
                        binName.InnerText = invoiceOrder.Site + ":" + invoiceOrder.Bin;
                        binRef.AppendChild(binName);
                    }
                }
                // A serial number takes precedence; the lot number is sent only when no serial
                // number is set, so a line never carries both.
                if (!string.IsNullOrEmpty(invoiceOrder.SerialNumber))
                {
                    XmlElement serialNumber = doc_1.CreateElement("SerialNumber");
                    serialNumber.InnerText = invoiceOrder.SerialNumber;
                    invoiceLineMod.AppendChild(serialNumber);
                }
                else if (!string.IsNullOrEmpty(invoiceOrder.LotNumber))
                {
                    XmlElement lotNumber = doc_1.CreateElement("LotNumber");
                    lotNumber.InnerText = invoiceOrder.LotNumber;
                    invoiceLineMod.AppendChild(lotNumber);
                }
            }

            string sendxml_1 = doc_1.OuterXml;
            RequestProcessor2 rp_1 = null;
            string ticket_1 = null;
            string response_1 = null;
            try
            {
                rp_1 = new RequestProcessor2();
                rp_1.OpenConnection("", "Count Inventory");
                ticket_1 = rp_1.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                response_1 = rp_1.ProcessRequest(ticket_1, sendxml_1);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (ticket_1 != null)
                    rp_1.EndSession(ticket_1);
                if (rp_1 != null)
                    rp_1.CloseConnection();
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // A failed send leaves response_1 null, so LoadXml throws and the handler returns
                // "Update Failed"; an unreadable reply ends the same way.
                doc.LoadXml(response_1);
                if (doc.GetElementsByTagName("InvoiceRet").Count > 0)
                {
                    return "Updated";
                }
                string QBstatus = string.Empty;
                // Returns the statusMessage of the last InvoiceModRs as it stands: "" when the
                // reply has no InvoiceModRs, and null when that element lacks the attribute.
                foreach (XmlNode xmlNode in doc.GetElementsByTagName("InvoiceModRs")) { QBstatus = xmlNode?.Attributes?["statusMessage"]?.Value; }
                return QBstatus;
            }
            catch (Exception ex)
            {
                return "Update Failed";
            }
        }
        /// <summary>
        /// Scales the image by one factor so it fits inside 160 by 130 pixels while keeping its
        /// aspect ratio, and returns the new image's bytes as Base64. Any failure, such as null
        /// data or bytes that are not an image, returns "".
        /// </summary>
        private string ResizeImage(byte[] data)
        {
            try
            {
                // Image.FromStream needs its stream to stay open for the image's lifetime, so the
                // image is used and disposed inside this using block.
                using (var inStream = new MemoryStream(data))
                {
                    System.Drawing.Image actualImage = System.Drawing.Image.FromStream(inStream);
                    // The smaller ratio wins, and images smaller than the box are enlarged too:
                    // 800 by 600 gives ratios 0.2 and about 0.217, so 0.2 and a 160 by 120 result,
                    // while 80 by 65 gives 2 and 2 and becomes 160 by 130.
                    double ratioX = (double)160 / (double)actualImage.Width;
                    double ratioY = (double)130 / (double)actualImage.Height;
                    double ratio = Math.Min(ratioX, ratioY);
                    // The int casts truncate, and a very thin image can reach zero: 1000 by 1
                    // scales by 0.16 to 160 by 0, the Bitmap constructor then throws, and the
                    // method returns "".
                    var newWidth = (int)(actualImage.Width * ratio);
                    var newHeight = (int)(actualImage.Height * ratio);
                    System.Drawing.Bitmap newImage = new System.Drawing.Bitmap(newWidth, newHeight);
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(newImage))
                        graphics.DrawImage(actualImage, 0, 0, newWidth, newHeight);
                    // The converter encodes this copy of the drawn bitmap into a byte array, which
                    // replaces data before it is turned into Base64.
                    System.Drawing.Bitmap resizedBitmap = new System.Drawing.Bitmap(newImage);

                    System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                    data = (byte[])converter.ConvertTo(resizedBitmap, typeof(byte[]));
                    resizedBitmap.Dispose();
                    newImage.Dispose();
                    actualImage.Dispose();

                    return Convert.ToBase64String(data);
                }
            }
            catch (Exception ex) { return ""; }
        }
        /// <summary>
        /// Reads one appSettings value straight from the XML file beside the assembly, so the file
        /// is loaded again on each call and edits to it show without a restart. Returns "" when the
        /// file, the appSettings section or the key is missing.
        /// </summary>
        public string GetConfigSettings(string strLabel)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Location is the full path of the assembly holding this code, so "App.exe" in a
                // folder is read as "App.exe.config" in that folder.
                var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location + ".config");
                doc.Load(fileInfo.FullName);
                XmlNode aNode = null;
                var ConnectionSettings = doc.SelectSingleNode("configuration/appSettings");
                var Value = string.Empty;
                // Only direct children of appSettings are checked, and the first add whose key
                // matches exactly and case-sensitively wins; comments and other nodes fail the
                // name test, which also keeps their absent attributes from being read.
                foreach (XmlNode item in ConnectionSettings)
                {
                    aNode = item;

                    // Select the 'add'  element that has the desired appsetting

                    if (aNode.Name == "add" && aNode.Attributes.GetNamedItem("key").Value == strLabel)
                    {
                        Value = aNode.Attributes.GetNamedItem("value").Value;
                        break;
                    }
                }
                return Value;
            }
            catch (Exception ex)
            {
                // Every failure, including a missing file or malformed XML, ends here with an
                // empty string, which callers cannot tell apart from a key that is present with an
                // empty value.
                return string.Empty;
            }
        }
    }

}
