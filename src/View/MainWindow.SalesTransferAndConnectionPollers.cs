/*
 * Polls a remote service from background tasks for work that a phone or other client has queued,
 * runs that work against the local accounting company file through sibling methods of this window,
 * and posts each result back. Each poller builds a fresh DataConnecter per pass and either
 * decrypts an incoming payload or encrypts an outgoing one with DecryptString and EncryptString.
 * The pollers share clientId, read the SecretId setting after each pass and stop once it is blank.
 * On any exception a poller calls itself again to start a new loop.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region Background loops
        /// <summary>
        /// Handles price-checker requests: decrypts a PCNameList, applies it through UpdateQtyPC
        /// and returns that method's text as the result.
        /// </summary>
        private async Task ItemUpdateRequestWindowsPC()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    string val = obj.ItemUpdateRequestPriceCheckerWindows(clientId, "");
                    ReturnVal request = JsonConvert.DeserializeObject<ReturnVal>(val);
                    // A blank Val means no request is pending, so this pass only checks SecretId
                    // before polling again.
                    if (!string.IsNullOrWhiteSpace(request.Val))
                    {
                        var data = JsonConvert.DeserializeObject<PCNameList>(DecryptString(request.Val));
                        string ReturnString = "";
                        ReturnString = UpdateQtyPC(data.itemName, data.ItemID, Convert.ToDouble(data.salesPrice), data.EditSequence);
                        com.quaravex.www.DataConnecter obj1 = new com.quaravex.www.DataConnecter();
                        // request.id is sent back so the service can match this result to the
                        // request it answers, with the item name alongside.
                        obj1.ItemUpdateResultPriceCheckerWindows(clientId, ReturnString, request.id, data.itemName);
                    }
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                }


            }
            catch (Exception)
            {
                // The new call is not awaited, so this task finishes while the restarted loop
                // keeps running on its own Task.Run.
                ItemUpdateRequestWindowsPC();
            }
            });
        }
        /// <summary>
        /// Answers start-up requests by opening the company file and reporting whether it is
        /// single-site or multi-site.
        /// </summary>
        private async Task QBConnection()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    // The request is made with Class.Global.ClientId, while the reply below is
                    // sent with clientId.
                    string result = obj.GetStartUpRequestWindows(Class.Global.ClientId, 1);
                    // "NoDate" and "Error" are plain-text replies rather than JSON, so they are
                    // checked before deserializing.
                    if (result != "NoDate" && result != "Error")
                    {
                        ReturnVal request = JsonConvert.DeserializeObject<ReturnVal>(result);
                        if (!string.IsNullOrWhiteSpace(request.Val))
                        {

                            // When ConnectStatus is not "1", the request is read but no reply is
                            // sent.
                            if (GetConfigSettings("ConnectStatus") == "1")
                            {

                                string value = ConnectQuickBooksCompanyFile(out MultiSite);
                                if (value == "Company file connected")
                                {
                                    // With more than one entry the "Multi" flag picks the status:
                                    // true sends "Connected:2", false sends "Connected:1". With
                                    // one entry or none the flag is not read and "Connected:1" is
                                    // sent.
                                    if (MultiSite.Count > 1)
                                    {
                                        if (MultiSite["Multi"])
                                        {
                                            obj.UpdateStartupReponseWindows(clientId, 0, "Connected:2", request.Val);
                                        }
                                        else
                                        {
                                            obj.UpdateStartupReponseWindows(clientId, 0, "Connected:1", request.Val);
                                        }
                                    }
                                    else
                                    {
                                        obj.UpdateStartupReponseWindows(clientId, 0, "Connected:1", request.Val);
                                    }
                                }
                                else
                                {
                                    // Any other text from ConnectQuickBooksCompanyFile is passed
                                    // back unchanged as the status.
                                    obj.UpdateStartupReponseWindows(clientId, 0, value, request.Val);
                                }
                            }
                        }
                    }
                    // A cleared SecretId stops this loop after any reply, NoDate and Error
                    // included.
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                QBConnection();
            }
            });
        }
        /// <summary>
        /// Has no await and no Task.Run, so it runs this loop on the calling thread once a second
        /// until SecretId is blank.
        /// </summary>
        private async Task AutoMemoryFlush()
        {
            try
            {
                while (true)
                {
                    Process currentProcess = Process.GetCurrentProcess();
                    // Assigns the current maximum back to itself, which leaves the limit's value
                    // the same.
                    currentProcess.MaxWorkingSet = currentProcess.MaxWorkingSet;
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
                // Failures go to RefreshMemory instead of restarting this method.
                RefreshMemory();
            }
        }
        /// <summary>
        /// Turns a decrypted list of sales-order lines into an invoice through CreateInvoice and
        /// reports the result.
        /// </summary>
        private async Task SalesItemUpdateRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    var result = "";
                    string status = string.Empty;
                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    string val = obj.SalesItemUpdateRequestWindows(clientId, "");
                    ReturnVal request = JsonConvert.DeserializeObject<ReturnVal>(val);
                    if (!string.IsNullOrWhiteSpace(request.Val))
                    {
                        var processname = string.Empty;
                        var listitem = JsonConvert.DeserializeObject<List<SalesOrder>>(DecryptString(request.Val));
                        // status becomes "Yes" at the first line that is not fully shipped or is
                        // flagged SiteBin. For example, lines of 5/5 and 3/2 give "Yes" on the
                        // second line. If every line ships in full and none has SiteBin set,
                        // status stays empty.
                        foreach (var item in listitem)
                        {
                            if (item.Quantity != item.ShipQty)
                            {
                                status = "Yes";
                                break;
                            }

                            if (item.SiteBin == true)
                            {
                                status = "Yes";
                                break;
                            }
                        }
                        // The customer is taken from the first line, so the list must hold at
                        // least one line at this point.
                        result = CreateInvoice(listitem, listitem[0].CustomerFullName, status);
                        com.quaravex.www.DataConnecter obj1 = new com.quaravex.www.DataConnecter();
                        // The sales order number is taken from the first line.
                        if (listitem != null && listitem.Count > 0)
                        {
                            processname = listitem[0].SalesOrderNumber;
                        }
                        // processname is empty only when the list has no lines.
                        obj1.Updateresult(clientId, result, request.id, processname);
                    }

                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }

                }


            }
            catch (Exception)
            {
                SalesItemUpdateRequestWindows();
            }
            });
        }
        /// <summary>
        /// Answers sales-order lookups by sending back an encrypted JSON copy of what GetSalesOrder
        /// returns for the key in Name2.
        /// </summary>
        private async Task SalesItemGetRequestwindows()
        {
            await Task.Run(() =>
            {
            try
            {

                while (true)
                {

                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    // The platform name "Windows" is sent with the request, and the reply is read
                    // as a Returnlist whose Name fields carry the request's parts.
                    var request = Newtonsoft.Json.JsonConvert.DeserializeObject<Class.Returnlist>(obj.SalesItemGetRequestwindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(request.Name2))
                    {
                        string salesorderdatajson = JsonConvert.SerializeObject(GetSalesOrder(request.Name2));
                        string salesorderdata = EncryptString(salesorderdatajson);
                        // Name1 and Name3 are sent back unchanged so the service can route the
                        // result. The true flag goes with every reply sent here.
                        obj.SalesorderSearchResultWindows(clientId, salesorderdata, true, request.Name1, request.Name3);
                    }
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                }

            }
            catch (Exception)
            {
                SalesItemGetRequestwindows();
            }
            });
        }
        /// <summary>
        /// Answers inventory-transfer lookups in the same way, using GetInventoryTS with Name2 and
        /// Name3.
        /// </summary>
        private async Task TransferInventoryItemGetRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {

                while (true)
                {

                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    var request = Newtonsoft.Json.JsonConvert.DeserializeObject<Class.Returnlist>(obj.TransferInventoryItemGetRequestWindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(request.Name2))
                    {
                        string Invtrasfertojson = JsonConvert.SerializeObject(GetInventoryTS(request.Name2, request.Name3));
                        string Invtrasferdata = EncryptString(Invtrasfertojson);
                        // Unlike the sales lookup, Name1 and Name4 are echoed back here.
                        obj.TransferInventoryItemSearchResultWindows(clientId, Invtrasferdata, true, request.Name1, request.Name4);
                    }
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                }

            }
            catch (Exception)
            {
                TransferInventoryItemGetRequestWindows();
            }
            });
        }
        /// <summary>
        /// Applies a decrypted clsgriddata transfer through Updatetrans and reports its text with
        /// the item and destination site names.
        /// </summary>
        private async Task TransferInventoryItemUpdateRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {


                while (true)
                {
                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    string val = obj.TransferInventoryItemUpdateRequestWindows(clientId, "");
                    ReturnVal request = JsonConvert.DeserializeObject<ReturnVal>(val);

                    if (!string.IsNullOrWhiteSpace(request.Val))
                    {
                        var data = JsonConvert.DeserializeObject<clsgriddata>(DecryptString(request.Val));
                        string ReturnString = "";
                        ReturnString = Updatetrans(data);
                        com.quaravex.www.DataConnecter obj1 = new com.quaravex.www.DataConnecter();
                        // An empty string goes in the last argument of every report sent here.
                        obj1.TransferInventoryItemUpdateResultWindows(clientId, ReturnString, request.id, data.FullItemName, data.ToSiteName, "");
                    }
                    if (string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                    {
                        break;
                    }
                }


            }
            catch (Exception)
            {
                TransferInventoryItemUpdateRequestWindows();
            }
            });
        }
        /// <summary>
        /// async void, so callers cannot await it or see its errors. It polls until the alert
        /// service answers with something other than "NoDate" or "Error", then ends.
        /// </summary>
        private async void AlertTestConnection()
        {
            await Task.Run(() =>
            {
            try
            {

                int loop = 0;
                while (loop == 0)
                {
                    string ReturnString = "";
                    com.quaravex.www.DataConnecter obj = new com.quaravex.www.DataConnecter();
                    ReturnString = obj.GetAlertWindows(clientId);
                    // Only these two replies count as failure, and the loop does not check
                    // SecretId, so it keeps polling until another reply arrives.
                    if (ReturnString != "NoDate" && ReturnString != "Error")
                    {
                        loop = 1;
                    }
                }
            }
            catch (Exception)
            {
                // The catch block calls this method again, which starts a new polling task.
                AlertTestConnection();
            }

            });
        }
        #endregion

    }
}
