/*
 * Reads and writes inventory data in the QuickBooks company file that is currently open, using
 * qbXML requests built as XmlDocument trees. GetInventoryNonBin looks up one item by full name and
 * returns its ListID, EditSequence, quantities, limits and custom fields. UpdateQtyCC sets the
 * item's on-hand count, UpdateQtyPC sets its sales price, and UpdateCustomFields_1 writes custom
 * field values. For every request sent, a method creates a RequestProcessor2, opens a connection
 * named "Count Inventory" and begins a session. It sends the request, then ends the session and
 * closes the connection in a finally block before reading the reply. The count and price methods
 * report their outcome as strings rather than exceptions.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Microsoft.Win32;
using Nancy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Interop.QBXMLRP2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using Brushes = System.Windows.Media.Brushes;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {


        #region clsMethods

        /// <summary>
        /// Writes custom field values onto an inventory item; id is the item's ListID and
        /// editsequence its current EditSequence. FieldList must be in the form DecryptString
        /// accepts, and after decryption it must be a JSON array that deserializes into CustomList
        /// entries, each giving a field name and a value. Nothing is returned. Exceptions from
        /// decryption, JSON parsing or reading the reply reach the caller through the catch blocks.
        /// </summary>
        public void UpdateCustomFields_1(string item, string id, string FieldList, string editsequence)
        {
            try
            {
                var responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CustomList>>(DecryptString(FieldList));
                // A null result, as from the JSON text null, and an empty array both end the
                // method here without contacting QuickBooks.
                if (responseObject != null)
                {
                    if (responseObject.Count > 0)
                    {
                        // The envelope is an XML declaration, the qbxml processing instruction
                        // naming version 13.0, then QBXML and QBXMLMsgsRq. It is created once,
                        // before the loop over the fields.
                        XmlDocument inputXMLDoc = new XmlDocument();
                        inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                        inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                        XmlElement qbxmlElement = inputXMLDoc.CreateElement("QBXML");
                        inputXMLDoc.AppendChild(qbxmlElement);
                        XmlElement qbxmlMsgsRsElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                        qbxmlElement.AppendChild(qbxmlMsgsRsElement);
                        // Under stopOnError, QuickBooks stops at the first request in the message
                        // set that fails and does not process the requests after it.
                        qbxmlMsgsRsElement.SetAttribute("onError", "stopOnError");

                        for (int i = 0; i < responseObject.Count; i++)
                        {
                            string fullName = responseObject[i].CustomFieldName;
                            string Value = responseObject[i].CustomFieldValue;
                            // An empty value is replaced by one space, so DataExtValue always
                            // carries text; a field sent as "" is written as " ".
                            if (Value == "")
                            {
                                Value = " ";
                            }

                            // Every field entry adds two requests to the message set, in this
                            // order: an ItemInventoryModRq for the item, then a DataExtModRq for
                            // the field. Because of stopOnError, a rejected item mod also stops
                            // the field mod that follows it.
                            XmlElement ItemQueryRqElement = inputXMLDoc.CreateElement("ItemInventoryModRq");
                            qbxmlMsgsRsElement.AppendChild(ItemQueryRqElement);

                            XmlElement DataExtModRqElement = inputXMLDoc.CreateElement("DataExtModRq");
                            qbxmlMsgsRsElement.AppendChild(DataExtModRqElement);

                            XmlElement ItemInventoryModElement = inputXMLDoc.CreateElement("ItemInventoryMod");
                            ItemQueryRqElement.AppendChild(ItemInventoryModElement);

                            XmlElement ListIDElement = inputXMLDoc.CreateElement("ListID");
                            // The same id also fills the ListID under ListObjRef below, so the
                            // item mod and the field mod address one item.
                            ListIDElement.InnerText = id;
                            ItemInventoryModElement.AppendChild(ListIDElement);

                            XmlElement EditSequenceElement = inputXMLDoc.CreateElement("EditSequence");
                            // EditSequence must equal the item's current value in QuickBooks, or
                            // the mod is rejected. GetInventoryNonBin reads this value from the item
                            // query response.
                            EditSequenceElement.InnerText = editsequence;
                            ItemInventoryModElement.AppendChild(EditSequenceElement);

                            // The item mod sets no field other than IsActive; it marks the item
                            // active, with id and EditSequence identifying which record and which
                            // revision.
                            XmlElement IsActiveElement = inputXMLDoc.CreateElement("IsActive");
                            IsActiveElement.InnerText = "true";
                            ItemInventoryModElement.AppendChild(IsActiveElement);

                            XmlElement DataExtModElement = inputXMLDoc.CreateElement("DataExtMod");
                            DataExtModRqElement.AppendChild(DataExtModElement);

                            // OwnerID 0 addresses QuickBooks' public custom fields, the ones shown
                            // on the item form. DataExtName must name such a field that already
                            // exists.
                            XmlElement OwnerIDElement = inputXMLDoc.CreateElement("OwnerID");
                            OwnerIDElement.InnerText = "0";
                            DataExtModElement.AppendChild(OwnerIDElement);

                            XmlElement DataExtNameElement = inputXMLDoc.CreateElement("DataExtName");
                            DataExtNameElement.InnerText = fullName;
                            DataExtModElement.AppendChild(DataExtNameElement);

                            // The type Item together with ListObjRef attaches the value to the
                            // item list record whose ListID follows.
                            XmlElement ListDataExtTypeElement = inputXMLDoc.CreateElement("ListDataExtType");
                            ListDataExtTypeElement.InnerText = "Item";
                            DataExtModElement.AppendChild(ListDataExtTypeElement);

                            XmlElement ListObjRefElement = inputXMLDoc.CreateElement("ListObjRef");
                            DataExtModElement.AppendChild(ListObjRefElement);

                            XmlElement ListObjRefListIDElement = inputXMLDoc.CreateElement("ListID");
                            ListObjRefListIDElement.InnerText = id;
                            ListObjRefElement.AppendChild(ListObjRefListIDElement);

                            XmlElement DataExtValueElement = inputXMLDoc.CreateElement("DataExtValue");
                            DataExtValueElement.InnerText = Value;
                            DataExtModElement.AppendChild(DataExtValueElement);

                            // The whole message set, as it stands at this point, is serialized and
                            // sent.
                            string xmlstr = inputXMLDoc.OuterXml;
                            // These locals stay null until their step succeeds, which is what the
                            // finally block tests to decide what to release.
                            RequestProcessor2 rp = null;
                            string ticket = null;
                            string resp = null;
                            try
                            {
                                rp = new RequestProcessor2();
                                // An empty application ID with the name "Count Inventory".
                                // BeginSession with an empty file path and qbFileOpenDoNotCare
                                // works against whichever company file QuickBooks has open.
                                rp.OpenConnection("", "Count Inventory");
                                ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                                resp = rp.ProcessRequest(ticket, xmlstr);

                            }
                            catch (System.Exception ex)
                            {
                            }
                            finally
                            {
                                // EndSession runs only when BeginSession returned a ticket, and it
                                // runs before CloseConnection, since the session belongs to the
                                // open connection. If the constructor or OpenConnection failed,
                                // the later cleanup steps are skipped.
                                if (ticket != null)
                                    rp.EndSession(ticket);
                                if (rp != null)

                                    rp.CloseConnection();

                            }
                            try
                            {
                                // When no reply string was received, resp is null and LoadXml
                                // throws; that exception goes to the caller through the two catch
                                // blocks.
                                XmlDocument responseXMLDoc = new XmlDocument();
                                responseXMLDoc.LoadXml(resp);
                                XmlNodeList ItemQueryRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryRet");
                                XmlNodeList DataExtRetNodeList = responseXMLDoc.GetElementsByTagName("DataExtRet");
                                if (ItemQueryRsNodeList.Count > 0 && ItemQueryRsNodeList != null)
                                {
                                }
                                else
                                {
                                    if (DataExtRetNodeList.Count > 0)
                                    {
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets an item's on-hand quantity to val by adding an inventory adjustment; id is the
        /// item's ListID. It returns "Account" when the AccountSelectedName setting is blank, and
        /// "Updated" when QuickBooks answers with an InventoryAdjustmentRet. It returns the fixed
        /// failure text when the reply has none, or the message of any exception raised while
        /// building the request or reading the reply.
        /// </summary>
        public string UpdateQtyCC(string item, string id, double val, string accountname)
        {
            // Both branches send the same adjustment and differ only in the account name. Setting
            // "0" takes AccountSelectedName from configuration, and any other value uses the
            // accountname parameter.
            if (GetConfigSettings("QBConnectiontype") == "0")
            {
                try
                {
                    // This check comes before any XML is built, so a blank setting returns
                    // "Account" without contacting QuickBooks. The other branch checks the same
                    // setting, so a blank value stops both paths.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                    {
                        return "Account";
                    }
                    XmlDocument inputXMLDoc = new XmlDocument();
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXMLElement = inputXMLDoc.CreateElement("QBXML");
                    inputXMLDoc.AppendChild(qbXMLElement);
                    XmlElement qbXMLMsgsRqElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                    qbXMLElement.AppendChild(qbXMLMsgsRqElement);
                    qbXMLMsgsRqElement.SetAttribute("onError", "stopOnError");
                    XmlElement InventoryAdjustmentAddRqElement = inputXMLDoc.CreateElement("InventoryAdjustmentAddRq");
                    qbXMLMsgsRqElement.AppendChild(InventoryAdjustmentAddRqElement);
                    XmlElement InventoryAdjustmentAddElement = inputXMLDoc.CreateElement("InventoryAdjustmentAdd");
                    InventoryAdjustmentAddRqElement.AppendChild(InventoryAdjustmentAddElement);
                    // AccountRef FullName names the adjustment account QuickBooks posts the
                    // resulting value change to; it must match an existing account's full name.
                    XmlElement AccountRefElement = inputXMLDoc.CreateElement("AccountRef");
                    InventoryAdjustmentAddElement.AppendChild(AccountRefElement);
                    XmlElement AccountRefFullNameElement = inputXMLDoc.CreateElement("FullName");
                    AccountRefFullNameElement.InnerText = GetConfigSettings("AccountSelectedName");
                    AccountRefElement.AppendChild(AccountRefFullNameElement);
                    XmlElement InventoryAdjustmentLineAddElement = inputXMLDoc.CreateElement("InventoryAdjustmentLineAdd");
                    InventoryAdjustmentAddElement.AppendChild(InventoryAdjustmentLineAddElement);
                    XmlElement ItemRefElement = inputXMLDoc.CreateElement("ItemRef");
                    InventoryAdjustmentLineAddElement.AppendChild(ItemRefElement);
                    XmlElement ItemRefListIDElement = inputXMLDoc.CreateElement("ListID");
                    ItemRefListIDElement.InnerText = id;
                    ItemRefElement.AppendChild(ItemRefListIDElement);
                    // NewQuantity gives the absolute count, not a difference, and QuickBooks works
                    // out the change itself. For example, with 10 on hand and val 7, the
                    // adjustment records -3 and the item then shows 7 on hand.
                    XmlElement quantityAdjustmentElement = inputXMLDoc.CreateElement("QuantityAdjustment");
                    InventoryAdjustmentLineAddElement.AppendChild(quantityAdjustmentElement);
                    XmlElement newQuantityElement = inputXMLDoc.CreateElement("NewQuantity");
                    // val is already a double; ToString uses the current culture's number format,
                    // so 7 is written as "7" and 12.5 as "12.5" under a culture that uses a
                    // decimal point.
                    newQuantityElement.InnerText = Convert.ToDouble(val).ToString();
                    quantityAdjustmentElement.AppendChild(newQuantityElement);
                    string xmlstr = inputXMLDoc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        resp = rp.ProcessRequest(ticket, xmlstr);
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        if (ticket != null)
                            rp.EndSession(ticket);
                        if (rp != null)
                            rp.CloseConnection();
                    }
                    try
                    {
                        XmlDocument responseXMLDoc = new XmlDocument();
                        // If no reply string was received, resp is null and LoadXml throws. The
                        // method then returns that exception's message rather than the fixed
                        // failure text.
                        responseXMLDoc.LoadXml(resp);

                        // QuickBooks returns InventoryAdjustmentRet only when it created the
                        // adjustment. A rejected request comes back with a status but no Ret
                        // element, which leads to the failure text.
                        XmlNodeList ItemAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("InventoryAdjustmentRet");

                        if (ItemAdjustRsRsNodeList != null && ItemAdjustRsRsNodeList.Count > 0)
                        {
                            return "Updated";
                        }

                        else
                        {
                            return "Received Quantity Update Failed Response from QuickBooks";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are handed back as the returned string, so callers must compare
                        // the result with "Updated" rather than catch exceptions.
                        return ex.Message;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                try
                {
                    // The setting is tested here too, even though this branch takes the account
                    // name from the accountname parameter.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                    {
                        return "Account";
                    }
                    XmlDocument inputXMLDoc = new XmlDocument();
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXMLElement = inputXMLDoc.CreateElement("QBXML");
                    inputXMLDoc.AppendChild(qbXMLElement);
                    XmlElement qbXMLMsgsRqElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                    qbXMLElement.AppendChild(qbXMLMsgsRqElement);
                    qbXMLMsgsRqElement.SetAttribute("onError", "stopOnError");
                    XmlElement InventoryAdjustmentAddRqElement = inputXMLDoc.CreateElement("InventoryAdjustmentAddRq");
                    qbXMLMsgsRqElement.AppendChild(InventoryAdjustmentAddRqElement);
                    XmlElement InventoryAdjustmentAddElement = inputXMLDoc.CreateElement("InventoryAdjustmentAdd");
                    InventoryAdjustmentAddRqElement.AppendChild(InventoryAdjustmentAddElement);
                    XmlElement AccountRefElement = inputXMLDoc.CreateElement("AccountRef");
                    InventoryAdjustmentAddElement.AppendChild(AccountRefElement);
                    XmlElement AccountRefFullNameElement = inputXMLDoc.CreateElement("FullName");
                    // Taken from the caller. It may differ from AccountSelectedName, which only
                    // has to be non-blank for this branch to run.
                    AccountRefFullNameElement.InnerText = accountname;
                    AccountRefElement.AppendChild(AccountRefFullNameElement);
                    XmlElement InventoryAdjustmentLineAddElement = inputXMLDoc.CreateElement("InventoryAdjustmentLineAdd");
                    InventoryAdjustmentAddElement.AppendChild(InventoryAdjustmentLineAddElement);
                    XmlElement ItemRefElement = inputXMLDoc.CreateElement("ItemRef");
                    InventoryAdjustmentLineAddElement.AppendChild(ItemRefElement);
                    XmlElement ItemRefListIDElement = inputXMLDoc.CreateElement("ListID");
                    ItemRefListIDElement.InnerText = id;
                    ItemRefElement.AppendChild(ItemRefListIDElement);
                    XmlElement quantityAdjustmentElement = inputXMLDoc.CreateElement("QuantityAdjustment");
                    InventoryAdjustmentLineAddElement.AppendChild(quantityAdjustmentElement);
                    XmlElement newQuantityElement = inputXMLDoc.CreateElement("NewQuantity");
                    // Same culture-dependent formatting as the other branch: 7 becomes "7".
                    newQuantityElement.InnerText = Convert.ToDouble(val).ToString();
                    quantityAdjustmentElement.AppendChild(newQuantityElement);
                    string xmlstr = inputXMLDoc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        resp = rp.ProcessRequest(ticket, xmlstr);
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        if (ticket != null)
                            rp.EndSession(ticket);
                        if (rp != null)
                            rp.CloseConnection();
                    }
                    try
                    {
                        XmlDocument responseXMLDoc = new XmlDocument();
                        // As above, a missing reply makes LoadXml throw and the exception's
                        // message becomes the result.
                        responseXMLDoc.LoadXml(resp);

                        XmlNodeList ItemAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("InventoryAdjustmentRet");

                        if (ItemAdjustRsRsNodeList != null && ItemAdjustRsRsNodeList.Count > 0)
                        {
                            return "Updated";
                        }

                        else
                        {
                            return "Received Quantity Update Failed Response from QuickBooks";
                        }
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

        }

        /// <summary>
        /// Writes val as the item's SalesPrice; no quantity changes. It sends an inventory-item mod
        /// and an inventory-assembly mod for the same ListID and EditSequence, so one call covers
        /// either item type: with continueOnError the mod of the other type fails and the matching
        /// one still runs. Either Ret element in the response counts as success. The return
        /// strings match UpdateQtyCC, including "Account" when AccountSelectedName is blank.
        /// </summary>
        public string UpdateQtyPC(string item, string id, double val, string EditSequence)
        {
            // Both branches build and send an identical price request, so the QBConnectiontype
            // setting only decides which copy of the code runs.
            if (GetConfigSettings("QBConnectiontype") == "0")
            {
                try
                {
                    // No AccountRef is sent for a price change, but a blank AccountSelectedName
                    // still returns "Account" before any request is built.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                    {
                        return "Account";
                    }
                    XmlDocument inputXMLDoc = new XmlDocument();
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXMLElement = inputXMLDoc.CreateElement("QBXML");
                    inputXMLDoc.AppendChild(qbXMLElement);
                    XmlElement qbXMLMsgsRqElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                    qbXMLElement.AppendChild(qbXMLMsgsRqElement);
                    qbXMLMsgsRqElement.SetAttribute("onError", "continueOnError");
                    // The inventory mod comes first and the assembly mod second in the message
                    // set. Both carry the same id and EditSequence, so only the one matching the
                    // item's real type can succeed.
                    XmlElement ItemModRqElement = inputXMLDoc.CreateElement("ItemInventoryModRq");
                    qbXMLMsgsRqElement.AppendChild(ItemModRqElement);
                    XmlElement ItemModElement = inputXMLDoc.CreateElement("ItemInventoryMod");
                    ItemModRqElement.AppendChild(ItemModElement);
                    XmlElement ListIDElement = inputXMLDoc.CreateElement("ListID");
                    ListIDElement.InnerText = id;
                    ItemModElement.AppendChild(ListIDElement);
                    XmlElement EditSeqElement = inputXMLDoc.CreateElement("EditSequence");
                    EditSeqElement.InnerText = EditSequence;
                    ItemModElement.AppendChild(EditSeqElement);
                    XmlElement ActiveElement = inputXMLDoc.CreateElement("IsActive");
                    ActiveElement.InnerText = "true";
                    ItemModElement.AppendChild(ActiveElement);
                    XmlElement PriceElement = inputXMLDoc.CreateElement("SalesPrice");
                    // Formatted with the current culture; 4.5 is written as "4.5" under a culture
                    // with a decimal point, and the same text goes into both mods.
                    PriceElement.InnerText = Convert.ToDouble(val).ToString();
                    ItemModElement.AppendChild(PriceElement);

                    //XML RQ for Assemblies

                    XmlElement AssemblyItemModRqElement = inputXMLDoc.CreateElement("ItemInventoryAssemblyModRq");
                    qbXMLMsgsRqElement.AppendChild(AssemblyItemModRqElement);
                    XmlElement AssemblyItemModElement = inputXMLDoc.CreateElement("ItemInventoryAssemblyMod");
                    AssemblyItemModRqElement.AppendChild(AssemblyItemModElement);

                    XmlElement AssemblyListIDElement = inputXMLDoc.CreateElement("ListID");
                    AssemblyListIDElement.InnerText = id;
                    AssemblyItemModElement.AppendChild(AssemblyListIDElement);
                    XmlElement AssemblyEditSeqElement = inputXMLDoc.CreateElement("EditSequence");
                    AssemblyEditSeqElement.InnerText = EditSequence;
                    AssemblyItemModElement.AppendChild(AssemblyEditSeqElement);
                    XmlElement AssemblyActiveElement = inputXMLDoc.CreateElement("IsActive");
                    AssemblyActiveElement.InnerText = "true";
                    AssemblyItemModElement.AppendChild(AssemblyActiveElement);
                    XmlElement AssemblyPriceElement = inputXMLDoc.CreateElement("SalesPrice");
                    AssemblyPriceElement.InnerText = Convert.ToDouble(val).ToString();
                    AssemblyItemModElement.AppendChild(AssemblyPriceElement);

                    string xmlstr = inputXMLDoc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        resp = rp.ProcessRequest(ticket, xmlstr);
                    }
                    catch (Exception ex)
                    {
                        // Unlike UpdateQtyCC, a failure while connecting or sending is rethrown
                        // here. The finally block still ends the session and closes the
                        // connection, and the outer catch then returns the exception's message.
                        throw ex;
                    }
                    finally
                    {
                        if (ticket != null)
                            rp.EndSession(ticket);
                        if (rp != null)
                            rp.CloseConnection();

                    }
                    try
                    {
                        XmlDocument responseXMLDoc = new XmlDocument();
                        responseXMLDoc.LoadXml(resp);
                        // The inventory mod answers with ItemInventoryRet and the assembly mod
                        // with ItemInventoryAssemblyRet, so a successful update leaves exactly one
                        // of these lists non-empty.
                        XmlNodeList ItemAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList ItemAssemblyAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                        // Since && binds tighter than ||, this reads (inventory Ret found) or
                        // (assembly Ret found); either one alone gives "Updated".
                        if (ItemAdjustRsRsNodeList != null && ItemAdjustRsRsNodeList.Count > 0 || ItemAssemblyAdjustRsRsNodeList != null && ItemAssemblyAdjustRsRsNodeList.Count > 0)
                        {
                            return "Updated";
                        }
                        else
                        {
                            return "Received Quantity Update Failed Response from QuickBooks";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Also reached when resp is null, so LoadXml's exception message becomes
                        // the result.
                        return ex.Message;
                    }
                }
                #region Catch
                catch (Exception ex)
                {
                    return ex.Message;
                }
                #endregion
            }
            else
            {
                try
                {
                    // Checked the same way as in the first branch, and it returns "Account" before
                    // any request is sent.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                    {
                        return "Account";
                    }
                    XmlDocument inputXMLDoc = new XmlDocument();
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                    inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    XmlElement qbXMLElement = inputXMLDoc.CreateElement("QBXML");
                    inputXMLDoc.AppendChild(qbXMLElement);
                    XmlElement qbXMLMsgsRqElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                    qbXMLElement.AppendChild(qbXMLMsgsRqElement);
                    qbXMLMsgsRqElement.SetAttribute("onError", "continueOnError");
                    XmlElement ItemModRqElement = inputXMLDoc.CreateElement("ItemInventoryModRq");
                    qbXMLMsgsRqElement.AppendChild(ItemModRqElement);
                    XmlElement ItemModElement = inputXMLDoc.CreateElement("ItemInventoryMod");
                    ItemModRqElement.AppendChild(ItemModElement);
                    XmlElement ListIDElement = inputXMLDoc.CreateElement("ListID");
                    ListIDElement.InnerText = id;
                    ItemModElement.AppendChild(ListIDElement);
                    XmlElement EditSeqElement = inputXMLDoc.CreateElement("EditSequence");
                    EditSeqElement.InnerText = EditSequence;
                    ItemModElement.AppendChild(EditSeqElement);
                    XmlElement ActiveElement = inputXMLDoc.CreateElement("IsActive");
                    ActiveElement.InnerText = "true";
                    ItemModElement.AppendChild(ActiveElement);
                    XmlElement PriceElement = inputXMLDoc.CreateElement("SalesPrice");
                    PriceElement.InnerText = Convert.ToDouble(val).ToString();
                    ItemModElement.AppendChild(PriceElement);

                    //XML RQ for Assemblies

                    XmlElement AssemblyItemModRqElement = inputXMLDoc.CreateElement("ItemInventoryAssemblyModRq");
                    qbXMLMsgsRqElement.AppendChild(AssemblyItemModRqElement);
                    XmlElement AssemblyItemModElement = inputXMLDoc.CreateElement("ItemInventoryAssemblyMod");
                    AssemblyItemModRqElement.AppendChild(AssemblyItemModElement);

                    XmlElement AssemblyListIDElement = inputXMLDoc.CreateElement("ListID");
                    AssemblyListIDElement.InnerText = id;
                    AssemblyItemModElement.AppendChild(AssemblyListIDElement);
                    XmlElement AssemblyEditSeqElement = inputXMLDoc.CreateElement("EditSequence");
                    AssemblyEditSeqElement.InnerText = EditSequence;
                    AssemblyItemModElement.AppendChild(AssemblyEditSeqElement);
                    XmlElement AssemblyActiveElement = inputXMLDoc.CreateElement("IsActive");
                    AssemblyActiveElement.InnerText = "true";
                    AssemblyItemModElement.AppendChild(AssemblyActiveElement);
                    XmlElement AssemblyPriceElement = inputXMLDoc.CreateElement("SalesPrice");
                    AssemblyPriceElement.InnerText = Convert.ToDouble(val).ToString();
                    AssemblyItemModElement.AppendChild(AssemblyPriceElement);

                    string xmlstr = inputXMLDoc.OuterXml;
                    RequestProcessor2 rp = null;
                    string ticket = null;
                    string resp = null;
                    try
                    {
                        rp = new RequestProcessor2();
                        rp.OpenConnection("", "Count Inventory");
                        ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                        resp = rp.ProcessRequest(ticket, xmlstr);
                    }
                    catch (Exception ex)
                    {
                        // Rethrown after finally releases the session; the outer catch of this
                        // branch turns it into the returned message.
                        throw ex;
                    }
                    finally
                    {
                        if (ticket != null)
                            rp.EndSession(ticket);
                        if (rp != null)
                            rp.CloseConnection();
                    }
                    try
                    {
                        XmlDocument responseXMLDoc = new XmlDocument();
                        responseXMLDoc.LoadXml(resp);
                        XmlNodeList ItemAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList ItemAssemblyAdjustRsRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryAssemblyRet");
                        // Same test as the first branch: either Ret element counts as success.
                        if (ItemAdjustRsRsNodeList != null && ItemAdjustRsRsNodeList.Count > 0 || ItemAssemblyAdjustRsRsNodeList != null && ItemAssemblyAdjustRsRsNodeList.Count > 0)
                        {
                            return "Updated";
                        }
                        else
                        {
                            return "Received Quantity Update Failed Response from QuickBooks";
                        }
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                #region Catch
                catch (Exception ex)
                {
                    return ex.Message;
                }
                #endregion
            }

        }
        #endregion


        #region GETINVENTORY
        /// <summary>
        /// Looks up one item by its full name and returns a list holding at most one clsItem, since
        /// only one Add call exists and it runs as the final step. Any exception returns the list
        /// as it stands at that point, which is empty. A name matching neither an inventory part
        /// nor an assembly still yields one clsItem, with only CustomFieldList and MinMaxcheck set.
        /// </summary>
        public List<clsItem> GetInventoryNonBin(string ItemName)
        {
            List<clsItem> cls = new List<clsItem>();
            // Created before parsing so that, if no inventory or assembly item is found, one
            // default clsItem is still added at the end.
            clsItem cls1 = new clsItem();
            try
            {
                XmlDocument inputXMLDoc = new XmlDocument();
                inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", null, null));
                inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                XmlElement qbXMLElement = inputXMLDoc.CreateElement("QBXML");
                inputXMLDoc.AppendChild(qbXMLElement);
                XmlElement qbXMLMsgsRqElement = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                qbXMLElement.AppendChild(qbXMLMsgsRqElement);
                qbXMLMsgsRqElement.SetAttribute("onError", "stopOnError");
                // ItemQueryRq searches all item types, and the FullName filter narrows it to the
                // named item. The requestID is echoed in the reply.
                XmlElement ItemQueryRqElement = inputXMLDoc.CreateElement("ItemQueryRq");
                qbXMLMsgsRqElement.AppendChild(ItemQueryRqElement);
                ItemQueryRqElement.SetAttribute("requestID", "1");
                XmlElement FullNameElement = inputXMLDoc.CreateElement("FullName");
                FullNameElement.InnerText = ItemName;
                ItemQueryRqElement.AppendChild(FullNameElement);
                // An OwnerID of 0 in the query asks QuickBooks to return the item's public custom
                // fields as DataExtRet children. Without it, no DataExtRet would come back and
                // CustomFieldList would stay empty.
                XmlElement OwnerIDElement = inputXMLDoc.CreateElement("OwnerID");
                OwnerIDElement.InnerText = "0";
                ItemQueryRqElement.AppendChild(OwnerIDElement);
                string xmlstr = inputXMLDoc.OuterXml;
                RequestProcessor2 rp = null;
                string ticket = null;
                string resp = null;
                try
                {
                    rp = new RequestProcessor2();
                    rp.OpenConnection("", "Count Inventory");
                    ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                    resp = rp.ProcessRequest(ticket, xmlstr);

                }
                catch (COMException comExp)
                {

                }
                finally
                {
                    if (ticket != null)
                        rp.EndSession(ticket);
                    if (rp != null)
                        rp.CloseConnection();
                }
                try
                {
                    XmlDocument responseXMLDoc = new XmlDocument();
                    // When no reply came back, resp is null and LoadXml throws, so the inner catch
                    // returns the empty list.
                    responseXMLDoc.LoadXml(resp);

                    // Both lists are collected, but the assembly list is read only when the reply
                    // holds no ItemInventoryRet. Other item kinds, such as service items, match
                    // neither and leave cls1 at its defaults.
                    XmlNodeList ItemQueryRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryRet");
                    XmlNodeList ItemQueryAssemblyRsNodeList = responseXMLDoc.GetElementsByTagName("ItemInventoryAssemblyRet");

                    // cls2 gathers custom fields from every returned node of the chosen kind,
                    // while cls3 is a scratch entry replaced for each DataExtRet.
                    List<CustomList> cls2 = new List<CustomList>();
                    CustomList cls3 = new CustomList();
                    if (ItemQueryRsNodeList.Count > 0)
                    {
                        // The kind found is passed to clsGeneral.SaveLabelFile under the key
                        // itemInventoryMode; the assembly branch passes "ItemInventoryAssembly"
                        // instead.
                        clsGeneral.SaveLabelFile("ItemInventory", "itemInventoryMode");
                        foreach (XmlElement node in ItemQueryRsNodeList)
                        {
                            // A fresh clsItem is made for each returned node, and only the last
                            // one reaches the list below. cls2, however, keeps the fields of all
                            // nodes.
                            cls1 = new clsItem();
                            XmlNodeList ItemQueryRestNodeList = node.ChildNodes;
                            if (ItemQueryRestNodeList.Count > 0)
                            {
                                foreach (XmlNode invnode in ItemQueryRestNodeList)
                                {
                                    // Children not named in a case are ignored, and an element
                                    // absent from the reply leaves that clsItem property at its
                                    // default.
                                    switch (invnode.Name)
                                    {
                                        case "ListID":
                                            cls1.ItemID = invnode.InnerText;
                                            break;
                                        case "Name":
                                            cls1.Item = invnode.InnerText;
                                            break;
                                        case "EditSequence":
                                            cls1.EditSequence = invnode.InnerText;
                                            break;
                                        case "QuantityOnSalesOrder":
                                            // The value is parsed as a double under the current
                                            // culture and turned back into text, which drops
                                            // trailing zeros: "2.00000" becomes "2". Text that
                                            // does not parse throws, and the method returns the
                                            // empty list.
                                            cls1.QuantityOnSalesOrder = Convert.ToString(Convert.ToDouble(invnode.InnerText));
                                            break;
                                        case "QuantityOnHand":
                                            // Kept as the raw reply text, unlike
                                            // QuantityOnSalesOrder, so the caller receives
                                            // QuickBooks' own formatting.
                                            cls1.TotalQtyOnHand = invnode.InnerText;
                                            break;

                                        case "SalesDesc":
                                            cls1.Description = invnode.InnerText;
                                            break;
                                        case "DataExtRet":
                                            cls3 = new CustomList();
                                            // Children are read by position. In a DataExtRet the
                                            // order is OwnerID, DataExtName, DataExtType,
                                            // DataExtValue, so index 1 is the field name and index
                                            // 3 its value.
                                            cls3.CustomFieldName = Convert.ToString(invnode.ChildNodes[1].InnerText);
                                            cls3.CustomFieldValue = Convert.ToString(invnode.ChildNodes[3].InnerText);
                                            cls2.Add(cls3);
                                            break;
                                        case "QuantityOnOrder":
                                            cls1.QtyOnPO = invnode.InnerText;
                                            break;
                                        // For inventory parts the reorder point fills MinValue;
                                        // the assembly branch fills the same property from
                                        // BuildPoint.
                                        case "ReorderPoint":
                                            cls1.MinValue = invnode.InnerText;
                                            break;
                                        case "Max":
                                            cls1.MaxValue = invnode.InnerText;
                                            break;

                                        case "PrefVendorRef":
                                            // PrefVendorRef holds ListID then FullName, so index 1
                                            // stores the vendor's name rather than its ID.
                                            cls1.PrefVendor = Convert.ToString(invnode.ChildNodes[1].InnerText);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the reply held no ItemInventoryRet, so a reply with
                        // both kinds is read as an inventory part.
                        if (ItemQueryAssemblyRsNodeList.Count > 0)
                        {
                            clsGeneral.SaveLabelFile("ItemInventoryAssembly", "itemInventoryMode");
                            foreach (XmlElement node in ItemQueryAssemblyRsNodeList)
                            {
                                cls1 = new clsItem();
                                XmlNodeList ItemQueryRestNodeList = node.ChildNodes;
                                if (ItemQueryRestNodeList.Count > 0)
                                {
                                    foreach (XmlNode invnode in ItemQueryRestNodeList)
                                    {
                                        switch (invnode.Name)
                                        {
                                            case "ListID":
                                                cls1.ItemID = invnode.InnerText;
                                                break;
                                            case "Name":
                                                cls1.Item = invnode.InnerText;
                                                break;
                                            case "EditSequence":
                                                cls1.EditSequence = invnode.InnerText;
                                                break;
                                            case "QuantityOnSalesOrder":
                                                // Parsed and reformatted as in the inventory branch,
                                                // so "3.50" becomes "3.5".
                                                cls1.QuantityOnSalesOrder = Convert.ToString(Convert.ToDouble(invnode.InnerText));
                                                break;
                                            case "QuantityOnHand":
                                                cls1.TotalQtyOnHand = invnode.InnerText;
                                                break;

                                            case "SalesDesc":
                                                cls1.Description = invnode.InnerText;
                                                break;
                                            case "DataExtRet":
                                                cls3 = new CustomList();
                                                // Same positional read as for inventory parts: index
                                                // 1 is DataExtName and index 3 DataExtValue.
                                                cls3.CustomFieldName = Convert.ToString(invnode.ChildNodes[1].InnerText);
                                                cls3.CustomFieldValue = Convert.ToString(invnode.ChildNodes[3].InnerText);
                                                cls2.Add(cls3);
                                                break;
                                            case "QuantityOnOrder":
                                                cls1.QtyOnPO = invnode.InnerText;
                                                break;
                                            // Assemblies carry BuildPoint where inventory parts
                                            // carry ReorderPoint, and both end up in MinValue, so
                                            // callers read one minimum field for either kind.
                                            case "BuildPoint":
                                                cls1.MinValue = invnode.InnerText;
                                                break;
                                            case "Max":
                                                cls1.MaxValue = invnode.InnerText;
                                                break;

                                            case "PrefVendorRef":
                                                cls1.PrefVendor = Convert.ToString(invnode.ChildNodes[1].InnerText);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This runs whether or not an item was found, because cls1 always holds an
                    // object. With no match, the custom field list is empty.
                    cls1.CustomFieldList = cls2;
                    // The MinMaxcheck configuration value is copied onto the returned item as
                    // text.
                    cls1.MinMaxcheck = Convert.ToString(GetConfigSettings("MinMaxcheck"));
                    cls.Add(cls1);

                }
                catch (Exception ex)
                {
                    // Any failure while reading the reply returns cls, still empty, because the
                    // item is added only at the end of this block.
                    return cls;
                }
            }
            catch (Exception ex)

            {
                // Failures while building the request, or a non-COM exception during the session,
                // also return the empty list.
                return cls;
            }
            // Reached after a successful parse, with the list holding exactly one clsItem.
            return cls;
        }


        #endregion
    }
}
