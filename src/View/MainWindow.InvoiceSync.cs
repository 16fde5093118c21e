using Counting_Inventory_Moblie_Connector.Class;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using WPF=System.Windows.Controls;
using System.Linq;
using Newtonsoft.Json;
using System.Xml;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Nancy.Json;
using Interop.QBXMLRP2;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using System.Linq.Expressions;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
		/// InvoiceSync
		/// </summary>
		private bool InvoiceSync()
        {
            // Loads the cached invoice list from the online service and drops entries older than
            // the configured window. It then queries invoices from the accounting application over
            // COM, merges them by order number, and saves, shows and uploads the result.
            // Everything inside runs through the UI dispatcher, including the waited download and
            // the COM call, so the window does not respond until the sync ends. It returns true
            // only when the upload went through; a failed request, parse or upload is shown to the
            // user and returns false.
            bool synced = false;
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                String windowDays = String.Empty;
                // An "InvDate" of "0" selects the default window of 14 days. Any other value is
                // taken as the number of days and must be a non-negative whole number, since it is
                // negated below before Convert.ToInt32.
                if (GetConfigSettings("InvDate") == "0")
                {
                    windowDays = "14";
                }
                else
                {
                    windowDays = GetConfigSettings("InvDate");
                }
                // Example: the default "14" becomes "-14", so FromDate is now minus 14 days at the
                // same time of day.
                windowDays = "-" + windowDays;
                DateTime dtoday = DateTime.Now;
                // Both dates are held as current-culture strings and parsed back with the same
                // culture further down. FromDate keeps the time of day, which matters for the
                // comparison in the pruning loop.
                var ToDate = dtoday.ToString();
                var FromDate = Convert.ToString(dtoday.AddDays(Convert.ToInt32(windowDays)));
                var invoices = new List<InvoiceOrder>();
                int anyDated = 0;
                int anyDropped = 0;
                // The download runs on a pool thread, and Wait blocks here until it finishes. This
                // ensures invoices is settled before the pruning and merge below read it.
                Task.Run(async () =>
                {

                    // Any failure in the request, decryption or deserialization is swallowed, and
                    // a non-success status is ignored as well. In both cases invoices keeps its empty
                    // list, and the sync falls through to the branch that builds the list from the
                    // accounting application alone.
                    try
                    {
                        var client = new HttpClient();
                        Uri uri = new Uri("https://www.inventory-connector.example/AIT/Live/InventoryServiceTest50/DataConnecter.asmx/GetSyncInvoiceMobile?ClientId=" + clientId);

                        var response = await client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            string body = response.Content.ReadAsStringAsync().Result;
                            invoices = JsonConvert.DeserializeObject<List<InvoiceOrder>>(DecryptString(body));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }).Wait();
                // The null check also covers a service body that deserializes to null.
                if (invoices != null && invoices.Count > 0)
                {
                    List<InvoiceOrder> removeinvoice = new List<InvoiceOrder>();
                    foreach (InvoiceOrder items in invoices)
                    {
                        // Entries with no date are never pruned and do not set anyDated.
                        if ((items.Date != null) && (items.Date != ""))
                        {
                            anyDated = 1;
                            DateTime dtfile = Convert.ToDateTime(items.Date);
                            DateTime dtitem = Convert.ToDateTime(FromDate);
                            // A date-only value parses to midnight, while FromDate keeps the
                            // current time of day, so an invoice dated on the first day of the
                            // window also counts as stale. Example: with a 14-day window run in
                            // the afternoon, an invoice dated exactly 14 days ago sits at
                            // midnight, before FromDate, and is removed.
                            if (dtfile == dtitem || dtfile < dtitem)
                            {
                                // Records that at least one stale entry was dropped, which selects
                                // the last branch further down.
                                anyDropped = 1;
                                removeinvoice.Add(items);
                            }
                        }
                    }
                    // Removed in a second pass because changing invoices while the loop above enumerates
                    // it throws InvalidOperationException.
                    foreach (InvoiceOrder items in removeinvoice)
                    {
                        invoices.Remove(items);
                    }
                    // Branch selection: anyDated stays 0 when no cached invoice had a date, and
                    // anyDropped stays 0 when none was old enough to drop. Every branch requests the
                    // full window; the last one runs after at least one cached invoice was
                    // dropped.
                    if (anyDated == 0)
                    {
                        // Create a new XmlDocument

                        XmlDocument doc = new XmlDocument();

                        // Create XML declaration
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                        doc.AppendChild(xmldecl);

                        // Create processing instruction
                        XmlProcessingInstruction procInstruction = doc.CreateProcessingInstruction("qbxml", "version=\"16.0\"");
                        doc.AppendChild(procInstruction);

                        // Create root element <QBXML>
                        XmlElement qbxml = doc.CreateElement("QBXML");
                        doc.AppendChild(qbxml);

                        // Create child element <QBXMLMsgsRq> with attribute onError="stopOnError"
                        XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                        qbxml.AppendChild(qbxmlMsgsRq);
                        qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                        // Create child element <InvoiceQueryRq> with attribute requestID="0"
                        XmlElement invoiceQueryRq = doc.CreateElement("InvoiceQueryRq");
                        qbxmlMsgsRq.AppendChild(invoiceQueryRq);
                        invoiceQueryRq.SetAttribute("requestID", "0");

                        // Create child element <TxnDateRangeFilter>
                        XmlElement txnDateRangeFilter = doc.CreateElement("TxnDateRangeFilter");
                        invoiceQueryRq.AppendChild(txnDateRangeFilter);

                        // Create child element <FromTxnDate>
                        XmlElement fromTxnDate = doc.CreateElement("FromTxnDate");
                        // Only the date part is sent, formatted yyyy-MM-dd, so the time of day
                        // kept in FromDate does not narrow the query.
                        fromTxnDate.InnerText = DateTime.Parse(FromDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(fromTxnDate);

                        // Create child element <ToTxnDate>
                        XmlElement toTxnDate = doc.CreateElement("ToTxnDate");
                        toTxnDate.InnerText = DateTime.Parse(ToDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(toTxnDate);

                        // Create child element <IncludeLineItems> with value "true"
                        XmlElement includeLineItems = doc.CreateElement("IncludeLineItems");
                        includeLineItems.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLineItems);

                        // Create child element <IncludeLinkedTxns> with value "true"
                        XmlElement includeLinkedTxns = doc.CreateElement("IncludeLinkedTxns");
                        includeLinkedTxns.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLinkedTxns);

                        // Create child element <OwnerID> with value "0"
                        XmlElement ownerID = doc.CreateElement("OwnerID");
                        ownerID.InnerText = "0";
                        invoiceQueryRq.AppendChild(ownerID);

                        var requestXML = doc.OuterXml;

                        RequestProcessor2 rp = null;

                        string ticket = null;
                        string resp = null;
                        try
                        {
                            // A new request processor is opened for each sync and closed in the
                            // finally below, so no connection stays open between runs.
                            rp = Activator.CreateInstance(Type.GetTypeFromCLSID(
                                    new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"))) as RequestProcessor2;
                            rp.OpenConnection("", "Count Inventory");
                            // qbFileOpenDoNotCare joins the company file in whatever mode it is
                            // already open in.
                            ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                            resp = rp.ProcessRequest(ticket, requestXML);
                        }
                        catch (COMException ex)
                        {
                            // Clears any cursor override so the window does not stay busy after
                            // the request fails, shows the error and ends the sync.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);

                            }));
                            return;

                        }
                        finally
                        {
                            // The session is ended before the connection is closed, and only when
                            // BeginSession returned a ticket. CloseConnection runs whenever the
                            // processor object was created.
                            if (ticket != null) rp.EndSession(ticket);
                            if (rp != null) rp.CloseConnection();
                        }

                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // A failure from here on is caught below, which clears the cursor and
                            // shows the error, and the run does not count as synced.
                            xmlDoc.LoadXml(resp);
                            XmlNodeList invoiceRets = xmlDoc.GetElementsByTagName("InvoiceRet");

                            foreach (XmlElement invoiceRet in invoiceRets)
                            {
                                InvoiceOrder invoice = new InvoiceOrder();

                                String customerJob = "";
                                String refNumber = String.Empty;

                                foreach (XmlElement childNode in invoiceRet.ChildNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "CustomerRef":
                                            // The second child of CustomerRef is read by position.
                                            // A CustomerRef with fewer than two children raises an
                                            // exception here, which ends parsing in the catch
                                            // below and skips the count and upload for every
                                            // invoice in this run.
                                            customerJob = childNode.ChildNodes[1].InnerText ?? "";
                                            invoice.CustomerJobName = customerJob;

                                            // A "Customer:Job" name is split into customer and
                                            // job, each trimmed. A name without a colon is used as
                                            // both. Example: "Smith : Kitchen" gives customer
                                            // "Smith" and job "Kitchen".
                                            if (customerJob.Contains(":") == true)
                                            {
                                                string[] customerAndJob = customerJob.Split(':');
                                                if (customerAndJob.Length == 2)
                                                {
                                                    invoice.CustomerName = customerAndJob[0].Trim();
                                                    invoice.JobName = customerAndJob[1].Trim();
                                                }
                                                else
                                                {
                                                    // This continue applies to the foreach over child
                                                    // nodes, not to the switch. With two or more colons
                                                    // in the name, CustomerName and JobName stay unset
                                                    // and only CustomerJobName is filled. The invoice is
                                                    // still added below. Example: "A:B:C" splits into
                                                    // three parts and takes this path.
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                invoice.JobName = customerJob;
                                                invoice.CustomerName = customerJob;
                                            }
                                            break;
                                        case "RefNumber":
                                            refNumber = childNode.InnerText ?? "";
                                            invoice.OrderNumber = refNumber;
                                            break;
                                        case "TxnDate":
                                            // Kept as the text read. The next sync parses it with
                                            // Convert.ToDateTime to prune by age.
                                            invoice.Date = childNode.InnerText;
                                            break;
                                    }
                                }

                                // Every cached entry with this order number is dropped before the
                                // fresh one is appended, so the accounting application's version
                                // always wins. Each order number it returns ends up once in invoices.
                                // Matches are collected first because removing from invoices inside its
                                // own foreach throws InvalidOperationException.
                                List<InvoiceOrder> removeorders = new List<InvoiceOrder>();

                                foreach (InvoiceOrder items in invoices)
                                {
                                    if (items.OrderNumber == invoice.OrderNumber)
                                    {
                                        removeorders.Add(items);
                                    }
                                }
                                foreach (InvoiceOrder items in removeorders)
                                {
                                    invoices.Remove(items);
                                }

                                invoices.Add(invoice);

                            }
                            // The count is saved and shown before the upload, so both reflect the
                            // merged list even when SyncSaveInvoices throws.
                            clsGeneral.SaveLabelFile(invoices.Count.ToString(), "InvoiceCount");
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                AutoSyncInvoice.Text = "Invoice Count : " + invoices.Count.ToString();
                            }));

                            DataConnecter dc = new DataConnecter();
                            // The download above goes through DecryptString before parsing, and
                            // this list goes through EncryptString after serializing. Both count
                            // and upload use invoices, which now holds the surviving cached entries plus
                            // every invoice just read.
                            string sd = EncryptString(JsonConvert.SerializeObject(invoices));
                            dc.SyncSaveInvoices(clientId, sd);
                            synced = true;

                        }
                        catch (Exception ex)
                        {
                            // Any failure while parsing, saving the count or uploading ends up
                            // here. The cursor override is cleared and the error shown, and the
                            // sync is not retried in this call.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }));
                        }

                    }
                    else if (anyDropped == 0)
                    {
                        // Reached when cached invoices have dates and none were dropped. The
                        // request, merge, count and upload are the same as in the branch above,
                        // over the full window.
                        XmlDocument doc = new XmlDocument();

                        // Create XML declaration
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                        doc.AppendChild(xmldecl);

                        // Create processing instruction
                        XmlProcessingInstruction procInstruction = doc.CreateProcessingInstruction("qbxml", "version=\"16.0\"");
                        doc.AppendChild(procInstruction);

                        // Create root element <QBXML>
                        XmlElement qbxml = doc.CreateElement("QBXML");
                        doc.AppendChild(qbxml);

                        // Create child element <QBXMLMsgsRq> with attribute onError="stopOnError"
                        XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                        qbxml.AppendChild(qbxmlMsgsRq);
                        qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                        // Create child element <InvoiceQueryRq> with attribute requestID="0"
                        XmlElement invoiceQueryRq = doc.CreateElement("InvoiceQueryRq");
                        qbxmlMsgsRq.AppendChild(invoiceQueryRq);
                        invoiceQueryRq.SetAttribute("requestID", "0");

                        // Create child element <TxnDateRangeFilter>
                        XmlElement txnDateRangeFilter = doc.CreateElement("TxnDateRangeFilter");
                        invoiceQueryRq.AppendChild(txnDateRangeFilter);

                        // Create child element <FromTxnDate>
                        XmlElement fromTxnDate = doc.CreateElement("FromTxnDate");
                        fromTxnDate.InnerText = DateTime.Parse(FromDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(fromTxnDate);

                        // Create child element <ToTxnDate>
                        XmlElement toTxnDate = doc.CreateElement("ToTxnDate");
                        toTxnDate.InnerText = DateTime.Parse(ToDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(toTxnDate);

                        // Create child element <IncludeLineItems> with value "true"
                        XmlElement includeLineItems = doc.CreateElement("IncludeLineItems");
                        includeLineItems.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLineItems);

                        // Create child element <IncludeLinkedTxns> with value "true"
                        XmlElement includeLinkedTxns = doc.CreateElement("IncludeLinkedTxns");
                        includeLinkedTxns.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLinkedTxns);

                        // Create child element <OwnerID> with value "0"
                        XmlElement ownerID = doc.CreateElement("OwnerID");
                        ownerID.InnerText = "0";
                        invoiceQueryRq.AppendChild(ownerID);

                        var requestXML = doc.OuterXml;

                        RequestProcessor2 rp = null;

                        string ticket = null;
                        string resp = null;
                        try
                        {
                            rp = Activator.CreateInstance(Type.GetTypeFromCLSID(
                                    new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"))) as RequestProcessor2;
                            rp.OpenConnection("", "Count Inventory");
                            ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                            resp = rp.ProcessRequest(ticket, requestXML);
                        }
                        catch (COMException ex)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);

                            }));
                            return;

                        }
                        finally
                        {
                            if (ticket != null) rp.EndSession(ticket);
                            if (rp != null) rp.CloseConnection();
                        }
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // As in the first branch, a failure from here on lands in the catch
                            // below.
                            xmlDoc.LoadXml(resp);

                            XmlNodeList invoiceRets = xmlDoc.GetElementsByTagName("InvoiceRet");

                            foreach (XmlElement invoiceRet in invoiceRets)
                            {
                                InvoiceOrder invoice = new InvoiceOrder();

                                String customerJob = "";
                                String refNumber = String.Empty;

                                foreach (XmlElement childNode in invoiceRet.ChildNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "CustomerRef":
                                            customerJob = childNode.ChildNodes[1].InnerText ?? "";
                                            invoice.CustomerJobName = customerJob;

                                            if (customerJob.Contains(":") == true)
                                            {
                                                string[] customerAndJob = customerJob.Split(':');
                                                if (customerAndJob.Length == 2)
                                                {
                                                    invoice.CustomerName = customerAndJob[0].Trim();
                                                    invoice.JobName = customerAndJob[1].Trim();
                                                }
                                                else
                                                {
                                                    // As in the first branch, this continues the
                                                    // child-node loop. With more than one colon, only
                                                    // CustomerJobName is filled.
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                invoice.JobName = customerJob;
                                                invoice.CustomerName = customerJob;
                                            }
                                            break;
                                        case "RefNumber":
                                            refNumber = childNode.InnerText ?? "";
                                            invoice.OrderNumber = refNumber;
                                            break;
                                        case "TxnDate":
                                            invoice.Date = childNode.InnerText;
                                            break;
                                    }
                                }

                                // The same merge by order number as in the first branch: the
                                // accounting application's copy replaces any cached one.
                                List<InvoiceOrder> removeorders = new List<InvoiceOrder>();

                                foreach (InvoiceOrder items in invoices)
                                {
                                    if (items.OrderNumber == invoice.OrderNumber)
                                    {
                                        removeorders.Add(items);
                                    }
                                }
                                foreach (InvoiceOrder items in removeorders)
                                {
                                    invoices.Remove(items);
                                }

                                invoices.Add(invoice);

                            }
                            clsGeneral.SaveLabelFile(invoices.Count.ToString(), "InvoiceCount");
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                AutoSyncInvoice.Text = "Invoice Count : " + invoices.Count.ToString();
                            }));
                            DataConnecter dc = new DataConnecter();
                            string sd = EncryptString(JsonConvert.SerializeObject(invoices));
                            dc.SyncSaveInvoices(clientId, sd);
                            synced = true;
                        }
                        catch (Exception ex)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }));

                        }
                    }
                    else
                    {
                        // In this branch at least one cached invoice was dropped as stale. The
                        // full window is still requested, so invoices backdated, edited or entered
                        // on days without a sync replace or join the cached entries that survived
                        // the pruning above.
                        // Create a new XmlDocument

                        XmlDocument doc = new XmlDocument();

                        // Create XML declaration
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                        doc.AppendChild(xmldecl);

                        // Create processing instruction
                        XmlProcessingInstruction procInstruction = doc.CreateProcessingInstruction("qbxml", "version=\"16.0\"");
                        doc.AppendChild(procInstruction);

                        // Create root element <QBXML>
                        XmlElement qbxml = doc.CreateElement("QBXML");
                        doc.AppendChild(qbxml);

                        // Create child element <QBXMLMsgsRq> with attribute onError="stopOnError"
                        XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                        qbxml.AppendChild(qbxmlMsgsRq);
                        qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                        // Create child element <InvoiceQueryRq> with attribute requestID="0"
                        XmlElement invoiceQueryRq = doc.CreateElement("InvoiceQueryRq");
                        qbxmlMsgsRq.AppendChild(invoiceQueryRq);
                        invoiceQueryRq.SetAttribute("requestID", "0");

                        // Create child element <TxnDateRangeFilter>
                        XmlElement txnDateRangeFilter = doc.CreateElement("TxnDateRangeFilter");
                        invoiceQueryRq.AppendChild(txnDateRangeFilter);

                        // Create child element <FromTxnDate>
                        XmlElement fromTxnDate = doc.CreateElement("FromTxnDate");
                        // As in the other branches, FromTxnDate is the first day of the window.
                        fromTxnDate.InnerText = DateTime.Parse(FromDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(fromTxnDate);

                        // Create child element <ToTxnDate>
                        XmlElement toTxnDate = doc.CreateElement("ToTxnDate");
                        toTxnDate.InnerText = DateTime.Parse(ToDate).ToString("yyyy-MM-dd");
                        txnDateRangeFilter.AppendChild(toTxnDate);

                        // Create child element <IncludeLineItems> with value "true"
                        XmlElement includeLineItems = doc.CreateElement("IncludeLineItems");
                        includeLineItems.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLineItems);

                        // Create child element <IncludeLinkedTxns> with value "true"
                        XmlElement includeLinkedTxns = doc.CreateElement("IncludeLinkedTxns");
                        includeLinkedTxns.InnerText = "true";
                        invoiceQueryRq.AppendChild(includeLinkedTxns);

                        // Create child element <OwnerID> with value "0"
                        XmlElement ownerID = doc.CreateElement("OwnerID");
                        ownerID.InnerText = "0";
                        invoiceQueryRq.AppendChild(ownerID);

                        var requestXML = doc.OuterXml;

                        RequestProcessor2 rp = null;

                        string ticket = null;
                        string resp = null;
                        try
                        {
                            rp = Activator.CreateInstance(Type.GetTypeFromCLSID(
                                    new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"))) as RequestProcessor2;
                            rp.OpenConnection("", "Count Inventory");
                            ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                            resp = rp.ProcessRequest(ticket, requestXML);
                        }
                        catch (COMException ex)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);

                            }));
                            return;

                        }
                        finally
                        {
                            if (ticket != null) rp.EndSession(ticket);
                            if (rp != null) rp.CloseConnection();
                        }

                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // As above, a failure from here on lands in the catch below.
                            xmlDoc.LoadXml(resp);

                            XmlNodeList invoiceRets = xmlDoc.GetElementsByTagName("InvoiceRet");
                            foreach (XmlElement invoiceRet in invoiceRets)
                            {
                                InvoiceOrder invoice = new InvoiceOrder();

                                String customerJob = "";
                                String refNumber = String.Empty;

                                foreach (XmlElement childNode in invoiceRet.ChildNodes)
                                {
                                    switch (childNode.Name)
                                    {
                                        case "CustomerRef":
                                            customerJob = childNode.ChildNodes[1].InnerText ?? "";
                                            invoice.CustomerJobName = customerJob;

                                            if (customerJob.Contains(":") == true)
                                            {
                                                string[] customerAndJob = customerJob.Split(':');
                                                if (customerAndJob.Length == 2)
                                                {
                                                    invoice.CustomerName = customerAndJob[0].Trim();
                                                    invoice.JobName = customerAndJob[1].Trim();
                                                }
                                                else
                                                {
                                                    // As in the first branch, this continues the
                                                    // child-node loop. With more than one colon, only
                                                    // CustomerJobName is filled.
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                invoice.JobName = customerJob;
                                                invoice.CustomerName = customerJob;
                                            }
                                            break;
                                        case "RefNumber":
                                            refNumber = childNode.InnerText ?? "";
                                            invoice.OrderNumber = refNumber;
                                            break;
                                        case "TxnDate":
                                            invoice.Date = childNode.InnerText;
                                            break;
                                    }
                                }

                                // The same merge by order number: the window's invoices from the
                                // accounting application replace cached entries with the same
                                // number.
                                List<InvoiceOrder> removeorders = new List<InvoiceOrder>();

                                foreach (InvoiceOrder items in invoices)
                                {
                                    if (items.OrderNumber == invoice.OrderNumber)
                                    {
                                        removeorders.Add(items);
                                    }
                                }
                                foreach (InvoiceOrder items in removeorders)
                                {
                                    invoices.Remove(items);
                                }

                                invoices.Add(invoice);
                            }
                            clsGeneral.SaveLabelFile(invoices.Count.ToString(), "InvoiceCount");
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                AutoSyncInvoice.Text = "Invoice Count : " + invoices.Count.ToString();
                            }));
                            DataConnecter dc = new DataConnecter();
                            string sd = EncryptString(JsonConvert.SerializeObject(invoices));
                            dc.SyncSaveInvoices(clientId, sd);
                            synced = true;
                        }
                        catch (Exception ex)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Mouse.OverrideCursor = null;
                                MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }));

                        }
                    }

                }
                else
                {
                    // Create a new XmlDocument
                    invoices = new List<InvoiceOrder>();
                    // No usable cached list: invoices is reset here, since a null deserialization result
                    // would otherwise remain. The full window is requested.
                    XmlDocument doc = new XmlDocument();

                    // Create XML declaration
                    XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(xmldecl);

                    // Create processing instruction
                    XmlProcessingInstruction procInstruction = doc.CreateProcessingInstruction("qbxml", "version=\"16.0\"");
                    doc.AppendChild(procInstruction);

                    // Create root element <QBXML>
                    XmlElement qbxml = doc.CreateElement("QBXML");
                    doc.AppendChild(qbxml);

                    // Create child element <QBXMLMsgsRq> with attribute onError="stopOnError"
                    XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                    qbxml.AppendChild(qbxmlMsgsRq);
                    qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                    // Create child element <InvoiceQueryRq> with attribute requestID="0"
                    XmlElement invoiceQueryRq = doc.CreateElement("InvoiceQueryRq");
                    qbxmlMsgsRq.AppendChild(invoiceQueryRq);
                    invoiceQueryRq.SetAttribute("requestID", "0");

                    // Create child element <TxnDateRangeFilter>
                    XmlElement txnDateRangeFilter = doc.CreateElement("TxnDateRangeFilter");
                    invoiceQueryRq.AppendChild(txnDateRangeFilter);

                    // Create child element <FromTxnDate>
                    XmlElement fromTxnDate = doc.CreateElement("FromTxnDate");
                    fromTxnDate.InnerText = DateTime.Parse(FromDate).ToString("yyyy-MM-dd");
                    txnDateRangeFilter.AppendChild(fromTxnDate);

                    // Create child element <ToTxnDate>
                    XmlElement toTxnDate = doc.CreateElement("ToTxnDate");
                    toTxnDate.InnerText = DateTime.Parse(ToDate).ToString("yyyy-MM-dd");
                    txnDateRangeFilter.AppendChild(toTxnDate);

                    // Create child element <IncludeLineItems> with value "true"
                    XmlElement includeLineItems = doc.CreateElement("IncludeLineItems");
                    includeLineItems.InnerText = "true";
                    invoiceQueryRq.AppendChild(includeLineItems);

                    // Create child element <IncludeLinkedTxns> with value "true"
                    XmlElement includeLinkedTxns = doc.CreateElement("IncludeLinkedTxns");
                    includeLinkedTxns.InnerText = "true";
                    invoiceQueryRq.AppendChild(includeLinkedTxns);

                    // Create child element <OwnerID> with value "0"
                    XmlElement ownerID = doc.CreateElement("OwnerID");
                    ownerID.InnerText = "0";
                    invoiceQueryRq.AppendChild(ownerID);

                    var requestXML = doc.OuterXml;

                    RequestProcessor2 rp = null;

                    string ticket = null;
                    string resp = null;
                    try
                    {
                        rp = Activator.CreateInstance(Type.GetTypeFromCLSID(
                                new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"))) as RequestProcessor2;
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        resp = rp.ProcessRequest(ticket, requestXML);
                    }
                    catch (COMException ex)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Mouse.OverrideCursor = null;
                            MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);

                        }));
                        return;

                    }
                    finally
                    {
                        if (ticket != null) rp.EndSession(ticket);
                        if (rp != null) rp.CloseConnection();
                    }
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(resp);
                        XmlNodeList invoiceRets = xmlDoc.GetElementsByTagName("InvoiceRet");

                        List<InvoiceOrder> lstInvoice = new List<InvoiceOrder>();
                        foreach (XmlElement invoiceRet in invoiceRets)
                        {
                            InvoiceOrder invoice = new InvoiceOrder();

                            String customerJob = "";
                            String refNumber = String.Empty;

                            foreach (XmlElement childNode in invoiceRet.ChildNodes)
                            {
                                switch (childNode.Name)
                                {
                                    case "CustomerRef":
                                        customerJob = childNode.ChildNodes[1].InnerText ?? "";
                                        invoice.CustomerJobName = customerJob;

                                        if (customerJob.Contains(":") == true)
                                        {
                                            string[] customerAndJob = customerJob.Split(':');
                                            if (customerAndJob.Length == 2)
                                            {
                                                invoice.CustomerName = customerAndJob[0].Trim();
                                                invoice.JobName = customerAndJob[1].Trim();
                                            }
                                            else
                                            {
                                                // As in the other branches, this continues the
                                                // child-node loop. With more than one colon, only
                                                // CustomerJobName is filled.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            invoice.JobName = customerJob;
                                            invoice.CustomerName = customerJob;
                                        }
                                        break;
                                    case "RefNumber":
                                        refNumber = childNode.InnerText ?? "";
                                        invoice.OrderNumber = refNumber;
                                        break;
                                    case "TxnDate":
                                        invoice.Date = childNode.InnerText;
                                        break;
                                }
                            }
                            lstInvoice.Add(invoice);
                            // No merge is needed because nothing cached exists to replace. invoices
                            // receives the same entries as lstInvoice.
                            invoices.Add(invoice);
                        }
                        // In this branch the count, display and upload use lstInvoice, which holds
                        // exactly the invoices just read from the accounting application.
                        clsGeneral.SaveLabelFile(lstInvoice.Count.ToString(), "InvoiceCount");
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            AutoSyncInvoice.Text = "Invoice Count : " + lstInvoice.Count.ToString();
                        }));
                        DataConnecter dc = new DataConnecter();
                        string sd = EncryptString(JsonConvert.SerializeObject(lstInvoice));
                        dc.SyncSaveInvoices(clientId, sd);
                        synced = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure while parsing, saving or uploading lands here. The cursor
                        // override is cleared and the error shown.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Mouse.OverrideCursor = null;
                            MessageBox.Show(ex.Message, "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }));
                    }
                }
            }));
            return synced;
        }
    }
}
