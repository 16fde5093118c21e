/*
 * Fills report worksheet rows for unscanned items and sales-order items, and posts single
 * inventory transfers to QuickBooks Desktop as qbXML 13.0 TransferInventoryAdd requests through
 * the QBXMLRP2 request processor. The two row writers share the rowcount minus 5 numbering and add
 * each row's cost and sales price to window-level totals: UScost and USprice, or SOcost and
 * SOprice. These totals are only ever added to here. Updatetrans uses the BinEnabled setting to
 * choose between a site-only request and a site-plus-bin request, while UpdatetransWithBins always
 * sends bin locations. Each transfer opens a connection, begins a session, sends one request, ends
 * the session and closes the connection, then reduces the reply to "Updated" or a text.
 * StartUpGuide uses the StartupStep settings to show the element for one setup step.
 */
using Hardcodet.Wpf.TaskbarNotification;
using Interop.QBXMLRP2;
using Counting_Inventory_Moblie_Connector.Class;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Window = System.Windows.Window;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using System.ComponentModel;
using Microsoft.Win32;
using System.Xml;
using MaterialDesignThemes.Wpf;
using System.Security.Cryptography;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Writes one unscanned-item row into columns 1 to 11. Site, bin, item name and quantities
        /// come from unScanData, and description, width, length, cost and price come from
        /// customData. Column 1 holds rowcount minus 5, so rows are numbered from the sixth sheet
        /// row: row 6 shows 1 and row 12 shows 7. Cost and price go into their cells as the text
        /// given, before any parsing.
        /// </summary>
        public void AddUnscannedreportlineitem(Excel.Worksheet worksheet, int rowcount, ScanreportQBcustom customData,UnScanreport unScanData)
        {
            worksheet.Cells[rowcount, 1] = rowcount-5;
            worksheet.Cells[rowcount, 2] = unScanData.Site;
            worksheet.Cells[rowcount, 3] = unScanData.Bin;
            worksheet.Cells[rowcount, 4] = unScanData.ItemName;
            worksheet.Cells[rowcount, 5] = customData.Description;
            worksheet.Cells[rowcount, 6] = unScanData.Qty;
            worksheet.Cells[rowcount, 7] = unScanData.QtyOnSales;
            worksheet.Cells[rowcount, 8] = customData.Width;
            worksheet.Cells[rowcount, 9] = customData.Length;
            worksheet.Cells[rowcount, 10] = customData.Cost;  
            // A blank cost adds nothing. The qbXML text is read with the invariant culture, and
            // text that decimal.Parse cannot read throws after columns 1 to 10 are already written.
            if (!string.IsNullOrWhiteSpace(customData.Cost))
            {
              UScost = UScost + decimal.Parse(customData.Cost, CultureInfo.InvariantCulture);
            }           
            // The sales price follows the same rule as cost. A blank price is written but adds
            // nothing to USprice, and text that cannot be read throws after column 11 is already
            // filled.
            worksheet.Cells[rowcount, 11] = customData.SalesPrice;  
            if (!string.IsNullOrWhiteSpace(customData.SalesPrice))
            {
                 USprice = USprice + decimal.Parse(customData.SalesPrice, CultureInfo.InvariantCulture);
            }     
           // Formatting comes after the values. Column 1 is centred, and column 11 gets a black
           // right edge that closes the row on the right.
           worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
           worksheet.Cells[rowcount, 11].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
           // This sets the font colour of every cell on the sheet, not just this row, so each call
           // recolours the whole sheet.
           worksheet.Cells.Font.Color = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Writes one sales-order row with a different column order: item, description, quantity,
        /// quantity on sales order, bin and site, then width, length, cost and price in columns 8
        /// to 11. Here customData is the UnScanreport and commonData the ScanreportQBcustom. The
        /// sales-order quantity comes from commonData.QtyOnSalesOrder, not from the scan record.
        /// Column 1 again holds rowcount minus 5, so row 9 shows 4.
        /// </summary>
        public void AddSOreportlineitem(Excel.Worksheet worksheet, int rowcount, UnScanreport customData,ScanreportQBcustom commonData)
        {
            worksheet.Cells[rowcount, 1] = rowcount - 5;
            worksheet.Cells[rowcount, 2] = customData.ItemName;
            worksheet.Cells[rowcount, 3] = commonData.Description;
            worksheet.Cells[rowcount, 4] = customData.Qty;
            worksheet.Cells[rowcount, 5] = commonData.QtyOnSalesOrder;             
            worksheet.Cells[rowcount, 6] = customData.Bin;
            worksheet.Cells[rowcount, 7] = customData.Site;             
            worksheet.Cells[rowcount, 8] = commonData.Width;             
            worksheet.Cells[rowcount, 9] = commonData.Length;
            worksheet.Cells[rowcount, 10] = commonData.Cost;
            // Cost and price are summed into SOcost and SOprice, apart from the unscanned totals.
            // Blank text is skipped, and text that decimal.Parse cannot read under the invariant
            // culture throws after the earlier columns are written.
            if (!string.IsNullOrWhiteSpace(commonData.Cost))
            {
                SOcost = SOcost + decimal.Parse(commonData.Cost, CultureInfo.InvariantCulture);
            }           
            worksheet.Cells[rowcount, 11] = commonData.SalesPrice; 
            if (!string.IsNullOrWhiteSpace(commonData.SalesPrice))
            {
                SOprice = SOprice + decimal.Parse(commonData.SalesPrice, CultureInfo.InvariantCulture);
            }   
            // The formatting matches the unscanned rows, and the last step again recolours the
            // font of the whole sheet.
            worksheet.Cells[rowcount, 1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            worksheet.Cells[rowcount, 11].Borders[Excel.XlBordersIndex.xlEdgeRight].Color = System.Drawing.Color.Black;
            worksheet.Cells.Font.Color = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Deletes every run of characters outside ASCII letters, digits, underscore and dot. For
        /// example, "Bin #12-A" becomes "Bin12A" and "Café 2.5" becomes "Caf2.5". Spaces and
        /// accented letters go too, and a null string makes Regex.Replace throw
        /// ArgumentNullException.
        /// </summary>
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", "", RegexOptions.Compiled);
        }

        /// <summary>
        /// Handles the tooltip-opening event without doing anything, so the tooltip opens
        /// unchanged.
        /// </summary>
        private void myN_ToolTipOpening(object sender, ToolTipEventArgs e)
        {

        }


        /// <summary>
        /// Posts one inventory transfer. It returns "Updated" when QuickBooks answers with a
        /// TransferInventoryRet; otherwise it returns a failure text or an exception's message. The
        /// BinEnabled setting chooses the request shape. "0" sends a site-to-site line for
        /// FullItemName, and any other value sends a line with from and to bin locations for Item.
        /// </summary>
        public string Updatetrans(clsgriddata data)
        {
            // Only the exact text "0" selects the site-only request. "1", an empty string or any
            // other value takes the bin branch.
            if (GetConfigSettings("BinEnabled") == "0")
            {
                try
                {
                    //Creating data XML
                    XmlDocument doc = new XmlDocument();
                    // The XML declaration and the qbxml processing instruction are appended before
                    // the QBXML root. This gives the document the order qbXML needs: declaration,
                    // then version instruction, then root element.
                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(docNode);

                    XmlNode processingNode = doc.CreateProcessingInstruction("qbxml", "version=\"13.0\"");
                    doc.AppendChild(processingNode);

                    XmlElement qbxmlElement = doc.CreateElement("QBXML");
                    doc.AppendChild(qbxmlElement);

                    XmlElement qbxmlMsgsRqElement = doc.CreateElement("QBXMLMsgsRq");
                    qbxmlElement.AppendChild(qbxmlMsgsRqElement);
                    // stopOnError makes QuickBooks stop at the first failing request in the set.
                    // Since this set holds one TransferInventoryAddRq, it only governs that
                    // request.
                    qbxmlMsgsRqElement.SetAttribute("onError", "stopOnError");

                    XmlElement transferRqElement = doc.CreateElement("TransferInventoryAddRq");
                    qbxmlMsgsRqElement.AppendChild(transferRqElement);

                    XmlElement transferElement = doc.CreateElement("TransferInventoryAdd");
                    transferRqElement.AppendChild(transferElement);

                    // Sites are referenced by FullName, so the text must match a QuickBooks site
                    // name. In this branch the names are sent untrimmed.
                    XmlElement fromsiteelement = doc.CreateElement("FromInventorySiteRef");
                    transferElement.AppendChild(fromsiteelement);
                    XmlNode fromsitenameelement = fromsiteelement.AppendChild(doc.CreateElement("FullName"));
                    fromsitenameelement.InnerText = data.FromSiteName.ToString();

                    XmlElement tositeelement = doc.CreateElement("ToInventorySiteRef");
                    transferElement.AppendChild(tositeelement);
                    XmlNode tositenameelement = tositeelement.AppendChild(doc.CreateElement("FullName"));
                    tositenameelement.InnerText = data.ToSiteName.ToString();

                    XmlElement inventorylineitem = doc.CreateElement("TransferInventoryLineAdd");
                    transferElement.AppendChild(inventorylineitem);

                    XmlElement itemelement = doc.CreateElement("ItemRef");
                    inventorylineitem.AppendChild(itemelement);
                    XmlNode fullnameelement = itemelement.AppendChild(doc.CreateElement("FullName"));
                    fullnameelement.InnerText = data.FullItemName.ToString();

                    XmlNode qtytotransferelement = inventorylineitem.AppendChild(doc.CreateElement("QuantityToTransfer"));
                    // In the site-only branch the quantity text is sent exactly as given.
                    qtytotransferelement.InnerText = data.TransferQty.ToString();
                    // A lot number is added only when LotsEnabled is "1" and a lot list exists.
                    // Only the first entry's LotNumber is sent, whatever else the list holds.
                    if (GetConfigSettings("LotsEnabled").ToString() == "1")
                    {
                        if (data.LotNumberList != null)
                        {
                            XmlNode lotNumberElement = inventorylineitem.AppendChild(doc.CreateElement("LotNumber"));
                            lotNumberElement.InnerText = data.LotNumberList[0].LotNumber;
                        }
                    }

                    // OuterXml returns the whole document, declaration and processing instruction
                    // included, as the single string ProcessRequest takes.
                    string qbxml = doc.OuterXml;
                    //Communicating with QuickBooks
                    RequestProcessor2 request = null;
                    string ticket = null;
                    string response;
                    try
                    {
                        // The empty application ID and the name "Count Inventory" identify this
                        // program to QuickBooks. BeginSession with an empty file path and
                        // qbFileOpenDoNotCare works against the company file QuickBooks already
                        // has open.
                        request = new RequestProcessor2();
                        request.OpenConnection("", "Count Inventory");
                        ticket = request.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                        response = request.ProcessRequest(ticket, qbxml);
                    }
                    catch (Exception)
                    {
                        // Any failure while connecting, beginning the session or processing leaves
                        // response null. LoadXml below then throws, and its catch returns that
                        // message instead of a QuickBooks result.
                        response = null;
                    }
                    finally
                    {
                        // The session is ended before the connection is closed, and only if
                        // BeginSession produced a ticket. With no ticket there is no session to
                        // end.
                        if (ticket != null)
                        {
                            request.EndSession(ticket);
                        }
                        if (request != null)
                        {
                            request.CloseConnection();
                        }

                    }
                    //Parsing response XML
                    try
                    {
                        XmlDocument responsedoc = new XmlDocument();
                        responsedoc.LoadXml(response);
                        // Success depends only on a TransferInventoryRet element being present. An
                        // error reply carries none, so it gives the generic failure text, and this
                        // branch does not pass on QuickBooks' own status message.
                        XmlNodeList transactionResponseNodeList = responsedoc.GetElementsByTagName("TransferInventoryRet");
                        if ((transactionResponseNodeList != null) && (transactionResponseNodeList.Count > 0))
                        {
                            return "Updated";
                        }
                        else
                        {
                            return "Received Quantity Transfer Failed Response from QuickBooks";
                        }
                    }
                    catch (Exception e)
                    {
                        return e.Message;
                    }
                }
                catch (Exception e)
                {
                    // Both connection types return the same exception message.
                    bool isOnPremise = GetConfigSettings("QBConnectiontype") == "0";
                    if (isOnPremise)
                    {
                        return e.Message;
                    }
                    else
                    {
                        return e.Message;
                    }
                }
            }
            else
            {
                #region with bin
                // The bin branch builds the same envelope, but the item is referenced by
                // data.Item, trimmed, and the line also carries from and to site location
                // references.
                try
                {
                    //Creating data XML
                    XmlDocument doc = new XmlDocument();
                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(docNode);

                    XmlNode processingNode = doc.CreateProcessingInstruction("qbxml", "version=\"13.0\"");
                    doc.AppendChild(processingNode);

                    XmlElement qbxmlElement = doc.CreateElement("QBXML");
                    doc.AppendChild(qbxmlElement);

                    XmlElement qbxmlMsgsRqElement = doc.CreateElement("QBXMLMsgsRq");
                    qbxmlElement.AppendChild(qbxmlMsgsRqElement);
                    qbxmlMsgsRqElement.SetAttribute("onError", "stopOnError");

                    XmlElement transferRqElement = doc.CreateElement("TransferInventoryAddRq");
                    qbxmlMsgsRqElement.AppendChild(transferRqElement);

                    XmlElement transferElement = doc.CreateElement("TransferInventoryAdd");
                    transferRqElement.AppendChild(transferElement);

                    XmlElement fromsiteelement = doc.CreateElement("FromInventorySiteRef");
                    transferElement.AppendChild(fromsiteelement);
                    XmlNode fromsitenameelement = fromsiteelement.AppendChild(doc.CreateElement("FullName"));
                    fromsitenameelement.InnerText = data.FromSiteName.ToString();

                    XmlElement tositeelement = doc.CreateElement("ToInventorySiteRef");
                    transferElement.AppendChild(tositeelement);
                    XmlNode tositenameelement = tositeelement.AppendChild(doc.CreateElement("FullName"));
                    tositenameelement.InnerText = data.ToSiteName.ToString();

                    XmlElement inventorylineitem = doc.CreateElement("TransferInventoryLineAdd");
                    transferElement.AppendChild(inventorylineitem);

                    XmlElement itemelement = doc.CreateElement("ItemRef");
                    inventorylineitem.AppendChild(itemelement);
                    XmlNode fullnameelement = itemelement.AppendChild(doc.CreateElement("FullName"));
                    fullnameelement.InnerText = data.Item.Trim().ToString();

                     // A location FullName is the site name, a colon, then the bin: FromSiteName
                     // "Main" and HomeSiteBin "A1" give "Main:A1". Site names and bins are not
                     // trimmed here, so "A1 " would be sent with its trailing space.
                     XmlElement fromsitelocationelement = doc.CreateElement("FromInventorySiteLocationRef");
                     inventorylineitem.AppendChild(fromsitelocationelement);
                     XmlNode fromfullnameelement = fromsitelocationelement.AppendChild(doc.CreateElement("FullName"));
                     fromfullnameelement.InnerText = data.FromSiteName.ToString() + ":" + data.HomeSiteBin;

                    XmlElement tositelocationelement = doc.CreateElement("ToInventorySiteLocationRef");
                     inventorylineitem.AppendChild(tositelocationelement);
                     XmlNode tofullnameelement = tositelocationelement.AppendChild(doc.CreateElement("FullName"));
                    tofullnameelement.InnerText = data.ToSiteName.ToString() + ":" + data.DestSiteBin;

                    XmlNode qtytotransferelement = inventorylineitem.AppendChild(doc.CreateElement("QuantityToTransfer"));
                    // An empty quantity sends "0". Otherwise it is parsed as a double and sent with
                    // its fraction, since qbXML quantities are decimal ("2.5" stays 2.5).
                    qtytotransferelement.InnerText = data.TransferQty != "" ? Convert.ToDouble(data.TransferQty, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) : "0";
                    // Lot handling matches the site-only branch: the first entry only, and only
                    // when LotsEnabled is "1".
                    if (GetConfigSettings("LotsEnabled").ToString() == "1")
                    {
                        if (data.LotNumberList != null)
                        {
                            XmlNode lotNumberElement = inventorylineitem.AppendChild(doc.CreateElement("LotNumber"));
                            lotNumberElement.InnerText = data.LotNumberList[0].LotNumber;
                        }
                    }

                    string qbxml = doc.OuterXml;
                    //Communicating with QuickBooks
                    RequestProcessor2 request = null;
                    string ticket = null;
                    string response;
                    try
                    {
                        request = new RequestProcessor2();
                        request.OpenConnection("", "Count Inventory");
                        ticket = request.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                        response = request.ProcessRequest(ticket, qbxml);
                    }
                    catch (Exception)
                    {
                        response = null;
                    }
                    finally
                    {
                        if (ticket != null)
                        {
                            request.EndSession(ticket);
                        }
                        if (request != null)
                        {
                            request.CloseConnection();
                        }

                    }
                    //Parsing response XML
                    try
                    {
                        XmlDocument responsedoc = new XmlDocument();
                        responsedoc.LoadXml(response);
                        // The reply is checked twice. A TransferInventoryRet anywhere means
                        // success. Failing that, the TransferInventoryAddRs node at the fixed path
                        // /QBXML/QBXMLMsgsRs supplies QuickBooks' statusMessage.
                        XmlNodeList transactionResponseNodeList = responsedoc.GetElementsByTagName("TransferInventoryRet");

                        var addResponseNode = responsedoc.SelectSingleNode("/QBXML/QBXMLMsgsRs/TransferInventoryAddRs");

                        if ((transactionResponseNodeList != null) && (transactionResponseNodeList.Count > 0))
                        {
                            return "Updated";
                        }

                         else if (addResponseNode != null)
                        {
                            // A missing statusMessage attribute becomes "", which falls through to
                            // the generic failure text. Either way this block returns a non-empty
                            // string.
                            var statusMessage = addResponseNode.Attributes["statusMessage"]?.Value != null ? addResponseNode.Attributes["statusMessage"]?.Value : "";
                            if (statusMessage != "")
                            {
                                return statusMessage;
                            }
                            else
                            {
                                return "Received Quantity Transfer Failed Response from QuickBooks";
                            }
                        }
                        else
                        {
                            return "Received Quantity Transfer Failed Response from QuickBooks";
                        }

                    }
                    catch (Exception e)
                    {
                        return e.Message;
                    }
                }
                catch (Exception e)
                {
                    // As in the site-only branch, either connection type gets the exception
                    // message back.
                    bool isOnPremise = GetConfigSettings("QBConnectiontype") == "0";
                    if (isOnPremise)
                    {
                        return e.Message;
                    }
                    else
                    {
                        return e.Message;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Posts one transfer line with site and bin location references, whatever BinEnabled says.
        /// Every name is trimmed, and no lot number is sent. Returns "Updated", a failure text or
        /// the text of an exception.
        /// </summary>
        public string UpdatetransWithBins(clsgriddata data)
        {
           
                try
                {
                    //Creating data XML
                    XmlDocument doc = new XmlDocument();
                    XmlNode docNode = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(docNode);

                    XmlNode processingNode = doc.CreateProcessingInstruction("qbxml", "version=\"13.0\"");
                    doc.AppendChild(processingNode);

                    XmlElement qbxmlElement = doc.CreateElement("QBXML");
                    doc.AppendChild(qbxmlElement);

                    XmlElement qbxmlMsgsRqElement = doc.CreateElement("QBXMLMsgsRq");
                    qbxmlElement.AppendChild(qbxmlMsgsRqElement);
                    qbxmlMsgsRqElement.SetAttribute("onError", "stopOnError");

                    XmlElement transferRqElement = doc.CreateElement("TransferInventoryAddRq");
                    qbxmlMsgsRqElement.AppendChild(transferRqElement);

                    XmlElement transferElement = doc.CreateElement("TransferInventoryAdd");
                    transferRqElement.AppendChild(transferElement);

                    XmlElement fromsiteelement = doc.CreateElement("FromInventorySiteRef");
                    transferElement.AppendChild(fromsiteelement);
                    XmlNode fromsitenameelement = fromsiteelement.AppendChild(doc.CreateElement("FullName"));
                    // If any site, item or bin text is null, its Trim call throws
                    // NullReferenceException. The outer catch returns that message, and no request
                    // is sent.
                    fromsitenameelement.InnerText = data.FromSiteName.Trim().ToString();

                    XmlElement tositeelement = doc.CreateElement("ToInventorySiteRef");
                    transferElement.AppendChild(tositeelement);
                    XmlNode tositenameelement = tositeelement.AppendChild(doc.CreateElement("FullName"));
                    tositenameelement.InnerText = data.ToSiteName.Trim().ToString();

                    XmlElement inventorylineitem = doc.CreateElement("TransferInventoryLineAdd");
                    transferElement.AppendChild(inventorylineitem);

                    XmlElement itemelement = doc.CreateElement("ItemRef");
                    inventorylineitem.AppendChild(itemelement);
                    XmlNode fullnameelement = itemelement.AppendChild(doc.CreateElement("FullName"));
                    fullnameelement.InnerText = data.FullItemName.Trim().ToString();

                    XmlElement fromsitelocationelement = doc.CreateElement("FromInventorySiteLocationRef");
                    inventorylineitem.AppendChild(fromsitelocationelement);
                    XmlNode fromfullnameelement = fromsitelocationelement.AppendChild(doc.CreateElement("FullName"));
                    fromfullnameelement.InnerText = data.FromSiteName.Trim().ToString() + ":" + data.HomeSiteBin.Trim();

                    XmlElement tositelocationelement = doc.CreateElement("ToInventorySiteLocationRef");
                    inventorylineitem.AppendChild(tositelocationelement);
                    XmlNode tofullnameelement = tositelocationelement.AppendChild(doc.CreateElement("FullName"));
                    tofullnameelement.InnerText = data.ToSiteName.Trim().ToString() + ":" + data.DestSiteBin.Trim();

                    XmlNode qtytotransferelement = inventorylineitem.AppendChild(doc.CreateElement("QuantityToTransfer"));
                    qtytotransferelement.InnerText = Convert.ToDouble(data.TransferQty, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                    string qbxml = doc.OuterXml;
                
                    //Communicating with QuickBooks
                    RequestProcessor2 request = null;
                    string ticket = null;
                    string response;
                    try
                    {
                        // Connection handling matches Updatetrans: an empty application ID, the
                        // currently open company file, and a null response on any failure.
                        request = new RequestProcessor2();
                        request.OpenConnection("", "Count Inventory");
                        ticket = request.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                        response = request.ProcessRequest(ticket, qbxml);
                    }
                    catch (Exception)
                    {
                        response = null;
                    }
                    finally
                    {
                        if (ticket != null)
                        {
                            request.EndSession(ticket);
                        }
                        if (request != null)
                        {
                            request.CloseConnection();
                        }

                    }
               
                    // As in Updatetrans, only a TransferInventoryRet in the response means the
                    // transfer was saved. A connection failure leaves response null, and LoadXml
                    // throws into the catch below, which returns the message.
                    XmlDocument responsedoc = new XmlDocument();
                    responsedoc.LoadXml(response);
                    return responsedoc.GetElementsByTagName("TransferInventoryRet").Count > 0 ? "Updated" : "Received Quantity Transfer Failed Response from QuickBooks";
                
            }
           
            catch (Exception e)
            {
                // Both connection types return the exception text. This includes the
                // null-reference message from a null name or bin, and the parse message when the
                // connection failed.
                bool isOnPremise = GetConfigSettings("QBConnectiontype") == "0";
                if (isOnPremise)
                {
                    return e.Message;
                }
                else
                {
                    return e.Message;
                }
            }
        }
        /// <summary>
        /// Shows the element for one setup step. Each "Step-N" case shows its own element only when
        /// the StartupStepN setting is "0"; otherwise it leaves that element as it was. The other
        /// four elements are always hidden. Step-1 maps to connectCompany_tool, Step-2 to
        /// item_sync_tool, Step-3 to select_account_tool, Step-4 to select_Item_Sync and Step-5 to
        /// SyncCompanyItem_tool.
        /// </summary>
        private void StartUpGuide(string type)
        {
            switch (type) 
            {
                case "Step-1":

                    // Step-1 is the only case that also shows a message box, and only when its
                    // element is being shown.
                    if (GetConfigSettings("StartupStep1") == "0")
                    {
                        connectCompany_tool.Visibility = Visibility.Visible;
                        MessageBox.Show("Please proceed to Step-1 on the next screen", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    item_sync_tool.Visibility = Visibility.Hidden;
                    select_account_tool.Visibility = Visibility.Hidden;
                    select_Item_Sync.Visibility = Visibility.Hidden;
                    SyncCompanyItem_tool.Visibility = Visibility.Hidden;
                    break;
                case "Step-2":
                    
                    connectCompany_tool.Visibility = Visibility.Hidden;
                    if (GetConfigSettings("StartupStep2") == "0")
                    {
                        item_sync_tool.Visibility = Visibility.Visible;
                    }                   
                    select_account_tool.Visibility = Visibility.Hidden;
                    select_Item_Sync.Visibility = Visibility.Hidden;
                    SyncCompanyItem_tool.Visibility = Visibility.Hidden;
                    break;
                case "Step-3":

                    connectCompany_tool.Visibility = Visibility.Hidden;
                    if (GetConfigSettings("StartupStep3") == "0")
                    {
                        select_account_tool.Visibility = Visibility.Visible;
                    }
                    
                    item_sync_tool.Visibility = Visibility.Hidden;
                    select_Item_Sync.Visibility = Visibility.Hidden;
                    SyncCompanyItem_tool.Visibility = Visibility.Hidden;
                    break;
                case "Step-4":

                    connectCompany_tool.Visibility = Visibility.Hidden;
                    select_account_tool.Visibility = Visibility.Hidden;     
                    if (GetConfigSettings("StartupStep4") == "0")
                    {
                        select_Item_Sync.Visibility = Visibility.Visible;
                    }
                      
                    item_sync_tool.Visibility = Visibility.Hidden;
                    SyncCompanyItem_tool.Visibility = Visibility.Hidden;
                    break;
                case "Step-5":

                    connectCompany_tool.Visibility = Visibility.Hidden;
                    select_account_tool.Visibility = Visibility.Hidden;
                    if (GetConfigSettings("StartupStep5") == "0")
                    {
                        SyncCompanyItem_tool.Visibility = Visibility.Visible;
                    }
                   
                    item_sync_tool.Visibility = Visibility.Hidden;
                    select_Item_Sync.Visibility = Visibility.Hidden;
                    break;
                // Any other value, null included, hides all five elements, so an unknown step name
                // leaves nothing showing.
                default:
                    connectCompany_tool.Visibility = Visibility.Hidden;
                    select_account_tool.Visibility = Visibility.Hidden;
                    item_sync_tool.Visibility = Visibility.Hidden;
                    select_Item_Sync.Visibility = Visibility.Hidden;
                    SyncCompanyItem_tool.Visibility = Visibility.Hidden;
                    break;
            }
        }
    }
}
