/*
 * Pulls account names, and in the background path also inventory item names, from QuickBooks
 * through the qbXML request processor, then writes them to local settings, the window's controls
 * and the remote service reached through DataConnecter. AccountSync_Click and
 * workerAccountsync_DoWork build the same two-query request and run it in one QuickBooks session
 * that is always ended and closed. Both then filter the accounts by type. The worker path also
 * uploads the items and records account and item sync state only when the service confirms every
 * item. They share the accountlist and worker fields, the StockReport flag, clientId, and settings
 * read through GetConfigSettings. The stock report button starts a fresh BackgroundWorker whose
 * progress and completion handlers drive progressBar1, lblstatus and btnstockReport.
 */
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Counting_Inventory_Moblie_Connector.Class;
using Microsoft.Win32;
using Interop.QBXMLRP2;
using Hardcodet.Wpf.TaskbarNotification;
using Counting_Inventory_Moblie_Connector.View;
using System.Windows.Controls;
using System.Web;
using MaterialDesignThemes.Wpf;
using Brushes = System.Windows.Media.Brushes;
using Newtonsoft.Json;
using System.Xml;
using System.Security.Cryptography;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for mainwindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handles the Click event of the account sync control.
        /// Reads the account names from QuickBooks and saves them to the settings.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>

        private void AccountSync_Click(object sender, RoutedEventArgs e)
        {
            // Only a stored ConnectStatus of "1" lets the sync run; any other value, including an
            // empty one, falls to the prompt at the end.
            if (GetConfigSettings("ConnectStatus") == "1")
            {
            
                // Collects the account settings saved in one SyncSaveValues call. It stays empty
                // when no account passes the type filter.
                IDictionary<string, string> ConfigValues = new Dictionary<string, string>();

                try
                {
                    // The wait cursor is cleared on every exit below: after COM failure, parse
                    // failure, the outer catch, and the normal end.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Builds a qbXML 13.0 document holding both an ItemInventoryQueryRq and an
                    // AccountQueryRq, so one ProcessRequest call returns items and accounts
                    // together.
                    XmlDocument reqDoc = new XmlDocument() { };
                    reqDoc.AppendChild(reqDoc.CreateXmlDeclaration("1.0", null, null));
                    reqDoc.AppendChild(reqDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXML = reqDoc.CreateElement("QBXML");
                    reqDoc.AppendChild(qbXML);
                    XmlElement qbXMLMsgsRq = reqDoc.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);
                    // With stopOnError, QuickBooks stops processing the remaining request once one
                    // request fails.
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
                    XmlElement ItemInventoryQueryRq;

                    ItemInventoryQueryRq = reqDoc.CreateElement("ItemInventoryQueryRq");
                    qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);

                    ItemInventoryQueryRq.SetAttribute("requestID", "0");
                    XmlElement ownerNode = reqDoc.CreateElement("OwnerID");

                    ownerNode.InnerText = "0";
                    ItemInventoryQueryRq.AppendChild(ownerNode);
                    XmlElement AccountReq;

                    AccountReq = reqDoc.CreateElement("AccountQueryRq");
                    qbXMLMsgsRq.AppendChild(AccountReq);

                    AccountReq.SetAttribute("requestID", "0");
                    XmlElement ownerNode1 = reqDoc.CreateElement("OwnerID");

                    ownerNode1.InnerText = "0";
                    AccountReq.AppendChild(ownerNode1);

                    // The whole request is sent as one serialized XML string.
                    string input = reqDoc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string result = null;
                    try
                    {
                        // An empty company path in BeginSession uses the file already open in
                        // QuickBooks, and qbFileOpenDoNotCare accepts whatever mode it is open in.
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        result = rp.ProcessRequest(ticket, input);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        // On a COM failure, result stays null. The LoadXml call below then throws,
                        // so the user sees the failure message from the inner catch.
                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            Mouse.OverrideCursor = null;
                        }));
                        btnsycItemAct.IsEnabled = true;
                    }
                    finally
                    {
                        // The session is ended only if BeginSession returned a ticket. The
                        // connection is closed only if the processor was created, so a failure at
                        // any step still releases what was opened.
                        if (ticket != null)
                        {
                            rp.EndSession(ticket);
                        }

                        if (rp != null)
                        {
                            rp.CloseConnection();
                        }
                    }
                    try
                    {

                        XmlDocument doc = new XmlDocument();
                        // The parse runs outside the QuickBooks try, so a malformed or missing
                        // reply is reported through the inner catch's message box.
                        doc.LoadXml(result);
                        var xnList = doc.GetElementsByTagName("AccountRet");
                        if (xnList != null && xnList.Count > 0)
                        {
                            var elements = xnList.Cast<XmlNode>().ToList();


                            // Drops accounts whose type is accounts receivable, fixed asset,
                            // accounts payable or non-posting. It matches the lowercased InnerXml
                            // with spaces removed, so "<AccountType>AccountsPayable</AccountType>"
                            // becomes "<accounttype>accountspayable</accounttype>" and is
                            // excluded.
                            var result1 = elements.Where(x => x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountsreceivable</accounttype>") == false
                           && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>fixedasset</accounttype>") == false
                           && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountspayable</accounttype>") == false
                           && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>nonposting</accounttype>") == false)
                            .Select(x => x);
                            var xnList1 = result1.ToList();
                            // The shared accountlist field is replaced, not appended to, so it
                            // holds only this sync's accounts.
                            accountlist = new List<string>();
                            foreach (XmlNode orderNode in xnList1)
                            {
                                XmlNodeList childNodes = ((XmlElement)orderNode).ChildNodes;
                                string Name = string.Empty;
                                string FullPath = string.Empty;
                                string parentName = string.Empty;
                                foreach (XmlNode orders in childNodes)
                                {
                                    // Reads only Name, FullName and ParentRef; other child
                                    // elements of an AccountRet are ignored.
                                    switch (orders.Name)
                                    {
                                        case "Name":
                                            Name = orders.InnerText;
                                            break;
                                        case "FullName":
                                            FullPath = orders.InnerText;
                                            break;
                                        case "ParentRef":
                                            // Takes the text of ParentRef's second child node.
                                            // This assumes ParentRef has at least two children,
                                            // otherwise the index throws and the inner catch
                                            // reports it.
                                            parentName = orders.ChildNodes[1].InnerText;
                                            break;
                                    }

                                }
                                // A sub-account is listed by its full path, for example
                                // "Expenses:Rent", while a top-level account is listed by Name. An
                                // account with no FullName is skipped in both cases.
                                if (parentName != "" && FullPath != "")
                                {
                                    accountlist.Add(FullPath);
                                }
                                else if (FullPath != "")
                                {
                                    accountlist.Add(Name);
                                }
                            }

                            if (accountlist.Count > 0)
                            {
                                // The account list is stored as encrypted JSON, not plain text.
                                ConfigValues.Add("AccountNameList", EncryptString(JsonConvert.SerializeObject(accountlist)));
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    // Binding the new list and selecting index 0 happens before
                                    // the combo text is read in the next dispatcher call, so the
                                    // saved selection comes from the fresh list.
                                    cboboxaccount.ItemsSource = accountlist;
                                    cboboxaccount.SelectedIndex = 0;
                                }));
                                ConfigValues.Add("AccountSync", "1");
                                ConfigValues.Add("AccountSyncCount", accountlist.Count.ToString());
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                    // The selected account text is stored in the settings and also
                                    // shown in txtAccountName.
                                    string SelectedAccount = cboboxaccount.Text.ToString();
                                    ConfigValues.Add("AccountSelectedName", SelectedAccount);
                                    txtAccountName.Text = SelectedAccount;
                                }));
                                // The account values are saved only when at least one account
                                // survived the filter.
                                clsGeneral.SyncSaveValues(ConfigValues);
                            }
                            // From here the admin settings snapshot is rebuilt and saved even when
                            // no account survived the filter.
                            string invDate = txtInvDate.Text;
                            string setTime = timePicker.Text;
                            IDictionary<string, string> ConfigValues1 = new Dictionary<string, string>();
                            // The connection state saved here comes from the connect button's
                            // current caption, not from the stored ConnectStatus.
                            if (btnconnect.Content as string == "Connect Company File")
                            {
                                ConfigValues1.Add("ConnectStatus", "0");
                                ConfigValues1.Add("CompanyFileName", "");
                            }
                            else
                            {
                                ConfigValues1.Add("ConnectStatus", "1");
                                ConfigValues1.Add("CompanyFileName", GetConfigSettings("CompanyName"));
                            }
                            // These three values are read back from settings after SyncSaveValues,
                            // so they carry whatever GetConfigSettings returns at this point.
                            ConfigValues1.Add("AccountSync", GetConfigSettings("AccountSync"));
                            ConfigValues1.Add("AccountSyncCount", GetConfigSettings("AccountSyncCount"));
                            ConfigValues1.Add("AccountNameList", GetConfigSettings("AccountNameList"));
                            // Each field falls back to an empty string when its source text is
                            // null.
                            ConfigValues1.Add("AccountName", cboboxaccount.Text != null ? cboboxaccount.Text.ToString() : "");
                            ConfigValues1.Add("InvDate", invDate != null ? invDate.ToString() : "");
                            ConfigValues1.Add("SetTime", setTime != null ? setTime.ToString() : "");
                            // The sync-at-set-time flag is also taken from a button caption: the
                            // "Enable Sync at set time" caption maps to "0", anything else to "1".
                            if (btnInvoiceSync.Content as string == "Enable Sync at set time")
                            {
                                ConfigValues1.Add("EnableSync", "0");
                            }
                            else
                            {
                                ConfigValues1.Add("EnableSync", "1");
                            }

                            // The whole snapshot is serialized to JSON and encrypted once. That
                            // same string is written to the local "AdminSettings" label file and
                            // sent to the service with settings type 1 for this clientId.
                            string SaveValues = EncryptString(JsonConvert.SerializeObject(ConfigValues1));
                            DataConnecter webservice = new DataConnecter();
                            clsGeneral.SaveLabelFile(SaveValues, "AdminSettings");
                            webservice.SaveSettings(1, clientId, SaveValues);
                            // The number shown counts every AccountRet in the reply, before the
                            // type filter, so it can be larger than accountlist.Count.
                            MessageBox.Show(xnList.Count.ToString() + " Accounts Synced Successfully.", "Moblie Connector");
                            // After a successful account sync the startup guide moves on to step
                            // 4.
                            StartUpGuide("Step-4");
                        }
                        else
                        {
                            // This branch runs when the reply parsed but held no AccountRet
                            // elements.
                            MessageBox.Show("Accounts were not Synced Successfully. Please login to the QuickBooks as an Admin.", "Moblie Connector");
                        }



                    }
                    catch (Exception ex)
                    {
                        Mouse.OverrideCursor = null;
                        // The exception text is appended so the user can see why parsing or saving
                        // failed.
                        MessageBox.Show("Accounts were not Synced Successfully.\n" + ex.Message, "Moblie Connector");
                    }
                    Mouse.OverrideCursor = null;
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                }
                Mouse.OverrideCursor = null;
            }
            else
            {
                Mouse.OverrideCursor = null;
                // Reached only when ConnectStatus is not "1"; no QuickBooks call is made.
                System.Windows.MessageBox.Show("Please Connect the Company File", "Mobile Connector", MessageBoxButton.OK);
            }

        }

        /// <summary>
        /// Background variant of the account sync that also uploads inventory item names. Nearly
        /// all of its body is marshalled onto the UI dispatcher, so it runs on the UI thread and
        /// can read checkboxes and show message boxes directly.
        /// </summary>
        private void workerAccountsync_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            IDictionary<string, string> ConfigValues = new Dictionary<string, string>();
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    // At least one item type checkbox must be checked. Otherwise a warning is
                    // shown and nothing is queried.
                    if ((Inventory.IsChecked == true) || (NonInventory.IsChecked == true) || (InventoryAssembly.IsChecked == true) || (Service.IsChecked == true))
                    {
                        // This path checks the stored CompanyFile flag, whereas AccountSync_Click
                        // checks ConnectStatus.
                        if (GetConfigSettings("CompanyFile") == "1")
                        {
                            // The worker that raised DoWork is used for the progress messages
                            // inside this block.
                            BackgroundWorker worker = sender as BackgroundWorker;

                            worker.ReportProgress(0, "Connecting QuickBooks Session..");
                            worker.ReportProgress(0, "Updating Data Requests From QuickBooks..");

                            this.Dispatcher.Invoke((Action)(() =>
                            {
                                Mouse.OverrideCursor = Cursors.Wait;
                            }));

                            // Builds the same two-query qbXML 13.0 request as AccountSync_Click,
                            // so the reply carries ItemInventoryRet and AccountRet elements
                            // together.
                            XmlDocument reqDoc = new XmlDocument() { };
                            reqDoc.AppendChild(reqDoc.CreateXmlDeclaration("1.0", null, null));
                            reqDoc.AppendChild(reqDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                            XmlElement qbXML = reqDoc.CreateElement("QBXML");
                            reqDoc.AppendChild(qbXML);
                            XmlElement qbXMLMsgsRq = reqDoc.CreateElement("QBXMLMsgsRq");
                            qbXML.AppendChild(qbXMLMsgsRq);
                            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
                            XmlElement ItemInventoryQueryRq;

                            ItemInventoryQueryRq = reqDoc.CreateElement("ItemInventoryQueryRq");
                            qbXMLMsgsRq.AppendChild(ItemInventoryQueryRq);

                            ItemInventoryQueryRq.SetAttribute("requestID", "0");
                            XmlElement ownerNode = reqDoc.CreateElement("OwnerID");

                            ownerNode.InnerText = "0";
                            ItemInventoryQueryRq.AppendChild(ownerNode);


                            XmlElement AccountReq;

                            AccountReq = reqDoc.CreateElement("AccountQueryRq");
                            qbXMLMsgsRq.AppendChild(AccountReq);

                            AccountReq.SetAttribute("requestID", "0");
                            XmlElement ownerNode1 = reqDoc.CreateElement("OwnerID");

                            ownerNode1.InnerText = "0";
                            AccountReq.AppendChild(ownerNode1);

                            string input = reqDoc.OuterXml;
                            RequestProcessor2 rp = null;
                            string ticket = null;
                            string result = null;
                            try
                            {
                                // The connection, session and release steps follow the same order
                                // as in AccountSync_Click, with EndSession and CloseConnection in
                                // the finally block.
                                rp = new RequestProcessor2();
                                rp.OpenConnection("", "Count Inventory");
                                ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                                result = rp.ProcessRequest(ticket, input);
                            }
                            catch (System.Runtime.InteropServices.COMException)
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                {
                                    Mouse.OverrideCursor = null;
                                }));
                                btnsycItemAct.IsEnabled = true;
                            }
                            finally
                            {
                                // The session is ended only when a ticket was issued, and the
                                // connection is closed only when the processor exists, even after
                                // a COM failure.
                                if (ticket != null)
                                {
                                    rp.EndSession(ticket);
                                }

                                if (rp != null)
                                {
                                    rp.CloseConnection();
                                }
                            }
                            try
                            {

                                XmlDocument doc = new XmlDocument();
                                // If the QuickBooks call failed, result is null and this throws.
                                // The catch below then re-enables btnsycItemAct.
                                doc.LoadXml(result);
                                List<NameList> itemname = new List<NameList>();
                                List<Sitelist> sitelist = new List<Sitelist>();
                                List<BinList> binLists = new List<BinList>();
                                List<CustomFieldList> customField = new List<CustomFieldList>();
                                // The inventory items of the reply are the item names sent to the
                                // server, read as ItemSync reads them.
                                foreach (XmlElement itemNode in doc.GetElementsByTagName("ItemInventoryRet"))
                                {
                                    // One NameList entry is added per ItemInventoryRet, even when
                                    // some of its fields are absent.
                                    NameList name = new NameList();
                                    foreach (XmlNode childNode in itemNode.ChildNodes)
                                    {
                                        switch (childNode.Name)
                                        {
                                            case "FullName":
                                                // Keeps the text after the last colon.
                                                // "Hardware:Screws" gives "Screws", and a name
                                                // without a colon is kept whole because LastIndexOf
                                                // returns -1 and the substring starts at 0.
                                                string itemName = childNode.InnerText.Substring(childNode.InnerText.LastIndexOf(':') + 1);
                                                // If the full name ends in a colon the substring is
                                                // empty, so the complete FullName is used instead.
                                                // The same value goes to both child and ItemName.
                                                name.child = name.ItemName = itemName != "" ? itemName : childNode.InnerText;
                                                break;
                                            case "ParentRef":
                                                // The parent is taken from ParentRef's second child
                                                // node, as in the account parsing.
                                                name.parent = childNode.ChildNodes[1].InnerText;
                                                break;
                                            case "BarCodeValue":
                                                name.BarcodeValue = childNode.InnerText;
                                                break;
                                            case "SalesDesc":
                                                name.Desc = childNode.InnerText;
                                                break;
                                        }
                                    }
                                    itemname.Add(name);
                                }
                                // Account parsing matches AccountSync_Click, with the same type
                                // filter and the same full-path-or-name rule.
                                var xnList = doc.GetElementsByTagName("AccountRet");
                                if (xnList != null && xnList.Count > 0)
                                {
                                    var elements = xnList.Cast<XmlNode>().ToList();


                                    var result1 = elements.Where(x => x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountsreceivable</accounttype>") == false
                                   && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>fixedasset</accounttype>") == false
                                   && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>accountspayable</accounttype>") == false
                                   && x.InnerXml.ToLower().Replace(" ", "").Contains("<accounttype>nonposting</accounttype>") == false)
                                    .Select(x => x);
                                    var xnList1 = result1.ToList();
                                   // accountlist is replaced only when the reply has AccountRet
                                   // elements; otherwise it keeps what it held before this run.
                                   accountlist = new List<string>();
                                    foreach (XmlNode orderNode in xnList1)
                                    {
                                        XmlNodeList childNodes = ((XmlElement)orderNode).ChildNodes;
                                        string Name = string.Empty;
                                        string FullPath = string.Empty;
                                        string parentName = string.Empty;
                                        foreach (XmlNode orders in childNodes)
                                        {
                                            switch (orders.Name)
                                            {
                                                case "Name":
                                                    Name = orders.InnerText;
                                                    break;
                                                case "FullName":
                                                    FullPath = orders.InnerText;
                                                    break;
                                                case "ParentRef":
                                                    parentName = orders.ChildNodes[1].InnerText;
                                                    break;
                                            }

                                        }
                                        
                                        // Sub-accounts are stored by full path and top-level
                                        // accounts by Name. Entries without a FullName are
                                        // dropped.
                                        if (parentName != "" && FullPath != "")
                                        {
                                            accountlist.Add(FullPath);
                                        }
                                        else if (FullPath != "")
                                        {
                                            accountlist.Add(Name);
                                        }
                                    }
                                }

                                //Update Item's

                                if (itemname.Count > 0)
                                {
                                    // The upload happens only when at least one inventory item was
                                    // read.
                                    worker.ReportProgress(0, "Updating Item Name in server..");
                                    // The item, site, custom field and bin lists travel together
                                    // as one encrypted JSON SyncDataList.
                                    DataConnecter webservice = new DataConnecter();
                                    SyncDataList itemSyncList = new SyncDataList()
                                    {
                                        ItemList = itemname
                                    };
                                    itemSyncList.SiteList = sitelist;
                                    itemSyncList.customFields = customField;
                                    // The custom field and site lists are also stored locally as
                                    // encrypted JSON alongside the upload.
                                    ConfigValues.Add("CustomFieldList", EncryptString(JsonConvert.SerializeObject(customField)));
                                    itemSyncList.BinLists = binLists;
                                    string encryptedItemSyncList = EncryptString(JsonConvert.SerializeObject(itemSyncList));

                                    ConfigValues.Add("SiteList", EncryptString(JsonConvert.SerializeObject(sitelist)));
                                    // The service answers with a string that is compared with the
                                    // item count.
                                    string Modified = webservice.SaveItemNameWindows(clientId, encryptedItemSyncList);
                                    // Success means the reply equals the item count as text, for
                                    // example "25" for 25 items. Any other reply is treated as an
                                    // error message and shown to the user.
                                    if (Modified == itemname.Count.ToString())
                                    {
                                        // Account settings are saved only after the item upload
                                        // was confirmed and only when accountlist holds entries.
                                        if (accountlist.Count > 0)
                                        {
                                            ConfigValues.Add("AccountNameList", EncryptString(JsonConvert.SerializeObject(accountlist)));
                                            this.Dispatcher.Invoke((Action)(() =>
                                            {
                                                cboboxaccount.ItemsSource = accountlist;
                                                cboboxaccount.SelectedIndex = 0;
                                            }));
                                            ConfigValues.Add("AccountSync", "1");
                                            // In this path AccountSyncCount is set to the number
                                            // of items, not the number of accounts.
                                            ConfigValues.Add("AccountSyncCount", itemname.Count.ToString());
                                            this.Dispatcher.Invoke((Action)(() =>
                                            {
                                                string SelectedAccount = cboboxaccount.Text.ToString();
                                                ConfigValues.Add("AccountSelectedName", SelectedAccount);
                                                txtAccountName.Text = SelectedAccount;
                                            })
   );
                                        }
                                        // Coloring the item sync button green marks a completed
                                        // sync.
                                        this.Dispatcher.Invoke((Action)(() =>
                                        {
                                            btnsycItemAct.Foreground = Brushes.Green;
                                            btnsycItemAct.BorderBrush = Brushes.Green;
                                        }));
                                        // The sync time, item flag and item count are saved
                                        // together with any account values in one SyncSaveValues
                                        // call.
                                        ConfigValues.Add("SyncDate", DateTime.Now.ToString());
                                        ConfigValues.Add("ItemSync", "1");
                                        ConfigValues.Add("ItemSyncCount", itemname.Count.ToString());
                                        clsGeneral.SyncSaveValues(ConfigValues);
                                        // The item count is passed as the progress value with the
                                        // "Count" tag.
                                        worker.ReportProgress(itemname.Count, "Count");
                                        worker.ReportProgress(0, "Completed");
                                        // The long first-time message appears only while
                                        // StartupStep3 is "0". Writing "1" below makes later syncs
                                        // show the short message.
                                        if (GetConfigSettings("StartupStep3") == "0")
                                        {
                                            System.Windows.MessageBox.Show(itemname.Count.ToString() + " Item Synced Successfully.\n" + "\n" + "Completed the basic steps. Proceed to connect your mobile app.\n" + "\n" + "If needed you can follow and change Step-3.", "Moblie Connector");
                                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                            {
                                                Mouse.OverrideCursor = null;
                                            }));
                                        }
                                        else
                                        {
                                            System.Windows.MessageBox.Show(itemname.Count.ToString() + " Item Synced Successfully.", "Moblie Connector");
                                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                            {
                                                Mouse.OverrideCursor = null;
                                            }));
                                        }
                                        // StartupStep3 is set to "1" after every confirmed upload,
                                        // whichever message was shown.
                                        clsGeneral.SaveLabelFile("1", "StartupStep3");
                                        worker.ReportProgress(0, "");
                                    }
                                    else
                                    {
                                        // On a mismatched reply nothing is saved locally; progress
                                        // is cleared and the service's reply text is displayed.
                                        worker.ReportProgress(0, "");
                                        worker.ReportProgress(0, "Count");

                                        Mouse.OverrideCursor = null;
                                        System.Windows.MessageBox.Show(Modified, "Moblie Connector");
                                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                        {
                                            Mouse.OverrideCursor = null;
                                        }));
                                    }
                                }
                                else
                                {
                                    // With no ItemInventoryRet in the reply, nothing is uploaded
                                    // or saved, including any accounts that were parsed.
                                    worker.ReportProgress(0, "");
                                    worker.ReportProgress(0, "Count");
                                    Mouse.OverrideCursor = null;
                                    System.Windows.MessageBox.Show("No Item Found", "Moblie Connector");
                                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        Mouse.OverrideCursor = null;
                                    }));
                                }
                                worker.ReportProgress(0, "");
                                worker.ReportProgress(0, "");

                            }
                            catch (Exception ex)
                            {
                                // Any parse or upload exception clears progress and the cursor and
                                // re-enables btnsycItemAct, without a message to the user.
                                worker.ReportProgress(0, "");
                                worker.ReportProgress(0, "Count");
                                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                {
                                    Mouse.OverrideCursor = null;
                                }));
                                btnsycItemAct.IsEnabled = true;
                            }
                            worker.ReportProgress(0, "");
                        }
                        else
                        {
                            // Shown when the stored CompanyFile flag is not "1".
                            System.Windows.MessageBox.Show("Please connect the company file", "Moblie Connector");
                            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                Mouse.OverrideCursor = null;
                            }));
                        }
                    }
                    else
                    {
                        // No item type checkbox is checked, so no QuickBooks request is made.
                        System.Windows.MessageBox.Show("Please Select any One of type", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                        Mouse.OverrideCursor = null;
                    }
                }));
            }
            catch (Exception ex)
            {
                // This catch reports through the worker field, not through the sender used inside
                // the dispatcher block.
                worker.ReportProgress(0, "");
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    Mouse.OverrideCursor = null;
                }));
                btnsycItemAct.IsEnabled = true;
            }

        }

        /// <summary>
        /// Lets the user pick a QuickBooks company file and stores its path for a later connect.
        /// </summary>
        private void btnfileselect_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless DataConnection is true.
            if (DataConnection == true)
            {
                try
                {
                    // Only one .QBW or .QBA file can be chosen. ValidateNames is off, so the
                    // dialog does not reject file names it cannot validate.
                    OpenFileDialog fileDialog = new OpenFileDialog
                    {
                        RestoreDirectory = true,
                        Filter = "QuickBook File (*.QBW,*.QBA)|*.QBW;*.QBA",
                        Multiselect = false,
                        Title = "Open a Company",
                        ValidateNames = false
                    };
                    Nullable<bool> dialogOpen = fileDialog.ShowDialog();
                    // A cancelled or closed dialog returns null or false, and the method exits
                    // without changing any state.
                    if (dialogOpen != true)
                        return;
                    // The chosen path is kept in ModGlobal.QBFILE, and the connect button is reset
                    // so the user can connect to the new file.
                    ModGlobal.QBFILE = fileDialog.FileName;
                    btnconnect.Content = "Connect Company File ";
                    lblfooter.Text = "";
                    // Marks startup step 1 as done and moves the guide to step 2.
                    clsGeneral.SaveLabelFile("1", "StartupStep1");
                    StartUpGuide("Step-2");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Hides the window rather than closing it, so it can be shown again later.
        /// </summary>
        private void btnminimize_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Asks the service to reset the cycle count for this client. The call runs synchronously
        /// on the UI thread while the wait cursor and reset progress bar are shown.
        /// </summary>
        private void btnCyclecountReset_Click_1(object sender, RoutedEventArgs e)
        {
            DataConnecter datacon = new DataConnecter();
            this.Dispatcher.Invoke((Action)(() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
                resetprogressBar1.Value = 0;
                resetprogressBar1.Visibility = Visibility.Visible;
            }));
            // Only the exact reply "Updated" counts as success. Both branches hide the bar and
            // clear the cursor.
            if (datacon.ResetCycleCount(this.clientId) == "Updated")
            {
                System.Windows.MessageBox.Show("Reset the Cycle Count Value Successfully.", "Moblie Connector");
                resetprogressBar1.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = null;
            }
            else
            {
                System.Windows.MessageBox.Show("The Cycle Count Value was not Reset.", "Moblie Connector");
                resetprogressBar1.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Starts the stock report on a new BackgroundWorker, which requires both CompanyFile and
        /// ConnectStatus to be "1".
        /// </summary>
        private void btnstockReport_Click_1(object sender, RoutedEventArgs e)
        {
            if (GetConfigSettings("CompanyFile") == "1" && GetConfigSettings("ConnectStatus") == "1")
            {
                // The button stays disabled and StockReport stays false from here until
                // RunWorkerCompleted restores them, which prevents a second report from starting.
                this.Dispatcher.Invoke((Action)(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    btnstockReport.IsEnabled = false;
                    this.StockReport = false;
                }));
                // A fresh worker is created on each click, with its handlers wired before
                // RunWorkerAsync is called.
                worker = new BackgroundWorker();
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.DoWork += worker_DoWork;
                worker.ProgressChanged += worker_ProgressChanged;
                // WorkerReportsProgress must be true before ReportProgress calls from
                // worker_DoWork are allowed.
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();
            }
            else
            {
                // Shown when either connection flag is not "1"; no worker is started.
                System.Windows.MessageBox.Show("Please connect the company file", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Delegates to RunWorkerCompleted, so the worker's outcome and any error in e are not
        /// inspected here.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RunWorkerCompleted();
        }

        /// <summary>
        /// Undoes what btnstockReport_Click_1 set up: it hides the bar, re-enables the button,
        /// clears the cursor and status text, and sets StockReport back to true.
        /// </summary>
        private void RunWorkerCompleted()
        {
            progressBar1.Visibility = Visibility.Hidden;
            btnstockReport.IsEnabled = true;
            Mouse.OverrideCursor = null;
            lblstatus.Text = "";
            this.StockReport = true;
        }

        /// <summary>
        /// Handles the ProgressChanged event of the worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is cast to string, so a null state passes through, but a non-string state
            // would throw an invalid cast.
            RunProgressChanged(e.ProgressPercentage, (string)e.UserState);
        }
        /// <summary>
        /// Shows the given value on progressBar1 and the status text on lblstatus, and makes both
        /// visible on every progress report.
        /// </summary>
        private void RunProgressChanged(int percent, string ProgressStatus)
        {
            progressBar1.Value = percent;
            lblstatus.Text = ProgressStatus;
            progressBar1.Visibility = Visibility.Visible;
            lblstatus.Visibility = Visibility.Visible;
        }

    }
}
