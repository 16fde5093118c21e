/*
 * Pushes counted inventory changes into QuickBooks through the qbXML request processor. UpdateQty
 * and UpdateQtyNonBin may first write custom-field values through UpdateCustom and reorder min/max
 * values through UpdateMinandMaxvalue. They then send an InventoryAdjustmentAdd that sets the
 * item's new on-hand quantity, and return a status string. UpdateMinandMaxvalue queries the item
 * for its current EditSequence and its kind (inventory or assembly) before sending the matching
 * modify request. Each request opens its own connection and session and closes them in a finally
 * block. Custom-field lists travel as encrypted JSON, which UpdateCustom and UpdateCustomFields
 * decrypt and deserialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Update QuantityOnHand for the Item with help of the list of items passed from the API
        /// </summary>
        /// <returns>Status of the update</returns>
        public string UpdateQty(clsItem ItemData)
        {

            // Only connection type "0" takes the desktop QuickBooks path. Any other setting skips
            // every request and falls through to the empty-string return at the end of the method.
            if (GetConfigSettings("QBConnectiontype") == "0")
            {

                try
                {

                    // An adjustment needs an account to post against. When none is configured, the
                    // caller receives the literal status "Account", and no custom-field, min/max
                    // or quantity request is sent.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                    {
                        return "Account";
                    }


                    // Stays empty when the item carries no custom fields, and that later decides
                    // whether UpdateCustom is called.
                    string jsonresult = "";

                    if ((ItemData.CustomFieldList != null) && (ItemData.CustomFieldList.Count > 0))
                    {

                        // The list is serialized to JSON and then encrypted, which is the form
                        // UpdateCustom expects. UpdateCustom reverses both steps to get CustomList
                        // entries back.
                        jsonresult = EncryptString(JsonConvert.SerializeObject(ItemData.CustomFieldList));

                    }

                    com.quaravex.www.DataConnecter soapClient = new com.quaravex.www.DataConnecter();

                    // The name returned by the web service is the FullName that
                    // UpdateMinandMaxvalue later uses to query QuickBooks for the item.
                    var itemName = soapClient.GetItemName(clientId, (ItemData.FullItemName));

                    // On a string, Any() is true for any non-empty value, so the call is skipped
                    // only when jsonresult was left empty above.
                    if (jsonresult.Any())
                    {
                        UpdateCustom(jsonresult, ItemData.ItemID, itemName);
                    }
                    {
                        // This block is not an else branch: it runs whether or not custom fields
                        // were sent. Min and max are pushed only when both values are present and
                        // Check equals 1.
                        if ((ItemData.MinValue != null) && (ItemData.MaxValue != null) && (ItemData.Check == 1))
                        {

                            UpdateMinandMaxvalue(itemName, ItemData.ItemID, ItemData.MinValue, ItemData.MaxValue, ItemData.EditSequence);
                        }
                    }

                    // The XML declaration and the qbxml processing instruction must come before
                    // the root QBXML element, which is why they are appended to the document
                    // first.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
                    xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                    XmlElement qbXML = xmlDoc.CreateElement("QBXML");
                    xmlDoc.AppendChild(qbXML);
                    XmlElement qbXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
                    qbXML.AppendChild(qbXMLMsgsRq);
                    // stopOnError tells QuickBooks to skip the remaining requests in this message
                    // set after the first failure. This set holds a single adjustment request.
                    qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    XmlElement InventoryAdjustmentAddRq = xmlDoc.CreateElement("InventoryAdjustmentAddRq");
                    qbXMLMsgsRq.AppendChild(InventoryAdjustmentAddRq);

                    XmlElement InventoryAdjustmentAdd = xmlDoc.CreateElement("InventoryAdjustmentAdd");
                    InventoryAdjustmentAddRq.AppendChild(InventoryAdjustmentAdd);

                    XmlElement AccountRef = xmlDoc.CreateElement("AccountRef");
                    InventoryAdjustmentAdd.AppendChild(AccountRef);
                    // The account name comes from configuration, and it was already checked above
                    // to be non-blank.
                    AccountRef.AppendChild(xmlDoc.CreateElement("FullName")).InnerText = GetConfigSettings("AccountSelectedName");

                    XmlElement InventorySiteRef = xmlDoc.CreateElement("InventorySiteRef");
                    InventoryAdjustmentAdd.AppendChild(InventorySiteRef);
                    // The site name tells QuickBooks which inventory site's quantity is being
                    // adjusted.
                    InventorySiteRef.AppendChild(xmlDoc.CreateElement("FullName")).InnerText = ItemData.SiteName;

                    XmlElement InventoryAdjustmentLineAdd = xmlDoc.CreateElement("InventoryAdjustmentLineAdd");
                    InventoryAdjustmentAdd.AppendChild(InventoryAdjustmentLineAdd);

                    XmlElement ItemRef = xmlDoc.CreateElement("ItemRef");
                    InventoryAdjustmentLineAdd.AppendChild(ItemRef);
                    ItemRef.AppendChild(xmlDoc.CreateElement("ListID")).InnerText = ItemData.ItemID;

                    XmlElement QuantityAdjustment = xmlDoc.CreateElement("QuantityAdjustment");
                    InventoryAdjustmentLineAdd.AppendChild(QuantityAdjustment);
                    QuantityAdjustment.AppendChild(xmlDoc.CreateElement("NewQuantity")).InnerText = Convert.ToDouble(ItemData.QtyOnHand).ToString();

                    // A lot number is sent only when lot tracking is set to "1" in configuration,
                    // and then only the first lot in the list is used.
                    if ((Convert.ToString(GetConfigSettings("LotsEnabled")) == "1") && ItemData.LotNumberList != null && ItemData.LotNumberList.Count > 0)
                    {
                        QuantityAdjustment.AppendChild(xmlDoc.CreateElement("LotNumber")).InnerText = ItemData.LotNumberList[0].LotNumber;
                    }

                    // A bin location is attached only when SiteEnabled is false and the bin name
                    // contains a colon. Both the ListID and the FullName of that location are
                    // sent.
                    if (ItemData.SiteEnabled == false && (ItemData.SiteBinRefName.Contains(":")))
                    {

                        XmlElement InventorySiteLocationRef = xmlDoc.CreateElement("InventorySiteLocationRef");
                        QuantityAdjustment.AppendChild(InventorySiteLocationRef);
                        InventorySiteLocationRef.AppendChild(xmlDoc.CreateElement("ListID")).InnerText = ItemData.SiteBinRefID;
                        InventorySiteLocationRef.AppendChild(xmlDoc.CreateElement("FullName")).InnerText = ItemData.SiteBinRefName;
                    }

                    string inputXML;
                    string response;

                    inputXML = xmlDoc.OuterXml;

                    // Both variables start as null so that the finally block can tell how far the
                    // connection got before any failure.
                    Interop.QBXMLRP2.RequestProcessor2 sessionManager = null;
                    string ticket = null;

                    response = null;
                    try
                    {
                        // Opens a connection under the application name "Count Inventory", begins
                        // a session on whichever company file is open (qbFileOpenDoNotCare), and
                        // sends the request. If any step throws, response stays null.
                        sessionManager = new Interop.QBXMLRP2.RequestProcessor2();
                        sessionManager.OpenConnection(string.Empty, "Count Inventory");
                        ticket = sessionManager.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                        response = sessionManager.ProcessRequest(ticket, inputXML);
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        // The session is ended before the connection is closed. Each step runs
                        // only if its object was actually obtained, so a failure in OpenConnection
                        // or BeginSession never calls EndSession without a ticket.
                        if (ticket != null)
                        {
                            sessionManager.EndSession(ticket);
                        }
                        if (sessionManager != null)
                        {
                            sessionManager.CloseConnection();
                        }
                    }


                    try
                    {
                        XmlDocument xmlDocumentUpdateItem = new XmlDocument();
                        // If no reply was received, response is null and LoadXml throws. The inner
                        // catch then returns that exception's message as the status.
                        xmlDocumentUpdateItem.LoadXml(response);

                        //Get the InventoryAdjustmentRet node from the response xml content
                        XmlNodeList _getAddCust = xmlDocumentUpdateItem.GetElementsByTagName("InventoryAdjustmentRet");
                        // Success is judged only by the presence of an InventoryAdjustmentRet
                        // element in the reply. Any reply without one gets the fixed failure text.
                        if (_getAddCust != null && _getAddCust.Count > 0)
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
                    // Failures anywhere in the method, including in the min/max or custom-field
                    // steps, reach the caller as the exception's message string rather than as a
                    // thrown exception.
                    return ex.Message;
                }
            }
            // Reached only when the connection type is not "0".
            return "";
        }

        /// <summary>
        /// Sends the same quantity adjustment as UpdateQty, but with the item name, ListID and new
        /// quantity passed as plain arguments. No InventorySiteRef, lot number or bin location is
        /// added, and the account is still read from configuration.
        /// </summary>
        public string UpdateQtyNonBin(string item, string id, double val, string accountname, string FieldList, string editsequence, string MinValue, string MaxValue)
        {

            try
            {

                if (string.IsNullOrWhiteSpace(GetConfigSettings("AccountSelectedName")))
                {
                    return "Account";
                }

                // Decrypting and parsing FieldList here means a malformed list throws before any
                // QuickBooks request is sent, and the outer catch then returns its message.
                List<CustomList> _customlist = JsonConvert.DeserializeObject<List<CustomList>>
                (DecryptString(FieldList));



                // FieldList is the encrypted JSON string itself, so any non-empty value triggers
                // UpdateCustom.
                if (FieldList.Any())
                {
                    UpdateCustom(FieldList, id, item);
                }
                {
                    // Unlike UpdateQty, this method pushes min and max every time.
                    // UpdateMinandMaxvalue reports its own failures in a message box, so the
                    // quantity adjustment below still runs.
                    UpdateMinandMaxvalue(item, id, MinValue, MaxValue, editsequence);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
                xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                XmlElement qbXML = xmlDoc.CreateElement("QBXML");
                xmlDoc.AppendChild(qbXML);
                XmlElement qbXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbXMLMsgsRq);
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement InventoryAdjustmentAddRq = xmlDoc.CreateElement("InventoryAdjustmentAddRq");
                qbXMLMsgsRq.AppendChild(InventoryAdjustmentAddRq);

                XmlElement InventoryAdjustmentAdd = xmlDoc.CreateElement("InventoryAdjustmentAdd");
                InventoryAdjustmentAddRq.AppendChild(InventoryAdjustmentAdd);

                XmlElement AccountRef = xmlDoc.CreateElement("AccountRef");
                InventoryAdjustmentAdd.AppendChild(AccountRef);
                AccountRef.AppendChild(xmlDoc.CreateElement("FullName")).InnerText = GetConfigSettings("AccountSelectedName");

                XmlElement InventoryAdjustmentLineAdd = xmlDoc.CreateElement("InventoryAdjustmentLineAdd");
                InventoryAdjustmentAdd.AppendChild(InventoryAdjustmentLineAdd);

                XmlElement ItemRef = xmlDoc.CreateElement("ItemRef");
                InventoryAdjustmentLineAdd.AppendChild(ItemRef);
                ItemRef.AppendChild(xmlDoc.CreateElement("ListID")).InnerText = id;

                XmlElement QuantityAdjustment = xmlDoc.CreateElement("QuantityAdjustment");
                InventoryAdjustmentLineAdd.AppendChild(QuantityAdjustment);
                // val is written as the absolute new quantity. For example, a val of 3.0 is sent
                // as "3" in the current culture's number format.
                QuantityAdjustment.AppendChild(xmlDoc.CreateElement("NewQuantity")).InnerText = Convert.ToDouble(val).ToString();

                string inputXML;
                string response;

                inputXML = xmlDoc.OuterXml;

                Interop.QBXMLRP2.RequestProcessor2 sessionManager = null;
                string ticket = null;

                response = null;
                try
                {
                    sessionManager = new Interop.QBXMLRP2.RequestProcessor2();
                    sessionManager.OpenConnection(string.Empty, "Count Inventory");
                    ticket = sessionManager.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                    response = sessionManager.ProcessRequest(ticket, inputXML);
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (ticket != null)
                    {
                        sessionManager.EndSession(ticket);
                    }
                    if (sessionManager != null)
                    {
                        sessionManager.CloseConnection();
                    }
                }

                // Reads the reply the same way UpdateQty does: an InventoryAdjustmentRet element
                // means success, a reply without one gets the failure text, and a parse error
                // returns its message.
                try
                {
                    XmlDocument xmlDocumentUpdateItem = new XmlDocument();
                    xmlDocumentUpdateItem.LoadXml(response);

                    //Get the InventoryAdjustmentRet node from the response xml content
                    XmlNodeList _getAddCust = xmlDocumentUpdateItem.GetElementsByTagName("InventoryAdjustmentRet");
                    if (_getAddCust != null && _getAddCust.Count > 0)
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

        /// <summary>
        /// Makes two round trips. An ItemQueryRq by full name reads the item's current EditSequence
        /// and kind, and then a modify request carries the new values. The editsequence argument is
        /// replaced whenever the query reply holds an EditSequence for a returned item.
        /// </summary>
        public void UpdateMinandMaxvalue(string ItemName, string id, string Minvalue, string Maxvalue, string editsequence)
        {

            try
            {
                XmlDocument xmlDoc4 = new XmlDocument();
                xmlDoc4.AppendChild(xmlDoc4.CreateXmlDeclaration("1.0", null, null));
                xmlDoc4.AppendChild(xmlDoc4.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                XmlElement qbXML4 = xmlDoc4.CreateElement("QBXML");
                xmlDoc4.AppendChild(qbXML4);
                XmlElement qbXMLMsgsRq4 = xmlDoc4.CreateElement("QBXMLMsgsRq");
                qbXML4.AppendChild(qbXMLMsgsRq4);
                qbXMLMsgsRq4.SetAttribute("onError", "stopOnError");

                XmlElement ItemQueryRq = xmlDoc4.CreateElement("ItemQueryRq");
                qbXMLMsgsRq4.AppendChild(ItemQueryRq);
                // QuickBooks echoes requestID back on the matching response element.
                ItemQueryRq.SetAttribute("requestID", "1");

                XmlElement FullName = xmlDoc4.CreateElement("FullName");
                FullName.InnerText = ItemName;
                ItemQueryRq.AppendChild(FullName);

                // OwnerID 0 asks QuickBooks to include the item's public custom fields in the
                // reply. Only EditSequence is read from that reply below.
                XmlElement OwnerID = xmlDoc4.CreateElement("OwnerID");
                OwnerID.InnerText = "0";
                ItemQueryRq.AppendChild(OwnerID);


                string inputxml4 = xmlDoc4.OuterXml;

                Interop.QBXMLRP2.RequestProcessor2 sessionManager4 = null;
                string ticket4 = null;
                string retval4 = null;
                // Only a COMException is absorbed here. Any other exception from these calls still
                // runs the finally block and then reaches the outermost catch, which shows it in a
                // message box.
                try
                {
                    sessionManager4 = new Interop.QBXMLRP2.RequestProcessor2();
                    sessionManager4.OpenConnection(string.Empty, "Count Inventory");
                    ticket4 = sessionManager4.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                    retval4 = sessionManager4.ProcessRequest(ticket4, inputxml4);
                }
                catch (COMException ex)
                {
                }
                finally
                {
                    if (ticket4 != null)
                    {
                        sessionManager4.EndSession(ticket4);
                    }
                    if (sessionManager4 != null)
                    {
                        sessionManager4.CloseConnection();
                    }
                }
                {
                    try
                    {
                        XmlDocument xmlDocumentUpdateItem = new XmlDocument();
                        // If the query produced no reply, retval4 is null and LoadXml throws. The
                        // rethrow below hands that exception to the outermost catch and its
                        // message box.
                        xmlDocumentUpdateItem.LoadXml(retval4);
                        //Get the ItemInventoryRet and ItemInventoryAssemblyRet nodes from the response xml content
                        XmlNodeList _getItemInventory = xmlDocumentUpdateItem.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList _getItemInventoryAssembly = xmlDocumentUpdateItem.GetElementsByTagName("ItemInventoryAssemblyRet");

                        // Plain inventory items are checked first. The assembly branch runs only
                        // when the reply has no ItemInventoryRet, and when neither element is
                        // present nothing is modified.
                        if (_getItemInventory.Count > 0)
                        {

                            // Within each returned element, the loop stops at the first
                            // EditSequence child. If several elements were returned, the last
                            // one's value is the one kept.
                            foreach (XmlElement list1 in _getItemInventory)
                            {
                                XmlNodeList childList = list1.ChildNodes;

                                if (childList.Count > 0)
                                {
                                    foreach (XmlNode item1 in childList)
                                    {
                                        if (item1.Name.Equals("EditSequence"))
                                        {
                                            editsequence = item1.InnerText;
                                            break;
                                        }
                                    }
                                }
                            }
                            XmlDocument xmlDoc3 = new XmlDocument();
                            xmlDoc3.AppendChild(xmlDoc3.CreateXmlDeclaration("1.0", null, null));
                            xmlDoc3.AppendChild(xmlDoc3.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                            XmlElement qbXML3 = xmlDoc3.CreateElement("QBXML");
                            xmlDoc3.AppendChild(qbXML3);
                            XmlElement qbXMLMsgsRq3 = xmlDoc3.CreateElement("QBXMLMsgsRq");
                            qbXML3.AppendChild(qbXMLMsgsRq3);
                            qbXMLMsgsRq3.SetAttribute("onError", "stopOnError");

                            XmlElement ItemInventoryModRq = xmlDoc3.CreateElement("ItemInventoryModRq");
                            qbXMLMsgsRq3.AppendChild(ItemInventoryModRq);

                            XmlElement ItemInventoryMod = xmlDoc3.CreateElement("ItemInventoryMod");
                            ItemInventoryModRq.AppendChild(ItemInventoryMod);

                            ItemInventoryMod.AppendChild(xmlDoc3.CreateElement("ListID")).InnerText = id;
                            // QuickBooks accepts a modify only with the item's current
                            // EditSequence, which is why this value comes from the query just made
                            // rather than from the caller.
                            ItemInventoryMod.AppendChild(xmlDoc3.CreateElement("EditSequence")).InnerText = Convert.ToString(editsequence);
                            ItemInventoryMod.AppendChild(xmlDoc3.CreateElement("IsActive")).InnerText = "true";
                            // The minimum becomes the item's ReorderPoint. For example, Minvalue
                            // "5" and Maxvalue "20.0" are written as 5 and 20. A null string
                            // converts to 0, and non-numeric text throws a FormatException that
                            // ends in the message box.
                            ItemInventoryMod.AppendChild(xmlDoc3.CreateElement("ReorderPoint")).InnerText = Convert.ToDouble(Minvalue).ToString();
                            ItemInventoryMod.AppendChild(xmlDoc3.CreateElement("Max")).InnerText = Convert.ToDouble(Maxvalue).ToString();

                            string inputxml3 = xmlDoc3.OuterXml;

                            Interop.QBXMLRP2.RequestProcessor2 sessionManager3 = null;
                            string ticket3 = null;
                            string retval3 = null;
                            try
                            {
                                sessionManager3 = new Interop.QBXMLRP2.RequestProcessor2();
                                sessionManager3.OpenConnection(string.Empty, "Count Inventory");
                                ticket3 = sessionManager3.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                                retval3 = sessionManager3.ProcessRequest(ticket3, inputxml3);
                            }
                            catch (Exception ex)
                            {

                            }
                            finally
                            {
                                if (ticket3 != null)
                                {
                                    sessionManager3.EndSession(ticket3);
                                }
                                if (sessionManager3 != null)
                                {
                                    sessionManager3.CloseConnection();
                                }
                            }

                            try
                            {
                                XmlDocument xmlDocumentUpdateItem3 = new XmlDocument();
                                // The modify reply is only parsed here. A parse failure is
                                // rethrown and ends up in the outermost message box.
                                xmlDocumentUpdateItem3.LoadXml(retval3);
                                //Get the ItemInventoryRet node from the response xml content
                                XmlNodeList _getItemInventory3 = xmlDocumentUpdateItem3.GetElementsByTagName("ItemInventoryRet");
                                if (_getItemInventory3.Count > 0)
                                {
                                }

                            }
                            catch (Exception exce)
                            {
                                throw exce;
                            }
                        }
                        else if (_getItemInventoryAssembly.Count > 0)
                        {

                            // Assemblies report their EditSequence in ItemInventoryAssemblyRet,
                            // and it is collected the same way as for plain inventory items.
                            foreach (XmlElement list in _getItemInventoryAssembly)
                            {
                                XmlNodeList childList = list.ChildNodes;

                                if (childList.Count > 0)
                                {
                                    foreach (XmlNode item1 in childList)
                                    {
                                        if (item1.Name.Equals("EditSequence"))
                                        {
                                            editsequence = item1.InnerText;
                                            break;
                                        }
                                    }
                                }
                            }
                            //Request XML
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
                            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                            XmlElement qbXML = xmlDoc.CreateElement("QBXML");
                            xmlDoc.AppendChild(qbXML);
                            XmlElement qbXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
                            qbXML.AppendChild(qbXMLMsgsRq);
                            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                            // Assemblies need their own modify request type. The variable names
                            // are reused from the inventory branch, but the element names are the
                            // assembly ones.
                            XmlElement ItemInventoryModRq = xmlDoc.CreateElement("ItemInventoryAssemblyModRq");
                            qbXMLMsgsRq.AppendChild(ItemInventoryModRq);

                            XmlElement ItemInventoryMod = xmlDoc.CreateElement("ItemInventoryAssemblyMod");
                            ItemInventoryModRq.AppendChild(ItemInventoryMod);

                            ItemInventoryMod.AppendChild(xmlDoc.CreateElement("ListID")).InnerText = id;
                            ItemInventoryMod.AppendChild(xmlDoc.CreateElement("EditSequence")).InnerText = editsequence;
                            ItemInventoryMod.AppendChild(xmlDoc.CreateElement("IsActive")).InnerText = "true";
                            // Assemblies have no ReorderPoint, so the minimum goes into
                            // BuildPoint, and Max takes the maximum as for inventory items.
                            ItemInventoryMod.AppendChild(xmlDoc.CreateElement("BuildPoint")).InnerText = Convert.ToDouble(Minvalue).ToString();
                            ItemInventoryMod.AppendChild(xmlDoc.CreateElement("Max")).InnerText = Convert.ToDouble(Maxvalue).ToString();

                            string inputxml5 = xmlDoc.OuterXml;

                            Interop.QBXMLRP2.RequestProcessor2 sessionManager5 = null;
                            string ticket5 = null;
                            string retval5 = null;
                            try
                            {
                                sessionManager5 = new Interop.QBXMLRP2.RequestProcessor2();
                                sessionManager5.OpenConnection(string.Empty, "Count Inventory");
                                ticket5 = sessionManager5.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                                retval5 = sessionManager5.ProcessRequest(ticket5, inputxml5);
                            }
                            catch (Exception ex)
                            {

                            }
                            finally
                            {
                                if (ticket5 != null)
                                {
                                    sessionManager5.EndSession(ticket5);
                                }
                                if (sessionManager5 != null)
                                {
                                    sessionManager5.CloseConnection();
                                }
                            }

                            try
                            {
                                XmlDocument _xmlDocumentUpdateItem = new XmlDocument();
                                // A null or malformed retval5 throws here and reaches the message
                                // box through the rethrows.
                                _xmlDocumentUpdateItem.LoadXml(retval5);
                                //Get the ItemInventoryAssemblyRet node from the response xml content
                                XmlNodeList _getItemInventoryAssembly3 = _xmlDocumentUpdateItem.GetElementsByTagName("ItemInventoryAssemblyRet");
                                if (_getItemInventoryAssembly3.Count > 0)
                                {

                                }

                            }
                            catch (Exception exce)
                            {
                                throw exce;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in this method surface only here. Nothing is returned or thrown to the
                // caller, so the caller continues after a failed min/max update.
                MessageBox.Show(ex.Message, "Mobile Connector");
            }
        }

        /// <summary>
        /// Sends one message set per custom field. Each set pairs an ItemInventoryModRq
        /// (EditSequence, IsActive, and optional ReorderPoint and Max) with a DataExtModRq that
        /// writes the field's value. After each reply, the item's new EditSequence is read back
        /// into editsequence, so the next field's item modify carries the value QuickBooks just
        /// returned.
        /// </summary>
        public void UpdateCustomFields(string item, string id, string FieldList, string editsequence, string Minvalue, string Maxvalue)
        {

            try
            {
                // FieldList must be encrypted JSON of a CustomList array. A decrypt or parse
                // failure is rethrown to the caller by the catch at the end.
                List<CustomList> _customlist = JsonConvert.DeserializeObject<List<CustomList>>
                    (DecryptString(FieldList));

                // A null or empty list sends nothing.
                if ((_customlist != null) && (_customlist.Count > 0))
                {

                    for (int i = 0; i < _customlist.Count; i++)
                    {

                        XmlDocument xmlDoc1 = new XmlDocument();
                        xmlDoc1.AppendChild(xmlDoc1.CreateXmlDeclaration("1.0", null, null));
                        xmlDoc1.AppendChild(xmlDoc1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                        XmlElement qbXML1 = xmlDoc1.CreateElement("QBXML");
                        xmlDoc1.AppendChild(qbXML1);
                        XmlElement qbXMLMsgsRq1 = xmlDoc1.CreateElement("QBXMLMsgsRq");
                        qbXML1.AppendChild(qbXMLMsgsRq1);
                        qbXMLMsgsRq1.SetAttribute("onError", "stopOnError");

                        var Dataextname = _customlist[i].CustomFieldName;
                        var Dataextvalue = _customlist[i].CustomFieldValue;
                        // An empty value is sent as a single space, so the DataExtValue element
                        // always has text.
                        if (Dataextvalue == "")
                        {
                            Dataextvalue = " ";
                        }

                        // The item modify is appended before the custom-field modify. With
                        // stopOnError, a rejected item modify (for example, a stale EditSequence)
                        // means the custom-field change in the same set is not applied.
                        XmlElement ItemInventoryModRq = xmlDoc1.CreateElement("ItemInventoryModRq");
                        qbXMLMsgsRq1.AppendChild(ItemInventoryModRq);

                        XmlElement DataExtModRq = xmlDoc1.CreateElement("DataExtModRq");
                        qbXMLMsgsRq1.AppendChild(DataExtModRq);

                        XmlElement ItemInventoryMod = xmlDoc1.CreateElement("ItemInventoryMod");
                        ItemInventoryModRq.AppendChild(ItemInventoryMod);

                        ItemInventoryMod.AppendChild(xmlDoc1.CreateElement("ListID")).InnerText = id;

                        XmlElement TimeModified1 = (XmlElement)xmlDoc1.SelectSingleNode("EditSequence");
                        if (TimeModified1 != null)
                            TimeModified1.ParentNode.RemoveChild(TimeModified1);
                        ItemInventoryMod.AppendChild(xmlDoc1.CreateElement("EditSequence")).InnerText = editsequence;

                        ItemInventoryMod.AppendChild(xmlDoc1.CreateElement("IsActive")).InnerText = "true";
                        // Min and max are included only when supplied. For example, Minvalue ""
                        // omits ReorderPoint, while Maxvalue "7.50" sends a Max of 7.5.
                        if (!string.IsNullOrEmpty(Minvalue))
                            ItemInventoryMod.AppendChild(xmlDoc1.CreateElement("ReorderPoint")).InnerText = Convert.ToDouble(Minvalue).ToString();
                        if (!string.IsNullOrEmpty(Maxvalue))
                            ItemInventoryMod.AppendChild(xmlDoc1.CreateElement("Max")).InnerText = Convert.ToDouble(Maxvalue).ToString();

                        XmlElement DataExtMod1 = xmlDoc1.CreateElement("DataExtMod");
                        DataExtModRq.AppendChild(DataExtMod1);
                        // DataExtName selects the custom field by name, while ListDataExtType
                        // "Item" and the ListObjRef ListID select which item record it belongs to.
                        DataExtMod1.AppendChild(xmlDoc1.CreateElement("OwnerID")).InnerText = "0";
                        DataExtMod1.AppendChild(xmlDoc1.CreateElement("DataExtName")).InnerText = Dataextname;

                        XmlElement ListDataExtType = xmlDoc1.CreateElement("ListDataExtType");
                        ListDataExtType.InnerText = "Item";
                        DataExtMod1.AppendChild(ListDataExtType);

                        XmlElement ListObjRef = xmlDoc1.CreateElement("ListObjRef");
                        DataExtMod1.AppendChild(ListObjRef);
                        ListObjRef.AppendChild(xmlDoc1.CreateElement("ListID")).InnerText = id;

                        DataExtMod1.AppendChild(xmlDoc1.CreateElement("DataExtValue")).InnerText = Dataextvalue;

                        string inputxml1 = xmlDoc1.OuterXml;

                        Interop.QBXMLRP2.RequestProcessor2 sessionManager1 = null;
                        string ticket1 = null;
                        string retval1 = null;
                        try
                        {
                            sessionManager1 = new Interop.QBXMLRP2.RequestProcessor2();
                            // A new connection and session are opened for every field in the list
                            // and closed again in the finally block.
                            sessionManager1.OpenConnection(string.Empty, "Count Inventory");
                            ticket1 = sessionManager1.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                            retval1 = sessionManager1.ProcessRequest(ticket1, inputxml1);
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            if (ticket1 != null)
                            {
                                sessionManager1.EndSession(ticket1);
                            }
                            if (sessionManager1 != null)
                            {
                                sessionManager1.CloseConnection();
                            }
                        }


                        XmlDocument xmlDocumentUpdateItem1 = new XmlDocument();
                        // retval1 stays null if the request failed, in which case LoadXml throws,
                        // and the catch at the end rethrows to the caller. Later fields are then
                        // not sent.
                        xmlDocumentUpdateItem1.LoadXml(retval1);

                        //Get the ItemInventoryRet and DataExtRet nodes from the response xml content
                        XmlNodeList _getItemInventory1 = xmlDocumentUpdateItem1.GetElementsByTagName("ItemInventoryRet");
                        XmlNodeList _getDataExtRet = xmlDocumentUpdateItem1.GetElementsByTagName("DataExtRet");
                        //Get the Items from items node
                        if ((_getItemInventory1 != null && _getItemInventory1.Count > 0) || (_getDataExtRet != null && _getDataExtRet.Count > 0))
                        {
                            foreach (XmlElement list in _getItemInventory1)
                            {
                                XmlNodeList childList = list.ChildNodes;

                                if (childList.Count > 0)
                                {
                                    foreach (XmlNode item1 in childList)
                                    {
                                        if (item1.Name.Equals("EditSequence"))
                                        {
                                            editsequence = item1.InnerText;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            { throw ex; }
        }



        /// <summary>
        /// Update Custom field value in an item
        /// </summary>
        public void UpdateCustom(string FieldList, string id, string item)
        {

            // Decrypts and deserializes the field list, then sends one DataExtModRq per field,
            // each in its own session. No item modify is included, so no EditSequence is needed.
            // Decrypt or JSON errors propagate to the caller, while a failed request does not stop
            // the remaining fields from being sent.
            List<CustomList> _customlist = JsonConvert.DeserializeObject<List<CustomList>>
                (DecryptString(FieldList));

            if (_customlist.Count > 0)
            {

                // Fields are written in list order. If the list contains a name twice, the later
                // value is written last.
                for (int i = 0; i < _customlist.Count; i++)
                {
                    var Dataextname = _customlist[i].CustomFieldName;
                    var Dataextvalue = _customlist[i].CustomFieldValue;

                    // An empty value is sent as a single space, matching UpdateCustomFields.
                    if (Dataextvalue == "")
                    {
                        Dataextvalue = " ";
                    }

                    XmlDocument xmlDatExt = new XmlDocument();
                    xmlDatExt.AppendChild(xmlDatExt.CreateXmlDeclaration("1.0", null, null));
                    xmlDatExt.AppendChild(xmlDatExt.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

                    XmlElement qbXMLExt = xmlDatExt.CreateElement("QBXML");
                    xmlDatExt.AppendChild(qbXMLExt);
                    XmlElement qbXMLMsgsRqExt = xmlDatExt.CreateElement("QBXMLMsgsRq");
                    qbXMLExt.AppendChild(qbXMLMsgsRqExt);
                    qbXMLMsgsRqExt.SetAttribute("onError", "stopOnError");

                    XmlElement DataExtModRqExt = xmlDatExt.CreateElement("DataExtModRq");
                    qbXMLMsgsRqExt.AppendChild(DataExtModRqExt);

                    XmlElement DataExtModExt = xmlDatExt.CreateElement("DataExtMod");
                    DataExtModRqExt.AppendChild(DataExtModExt);
                    // OwnerID 0 addresses a public custom field, and the field itself is picked by
                    // DataExtName.
                    DataExtModExt.AppendChild(xmlDatExt.CreateElement("OwnerID")).InnerText = "0";
                    DataExtModExt.AppendChild(xmlDatExt.CreateElement("DataExtName")).InnerText = Dataextname;

                    XmlElement ListDataExtTypeExt = xmlDatExt.CreateElement("ListDataExtType");
                    ListDataExtTypeExt.InnerText = "Item";
                    DataExtModExt.AppendChild(ListDataExtTypeExt);

                    XmlElement ListObjRefExt = xmlDatExt.CreateElement("ListObjRef");
                    DataExtModExt.AppendChild(ListObjRefExt);
                    // The field is attached to the item identified by this ListID. The item name
                    // parameter plays no part in the request.
                    ListObjRefExt.AppendChild(xmlDatExt.CreateElement("ListID")).InnerText = id;

                    DataExtModExt.AppendChild(xmlDatExt.CreateElement("DataExtValue")).InnerText = Dataextvalue;

                    string inputxmlExt = xmlDatExt.OuterXml;

                    Interop.QBXMLRP2.RequestProcessor2 sessionManagerExt = null;
                    string ticketExt = null;

                    try
                    {
                        // Uses the same connection and session sequence as the other requests,
                        // under the "Count Inventory" application name.
                        sessionManagerExt = new Interop.QBXMLRP2.RequestProcessor2();
                        sessionManagerExt.OpenConnection(string.Empty, "Count Inventory");
                        ticketExt = sessionManagerExt.BeginSession(string.Empty, Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                        var response = sessionManagerExt.ProcessRequest(ticketExt, inputxmlExt);
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        // The session is ended before the connection is closed, each only if it
                        // was opened, so a failed connect still leaves the next field's attempt
                        // free to open a fresh one.
                        if (ticketExt != null)
                        {
                            sessionManagerExt.EndSession(ticketExt);
                        }
                        if (sessionManagerExt != null)
                        {
                            sessionManagerExt.CloseConnection();
                        }
                    }

                }
            }

        }
    }
}
