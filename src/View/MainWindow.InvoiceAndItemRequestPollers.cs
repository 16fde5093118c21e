/*
 * Background polling loops that pass requests between a service reached through DataConnecter and
 * local lookup and update methods. Each loop asks DataConnecter for the next request, runs the
 * matching method, and posts the result back under the same clientId. Lookups serialize their
 * result to JSON and pass it through EncryptString before posting. Updates decrypt the incoming
 * Val with DecryptString, deserialize it and apply it. Most loops run while the "SecretId" config
 * setting is non-blank, and each polling method wraps its loop in Task.Run and calls itself again
 * from its catch. Autosync runs a daily invoice sync at a set minute, and the image scanner keeps
 * ItemImages matched to a manifest beside the selected company file, which the price-check loop
 * also refreshes before each reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Counting_Inventory_Moblie_Connector.Class;
using System.Xml.Serialization;
using System.IO;
using System.Web.Services.Description;
using Hardcodet.Wpf.TaskbarNotification;
using System.Windows.Threading;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Serves add/edit-invoice lookups. Each pass fetches a Returnlist; when Name2 is non-empty
        /// it runs AddEditGetInvoiceOrder on it, then serializes, encrypts and posts the result
        /// with Name1 and Name3 through the same DataConnecter. When Name2 is empty nothing is
        /// posted and the loop asks again at once, with no pause.
        /// </summary>
        private async Task AddEditInvoiceGetRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                // As a do-while, this handles one pass even if "SecretId" is already blank.
                // Clearing the setting stops the loop only after the current pass finishes.
                do
                {
                    // A fresh DataConnecter is built on every pass. The "Windows" argument and the
                    // empty last argument are the same on each request.
                    DataConnecter objDataConnecter = new DataConnecter();
                    Returnlist request = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.AddEditInvoiceGetRequestWindows(clientId, "Windows", ""));

                    if (!string.IsNullOrEmpty(request.Name2))
                    {
                        string strVal = JsonConvert.SerializeObject(AddEditGetInvoiceOrder(request.Name2));

                        string strEncryptedVal = EncryptString(strVal);

                        objDataConnecter.AddEditInvoiceSearchResultWindows(clientId, strEncryptedVal, true, request.Name1, request.Name3);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                // The call is not awaited. It starts a new Task.Run loop and returns at its first
                // await, after which this lambda ends. The Task awaited by the original caller
                // then completes while polling carries on in the new loop.
                AddEditInvoiceGetRequestWindows();
            }
            });
        }
        /// <summary>
        /// Applies add/edit-invoice updates. Val is decrypted and read as a
        /// List&lt;InvoiceOrder&gt;. The whole list goes to AddEditUpdateInvoice with the first
        /// entry's CustomerFullName, and that method's returned string is posted with retValue.id.
        /// </summary>
        private async Task AddEditInvoiceUpdateRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    string strVal = "";
                    DataConnecter objDataConnecter = new DataConnecter();
                    ReturnVal retValue = JsonConvert.DeserializeObject<ReturnVal>(objDataConnecter.AddEditInvoiceUpdateRequestWindows(clientId, ""));
                    if (!string.IsNullOrEmpty(retValue.Val))
                    {
                        string OrderNumber = string.Empty;

                        // Example: a Val that decrypts to a JSON array of two orders gives
                        // lst.Count 2. Both orders go to AddEditUpdateInvoice in one call, not one
                        // call per order.
                        List<InvoiceOrder> lst = JsonConvert.DeserializeObject<List<InvoiceOrder>>(DecryptString(retValue.Val));
                        strVal = AddEditUpdateInvoice(lst, lst[0].CustomerFullName);

                        DataConnecter objPO = new DataConnecter();
                        // The first entry's order number goes back with the result.
                        if (lst != null && lst.Count > 0)
                        {
                            OrderNumber = lst[0].OrderNumber;
                        }
                        // The status string, the id from retValue and the first order number are
                        // sent together. Unlike the lookup replies, strVal is posted without
                        // passing through EncryptString.
                        objPO.AddEditInvoiceUpdateresult(clientId, strVal, retValue.id, OrderNumber);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                AddEditInvoiceUpdateRequestWindows();
            }
            });
        }
        /// <summary>
        /// Checks the clock without pause and runs InvoiceSync when the current hour and minute
        /// match AutosyncTime. Example: with AutosyncTime "14:30", a pass at 14:30:05 matches. The
        /// company file is connected, the wait cursor is shown, the sync runs, and the thread
        /// sleeps a minute before clearing the cursor.
        /// </summary>
        private async Task Autosync()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    // The inner try keeps one failed pass from ending the loop. It clears any wait
                    // cursor and the while (true) goes on to the next check, so the outer catch
                    // only sees what escapes this block.
                    try
                    {
                        // Both flags are read on every pass, so clearing either one pauses
                        // scheduled syncs without ending the loop.
                        if (DataConnection && AutoSyncing)
                        {
                            DateTime currentTime = DateTime.Now;
                            string syncTime = string.Empty;
                            if (!string.IsNullOrEmpty(AutosyncTime))
                            {
                                syncTime = AutosyncTime.ToString();
                            }
                            // If AutosyncTime is null or empty, syncTime stays empty and
                            // Convert.ToDateTime throws a FormatException. The inner catch absorbs
                            // it, so no sync runs until a time is set. Only the hour and minute of
                            // the parsed value are compared; its date part is ignored.
                            DateTime scheduledTime = Convert.ToDateTime(syncTime);
                            if (currentTime.Hour == scheduledTime.Hour && currentTime.Minute == scheduledTime.Minute)
                            {
                                // The sync goes ahead only when the connect call returns exactly
                                // "Company file connected". The same call also sets MultiSite
                                // through its out parameter.
                                if (ConnectQuickBooksCompanyFile(out MultiSite) == "Company file connected")
                                {
                                    // Mouse.OverrideCursor is a UI-thread setting, so this
                                    // background loop sets it through the application dispatcher.
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        Mouse.OverrideCursor = Cursors.Wait;
                                    });
                                    // The last sync date moves only when InvoiceSync reports the
                                    // upload went through; it shows its own error otherwise.
                                    if (InvoiceSync())
                                    {
                                        // The stored label and the on-screen text use the same
                                        // "MM-dd-yyyy HH:mm" format, a 24-hour clock, so 14:30 shows
                                        // as 14:30.
                                        clsGeneral.SaveLabelFile(DateTime.Now.ToString("MM-dd-yyyy HH:mm"), "AutoSyncDate");
                                        // The text block belongs to the window, so it is written
                                        // through the window's Dispatcher rather than from this
                                        // Task.Run thread.
                                        this.Dispatcher.Invoke(() =>
                                        {
                                            AutoSyncDate.Text = "Last Sync Date: " + DateTime.Now.ToString("MM-dd-yyyy HH:mm");
                                        });
                                    }
                                    // A full minute's pause takes the clock past the scheduled
                                    // minute, so one day's sync runs once.
                                    Thread.Sleep(60000);
                                    // The cursor is cleared only after the pause, so the wait
                                    // cursor stays up for the whole minute whether InvoiceSync
                                    // reported success or not.
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        Mouse.OverrideCursor = null;
                                    });
                                }
                                else
                                {
                                    // Any other text from the connect call shows this warning and
                                    // skips the sync. The loop keeps checking afterwards.
                                    MessageBox.Show("Could not Start Quickbooks", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            Mouse.OverrideCursor = null;
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only when something escapes the inner catch. The restarted Autosync runs
                // its own Task.Run loop, while this one clears the cursor and ends.
                Autosync();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Mouse.OverrideCursor = null;
                });
            }
            });
        }
        /// <summary>
        /// The (object, EventArgs) signature lets the poll be attached to an event. It only awaits
        /// the Task-returning overload of the same name, as do the other handlers of this shape
        /// below.
        /// </summary>
        private async void InvoiceGetRequestWindows(System.Object sender, EventArgs e)
        {
            await InvoiceGetRequestWindows();
        }
        /// <summary>
        /// Serves plain invoice lookups like AddEditInvoiceGetRequestWindows, but calls
        /// GetInvoiceOrder and InvoiceSearchResultWindows. It loops with while (true), so the
        /// "SecretId" setting never stops it.
        /// </summary>
        private async Task InvoiceGetRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    Returnlist request = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.InvoiceGetRequestWindows(clientId, "Windows", ""));

                    if (!string.IsNullOrEmpty(request.Name2))
                    {
                        string strVal = JsonConvert.SerializeObject(GetInvoiceOrder(request.Name2));

                        string strEncryptedVal = EncryptString(strVal);

                        // The Name1 and Name3 from the request go back with the encrypted reply,
                        // and true is passed on every post from this loop.
                        objDataConnecter.InvoiceSearchResultWindows(clientId, strEncryptedVal, true, request.Name1, request.Name3);
                    }
                }
            }
            catch (Exception ex)
            {
                InvoiceGetRequestWindows();
            }
            });
        }
        private async void InvoiceUpdateRequestWindows(System.Object sender, EventArgs e)
        {
            await InvoiceUpdateRequestWindows();
        }
        /// <summary>
        /// Applies a single-invoice update. Val decrypts to one InvoiceOrder rather than a list,
        /// UpdateInvoice produces the status string, and the order's OrderNumber is posted with
        /// retValue.id. Like the lookup above, it runs under while (true).
        /// </summary>
        private async Task InvoiceUpdateRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    string strVal = "";
                    DataConnecter objDataConnecter = new DataConnecter();
                    ReturnVal retValue = JsonConvert.DeserializeObject<ReturnVal>(objDataConnecter.InvoiceUpdateRequestWindows(clientId, ""));
                    if (!string.IsNullOrEmpty(retValue.Val))
                    {
                        string OrderNumber = string.Empty;

                        InvoiceOrder order = JsonConvert.DeserializeObject<InvoiceOrder>(DecryptString(retValue.Val));
                        strVal = UpdateInvoice(order);

                        DataConnecter objPO = new DataConnecter();
                        if (order != null)
                        {
                            OrderNumber = order.OrderNumber;
                        }
                        objPO.InvoiceUpdateresult(clientId, strVal, retValue.id, OrderNumber);

                    }
                }
            }
            catch (Exception ex)
            {
                InvoiceUpdateRequestWindows();
            }
            });
        }
        private async void ItemGetRequestWindows(System.Object sender, EventArgs e)
        {
            await ItemGetRequestWindows();
        }
        /// <summary>
        /// Serves item lookups. GetInventory receives both Name2 and Name3, and the reply goes back
        /// with Name1 and Name4. Name2 is tested with IsNullOrWhiteSpace, so a Name2 of only spaces
        /// is skipped as well as an empty one.
        /// </summary>
        private async Task ItemGetRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    Returnlist result = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.ItemGetRequestWindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(result.Name2))
                    {
                        string strVal = JsonConvert.SerializeObject(GetInventory(result.Name2, result.Name3));
                        string strEncryptedVal = EncryptString(strVal);
                        objDataConnecter.ItemSearchResultWindows(clientId, strEncryptedVal, true, result.Name1, result.Name4);

                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemGetRequestWindows();
            }
            });
        }
        private async void ItemUpdateRequestWindows(System.Object sender, EventArgs e)
        {
            await ItemUpdateRequestWindows();
        }
        /// <summary>
        /// Applies item quantity updates. The decrypted clsItem goes whole to UpdateQty, and the
        /// post carries the item, its SiteName and Bin alongside the status string and retValue.id.
        /// </summary>
        private async Task ItemUpdateRequestWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    // A Val that is empty or all whitespace is treated as no work; nothing is
                    // decrypted or posted on that pass.
                    ReturnVal retValue = JsonConvert.DeserializeObject<ReturnVal>(objDataConnecter.ItemUpdateRequestWindows(clientId, ""));
                    if (!string.IsNullOrWhiteSpace(retValue.Val))
                    {

                        clsItem item = JsonConvert.DeserializeObject<clsItem>(DecryptString(retValue.Val));
                        string strVal1 = "";
                        strVal1 = UpdateQty(item);

                        DataConnecter objDataConnecter2 = new DataConnecter();
                        objDataConnecter2.ItemUpdateResultWindows(clientId, strVal1, retValue.id, item.Item,item.SiteName,item.Bin);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemUpdateRequestWindows();
            }
            });
        }
        private async void ItemGetRequestNonBinWindows(System.Object sender, EventArgs e)
        {
            await ItemGetRequestNonBinWindows();
        }
        /// <summary>
        /// Item lookups without bins. Only Name2 goes to GetInventoryNonBin, and the reply carries
        /// Name1 and Name3. strVal is declared outside the loop and overwritten before each post.
        /// </summary>
        private async Task ItemGetRequestNonBinWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                string strVal = "";

                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    Returnlist result = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.ItemGetRequestNonBinWindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(result.Name2))
                    {
                        strVal = JsonConvert.SerializeObject(GetInventoryNonBin(result.Name2));

                        string strEncryptedVal = EncryptString(strVal);
                        objDataConnecter.ItemSearchResultNonBinWindows(clientId, strEncryptedVal, true, result.Name1, result.Name3);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemGetRequestNonBinWindows();
            }
            });
        }
        private async void ItemUpdateRequestNonBinWindows(System.Object sender, EventArgs e)
        {
            await ItemUpdateRequestNonBinWindows();
        }
        /// <summary>
        /// Applies non-bin item updates. Unlike ItemUpdateRequestWindows, it passes separate fields
        /// to UpdateQtyNonBin, among them EditSequence, MinValue and MaxValue.
        /// </summary>
        private async Task ItemUpdateRequestNonBinWindows()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    ReturnVal retValue = JsonConvert.DeserializeObject<ReturnVal>(objDataConnecter.ItemUpdateRequestNonBinWindows(clientId, ""));
                    if (!string.IsNullOrWhiteSpace(retValue.Val))
                    {
                        clsItem item = JsonConvert.DeserializeObject<clsItem>(DecryptString(retValue.Val));
                        string strVal1 = "";
                        string encryptedCustomFieldList = "";
                        // CustomFieldList reaches UpdateQtyNonBin as encrypted JSON only when it
                        // has entries; a null or empty list is sent as an empty string. Example:
                        // two custom fields serialize to a JSON array of two objects, which
                        // EncryptString then wraps.
                        if (item.CustomFieldList != null && item.CustomFieldList.Count > 0)
                        {
                            var CustomFieldListString = JsonConvert.SerializeObject(item.CustomFieldList);
                            encryptedCustomFieldList = EncryptString(CustomFieldListString);
                        }
                        // The item name used for the company-file update comes from the service,
                        // looked up by item.Item. The result is still reported under item.Item.
                        var itemName = objDataConnecter.GetItemName(clientId, item.Item);
                        strVal1 = UpdateQtyNonBin(itemName, item.ItemID, item.QtyOnHand,item.AccountName,encryptedCustomFieldList,item.EditSequence, item.MinValue, item.MaxValue);
                        DataConnecter objDataConnecter2 = new DataConnecter();
                        objDataConnecter2.ItemUpdateResultNonBinWindows(clientId, strVal1, retValue.id, item.Item);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemUpdateRequestNonBinWindows();
            }
            });
        }
        private async void ItemGetRequestWindowsCC(System.Object sender, EventArgs e)
        {
            await ItemGetRequestWindowsCC();
        }
        /// <summary>
        /// Cycle-count lookups. Only Name2 goes to GetInventoryCC, and the reply carries Name1 and
        /// Name4, leaving Name3 unused.
        /// </summary>
        private async Task ItemGetRequestWindowsCC()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    Returnlist result = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.ItemGetRequestCycleCountWindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(result.Name2))
                    {
                        string strVal = JsonConvert.SerializeObject(GetInventoryCC(result.Name2));

                        string strEncryptedVal = EncryptString(strVal);

                        objDataConnecter.ItemSearchResultWindowsCC(clientId, strEncryptedVal, true, result.Name1, result.Name4);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemGetRequestWindowsCC();
            }
            });
        }
        private async void ItemUpdateRequestWindowsCC(System.Object sender, EventArgs e)
        {
            await ItemUpdateRequestWindowsCC();
        }
        /// <summary>
        /// Cycle-count updates pass only Item, ItemID, QtyOnHand and AccountName to UpdateQtyCC,
        /// with no custom fields, edit sequence, site or bin. The result is reported under
        /// item.Item.
        /// </summary>
        private async Task ItemUpdateRequestWindowsCC()
        {
            await Task.Run(() =>
            {
            try
            {
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    ReturnVal retValue = JsonConvert.DeserializeObject<ReturnVal>(objDataConnecter.ItemUpdateRequestCycleCountWindows(clientId, ""));
                    if (!string.IsNullOrWhiteSpace(retValue.Val))
                    {
                        clsItem item = JsonConvert.DeserializeObject<clsItem>(DecryptString(retValue.Val));
                        string strVal1 = "";
                        strVal1 = UpdateQtyCC(item.Item, item.ItemID, item.QtyOnHand, item.AccountName);
                        DataConnecter objDataConnecter2 = new DataConnecter();
                        objDataConnecter2.ItemUpdateResultCycleCountWindows(clientId, strVal1, retValue.id, item.Item);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemUpdateRequestWindowsCC();
            }
            });
        }

        /// <summary>
        /// Keeps ItemImages, the in-memory item image list, in step with the image folder next
        /// to the selected company file. The loop runs off the window's thread, as the pollers do,
        /// so the restart from the catch returns at once; the whole scan runs inside
        /// Dispatcher.Invoke because it reads a text box.
        /// </summary>
        private async Task ItemGetInventoryImage()
        {
            await Task.Run(() =>
            {
            try
            {
                while (true)
                {
                    // Each pass of the while (true) queues the scan with Dispatcher.Invoke and
                    // waits for it, so the file reads and Base64 encoding below also run on the
                    // window's thread. The next pass starts as soon as one returns.
                    this.Dispatcher.Invoke(() =>
                    {
                        if (!string.IsNullOrWhiteSpace(txtnewfileselection1.Text))
                        {
                            //Getting the file name without extension.
                            var fileName = Path.GetFileNameWithoutExtension(txtnewfileselection1.Text);
                            // Example: for "C:\Files\Store.dat" the name is "Store" and the
                            // directory is "C:\Files". That gives the folder "C:\Files\Store -
                            // Images" and the manifest "C:\Files\Store -
                            // Images\Manifest_for_Items.csv".
                            var directoryName = Path.GetDirectoryName(txtnewfileselection1.Text);
                            var imageFolder = fileName + " - " + "Images";
                            var ImageFolderPath = directoryName + "\\" + imageFolder;
                            // An empty text box, a missing folder or a missing manifest leaves
                            // ItemImages and the Global cache untouched, so the last loaded images
                            // stay in use.
                            if (Directory.Exists(ImageFolderPath))
                            {
                                // FileCount counts every file under the folder, subfolders and the
                                // manifest included. Adding or removing any file there forces a
                                // rebuild even when the manifest itself is unchanged.
                                int FileCount = Directory.GetFiles(ImageFolderPath, "*.*", System.IO.SearchOption.AllDirectories).Length;
                                var bulkImageCsv = ImageFolderPath + "\\" + "Manifest_for_Items.csv";
                                if (File.Exists(bulkImageCsv))
                                {
                                    // The last-write time is compared in its string form, so two
                                    // times that format to the same text count as equal.
                                    var ItemImageLastModifiedDate = File.GetLastWriteTime(bulkImageCsv).ToString();
                                    // The list is rebuilt only when the manifest's last-write time
                                    // or the file count differs from the values cached in Global.
                                    // The cache is updated only after a full parse, so a parse that
                                    // fails partway is tried again on the next pass.
                                    if (ItemImageLastModifiedDate != Global.ItemImageLastModifiedDate || Global.imageCount != FileCount)
                                    {
                                        try
                                        {
                                            // ItemImages is replaced before parsing, so other
                                            // readers see an empty or partly filled list until the
                                            // loop below ends. A failure midway leaves that
                                            // partial list in place.
                                            ItemImages = new ArrayList();
                                            // Any %NAME% tokens in the built path are expanded
                                            // before the manifest is read.
                                            foreach (var res in File.ReadAllLines(Environment.ExpandEnvironmentVariables(bulkImageCsv)).ToList())
                                            {
                                                ClsItemImage itemImage = new ClsItemImage();
                                                // This is a plain comma split with no quoting.
                                                // Column 2 is the image file, relative to the image
                                                // folder, and column 3 is the item name. A row with
                                                // fewer than four fields, a blank one included, is
                                                // skipped.
                                                string[] val1 = res.Split(',');
                                                // Example: "7,x,pics\a.png,Bolt" splits into four
                                                // fields, so "Bolt" is paired with the folder path
                                                // plus "\pics\a.png", while "7,x,a.png" has three
                                                // fields and is dropped. Fields past the fourth are
                                                // ignored. A header row with four fields is handled
                                                // like data and kept only if its column 2 names an
                                                // existing file.
                                                if (val1.Length < 4) continue;
                                                itemImage.ItemName = val1[3];
                                                var itmImageString = "";
                                                if (!string.IsNullOrWhiteSpace(Convert.ToString(val1[2])))
                                                {
                                                    string imageFileLocation = ImageFolderPath + "\\" + val1[2];
                                                    // Rows with a blank image column or a missing image
                                                    // file are left out, so items without an image never
                                                    // appear in ItemImages.
                                                    if (File.Exists(imageFileLocation))
                                                    {
                                                        // Each listed image is read whole and held as a
                                                        // Base64 string, so memory use grows with the total
                                                        // size of the listed images.
                                                        itmImageString = Convert.ToBase64String(File.ReadAllBytes(imageFileLocation));
                                                        itemImage.ItemImageString = itmImageString;
                                                        ItemImages.Add(itemImage);
                                                    }
                                                }
                                            }
                                            Global.imageCount = FileCount;
                                            Global.ItemImageLastModifiedDate = ItemImageLastModifiedDate;
                                        }
                                        catch (Exception ex)
                                        {
                                            // The rethrow leaves the Invoke delegate;
                                            // Dispatcher.Invoke raises it on this background
                                            // thread, where the outer catch restarts the scanner.
                                            throw ex;
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // A new scanner loop starts on its own Task.Run and this one ends. Because the
                // Global cache was not updated, the new loop parses again on its first pass that
                // finds the manifest.
                ItemGetInventoryImage();
            }
            });
        }

        private async void ItemGetRequestWindowsPC(System.Object sender, EventArgs e)
        {
            await ItemGetRequestWindowsPC();
        }
        /// <summary>
        /// Price-check lookups. Before answering each request, it refreshes ItemImages with the
        /// same manifest rules as ItemGetInventoryImage, so a changed image folder is picked up
        /// before the reply.
        /// </summary>
        private async Task ItemGetRequestWindowsPC()
        {
            await Task.Run(() =>
            {
            try
            {
                string strVal = "";
                do
                {
                    DataConnecter objDataConnecter = new DataConnecter();
                    // Price-check requests come from their own queue. Name2 serves both as the
                    // GetInventoryItemPC key and as the name matched against ItemImages.
                    Returnlist result = JsonConvert.DeserializeObject<Returnlist>(objDataConnecter.ItemGetRequestPriceCheckerWindows(clientId, "Windows", ""));
                    if (!string.IsNullOrWhiteSpace(result.Name2))
                    {
                        string ItemImageString = "";
                        try
                        {
                            // This refresh repeats ItemGetInventoryImage's scan and shares its
                            // Global cache. Whichever loop sees a change first rebuilds
                            // ItemImages, and the other then finds the cache current and skips the
                            // parse.
                            this.Dispatcher.Invoke(() =>
                            {
                                if (!string.IsNullOrWhiteSpace(txtnewfileselection1.Text))
                                {
                                    //Getting the file name without extension.
                                    var fileName = Path.GetFileNameWithoutExtension(txtnewfileselection1.Text);
                                    var directoryName = Path.GetDirectoryName(txtnewfileselection1.Text);
                                    var imageFolder = fileName + " - " + "Images";
                                    var ImageFolderPath = directoryName + "\\" + imageFolder;
                                    if (Directory.Exists(ImageFolderPath))
                                    {
                                        int FileCount = Directory.GetFiles(ImageFolderPath, "*.*", System.IO.SearchOption.AllDirectories).Length;
                                        var bulkImageCsv = ImageFolderPath + "\\" + "Manifest_for_Items.csv";
                                        if (File.Exists(bulkImageCsv))
                                        {
                                            var ItemImageLastModifiedDate = File.GetLastWriteTime(bulkImageCsv).ToString();
                                            if (ItemImageLastModifiedDate != Global.ItemImageLastModifiedDate || Global.imageCount != FileCount)
                                            {
                                                try
                                                {
                                                    ItemImages = new ArrayList();
                                                    foreach (var res in File.ReadAllLines(Environment.ExpandEnvironmentVariables(bulkImageCsv)).ToList())
                                                    {
                                                        ClsItemImage itemImage = new ClsItemImage();
                                                        string[] val1 = res.Split(',');
                                                        if (val1.Length < 4) continue;
                                                        itemImage.ItemName = val1[3];
                                                        var itmImageString = "";
                                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(val1[2])))
                                                        {
                                                            string imageFileLocation = ImageFolderPath + "\\" + val1[2];
                                                            if (File.Exists(imageFileLocation))
                                                            {
                                                                itmImageString = Convert.ToBase64String(File.ReadAllBytes(imageFileLocation));
                                                                itemImage.ItemImageString = itmImageString;
                                                                ItemImages.Add(itemImage);
                                                            }
                                                        }
                                                    }
                                                    Global.imageCount = FileCount;
                                                    Global.ItemImageLastModifiedDate = ItemImageLastModifiedDate;
                                                }
                                                catch (Exception ex)
                                                {
                                                    throw ex;
                                                }
                                            }
                                        }
                                    }
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            // A failure in the refresh reaches the outer catch, which restarts the
                            // whole price-check loop. The post below is not made for this request
                            // on this pass.
                            throw ex;
                        }

                        // The requested item's image, if the image folder lists one.
                        ItemImageString = ItemImages == null ? "" : ItemImages.OfType<ClsItemImage>().Where(x => x.ItemName == result.Name2).Select(x => x.ItemImageString).FirstOrDefault() ?? "";
                        // The image string is handed to GetInventoryItemPC with the item name, and
                        // the serialized result is encrypted and posted with Name1 and Name3.
                        strVal = JsonConvert.SerializeObject(GetInventoryItemPC(result.Name2, ItemImageString));
                        string strEncryptedVal = EncryptString(strVal);
                        objDataConnecter.ItemSearchResultPriceCheckerWindows(clientId, strEncryptedVal, true, result.Name1, result.Name3);
                    }
                } while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")));
            }
            catch (Exception ex)
            {
                ItemGetRequestWindowsPC();
            }
            });
        }
    }
}
