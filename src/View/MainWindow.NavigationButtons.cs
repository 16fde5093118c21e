/*
 * Switches the main window between its nine content panels when a navigation button or the
 * data-connection menu item is clicked, so that the chosen panel is visible and the others are
 * collapsed. Most pages open only when the StockReport and DataConnection flags are both true.
 * When that condition fails, a handler checks the matching navigation buttons instead of switching
 * panels. Several pages first fetch encrypted text from the remote GetSettings endpoint, where the
 * loop query value picks the set returned (1, 2 or 3). The text is decrypted with DecryptString,
 * parsed as JSON and copied into controls, with fallbacks to locally saved settings read through
 * GetConfigSettings. The remaining handlers log out, quit the process, or end a named external
 * process.
 */
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Hardcodet.Wpf.TaskbarNotification;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Nancy;
using System.Windows.Documents;
using System.Windows.Controls;
using static Counting_Inventory_Moblie_Connector.Class.clsGeneral;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        ///  Event of btndataconnection_Click
        /// </summary>
        private async void btndataconnection_Click(object sender, RoutedEventArgs e)
        {
            // Everything here sits in this try, including the network call, decryption and JSON
            // parsing. Any failure is dropped silently, and the controls keep whatever was written
            // to them before the failure.
            try
            {
                // The Data Connection page opens whenever StockReport is true; unlike most pages,
                // it does not also need DataConnection.
                if (StockReport)
                {
                    // One of the nine panels is made visible and the other eight are collapsed.
                    // Every navigation handler writes all nine, so a new panel has to be collapsed
                    // in each of these handlers as well.
                    SPDataConnection.Visibility = Visibility.Visible;
                    SPconfigurationSetup.Visibility = Visibility.Collapsed;
                    SPStockReport.Visibility = Visibility.Collapsed;
                    SPScanReport.Visibility = Visibility.Collapsed;
                    SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                    SPAboutPage.Visibility = Visibility.Collapsed;
                    SPPriceChecker.Visibility = Visibility.Collapsed;
                    SPSettings.Visibility = Visibility.Collapsed;
                    SPSettingsForMobile.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // StockReport is false here, so this checks the Stock Report button and leaves
                    // the panels as they are. There is no return, so the settings fetch below
                    // still runs.
                    btnStockReport.IsChecked = !StockReport;
                }
                // result stays empty when the request returns a non-success status, and that skips
                // the service-driven fields below.
                var result = string.Empty;
                var httpClientHandler = new System.Net.Http.HttpClientHandler();

                var client = new System.Net.Http.HttpClient(httpClientHandler);
                // loop=1 asks GetSettings for the connection set, which holds CompanyFileName and
                // AccountName. The client id is joined into the query string by concatenation.
                var requestUri = new Uri(string.Format("https://www.inventory-connector.example/Live/InventoryService55/DataConnecter.asmx/GetSettings?ClientId=" + clientId + "&loop=1", string.Empty));
                var response = await client.GetAsync(requestUri);
                if (response.IsSuccessStatusCode)
                {

                    // The body is encrypted text. It is decrypted and parsed only after the checks
                    // below pass.
                    result = response.Content.ReadAsStringAsync().Result;
                }
                // The locally saved company name is shown first, so the field is filled even when
                // the service is unreachable. A null setting becomes an empty string.
                txtCompanyName.Text = GetConfigSettings("CompanyName") != null ? GetConfigSettings("CompanyName").ToString() : "";
                // Service values replace the local name only when a body arrived and the local
                // ConnectStatus is "1". A key missing from the JSON casts to null, which leaves
                // the text box empty.
                if (!string.IsNullOrEmpty(result) && GetConfigSettings("ConnectStatus") == "1")
                {
                    JObject decResponse = JObject.Parse(DecryptString(result));
                    string CompanyFileName =
                    (string)decResponse["CompanyFileName"];
                    string AccountName =
                    (string)decResponse["AccountName"];
                    txtCompanyName.Text = CompanyFileName;
                    txtAccountName.Text = AccountName;
                }
                // While the local ItemSync setting is "0", the startup guide is pointed at its
                // fifth step.
                if (GetConfigSettings("ItemSync") == "0")
                {
                    StartUpGuide("Step-5");
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///  Event of btnconfigSetup_Click
        /// </summary>
        private async void btnconfigSetup_Click(object sender, RoutedEventArgs e)
        {
            // As on the Data Connection page, any exception is swallowed, and controls set before
            // the failure keep their new values.
            try
            {
                // Configuration Setup, like Data Connection, needs only StockReport.
                if (StockReport)
                {
                    SPconfigurationSetup.Visibility = Visibility.Visible;
                    SPDataConnection.Visibility = Visibility.Collapsed;
                    SPStockReport.Visibility = Visibility.Collapsed;
                    SPScanReport.Visibility = Visibility.Collapsed;
                    SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                    SPAboutPage.Visibility = Visibility.Collapsed;
                    SPPriceChecker.Visibility = Visibility.Collapsed;
                    SPSettings.Visibility = Visibility.Collapsed;
                    SPSettingsForMobile.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Without StockReport, the Stock Report button is checked and the panels stay
                    // put, but the fetch below still runs.
                    btnStockReport.IsChecked = !StockReport;
                }
                var result = string.Empty;
                var httpClientHandler = new System.Net.Http.HttpClientHandler();
                var client = new System.Net.Http.HttpClient(httpClientHandler);
                // This is the same loop=1 request as on the Data Connection page; here more of the
                // returned fields are used.
                var requestUri = new Uri(string.Format("https://www.inventory-connector.example/Live/InventoryService55/DataConnecter.asmx/GetSettings?ClientId=" + clientId + "&loop=1", string.Empty));
                var response = await client.GetAsync(requestUri);
                if (response.IsSuccessStatusCode)
                {

                    result = response.Content.ReadAsStringAsync().Result;
                }

                // Nothing in this block runs after a failed request, so the connect button,
                // account list, date box and sync button keep their previous contents.
                if (!string.IsNullOrEmpty(result))
                {
                    // Each value is read by casting a JToken to string, so a key absent from the
                    // JSON gives null.
                    JObject decResponse = JObject.Parse(DecryptString(result));
                    string ConnectStatus =
                    (string)decResponse["ConnectStatus"];
                    string CompanyFileName =
                    (string)decResponse["CompanyFileName"];
                    string AccountNameList =
                    (string)decResponse["AccountNameList"];
                    string AccountSync =
                    (string)decResponse["AccountSync"];
                    string AccountSyncCount =
                    (string)decResponse["AccountSyncCount"];
                    string AccountName =
                    (string)decResponse["AccountName"];
                    string InvDate =
                    (string)decResponse["InvDate"];
                    string SetTime =
                    (string)decResponse["SetTime"];
                    string EnableSync =
                    (string)decResponse["EnableSync"];
                    // The button offers to disconnect only when the service and the local setting
                    // both say the company file is connected. A null ConnectStatus throws here,
                    // and the outer catch then ends the handler.
                    if (ConnectStatus.ToString() == "1" && GetConfigSettings("ConnectStatus") == "1")
                    {
                        btnconnect.Content = "Disconnect Company File";
                    }
                    else
                    {
                        btnconnect.Content = "Connect Company File";
                    }
                    if (AccountSync == "1" && GetConfigSettings("ConnectStatus") == "1")
                    {
                        // AccountNameList is itself encrypted, so it is decrypted a second time
                        // and parsed as a JSON array of account names.
                        cboboxaccount.ItemsSource = JsonConvert.DeserializeObject<List<string>>(DecryptString(AccountNameList));
                        if (!string.IsNullOrEmpty(AccountName))
                        {
                            // Setting Text selects the saved account by its name. With no saved
                            // name, the selection is cleared.
                            cboboxaccount.Text = AccountName;
                        }
                        else
                        {
                            cboboxaccount.SelectedIndex = -1;
                        }

                    }
                    else
                    {
                        // Clearing ItemsSource empties the account drop-down whenever accounts are
                        // not synced or the local ConnectStatus is not "1".
                        cboboxaccount.ItemsSource = null;
                    }
                    if (!string.IsNullOrEmpty(InvDate))
                    {
                        txtInvDate.Text = InvDate;
                    }
                    else
                    {
                        // A missing or empty InvDate shows the default of 14.
                        txtInvDate.Text = "14";
                    }
                    if (!string.IsNullOrEmpty(SetTime))
                    {
                        // The time from the service is overwritten a few lines below by the local
                        // SyncTime, or by 12:00 AM when that setting is empty.
                        timePicker.Text = SetTime;
                    }
                    else
                    {
                        timePicker.Text = "12:00 AM";
                    }
                    // EnableSync only decides the button wording. A null value throws here, just
                    // as ConnectStatus can above.
                    if (EnableSync.ToString() == "1")
                    {
                        btnInvoiceSync.Content = "Disable Sync at set time";
                    }
                    else
                    {
                        btnInvoiceSync.Content = "Enable Sync at set time";
                    }
                }
                // The locally saved sync time takes precedence over anything the service returned,
                // and it is applied even when no body arrived.
                if (!string.IsNullOrEmpty(GetConfigSettings("SyncTime")))
                {
                    timePicker.Text = GetConfigSettings("SyncTime");
                }
                else
                {
                    timePicker.Text = "12:00 AM";
                }
                // The guide step follows the first unfinished setup stage, in this order: connect
                // (Step-2), then account sync (Step-3), then item sync (Step-4). When all three
                // are done, no step is set here.
                if (GetConfigSettings("ConnectStatus") == "0")
                {
                    StartUpGuide("Step-2");
                }
                else if(GetConfigSettings("AccountSyncCount")=="0")
                {
                    StartUpGuide("Step-3");
                }
                else if (GetConfigSettings("ItemSync") == "0")
                {
                    StartUpGuide("Step-4");
                }
                // When the local AccountSync flag is "0", the saved account choice is wiped. Both
                // sync flags are saved as "0", the selected name is cleared, and the drop-down and
                // account label are emptied. This runs after the drop-down may have been filled
                // above, so it takes precedence.
                if (GetConfigSettings("AccountSync") == "0")
                {
                    cboboxaccount.ItemsSource = null;
                    clsGeneral.SaveLabelFile("0", "AccountSync");
                    clsGeneral.SaveLabelFile("0", "AccountSyncCount");
                    clsGeneral.SaveLabelFile("", "AccountSelectedName");
                    txtAccountName.Text = "";
                  
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        ///  Event of btnStockReport_Click
        /// </summary>
        private void btnStockReport_Click(object sender, RoutedEventArgs e)
        {
            // The Stock Report page depends only on DataConnection. Without it, the Data
            // Connection button is checked instead.
            if (DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Visible;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
            }
            else
            {
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of btnbuildAssemReport_Click
        /// </summary>
        private void btnbuildAssemReport_Click(object sender, RoutedEventArgs e)
        {
            // Build Assembly Report needs both flags. Otherwise each button gets the negation of
            // its flag. For example, with StockReport true and DataConnection false, Stock Report
            // is unchecked and Data Connection is checked.
            if (StockReport && DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Visible;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnStockReport.IsChecked = !StockReport;
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of btnScanReport_Click
        /// </summary>
        private void btnScanReport_Click(object sender, RoutedEventArgs e)
        {
            // This page uses the same condition and the same fallback as Build Assembly Report.
            if (StockReport && DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Visible;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnStockReport.IsChecked = !StockReport;
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of btnPriceChecker_Click
        /// </summary>
        private void btnPriceChecker_Click(object sender, RoutedEventArgs e)
        {
            // A failure in the service call or in deserialization lands in the catch, which only
            // hides the progress bar and clears the busy cursor.
            try
            {
                if (StockReport && DataConnection)
                {
                    SPDataConnection.Visibility = Visibility.Collapsed;
                    SPconfigurationSetup.Visibility = Visibility.Collapsed;
                    SPStockReport.Visibility = Visibility.Collapsed;
                    SPScanReport.Visibility = Visibility.Collapsed;
                    SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                    SPAboutPage.Visibility = Visibility.Collapsed;
                    SPPriceChecker.Visibility = Visibility.Visible;
                    SPSettings.Visibility = Visibility.Collapsed;
                    SPSettingsForMobile.Visibility = Visibility.Collapsed;
                    // The click handler already runs on the UI thread, so Dispatcher.Invoke runs
                    // this lambda straight away. It sets the wait cursor and resets the progress
                    // bar before the lookup.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        PCprogressBar.Value = 0;
                        PCprogressBar.Visibility = Visibility.Visible;

                    }));
                    // Unlike the other pages, these settings come from a synchronous service proxy
                    // call, so the handler waits for the reply before continuing. The reply is
                    // encrypted JSON, decrypted and parsed into a list of PCSettingsList.
                    var dataConnecter = new DataConnecter();
                    List<PCSettingsList> pcsettinglist = JsonConvert.DeserializeObject<List<PCSettingsList>>(DecryptString(dataConnecter.GetPriceCheckerSettings(clientId)));
                    // Only the first entry is used. An empty list shows a multiplier of 1 in each
                    // of the three boxes and leaves the bin check box untouched.
                    if (pcsettinglist.Count > 0)
                    {
                        txtDesignerPM.Text = pcsettinglist[0].designerPriceMultiplier;
                        txtWholesalePM.Text = pcsettinglist[0].wholesalePriceMultiplier;
                        txtSalePM.Text = pcsettinglist[0].salePriceMultiplier;
                        // EnableBin maps directly onto the check box.
                        bool enableBin = pcsettinglist[0].EnableBin;
                        if (enableBin == true)
                        {
                            PcCheckBox.IsChecked = true;
                        }
                        else
                        {
                            PcCheckBox.IsChecked = false;
                        }

                    }
                    else
                    {
                        txtDesignerPM.Text = "1";
                        txtWholesalePM.Text = "1";
                        txtSalePM.Text = "1";
                    }
                    // The cursor override is cleared both here and in the catch, so either outcome
                    // restores the normal cursor.
                    PCprogressBar.Visibility = Visibility.Collapsed;
                    Mouse.OverrideCursor = null;

                }
                else
                {
                    btnStockReport.IsChecked = !StockReport;
                    btndataconnection.IsChecked = !DataConnection;
                }
            }
            catch (Exception)
            {
                PCprogressBar.Visibility = Visibility.Collapsed;
                Mouse.OverrideCursor = null;
            }

        }

        /// <summary>
        ///  Event of btnSettings_Click
        /// </summary>
        private async void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            // Settings needs both flags; otherwise the buttons are checked the same way as for the
            // report pages.
            if (StockReport && DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Visible;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
                // The wait cursor and a reset progress bar are set before an awaited loop=3
                // request, as on the Price Checker page.
                Dispatcher.Invoke(new Action(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    SettingsprogressBar1.Value = 0;
                    SettingsprogressBar1.Visibility = Visibility.Visible;
                }));
                try
                {
                    var result = string.Empty;
                    var httpClientHandler = new System.Net.Http.HttpClientHandler();
                    var client = new System.Net.Http.HttpClient(httpClientHandler);
                    // loop=3 returns the set that holds CustomField, MinMax, ImageCheck and
                    // ImagePath.
                    var requestUri = new Uri(string.Format("https://www.inventory-connector.example/Live/InventoryService55/DataConnecter.asmx/GetSettings?ClientId=" + clientId + "&loop=3", string.Empty));
                    var response = await client.GetAsync(requestUri);
                    if (response.IsSuccessStatusCode)
                    {
                        result = response.Content.ReadAsStringAsync().Result;
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Each setting flag is compared with the text "1". Any other value, such
                        // as "0", unchecks its box.
                        JObject decResponse = JObject.Parse(DecryptString(result));
                        string CustomField =
                        (string)decResponse["CustomField"];
                        string MinMax =
                        (string)decResponse["MinMax"];
                        string ImageCheckValue =
                        (string)decResponse["ImageCheck"];
                        string ImagePath =
                        (string)decResponse["ImagePath"];

                        // MinMax and ImageCheck must be present in the response, since ToString on a
                        // missing key throws; the catch below then clears the wait cursor and the
                        // progress bar.
                        if (MinMax.ToString() == "1")
                        {
                            MinMaxcheck.IsChecked = true;
                        }
                        else
                        {
                            MinMaxcheck.IsChecked = false;
                        }
                        if (ImageCheckValue.ToString() == "1")
                        {
                            ImageCheck.IsChecked = true;

                        }
                        else
                        {
                        
                            ImageCheck.IsChecked = false;
                        }
                        // An empty or missing ImagePath clears the file selection box.
                        if (!string.IsNullOrEmpty(ImagePath))
                        {
                            txtnewfileselection1.Text = ImagePath;
                        }
                        else
                        {
                            txtnewfileselection1.Text = "";
                        }
                    }
                    else
                    {
                        // With no body, both boxes are unchecked and the path is cleared, so
                        // values from an earlier visit do not remain on screen.
                        MinMaxcheck.IsChecked = false;
                        ImageCheck.IsChecked = false;
                        txtnewfileselection1.Text = "";
                    }
                    // The custom field loading runs after both a successful and an empty reply,
                    // before the busy indicators are cleared. An exception raised earlier skips
                    // it.
                    getWindowsCustomFields();
                    SettingsprogressBar1.Visibility = Visibility.Collapsed;
                    Mouse.OverrideCursor = null;
                }
                catch (Exception)
                {
                    // An unreachable service leaves the panel usable again instead of ending the program.
                    SettingsprogressBar1.Visibility = Visibility.Collapsed;
                    Mouse.OverrideCursor = null;
                }
            }
            else
            {
                btnStockReport.IsChecked = !StockReport;
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of btnSettingsforMobile_Click
        /// </summary>
        private async void btnSettingsforMobile_Click(object sender, RoutedEventArgs e)
        {
            // Settings for Mobile needs both flags. When either one is false, this handler does
            // nothing at all: unlike the other pages, no button is checked.
            if (StockReport && DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Visible;
                try
                {
                    // MobileSettings has no catch of its own. Any exception it raises is dropped
                    // here, after the panel has already been made visible.
                    await MobileSettings();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Loads the mobile app's settings from the data service into the Settings for Mobile
        /// page; OnLoad runs it once at start.
        /// </summary>
        private async System.Threading.Tasks.Task MobileSettings()
        {
                // The request below is awaited with loop=2, and any exception propagates to the
                // caller.
                var result = string.Empty;
                var httpClientHandler = new System.Net.Http.HttpClientHandler();
                var client = new System.Net.Http.HttpClient(httpClientHandler);
                var requestUri = new Uri(string.Format("https://www.inventory-connector.example/Live/InventoryService55/DataConnecter.asmx/GetSettings?ClientId=" + clientId + "&loop=2", string.Empty));
                var response = await client.GetAsync(requestUri);
                if (response.IsSuccessStatusCode)
                {

                    result = response.Content.ReadAsStringAsync().Result;
                }
                if (!string.IsNullOrEmpty(result))
                {
                    // A missing key reads as null, and null later counts as "not 1" for the check
                    // boxes.
                    JObject decResponse = JObject.Parse(DecryptString(result));
                    string Inventory =
                    (string)decResponse["Inventory"];
                    string AdvancedInventory =
                   (string)decResponse["AdvancedInventory"];
                    string TransferInventory =
                   (string)decResponse["TransferInventory"];
                    string PriceChecker =
                   (string)decResponse["PriceChecker"];
                    string CycleCount =
                   (string)decResponse["CycleCount"];
                    string SalesOrder =
                   (string)decResponse["SalesOrder"];
                    string ShippingSalesOrder =
                   (string)decResponse["ShippingSalesOrder"];
                    string PickVerify =
                   (string)decResponse["PickVerify"];
                    string CustomFieldPickVerify = (string)decResponse["CustomFieldPickVerify"];
                    string CustomFieldPickVerifyValue = (string)decResponse["CustomFieldPickVerifyValue"];

                    string AdvancedSearch =
                   (string)decResponse["AdvancedSearch"];

                    string EditAdvInventory =
                   (string)decResponse["EditAdvInventory"];

                    // AdvancedSearch picks the search mode. "0" checks only Advanced, "2" checks
                    // both, and anything else, including "1" or a missing key, checks only
                    // Barcode.
                    if (AdvancedSearch == "0")
                    {
                        AdvancedCheck.IsChecked = true;
                        BarcodeCheck.IsChecked = false;
                    }
                    else if (AdvancedSearch == "2")
                    {
                        AdvancedCheck.IsChecked = true;
                        BarcodeCheck.IsChecked = true;
                    }
                    else
                    {
                        BarcodeCheck.IsChecked = true;
                        AdvancedCheck.IsChecked = false;
                    }


                    // The pick verify column list comes from the locally saved CustomFieldList
                    // setting, which is stored encrypted. It is decrypted, parsed into
                    // CustomFieldList entries and reduced to their names.
                    if (GetConfigSettings("CustomFieldList") != "")
                    {
                        List<CustomFieldList> cfList = JsonConvert.DeserializeObject<List<CustomFieldList>>(DecryptString(GetConfigSettings("CustomFieldList")));
                        List<string> NewCFList = cfList.AsEnumerable().Select(x => x.Name).ToList();
                        if (NewCFList != null && NewCFList.Count > 0)
                        {

                            drpPickverifyColumn.ItemsSource = NewCFList;
                            // CustomFieldPickVerify holds an index into that name list, and "" or
                            // "-1" clears the selection. For example, "2" selects the third name.
                            // A missing key reads as null, which passes both tests;
                            // Convert.ToInt32 turns it into 0, selecting the first name.
                            if (CustomFieldPickVerify != "" && CustomFieldPickVerify != "-1")
                            {
                                drpPickverifyColumn.SelectedIndex = Convert.ToInt32(CustomFieldPickVerify);

                            }
                            else
                            {
                                drpPickverifyColumn.SelectedIndex = -1;
                            }


                        }

                    }

                    // Each feature flag checks its box only when it is "1". "0", any other text or
                    // null unchecks it.
                    if (Inventory == "1")
                    {
                        ChkInventory.IsChecked = true;
                    }
                    else
                    {
                        ChkInventory.IsChecked = false;
                    }
                    if (AdvancedInventory == "1")
                    {
                        ChkAdvInventory.IsChecked = true;
                    }
                    else
                    {
                        ChkAdvInventory.IsChecked = false;
                    }
                    if (TransferInventory == "1")
                    {
                        ChkTransInventory.IsChecked = true;
                    }
                    else
                    {
                        ChkTransInventory.IsChecked = false;
                    }
                    if (PriceChecker == "1")
                    {
                        ChkPriceChecker.IsChecked = true;
                    }
                    else
                    {
                        ChkPriceChecker.IsChecked = false;
                    }
                    if (CycleCount == "1")
                    {
                        ChkCycleCount.IsChecked = true;
                    }
                    else
                    {
                        ChkCycleCount.IsChecked = false;
                    }
                    if (SalesOrder == "1")
                    {
                        ChkSalesOrder.IsChecked = true;
                    }
                    else
                    {
                        ChkSalesOrder.IsChecked = false;
                    }
                    if (ShippingSalesOrder == "1")
                    {
                        ChkShippingSalesOrder.IsChecked = true;
                    }
                    else
                    {
                        ChkShippingSalesOrder.IsChecked = false;
                    }
                    if (PickVerify == "1")
                    {
                        ChkPickVerify.IsChecked = true;
                    }
                    else
                    {
                        ChkPickVerify.IsChecked = false;
                    }
                    if (EditAdvInventory == "1")
                    {
                        EditAdvancedInventory.IsChecked = true;
                    }
                    else
                    {
                        EditAdvancedInventory.IsChecked = false;
                    }


                }
                else
                {
                    // With no service reply, the column list is still filled from local settings,
                    // but its selection is left unchanged.
                    if (GetConfigSettings("CustomFieldList") != "")
                    {
                        List<CustomFieldList> cfList = JsonConvert.DeserializeObject<List<CustomFieldList>>(DecryptString(GetConfigSettings("CustomFieldList")));
                        List<string> NewCFList = cfList.AsEnumerable().Select(x => x.Name).ToList();
                        if (NewCFList != null && NewCFList.Count > 0)
                        {
                            drpPickverifyColumn.ItemsSource = NewCFList;
                        }
                    }
                    // Every search and feature box is also checked, so a failed fetch shows all
                    // features enabled.
                    AdvancedCheck.IsChecked = true;
                    BarcodeCheck.IsChecked = true;
                    ChkInventory.IsChecked = true;
                    ChkAdvInventory.IsChecked = true;

                    ChkTransInventory.IsChecked = true;

                    ChkPriceChecker.IsChecked = true;
                    ChkCycleCount.IsChecked = true;

                    ChkSalesOrder.IsChecked = true;
                    ChkShippingSalesOrder.IsChecked = true;

                    ChkPickVerify.IsChecked = true;

                    EditAdvancedInventory.IsChecked = true;


                }
        }

        /// <summary>
        ///  Event of btnAbout_Click
        /// </summary>
        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            // About needs both flags and uses the same fallback as the report pages.
            if (StockReport && DataConnection)
            {
                SPDataConnection.Visibility = Visibility.Collapsed;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Visible;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnStockReport.IsChecked = !StockReport;
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of btnLogout_Click
        /// </summary>
        private void btnLogout_Click(object sender, RoutedEventArgs e)
        {
            // Logout is handled entirely by login().
            login();
        }
        /// <summary>
        ///  Event of btnQuit_Click
        /// </summary>
        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A SyncStart value of "1" means the local settings mark a sync as running, so the
                // stronger warning is shown first.
                if (GetConfigSettings("SyncStart") == "1")
                {
                    if (MessageBox.Show("Our daily automated sync process at 12 am is currently running. If you close the app, the automated sync will fail. Are you sure you want to proceed with closing the app?", "Moblie Connector", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // The flag is saved back as "0" before the process is killed, because Kill
                        // ends the process and no later statement runs.
                        clsGeneral.SaveLabelFile("0", "SyncStart");
                        Process.GetCurrentProcess().Kill();
                        Environment.Exit(0);
                        AutoSyncing = false;
                    }
                }
                else
                {
                    // Answering No in either dialog leaves the app running.
                    if (MessageBox.Show("Are you sure? You want to close the app?", "Moblie Connector", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Process.GetCurrentProcess().Kill();
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        ///  Event of btnCloseQB_Click
        /// </summary>
        private void btnCloseQB_Click(object sender, RoutedEventArgs e)
        {
            // Closing the external application needs both flags; otherwise the buttons are checked
            // as on the other pages.
            if (StockReport && DataConnection)
            {
                if (MessageBox.Show("Are you sure? You want to close the QuickBooks app with currently connected data sharing session?", "Moblie Connector", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    bool isprocess = false;
                    // Every running process named QBW32 is killed, not only the first. isprocess
                    // records whether any process matched, and that picks which message is shown
                    // afterwards.
                    foreach (Process proc in Process.GetProcesses())
                    {
                        if (proc.ProcessName.Equals("QBW32"))
                        {
                            proc.Kill();
                            isprocess = true;
                        }
                    }

                    if (isprocess)
                    {
                        MessageBox.Show("Closed the QuickBooks Application.", "Moblie Connector");
                    }
                    else
                    {
                        MessageBox.Show("Not Found.The QuickBooks application is already closed.", "Moblie Connector");
                    }


                }
            }
            else
            {
                btnStockReport.IsChecked = !StockReport;
                btndataconnection.IsChecked = !DataConnection;
            }
        }

        /// <summary>
        ///  Event of menuDataConnection_Click
        /// </summary>
        private void menuDataConnection_Click(object sender, RoutedEventArgs e)
        {

            // This handler also brings the window back with Show. When StockReport is true, it
            // checks the Data Connection button and makes that panel the visible one.
            if (StockReport)
            {
                Show();
                btndataconnection.IsChecked = true;
                SPDataConnection.Visibility = Visibility.Visible;
                SPconfigurationSetup.Visibility = Visibility.Collapsed;
                SPStockReport.Visibility = Visibility.Collapsed;
                SPScanReport.Visibility = Visibility.Collapsed;
                SPBuildAssemblyReport.Visibility = Visibility.Collapsed;
                SPAboutPage.Visibility = Visibility.Collapsed;
                SPPriceChecker.Visibility = Visibility.Collapsed;
                SPSettings.Visibility = Visibility.Collapsed;
                SPSettingsForMobile.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Without StockReport, the window is shown and activated, but the visible panel is
                // left as it was.
                Show();
                Activate();
            }
        }

    }
}
