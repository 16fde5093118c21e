/*
 * Restores saved settings into the window's controls on load, reconciles a few of them with a
 * remote settings service, and then starts the background loops that keep the connector running.
 * The constructor starts a thread that keeps the system from sleeping. OnLoad picks one of three
 * restore paths from the screenstatus flag and the saved CompanyFile and ConnectStatus values. It
 * then fetches and decrypts remote settings, starts a session-processing thread, and calls a
 * series of request, memory and autosync methods without awaiting them. The AutoSyncing and
 * AutosyncTime fields are set from configuration in OnLoad.
 */
using Hardcodet.Wpf.TaskbarNotification;
using Interop.QBFC13;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Counting_Inventory_Moblie_Connector.Class;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using DataTable = System.Data.DataTable;
using Microsoft.Win32;
using System.Web.Services.Description;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Threading;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Web.UI;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using Control = System.Windows.Controls.Control;
using Media = System.Windows.Media;
using System.Media;
using Counting_Inventory_Moblie_Connector.Properties;
using Nancy;
using static Counting_Inventory_Moblie_Connector.Class.Global;
using Button = System.Windows.Controls.Button;
using Counting_Inventory_Moblie_Connector.Model_class;
using System.Windows.Media.TextFormatting;
namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays null until a session is opened.
        /// </summary>
        private QBSessionManager sessionManager = null;
        private BackgroundWorker worker;
        private bool AutoSyncing = false;
        private string AutosyncTime;
        /// <summary>
        /// Holds the value returned by the last SetThreadExecutionState call. The keep-awake thread
        /// treats zero as a failed call and ends the process.
        /// </summary>
        private uint fPreviousExecutionState;
        private System.Collections.Generic.Dictionary<string, bool> MultiSite = new System.Collections.Generic.Dictionary<string, bool>();
        private ArrayList ItemImages = null;
        Model_class.clsBuildAssemblyLine objBuildAssemblyLine = new Model_class.clsBuildAssemblyLine();
        /// <summary>
        /// Copied from Global.ClientId when the window is constructed, so later changes to that
        /// global are not seen here. It is appended as the ClientId query value of the settings
        /// request in OnLoad.
        /// </summary>
        private string clientId = Class.Global.ClientId;
        /// <summary>
        /// Starts as true and is replaced by the constructor argument. In OnLoad, true takes the
        /// path that shows the window and false hides it and restores from saved connection state.
        /// </summary>
        private bool screenstatus = true;
        private List<string> accountlist = new List<string>();
        InvoiceOrder InvoiceOrder = new InvoiceOrder();
        private bool StockReport= true;
        private bool DataConnection = true;
        private Decimal SOprice = 0;
        private Decimal SOcost = 0;
        private Decimal USprice = 0;
        private Decimal UScost = 0;
        /// <summary>
        /// Built once from an embedded sound resource. Each of the three restore branches in OnLoad
        /// plays it once after showing the start-up balloon.
        /// </summary>
        System.Media.SoundPlayer playalert= new System.Media.SoundPlayer(Properties.Resources.mixkit_melodic_gold_price_2000);
        List<Class.CustomFieldOrder> SetOrder = new List<Class.CustomFieldOrder>();
        private string[] orderVal = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J","K", "L", "M", "N", "O" };
        public readonly IDictionary<string, string> CustomItem = new Dictionary<string, string>();
 
        /// <summary>
        /// screenstatus decides in OnLoad whether the window is shown or hidden at start-up. The
        /// data connection toggle always starts checked and its panel visible, whatever was saved.
        /// </summary>
        public MainWindow(bool screenstatus)
        {
            // This must run first, because the following lines reach controls such as
            // btndataconnection and SPDataConnection that the XAML creates.
            InitializeComponent();
            btndataconnection.IsChecked = true;
            SPDataConnection.Visibility = Visibility.Visible;
            this.screenstatus = screenstatus;
            // Thread is foreground by default, and this loop has no exit condition, so the process
            // stays alive until the loop itself ends it. The loop has no pause between calls.
            Thread AutoSleepStatus = new Thread(() =>
            {
                while (true)
                {
                    // ES_CONTINUOUS together with ES_SYSTEM_REQUIRED asks Windows to keep the
                    // system awake for as long as the setting stays in force. Each pass sets it
                    // again.
                    fPreviousExecutionState = NativeMethods.SetThreadExecutionState(
                        NativeMethods.ES_CONTINUOUS |
                        NativeMethods.ES_SYSTEM_REQUIRED);
                    // A zero return means the call failed. Kill ends the process at once, so
                    // Environment.Exit runs only if Kill returns.
                    if (fPreviousExecutionState == 0)
                    {
                        Process.GetCurrentProcess().Kill();
                        Environment.Exit(0);
                    }
                }
            });
            AutoSleepStatus.Start();
        }

        /// <summary>
        /// Runs an endless loop on the thread pool that forces a full garbage collection every 2000
        /// ms. The returned Task never completes, so awaiting it would never resume. OnLoad calls
        /// it without awaiting.
        /// </summary>
        public async Task RefreshMemory()
        {
            await Task.Run(async () =>
            {
                while (true)
                {
                    GC.Collect();
                    await Task.Delay(2000);
                }
            });
        }

        // window load event
        private async void OnLoad(object sender, RoutedEventArgs e)
        {
            SPDataConnection.Visibility = Visibility.Visible;
            // Visible start-up path. It shows myN1, collapses myN and restores every saved option,
            // whatever the saved connection state is.
            if (screenstatus == true)
            {
                myN1.Visibility = Visibility.Visible;
                myN.Visibility = Visibility.Collapsed;
                btnconnect.UpdateLayout();
                btnsycItemAct.Foreground = Brushes.Red;
                btnsycItemAct.BorderBrush = Brushes.Red;
                cboboxaccount.ItemsSource = null;
                // Only the exact value "0" starts guide step 1, so a missing ConnectStatus setting
                // skips it here.
                if(GetConfigSettings("ConnectStatus") == "0")
                {
                    StartUpGuide("Step-1");
                }
                // The image file controls are shown only when image checking is on and a company
                // file path has been saved. If either is missing, the checkbox is cleared and the
                // controls are hidden.
                if (GetConfigSettings("ImageCheck") == "1" && GetConfigSettings("CompanyFilePath") != "" && GetConfigSettings("CompanyFilePath") != null)
                {
                    ImageCheck.IsChecked = true;
                    txtnewfileselection1.Visibility= Visibility.Visible;
                    btnfileselect1.Visibility= Visibility.Visible;
                }
                else
                {
                    ImageCheck.IsChecked = false;
                    txtnewfileselection1.Visibility = Visibility.Collapsed;
                    btnfileselect1.Visibility = Visibility.Collapsed;
                }
                // A missing CompanyName leaves the text box empty.
                txtCompanyName.Text = GetConfigSettings("CompanyName") != null ? GetConfigSettings("CompanyName").ToString() : "";


                if (GetConfigSettings("MinMaxcheck") == "1")
                {
                    MinMaxcheck.IsChecked = true;
                }
                else
                {
                    MinMaxcheck.IsChecked = false;
                }

                if (GetConfigSettings("EditAdvancedCheck") == "1")
                {
                    EditAdvancedInventory.IsChecked = true;
                }
                else
                {
                    EditAdvancedInventory.IsChecked = false;
                }

                // This one setting drives two checkboxes. The AdvancedSettings block further down
                // sets AdvancedInventory again, so that later setting wins for AdvancedInventory.
                // For example, AdvancedInventory1 "1" with AdvancedSettings "0" ends with
                // AdvancedInventory unchecked and Multiplesitesenabled checked.
                if (GetConfigSettings("AdvancedInventory1") == "1")
                {
                    AdvancedInventory.IsChecked = true;
                    Multiplesitesenabled.IsChecked = true;
                }
                else
                {
                    AdvancedInventory.IsChecked = false;
                    Multiplesitesenabled.IsChecked = false;
                }
                // Unlike the other flags, this test checks for not "0". A missing setting or any
                // value other than "0" therefore leaves LotsEnabled checked.
                if(GetConfigSettings("LotsEnabled") != "0")
                {
                    LotsEnabled.IsChecked = true;
                }
                else
                {
                    LotsEnabled.IsChecked = false;
                }
                if (GetConfigSettings("Barcodesenabled") == "1")
                {
                    Barcodesenabled.IsChecked = true;
                }
                else
                {
                    Barcodesenabled.IsChecked = false;
                }
                if (GetConfigSettings("ExpirationDatesenabled") == "1")
                {
                    ExpirationDatesenabled.IsChecked = true;
                }
                else
                {
                    ExpirationDatesenabled.IsChecked = false;
                }
                if (GetConfigSettings("BinEnabled") == "1")
                {
                    BinEnabled.IsChecked = true;
                }
                else
                {
                    BinEnabled.IsChecked = false;
                }
                if (GetConfigSettings("AdvancedSettings") == "1")
                {
                    AdvancedInventory.IsChecked = true;
                }
                else
                {
                    AdvancedInventory.IsChecked = false;
                }

                // AutoSyncing is read by the Autosync loop on another thread. It syncs only while
                // DataConnection is also set.
                if (GetConfigSettings("SyncStart") == "1")
                {
                    AutoSyncing = true;
                }
                else
                {
                    AutoSyncing = false;
                }

                if (GetConfigSettings("Inventory1") == "1")
                {
                    Inventory.IsChecked = true;
                }
                else
                {
                    Inventory.IsChecked = false;
                }
                if (GetConfigSettings("NonInventory") == "1")
                {
                    NonInventory.IsChecked = true;
                }
                else
                {
                    NonInventory.IsChecked = false;
                }
                if (GetConfigSettings("InventoryAssembly") == "1")
                {
                    InventoryAssembly.IsChecked = true;
                }
                else
                {
                    InventoryAssembly.IsChecked = false;
                }
                if (GetConfigSettings("Service") == "1")
                {
                    Service.IsChecked = true;
                }
                else
                {
                    Service.IsChecked = false;
                }
                // The saved sync time is kept as text exactly as stored.
                AutosyncTime = GetConfigSettings("SyncTime").ToString();
                if (GetConfigSettings("AccountSync") == "1")
                {
                    // The account list is stored encrypted. It is decrypted and then parsed as a
                    // JSON array of strings. SelectedItem matches only if the saved selected name
                    // equals one of those strings exactly.
                    cboboxaccount.ItemsSource = JsonConvert.DeserializeObject<List<string>>(DecryptString(GetConfigSettings("AccountNameList")));
                    cboboxaccount.SelectedItem = GetConfigSettings("AccountSelectedName");
                }
                else
                {
                    cboboxaccount.ItemsSource = null;
                    // Without a completed account sync, the combo box is emptied and guide step 3
                    // is shown.
                    StartUpGuide("Step-3");
                }                
                string myTitle = "Mobile Connector Status";
                // In this branch myN was collapsed above, so the balloon is always shown on myN1.
                if (myN.Visibility == Visibility.Visible)
                {
                    myN.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                    myN.HideBalloonTip();
                }
                else
                {
                    myN1.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                    myN1.HideBalloonTip();
                }
                playalert.Play();
            }
            else
            {
                // Hidden start-up path. What is restored depends on whether both the company file
                // and the connection are marked as set up.
                this.Hide();
                // Both flags must be "1" for the full restore. If only ConnectStatus is "1", the
                // else branch below still shows "Disconnect Company File" but resets the item
                // count and guide.
                if (GetConfigSettings("CompanyFile") == "1" && GetConfigSettings("ConnectStatus") == "1")
                {
                    myN1.Visibility = Visibility.Collapsed;
                    myN.Visibility = Visibility.Visible;                    
                    txtnewfileselection1.Text= GetConfigSettings("CompanyFilePath");
                    btnconnect.Content = "Disconnect Company File";
                    StartUpGuide("");
                    // A completed item sync shows the saved count and a green sync button.
                    // Otherwise the count shows 0, the button turns red and guide step 4 is shown.
                    if(GetConfigSettings("ItemSync") == "1")
                    {
                        lblitemcout.Text = "Synced Item Count : " + GetConfigSettings("ItemSyncCount");                        
                        btnsycItemAct.Foreground = Brushes.Green;
                        btnsycItemAct.BorderBrush = Brushes.Green;
                    }
                    else
                    {
                        lblitemcout.Text = "Synced Item Count : 0";
                        btnsycItemAct.Foreground = Brushes.Red;
                        btnsycItemAct.BorderBrush = Brushes.Red;
                        StartUpGuide("Step-4");
                    }
                    // These labels are updated only when a value has been saved. Otherwise they
                    // keep the text set in XAML.
                    if (!string.IsNullOrEmpty(GetConfigSettings("InvoiceCount")))
                    {
                        AutoSyncInvoice.Text = "Invoice Count :  " + GetConfigSettings("InvoiceCount")+" ";
                    }
                    if (!string.IsNullOrEmpty(GetConfigSettings("AutoSyncDate")))
                    {
                        AutoSyncDate.Text = "Last Sync Date :  " + GetConfigSettings("AutoSyncDate") + " ";
                    }
                    // From here to the account list, the saved options are restored the same way
                    // as on the visible path. The same AdvancedSettings override of
                    // AdvancedInventory and the same LotsEnabled rule apply.
                    if (GetConfigSettings("ImageCheck") == "1" && GetConfigSettings("CompanyFilePath") != "" && GetConfigSettings("CompanyFilePath") != null)
                    {
                        ImageCheck.IsChecked = true;
                        txtnewfileselection1.Visibility = Visibility.Visible;
                        btnfileselect1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ImageCheck.IsChecked = false;
                        txtnewfileselection1.Visibility = Visibility.Collapsed;
                        btnfileselect1.Visibility = Visibility.Collapsed;
                    }
                    if (GetConfigSettings("MinMaxcheck") == "1")
                    {
                        MinMaxcheck.IsChecked = true;
                    }
                    else
                    {
                        MinMaxcheck.IsChecked = false;
                    }

                    if (GetConfigSettings("EditAdvancedCheck") == "1")
                    {
                        EditAdvancedInventory.IsChecked = true;
                    }
                    else
                    {
                        EditAdvancedInventory.IsChecked = false;
                    }

                    if (GetConfigSettings("AdvancedInventory1") == "1")
                    {
                        AdvancedInventory.IsChecked = true;
                        Multiplesitesenabled.IsChecked = true;
                    }
                    else
                    {
                        AdvancedInventory.IsChecked = false;
                        Multiplesitesenabled.IsChecked = false;
                    }
                    if (GetConfigSettings("LotsEnabled") != "0")
                    {
                        LotsEnabled.IsChecked = true;
                    }
                    else
                    {
                        LotsEnabled.IsChecked = false;
                    }
                    if (GetConfigSettings("Barcodesenabled") == "1")
                    {
                        Barcodesenabled.IsChecked = true;
                    }
                    else
                    {
                        Barcodesenabled.IsChecked = false;
                    }
                    if (GetConfigSettings("ExpirationDatesenabled") == "1")
                    {
                        ExpirationDatesenabled.IsChecked = true;
                    }
                    else
                    {
                        ExpirationDatesenabled.IsChecked = false;
                    }
                    if (GetConfigSettings("BinEnabled") == "1")
                    {
                        BinEnabled.IsChecked = true;
                    }
                    else
                    {
                        BinEnabled.IsChecked = false;
                    }
                    if (GetConfigSettings("AdvancedSettings") == "1")
                    {
                        AdvancedInventory.IsChecked = true;
                    }
                    else
                    {
                        AdvancedInventory.IsChecked = false;
                    }

                    if (GetConfigSettings("SyncStart") == "1")
                    {
                        AutoSyncing = true;
                    }
                    else
                    {
                        AutoSyncing = false;
                    }

                    if (GetConfigSettings("Inventory1") == "1")
                    {
                        Inventory.IsChecked = true;
                    }
                    else
                    {
                        Inventory.IsChecked = false;
                    }
                    if (GetConfigSettings("NonInventory") == "1")
                    {
                        NonInventory.IsChecked = true;
                    }
                    else
                    {
                        NonInventory.IsChecked = false;
                    }
                    if (GetConfigSettings("InventoryAssembly") == "1")
                    {
                        InventoryAssembly.IsChecked = true;
                    }
                    else
                    {
                        InventoryAssembly.IsChecked = false;
                    }
                    if (GetConfigSettings("Service") == "1")
                    {
                        Service.IsChecked = true;
                    }
                    else
                    {
                        Service.IsChecked = false;
                    }
                    AutosyncTime = GetConfigSettings("SyncTime").ToString();
                    if (GetConfigSettings("AccountSync") == "1")
                    {
                        cboboxaccount.ItemsSource = JsonConvert.DeserializeObject<List<string>>(DecryptString(GetConfigSettings("AccountNameList")));
                        cboboxaccount.SelectedItem = GetConfigSettings("AccountSelectedName");
                    }
                    else
                    {
                        cboboxaccount.ItemsSource = null;
                        StartUpGuide("Step-3");
                    }                    
                    string myTitle = "Mobile Connector Status";
                    // myN was made visible at the top of this branch, so the balloon goes to myN
                    // here.
                    if (myN.Visibility == Visibility.Visible)
                    {
                        myN.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                        myN.HideBalloonTip();
                    }
                    else
                    {
                        myN1.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                        myN1.HideBalloonTip();
                    }
                    
                    playalert.Play();
                }
                else
                {
                    // Company file and connection are not both set up. The sync state is shown as
                    // empty and the guide restarts at step 1. Only the button caption follows
                    // ConnectStatus.
                    myN.Visibility = Visibility.Collapsed;
                    myN1.Visibility = Visibility.Visible;
                    if (GetConfigSettings("ConnectStatus") == "1")
                    {
                        btnconnect.Content = "Disconnect Company File";
                    }
                    else
                    {
                        btnconnect.Content = "Connect Company File";
                    }
                    lblitemcout.Text = "Synced Item Count : 0";                   
                    btnsycItemAct.Foreground = Brushes.Red;
                    btnsycItemAct.BorderBrush = Brushes.Red;
                    StartUpGuide("Step-1");
                    string myTitle = "Mobile Connector Status";
                    if (myN.Visibility == Visibility.Visible)
                    {
                        myN.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                        myN.HideBalloonTip();
                    }
                    else
                    {
                        myN1.ShowBalloonTip(myTitle, "Started!", BalloonIcon.Info);
                        myN1.HideBalloonTip();
                    }
                    playalert.Play();
                }
            }
          
            
            // A failed request (for example with the network down) or a non-success status just
            // leaves the response empty, so the background handlers started at the end still run.
            string response = string.Empty;
            using (var handler = new HttpClientHandler())
            using (var client = new HttpClient(handler))
            {
                // string.Format is given no placeholders, so the URL is the concatenated text
                // unchanged. clientId is inserted exactly as it is, with no escaping.
                var url = new Uri(string.Format("https://www.inventory-service.example/AIT/Live/InventoryService55/DataConnecter.asmx/GetSettings?ClientId="+clientId+"&loop=1", string.Empty));
                try
                {
                    var result = await client.GetAsync(url);

                    if (result.IsSuccessStatusCode)
                    {
                        // The body is read only for a success status. For any other status the
                        // response stays empty.
                        response = result.Content.ReadAsStringAsync().Result;
                    }
                }
                catch (Exception)
                {
                }
            }
            // With no saved sync time, the picker falls back to "12:00 AM". AutosyncTime is not
            // changed by this fallback.
            if (!string.IsNullOrEmpty(GetConfigSettings("SyncTime")))
            {
                timePicker.Text = GetConfigSettings("SyncTime").ToString();
            }
            else
            {
                timePicker.Text = "12:00 AM";
            }
            // Remote settings are applied only when a response arrived and the local ConnectStatus
            // is "1". Otherwise the values restored above stay as they are.
            if (!string.IsNullOrEmpty(response) && GetConfigSettings("ConnectStatus") == "1")
            {
                // The body is encrypted. It is decrypted with the same DecryptString used for the
                // saved account list and then parsed as one JSON object with the four keys read
                // below.
                string Output = DecryptString(response); JObject joResponse = JObject.Parse(Output);
                string ConnectStatus = (string)joResponse["ConnectStatus"];
                string CompanyFileName = (string)joResponse["CompanyFileName"];
                string AccountSync = (string)joResponse["AccountSync"];
                string AccountName = (string)joResponse["AccountName"];
                // The remote ConnectStatus overrides the button caption chosen from local
                // settings. The remote company file name is shown in both cases.
                if (ConnectStatus.ToString() == "1")
                {
                    btnconnect.Content = "Disconnect Company File";
                    txtCompanyName.Text = CompanyFileName;
                }
                else
                {
                    btnconnect.Content = "Connect Company File";
                    txtCompanyName.Text = CompanyFileName;
                }
                // A remote account sync with a name sets the combo box text to that name.
                // Otherwise the combo box items are removed, even if they were loaded from local
                // settings above.
                if (AccountSync == "1")
                {
                    if (!string.IsNullOrEmpty(AccountName))
                    {
                        cboboxaccount.Text = AccountName;
                    }
                    else
                    {
                        cboboxaccount.ItemsSource = null;
                    }
                }
                else
                {
                    cboboxaccount.ItemsSource = null;
                }
            }
            // This is set from the local setting, not from the remote CompanyFileName, before the
            // background work below starts.
            ModGlobal.QBFILE = GetConfigSettings("CompanyFilePath");

            // A foreground loop that calls fncSessionProcess back to back with no pause between
            // calls, until Log out clears SecretId.
            Thread AutoSleepStatus = new Thread(() =>
            {

                // SecretId is read again before every call. Clearing it stops the loop only after
                // the current fncSessionProcess call returns.
                while (!string.IsNullOrWhiteSpace(GetConfigSettings("SecretId")))
                {

                    fncSessionProcess();

                }
            });
            AutoSleepStatus.Start();
            // The methods below are called in order without await. Any that return a task keep
            // running while the next ones start. Any that run synchronously hold up the calls
            // after them and the rest of OnLoad.
            MobileSettings();
            QBConnection();
            AlertTestConnection();
            ItemGetRequestWindows();
            ItemUpdateRequestWindows();
            ItemGetRequestNonBinWindows();
            ItemUpdateRequestNonBinWindows();
            TransferInventoryItemGetRequestWindows();
            TransferInventoryItemUpdateRequestWindows();
            ItemGetRequestWindowsPC();
            ItemUpdateRequestWindowsPC();
            SalesItemGetRequestwindows();
            SalesItemUpdateRequestWindows();
            InvoiceGetRequestWindows();
            InvoiceUpdateRequestWindows();
            ItemGetRequestWindowsCC();
            ItemUpdateRequestWindowsCC();
            // The returned task is not awaited, so its collection loop starts and OnLoad goes on
            // to the next calls.
            RefreshMemory();
            // The Autosync loop decides when to sync from the AutoSyncing value restored above.
            Autosync();
            AddEditInvoiceGetRequestWindows();
            AddEditInvoiceUpdateRequestWindows();
        }
    }
}
