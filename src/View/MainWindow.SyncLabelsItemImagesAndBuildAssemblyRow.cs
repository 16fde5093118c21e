using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The ':' in the custom format is replaced by the current culture's time separator. "HH"
        /// gives a 24-hour clock, so 2 p.m. shows as "14".
        /// </summary>
        private void SetLastSyncDate()
        {
            AutoSyncDate.Text = "Last Sync Date: " + DateTime.Now.ToString("MM-dd-yyyy HH:mm");

        }
        /// <summary>
        /// Reloads the item images only when the manifest's write time or the folder's file count
        /// has changed since the last load.
        /// </summary>
        private void LoadItemImages()
        {
            if (!String.IsNullOrWhiteSpace(txtnewfileselection1.Text))
            {
                string filenameWithoutExt = Path.GetFileNameWithoutExtension(txtnewfileselection1.Text);
                string strPathstring = Path.GetDirectoryName(txtnewfileselection1.Text);
                string ItemFolderName = filenameWithoutExt + " - Images";
                // The images folder sits next to the selected file and takes its name without the
                // extension. For "Stock.xlsx" it is "Stock - Images".
                string ItemDirectory = strPathstring + "\\" + ItemFolderName;
                if (Directory.Exists(ItemDirectory))
                {
                    // This counts files in subfolders and the manifest itself, so adding or
                    // removing any file forces a reload.
                    int itemFilecount = Directory.GetFiles(ItemDirectory, "*.*", SearchOption.AllDirectories).Length;
                    string ItemManifestFile = ItemDirectory + @"\Manifest_for_Items.csv";
                    if (File.Exists(ItemManifestFile))
                    {
                        // The cache key is the write time as current-culture text with seconds.
                        // Two saves within one second with the same file count are not noticed.
                        string ItemLastModified = File.GetLastWriteTime(ItemManifestFile).ToString();
                        if (ItemLastModified != Class.Global.ItemImageLastModifiedDate || Class.Global.imageCount != itemFilecount)
                        {
                            try
                            {
                                // The list is replaced before parsing. If a read throws, it keeps
                                // only the images added so far.
                                ItemImages = new ArrayList();
                                foreach (var lineArr in File.ReadAllLines(Environment.ExpandEnvironmentVariables(ItemManifestFile)).ToList())
                                {
                                    Class.ClsItemImage itemImage = new Class.ClsItemImage();
                                    // Fields are split on every comma with no quoting. A comma
                                    // inside a field shifts the file name and item name columns.
                                    string[] ItemArray = lineArr.Split(',');
                                    // A blank line or one with fewer than four fields is skipped.
                                    if (ItemArray.Length < 4) continue;
                                    itemImage.ItemName = ItemArray[3];
                                    string strItemData = "";
                                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ItemArray[2])))
                                    {
                                        var fileItemPath = ItemDirectory + @"\" + ItemArray[2];
                                        if (File.Exists(fileItemPath))
                                        {
                                            // The whole file is held as Base64, which is about 4/3
                                            // of its size. A 300 KB image becomes a 400 KB string.
                                            strItemData = Convert.ToBase64String(File.ReadAllBytes(fileItemPath));
                                            itemImage.ItemImageString = strItemData;
                                            ItemImages.Add(itemImage);
                                        }
                                    }
                                }//end for each
                                // The cache is updated only after a full load, so a load that
                                // fails partway is tried again on the next call.
                                Class.Global.imageCount = itemFilecount;
                                Class.Global.ItemImageLastModifiedDate = ItemLastModified;
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }
        } 
        /// <summary>
        /// reset the Values for data sync
        /// </summary>
        private void ResetSyncValues()
        {
            AutoSyncInvoice.Text = "Invoice Count : 0";
            AutoSyncDate.Text = "Last Sync Date:  --:--";

        }

        /// <summary>
        /// Quantities, amount and bin are held as text. Only TxnDate is typed.
        /// </summary>
        public class buildAssembly
        {
            public string ItemType { get; set; }
            public string ItemName { get; set; }
            public string ItemDesc { get; set; }
            public DateTime TxnDate { get; set; }
            public string RefNum { get; set; }
            public string ItemQty { get; set; }
            public string Qtyonhand { get; set; }
            public string ItemBin { get; set; }
            public string Amount { get; set; }
            public string Memo { get; set; }
            public string ManufacturerPartNo { get; set; }
            public string IncomeAccount { get; set; }
        }
    }
}
