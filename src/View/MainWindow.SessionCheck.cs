/*
 * Checks whether the signed-in account's current session still belongs to this machine, and looks
 * up an item image listed in a manifest kept beside the user's selected file. Both methods ask
 * InventoryService for the session state of ClsCommon.LoginMailID and compare it with
 * ClsCommon.SessionReference. On a mismatch they clear the saved SecretId, tell the user and end
 * the process. The return handler runs this check first, then reads the XML file at
 * ClsCommon.FileLocation and searches the image manifest for the clicked row's item.
 */
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nancy.Json;
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.LicenseService;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Media;
using System.Xml.Linq;
using Color = System.Drawing.Color;
using Excel = Microsoft.Office.Interop.Excel;
using MessageBox = System.Windows.MessageBox;
using System.Timers;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Neither this nor CheckSessionVlidate awaits anything, so despite async the whole handler
        /// runs synchronously on the UI thread.
        /// </summary>
        private async void ReturnButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                InventoryService objinventory = new InventoryService();
                // The service result must convert to an int. A non-numeric value throws inside
                // this try and skips the session check.
                if (Convert.ToInt32(objinventory.GetTraySessionStateinv(ClsCommon.LoginMailID)) != ClsCommon.SessionReference)
                {
                    // Passing an empty value for SecretId clears the stored secret before the
                    // process ends.
                    clsGeneral.SaveLabelFile("", "SecretId");
                    System.Windows.MessageBox.Show("You are signed in on another device, so your current session has expired.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                // Only this exact name-resolution message ends the app. Any other failure is
                // swallowed and the handler carries on without a session check.
                if (ex.Message == "The remote name could not be resolved: 'www.inventory-service.example'")
                {
                    System.Windows.MessageBox.Show("Please check your Internet connection and restart the Application", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }
            }
            // The sender must be a ListViewItem whose DataContext is a Returnlist. Otherwise
            // result is null and a later line throws, outside any try.
            var result = (sender as System.Windows.Controls.ListViewItem).DataContext as Counting_Inventory_Moblie_Connector.Class.Returnlist;
            // Environment variables in the configured path are expanded first. A missing or
            // malformed file throws here, uncaught.
            XDocument xdoc = XDocument.Load(Environment.ExpandEnvironmentVariables(ClsCommon.FileLocation));
            ///Getting item image from manifest file
            var ItemImageString = "";
            // For example, C:\Data\Stock.xlsx gives the folder C:\Data\Stock - Images and the
            // manifest C:\Data\Stock - Images\Manifest_for_Items.csv.
            if (!string.IsNullOrWhiteSpace(txtnewfileselection1.Text))
            {
                var Filename = Path.GetFileNameWithoutExtension(txtnewfileselection1.Text);
                var FolderPath = Path.GetDirectoryName(txtnewfileselection1.Text);
                var imagesfolder = Filename + " - Images";
                var imagefoldepath = FolderPath + "\\" + imagesfolder;
                if (Directory.Exists(imagefoldepath))
                {
                    var count = Directory.GetFiles(imagefoldepath, "*.*", SearchOption.AllDirectories).Length;
                    var ExtractPath = imagefoldepath + "\\Manifest_for_Items.csv";
                    if (System.IO.File.Exists(ExtractPath))
                    {
                        try
                        {
                            List<String> ReceivedCSVList = System.IO.File.ReadAllLines(Environment.ExpandEnvironmentVariables(ExtractPath)).ToList();
                            List<String> ReceivedList = ReceivedCSVList.ToList().AsEnumerable().ToList();
                            // If Name2 contains a colon, any line containing a comma followed by
                            // Name2 matches. If not, lines with a colon anywhere are excluded, so
                            // a plain name doesn't match a colon-qualified entry.
                            if (result.Name2.Contains(':'))
                            {
                                ReceivedList = ReceivedCSVList.ToList().AsEnumerable().Where(x => x.Contains("," + result.Name2)).ToList();
                            }
                            else
                            {
                                ReceivedList = ReceivedCSVList.ToList().AsEnumerable().Where(x => !x.Contains(':') && x.Contains("," + result.Name2)).ToList();
                            }
                            if (ReceivedList.Count > 0)
                            {
                                // When several lines match, the last one in the file wins.
                                var i = ReceivedList.Count - 1;
                                string[] Columns = ReceivedList[i].Split(',');
                                // The third comma-separated field is the image file name inside
                                // the images folder. A line with fewer than three fields throws
                                // here and the empty catch leaves ItemImageString empty.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString((Columns[2]))))
                                {
                                    var ImagePath = imagefoldepath + "\\" + Columns[2];
                                    if (System.IO.File.Exists(ImagePath))
                                    {
                                        byte[] bytes1 = System.IO.File.ReadAllBytes(ImagePath);
                                        // The raw file bytes go to ResizeImage, and its string
                                        // result becomes the item image value.
                                        ItemImageString = ResizeImage(bytes1);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does the same session check as the start of ReturnButton_Click, with the same exit paths
        /// and with all other exceptions ignored.
        /// </summary>
        private async void CheckSessionVlidate()
        {
            try
            {
                InventoryService objinventory = new InventoryService();
                if (Convert.ToInt32(objinventory.GetTraySessionStateinv(ClsCommon.LoginMailID)) != ClsCommon.SessionReference)
                {
                    clsGeneral.SaveLabelFile("", "SecretId");
                    System.Windows.MessageBox.Show("You are signed in on another device, so your current session has expired.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message == "The remote name could not be resolved: 'www.inventory-service.example'")
                {
                    System.Windows.MessageBox.Show("Please check your Internet connection and restart the Application", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }
            }
        }
    }
}
