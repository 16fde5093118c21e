/*
 * Runs the main window's tray menu, company-file and item-sync commands. Tray items switch which
 * panel is shown, kill the QBW32 process, sign out or quit. The company-file buttons call
 * ConnectQuickBooksCompanyFile, which returns a status string and fills the MultiSite field. On
 * success they push encrypted JSON settings through the DataConnecter service and save values with
 * clsGeneral.SaveLabelFile. Item sync needs the CompanyFile and ConnectStatus values, which the
 * connect path saves as "1", before it starts a BackgroundWorker. The shared DataConnection flag
 * is cleared while progress reports arrive and set again on completion, so most commands here act
 * only when no sync is reporting progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using System.Security.AccessControl;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using Newtonsoft.Json;
using Counting_Inventory_Moblie_Connector.Class;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Menu Controls

        /// <summary>
        /// This event is called when the Stock Report clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void menuStockReport_Click(object sender, RoutedEventArgs e)
        {
            // Panels switch only while DataConnection is true. RunProgressSyncChanged clears it
            // during an item sync, so during a sync this item only brings the window forward.
            if (DataConnection)
            {
                // Show comes first so that a window hidden to the tray reappears before the panel
                // switch.
                Show();
                // Checking the navigation button and then setting all nine panels explicitly
                // leaves only the stock report visible. Hidden, unlike Collapsed, keeps each
                // panel's layout space.
                btnStockReport.IsChecked = true;
                SPDataConnection.Visibility = Visibility.Hidden;
                SPconfigurationSetup.Visibility = Visibility.Hidden;
                SPStockReport.Visibility = Visibility.Visible;
                SPScanReport.Visibility = Visibility.Hidden;
                SPBuildAssemblyReport.Visibility = Visibility.Hidden;
                SPAboutPage.Visibility = Visibility.Hidden;
                SPPriceChecker.Visibility = Visibility.Hidden;
                SPSettings.Visibility = Visibility.Hidden;
                SPSettingsForMobile.Visibility = Visibility.Hidden;
            }
            else { Show(); Activate(); }
        }

        /// <summary>
        /// This event is called when the About clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void menuVersion_Click(object sender, RoutedEventArgs e)
        {
            // The About panel also needs the StockReport flag. If either flag is false, the window
            // is only shown and activated.
            if (StockReport && DataConnection)
            {
                Show();
                btnAbout.IsChecked = true;
                SPDataConnection.Visibility = Visibility.Hidden;
                SPconfigurationSetup.Visibility = Visibility.Hidden;
                SPStockReport.Visibility = Visibility.Hidden;
                SPScanReport.Visibility = Visibility.Hidden;
                SPBuildAssemblyReport.Visibility = Visibility.Hidden;
                SPAboutPage.Visibility = Visibility.Visible;
                SPPriceChecker.Visibility = Visibility.Hidden;
                SPSettings.Visibility = Visibility.Hidden;
                SPSettingsForMobile.Visibility = Visibility.Hidden;
            }
            else { Show(); Activate(); }
        }

        /// <summary>
        /// This event is called when the close quick books clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void menucloseQB_Click(object sender, RoutedEventArgs e)
        {
            // A borderless, transparent window with no taskbar entry is shown while the question
            // is asked. This gives the owner-less MessageBox a shown window on this thread even
            // when the main window sits in the tray. It is closed as soon as the answer is known.
            Window ctrlMessage = new Window
            {
                Visibility = Visibility.Hidden,
                AllowsTransparency = true,
                Background = Brushes.Transparent,
                WindowStyle = WindowStyle.None,
                ShowInTaskbar = false
            };
            ctrlMessage.Show();
            MessageBoxResult close1 = MessageBox.Show("Are you sure? You want to close the QuickBooks app with currently connected data sharing session?", "Moblie Connector", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            ctrlMessage.Close();
            // Only a Yes answer goes on to end processes; No leaves QuickBooks running.
            if (MessageBoxResult.Yes == close1)
            {
                bool isprocess = false;
                // Every running process is checked, and each one whose name is exactly "QBW32" is
                // killed. The comparison is ordinal and case-sensitive, against the name without
                // an extension. isprocess turns true once at least one process is killed, and that
                // picks the message below.
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.Equals("QBW32"))
                    {
                        p.Kill();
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

        /// <summary>
        /// This event is called when the Log Out clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private async void menuLogout_Click(object sender, RoutedEventArgs e)
        {
            // Logging out is delegated to login, which clears the stored SecretId and swaps this
            // window for the login page.
            login();
        }

        /// <summary>
        /// Signs out: SecretId is cleared, so the session check and the pollers that test it stop
        /// after their current pass (the invoice pollers, the alert check and the daily sync do
        /// not test it) and the next start opens the login page; then the login page opens and
        /// this window closes.
        /// </summary>
        private void login()
        {
            clsGeneral.SaveLabelFile("", "SecretId");
            // The login page is shown before this window closes, so at least one window is open at
            // the moment this one goes away.
            LoginPage loginPage = new LoginPage();
            loginPage.Show();
            this.Close();
        }

        /// <summary>
        /// This event is called when the Quit clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuQuit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same hidden helper window as in menucloseQB_Click gives the confirmation box
                // a shown window while the main window may be hidden to the tray.
                Window ctrlMessage = new Window
                {
                    Visibility = Visibility.Hidden,
                    AllowsTransparency = true,
                    Background = Brushes.Transparent,
                    WindowStyle = WindowStyle.None,
                    ShowInTaskbar = false
                };
                ctrlMessage.Show();
                MessageBoxResult close = MessageBox.Show("Are you sure? You want to close the app?", "Moblie Connector", MessageBoxButton.YesNo);
                ctrlMessage.Close();
                if (MessageBoxResult.Yes == close)
                {
                    // Kill ends the current process at once, so no Closing handlers or pending
                    // work of this window run after a Yes answer.
                    Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

        #endregion

        #region CompanyFile

        /// <summary>
        /// This event is called when the tray opended
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void myN_TrayLeftMouseUp(object sender, RoutedEventArgs e)
        {
            // A left click on the tray icon restores the hidden window and brings it to the front.
            Show();
            Activate();
        }

        /// <summary>
        /// This event is called when the Update site value clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void btnUpdateSite_Click(object sender, RoutedEventArgs e)
        {
            // The site refresh runs only while DataConnection is true. During an item sync the
            // click does nothing.
            if (DataConnection)
            {
                try
                {
                    // The wait cursor is cleared on every exit path: after the success message, in
                    // the failure branch before return, and in the catch.
                    Mouse.OverrideCursor = Cursors.Wait;
                    #region For update Bin & Multisite value 

                    // ConnectQuickBooksCompanyFile writes the MultiSite field through the out
                    // parameter. Success is recognised only by the exact text "Company file
                    // connected", and any other returned text is treated as an error message to
                    // show.
                    string result = ConnectQuickBooksCompanyFile(out MultiSite);
                    if (result == "Company file connected")
                    {                        
                        // An empty MultiSite dictionary skips the Bin/Site push, but the
                        // connected-state values below are still saved.
                        if (MultiSite.Count > 0)
                        {
                            int binflag = 0;
                            int multiflag = 0;
                            // A flag becomes 1 as soon as any entry with that key is true, and
                            // other keys are ignored. For example, {Bin: true, Multi: false} gives
                            // binflag 1 and multiflag 0, which is serialized as a SiteBin with Bin
                            // = 1 and Site = 0.
                            foreach (var item in MultiSite)
                            {
                                if (item.Key == "Bin" && item.Value == true)
                                {
                                    binflag = 1;
                                }
                                if (item.Key == "Multi" && item.Value == true)
                                {
                                    multiflag = 1;
                                }
                            }
                            //*** Save the Bin and MultiSite setting
                            string encryptedsetting = "";
                            SiteBin sb = new SiteBin();
                            sb.Bin = binflag;
                            sb.Site = multiflag;
                            // The SiteBin JSON is encrypted before sending. binflag is also passed
                            // on its own beside the encrypted text.
                            encryptedsetting = EncryptString(JsonConvert.SerializeObject(sb));
                            com.quaravex.www.DataConnecter shareObj = new com.quaravex.www.DataConnecter();
                            shareObj.SiteBinSetting(clientId, binflag, encryptedsetting);
                        }

                        // Swaps myN1 for myN. myN is the element whose left click restores the
                        // window.
                        myN1.Visibility = Visibility.Hidden;
                        myN.Visibility = Visibility.Visible;
                        // Both connect paths turn the item sync button red after a successful
                        // connect, and the disconnect path does the same.
                        btnsycItemAct.Foreground = Brushes.Red;
                        btnsycItemAct.BorderBrush = Brushes.Red;
                        // CompanyFile "1" is one of the two values btnsycItemAct_Click checks
                        // before it allows a sync. SyncDate is written in the current culture's
                        // date format.
                        clsGeneral.SaveLabelFile("1", "CompanyFile");
                        clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");
                        clsGeneral.SaveLabelFile("1", "StartupStep2");
                        StartUpGuide("Step-3");
                    }
                    else
                    {
                        // On failure the returned text is shown as the warning, and the button
                        // label is rebuilt from the ConnectStatus setting so it keeps matching the
                        // saved state.
                        MessageBox.Show(result, "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                        if (GetConfigSettings("ConnectStatus") == "1")
                        {
                            btnconnect.Content = "Disconnect Company File";                            
                        }
                        else
                        {
                            btnconnect.Content = "Connect Company File";                            
                        }
                        syncreset();
                        Mouse.OverrideCursor = null;
                        StartUpGuide("Step-2");
                        // Returning here skips the success message below. The cursor has already
                        // been reset just above.
                        return;
                    }
                    // The success message appears even when MultiSite was empty and nothing was
                    // sent to the service.
                    MessageBox.Show("MultiSite Value Updated Successfully", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    Mouse.OverrideCursor = null;

                    #endregion For update Bin & Multisite value 
                }
                catch (Exception) { Mouse.OverrideCursor = null; }
            }
        }

        /// <summary>
        /// This event is called when the Connect/disconnect the company file clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void btnconnect_Click(object sender, RoutedEventArgs e)
        {
            // The button acts as a two-state toggle chosen by its exact label text. Any other
            // label, or DataConnection being false, makes the click do nothing.
            if (DataConnection)
            {
                if (btnconnect.Content.ToString() == "Connect Company File")
                {
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        #region for connect the company file

                        // The same connect and MultiSite handling as btnUpdateSite_Click. The only
                        // difference on failure is the guide step chosen.
                        string result = ConnectQuickBooksCompanyFile(out MultiSite);
                        if (result == "Company file connected")
                        {                            
                            if (MultiSite.Count > 0)
                            {
                                int binflag = 0;
                                int multiflag = 0;
                                foreach (var item in MultiSite)
                                {
                                    if (item.Key == "Bin" && item.Value == true)
                                    {
                                        binflag = 1;
                                    }
                                    if (item.Key == "Multi" && item.Value == true)
                                    {
                                        multiflag = 1;
                                    }
                                }
                                //*** Save the Bin and MultiSite setting
                                string encryptedSiteBin = "";
                                SiteBin sb = new SiteBin();
                                sb.Bin = binflag;
                                sb.Site = multiflag;
                                encryptedSiteBin = EncryptString(JsonConvert.SerializeObject(sb));
                                com.quaravex.www.DataConnecter siteBinObj = new com.quaravex.www.DataConnecter();
                                siteBinObj.SiteBinSetting(clientId, binflag, encryptedSiteBin);
                            }

                            myN1.Visibility = Visibility.Hidden;
                            myN.Visibility = Visibility.Visible;
                            btnsycItemAct.Foreground = Brushes.Red;
                            btnsycItemAct.BorderBrush = Brushes.Red;
                            clsGeneral.SaveLabelFile("1", "CompanyFile");
                            clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");
                            clsGeneral.SaveLabelFile("1", "StartupStep2");
                            StartUpGuide("Step-3");
                        }
                        else
                        {
                            // On a failed connect the label stays "Connect Company File" and
                            // ConnectStatus is not written, so the next click tries to connect
                            // again.
                            MessageBox.Show(result, "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
                            syncreset();
                            Mouse.OverrideCursor = null;
                            StartUpGuide("Step-3");
                            return;
                        }
                        // The settings below are built only after a successful connect. The
                        // failure branch has already returned.
                        var InvenDate = txtInvDate.Text;
                        var TimePick = timePicker.Text;
                        // Each key is added once. Dictionary.Add would throw on a repeated key,
                        // which would drop into the catch without saving anything.
                        var tbl_user_Settings = new Dictionary<string, string>();
                        tbl_user_Settings.Add("ConnectStatus", "1");
                        tbl_user_Settings.Add("CompanyFileName", GetConfigSettings("CompanyName"));
                        tbl_user_Settings.Add("AccountSync", GetConfigSettings("AccountSync"));
                        tbl_user_Settings.Add("AccountSyncCount", GetConfigSettings("AccountSyncCount"));
                        tbl_user_Settings.Add("AccountNameList", GetConfigSettings("AccountNameList"));
                        // Null control text becomes "", so each saved value is a string.
                        tbl_user_Settings.Add("AccountName", cboboxaccount.Text != null ? cboboxaccount.Text.ToString() : "");
                        tbl_user_Settings.Add("InvDate", InvenDate != null ? InvenDate.ToString() : "");
                        tbl_user_Settings.Add("SetTime", TimePick != null ? TimePick.ToString() : "");
                        // The invoice sync button's label tells the current state. While it offers
                        // "Enable Sync at set time", sync is off and "0" is stored. Any other
                        // label, including non-string content (which `as string` turns into null),
                        // stores "1".
                        if (btnInvoiceSync.Content as string == "Enable Sync at set time")
                        {
                            tbl_user_Settings.Add("EnableSync", "0");
                        }
                        else
                        {
                            tbl_user_Settings.Add("EnableSync", "1");
                        }
                        // The same encrypted text is saved locally under AdminSettings and then
                        // sent with settings type 1.
                        var encryptedsetting = EncryptString(JsonConvert.SerializeObject(tbl_user_Settings));
                        com.quaravex.www.DataConnecter shareObj = new com.quaravex.www.DataConnecter();
                        clsGeneral.SaveLabelFile(encryptedsetting, "AdminSettings");
                        shareObj.SaveSettings(1, clientId, encryptedsetting);
                        MessageBox.Show("Company File Updated Successfully", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                        // The label flips to "Disconnect Company File" and ConnectStatus becomes
                        // "1" only after the settings were saved and sent. An exception before
                        // this point leaves the button in its connect state.
                        btnconnect.Content = "Disconnect Company File";                        
                        clsGeneral.SaveLabelFile("1", "ConnectStatus");
                        syncreset();
                        Mouse.OverrideCursor = null;

                        #endregion
                    }
                    catch (Exception)
                    {
                        syncreset();
                        Mouse.OverrideCursor = null;
                    }
                }
                else if (btnconnect.Content.ToString() == "Disconnect Company File")
                {

                    // Disconnecting is local in this handler. It writes ConnectStatus "0", clears
                    // CompanyName and resets the UI, and nothing here calls QuickBooks or the web
                    // service.
                    clsGeneral.SaveLabelFile("0", "ConnectStatus");
                    clsGeneral.SaveLabelFile("", "CompanyName");
                    myN.Visibility = Visibility.Hidden;
                    myN1.Visibility = Visibility.Visible;
                    btnconnect.Content = "Connect Company File";
                    // Clearing ItemsSource empties the account list.
                    // cboboxaccount_SelectionChanged ignores a null selection, so the saved
                    // account name is left untouched.
                    cboboxaccount.ItemsSource = null;
                    lblitemcout.Text = "Synced Item Count : 0";
                    //*** Clear Header
                    txtCompanyName.Text = "";
                    txtAccountName.Text = "";
                    btnsycItemAct.Foreground = Brushes.Red;
                    btnsycItemAct.BorderBrush = Brushes.Red;
                    //***clear settings
                    AdvancedInventory.IsChecked = false;
                    Barcodesenabled.IsChecked = false;
                    Multiplesitesenabled.IsChecked = false;
                    LotsEnabled.IsChecked = false;//Lots
                    ExpirationDatesenabled.IsChecked = false;
                    BinEnabled.IsChecked = false;
                    // Step-1 returns the start-up guide to its first step, and the alert sound
                    // marks the disconnect.
                    StartUpGuide("Step-1");
                    playalert.Play();
                }
            }
        }

        /// <summary>
        /// This event is called when the selects quick books.
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void cboselectqb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The saved QBConnectiontype setting decides this, not the item the user just picked.
            // Convert.ToInt32 gives 0 for a null string but throws on an empty or non-numeric one.
            if (Convert.ToInt32(GetConfigSettings("QBConnectiontype")) == 0)
            {
                // With type 0, both ways to close QuickBooks (the button and the tray menu item)
                // are turned off. Any other number turns both on.
                btnCloseQB.Visibility = Visibility.Hidden;
                menucloseQB.IsEnabled = false;
            }
            else
            {
                btnCloseQB.Visibility = Visibility.Visible;
                menucloseQB.IsEnabled = true;
            }
            clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");
        }

        /// <summary>
        /// This event is called when the select the Account.
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void cboboxaccount_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is read with `as string`, so a null selection, a non-string item or a
            // blank name leaves the saved account, SyncDate and header unchanged.
            if (!string.IsNullOrWhiteSpace(((ComboBox)sender).SelectedItem as string))
            {
                clsGeneral.SaveLabelFile(((ComboBox)sender).SelectedItem as string, "AccountSelectedName");
                clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");
                txtAccountName.Text = ((ComboBox)sender).SelectedItem as string;
            }
        }

        /// <summary>
        /// This event is called when the Item sync Clicked
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void btnsycItemAct_Click(object sender, RoutedEventArgs e)
        {
            // DataConnection is set true right before the test, so the test below always passes
            // when this button is clicked.
            DataConnection = true;
            if (DataConnection)
            {
                // Both values must be exactly "1". The connect path writes CompanyFile and
                // ConnectStatus under these same names.
                if (GetConfigSettings("CompanyFile") == "1" && GetConfigSettings("ConnectStatus") == "1")
                {
                    // Called from the UI thread, Dispatcher.Invoke runs the delegate at once, so
                    // the wait cursor is set before the worker starts.
                    Dispatcher.Invoke(() => { Mouse.OverrideCursor = Cursors.Wait; });
                    // The button stays disabled until RunWorkerSyncCompleted enables it again, so
                    // one click cannot start a second worker while one is running.
                    btnsycItemAct.IsEnabled = false;
                    itemsyncprogressBar.Value = 0;
                    itemsyncprogressBar.Visibility = Visibility.Visible;
                    StartUpGuide("");
                    // A new worker is created on each start and replaces the worker field. Its
                    // handlers are attached before RunWorkerAsync so no event is missed.
                    worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(workersync_DoWork);
                    worker.ProgressChanged += new ProgressChangedEventHandler(workersync_ProgressChanged);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSynce_RunWorkerCompleted);
                    // WorkerReportsProgress must be true, or ReportProgress from DoWork throws
                    // InvalidOperationException.
                    worker.WorkerReportsProgress = true;
                    worker.WorkerSupportsCancellation = true;
                    // DoWork runs on a pool thread. Because the worker is started from the UI
                    // thread, ProgressChanged and RunWorkerCompleted are raised back on the UI
                    // thread, so those handlers can touch controls.
                    worker.RunWorkerAsync();
                    // Returning here skips the error message, which is meant only for the case
                    // where the company file isn't connected.
                    return;
                }
                else
                {
                    // Without a connected company file, the guide goes back to Step-2 and the
                    // error below tells the user to connect first.
                    StartUpGuide("Step-2");
                }
                MessageBox.Show("Please connect the company file", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// This event is called when the saving the Custom Field Setting
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void SaveCustomField_Click(object sender, RoutedEventArgs e)
        {
            var tbl_user_Settings = new Dictionary<string, string>();
            string loginMailId = ClsCommon.LoginMailID;
            Application.Current.Dispatcher.Invoke(() => { Mouse.OverrideCursor = Cursors.Wait; });
            try
            {
                // arr turns a 1-based position typed by the user into a letter, so sorting by
                // letter matches numeric order. For example, position 2 gives "B" and 10 gives
                // "J", and "B" sorts before "J", where the strings "10" and "2" would sort the
                // wrong way.
                string[] arr = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O" };
                int list = 0;
                List<CustomFieldList> ls = new List<CustomFieldList>();
                // Iteration i handles CfCheckBox(i+1) and txtselection(i+1). A field is listed
                // only when its checkbox is both visible and checked.
                for (int i = 0; i < 15; i++)
                {
                    var cf = new CustomFieldList();
                    switch (i)
                    {
                        case 0:
                            if (CfCheckBox1.IsVisible)
                            {
                                if (CfCheckBox1.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox1.Content).ToString();
                                    cf.Value = "1";
                                    // Non-numeric text throws FormatException, and 0 or a number
                                    // above 15 makes arr[list - 1] throw IndexOutOfRangeException.
                                    // Both end in the catch with the generic message, and nothing
                                    // is saved.
                                    list = Convert.ToInt32((txtselection1.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 1:
                            if (CfCheckBox2.IsVisible)
                            {
                                if (CfCheckBox2.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox2.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection2.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 2:
                            if (CfCheckBox3.IsVisible)
                            {
                                if (CfCheckBox3.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox3.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection3.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 3:
                            if (CfCheckBox4.IsVisible)
                            {
                                if (CfCheckBox4.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox4.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection4.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 4:
                            if (CfCheckBox5.IsVisible)
                            {
                                if (CfCheckBox5.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox5.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection5.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 5:
                            if (CfCheckBox6.IsVisible)
                            {
                                if (CfCheckBox6.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox6.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection6.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 6:
                            if (CfCheckBox7.IsVisible)
                            {
                                if (CfCheckBox7.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox7.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection7.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 7:
                            if (CfCheckBox8.IsVisible)
                            {
                                if (CfCheckBox8.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox8.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection8.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 8:
                            if (CfCheckBox9.IsVisible)
                            {
                                if (CfCheckBox9.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox9.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection9.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 9:
                            if (CfCheckBox10.IsVisible)
                            {
                                if (CfCheckBox10.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox10.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection10.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 10:
                            if (CfCheckBox11.IsVisible)
                            {
                                if (CfCheckBox11.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox11.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection11.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 11:
                            if (CfCheckBox12.IsVisible)
                            {
                                if (CfCheckBox12.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox12.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection12.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 12:
                            if (CfCheckBox13.IsVisible)
                            {
                                if (CfCheckBox13.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox13.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection13.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 13:
                            if (CfCheckBox14.IsVisible)
                            {
                                if (CfCheckBox14.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox14.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection14.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                        case 14:
                            if (CfCheckBox15.IsVisible)
                            {
                                if (CfCheckBox15.IsChecked == true)
                                {
                                    cf.Name = (CfCheckBox15.Content).ToString();
                                    cf.Value = "1";
                                    list = Convert.ToInt32((txtselection15.Text));
                                    cf.order = arr[list - 1];
                                    ls.Add(cf);
                                }
                            }
                            break;
                    }
                }
                // With no field selected, cus_fields stays "" and is sent and saved as empty,
                // which the message below reports as disabling custom fields.
                string cus_fields = "";
                if (ls.Count > 0)
                {
                    // OrderBy is stable, so two fields given the same position keep their checkbox
                    // order. For example, boxes 3 and 5 both set to 1 both get "A" and stay as 3
                    // then 5.
                    var customlist = ls.AsEnumerable().OrderBy(x => x.order).ToList();
                    cus_fields = EncryptString(JsonConvert.SerializeObject(customlist));
                }
                // A non-empty txtnewfileselection1 is saved as CompanyFilePath here and is also
                // stored below as ImagePath.
                if (txtnewfileselection1.Text != null && txtnewfileselection1.Text != "")
                {
                    clsGeneral.SaveLabelFile(txtnewfileselection1.Text, "CompanyFilePath");
                }
                tbl_user_Settings.Add("CustomField", cus_fields != null ? cus_fields.ToString() : "");
                // The checkboxes' nullable IsChecked counts only true as on, so an unset or false
                // state is stored as "0".
                if (MinMaxcheck.IsChecked == true) { tbl_user_Settings.Add("MinMax", "1"); } else { tbl_user_Settings.Add("MinMax", "0"); }
                if (ImageCheck.IsChecked == true) { tbl_user_Settings.Add("ImageCheck", "1"); } else { tbl_user_Settings.Add("ImageCheck", "0"); }
                tbl_user_Settings.Add("ImagePath", txtnewfileselection1.Text != null ? txtnewfileselection1.Text.ToString() : "");
                var encryptedsetting = EncryptString(JsonConvert.SerializeObject(tbl_user_Settings));
                com.quaravex.www.DataConnecter shareObj = new com.quaravex.www.DataConnecter();
                // The custom field list is sent with the login email before the combined settings.
                // Only the result of SaveSettings with type 3 picks the message shown.
                shareObj.CustomFieldSetting(clientId, cus_fields, loginMailId);
                // The encrypted settings are saved locally under Settings before the upload, so
                // they stay stored even when SaveSettings returns false.
                clsGeneral.SaveLabelFile(encryptedsetting, "Settings");
                bool isSaved = shareObj.SaveSettings(3, clientId, encryptedsetting);
                if (!isSaved)
                {
                    Application.Current.Dispatcher.Invoke(() => { Mouse.OverrideCursor = null; });
                    MessageBox.Show("Something went wrong, Please try again later.", "Moblie Connector");
                }
                else if (ls.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() => { Mouse.OverrideCursor = null; });
                    MessageBox.Show("Saved to enable the selected Custom Fields in inventory screen.", "Moblie Connector");
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { Mouse.OverrideCursor = null; });
                    MessageBox.Show("Saved to disable the Custom Fields in inventory screen.", "Moblie Connector");
                }
            }
            catch (Exception)
            {
                Application.Current.Dispatcher.Invoke(() => { Mouse.OverrideCursor = null; });
                MessageBox.Show("Something went wrong, Please try again later.", "Moblie Connector");
            }

        }
        #endregion

        #region Worker Controls

        /// <summary>
        /// This event is called when the Worker sync run worker finished.
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void workerSynce_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion is handled the same way whether DoWork finished, threw or was cancelled.
            // The event arguments are not inspected.
            RunWorkerSyncCompleted();
        }

        /// <summary>
        /// This function is called when the Sync run completed
        /// </summary>
        private void RunWorkerSyncCompleted()
        {
            // This undoes what RunProgressSyncChanged set during the sync: the footer text, the
            // disabled combobox and the cleared DataConnection flag. It also enables the sync
            // button again.
            lblfooter.Text = "";
            btnsycItemAct.IsEnabled = true;
            itemsyncprogressBar.Visibility = Visibility.Hidden;
            DataConnection = true;
            cboboxaccount.IsEnabled = true;
            // The guide is set to Step-4 and then hidden, so a finished sync ends the start-up
            // guide.
            StartUpGuide("Step-4");
            HideStartGuide();
        }

        /// <summary>
        /// This event is called when the worker sync progress changed
        /// </summary>
        /// <param name="sender">refers on which the event was occured</param>
        /// <param name="e">Event</param>
        private void workersync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is cast straight to string, so DoWork has to pass a string (or null) as
            // the state of every progress report.
            RunProgressSyncChanged(e.ProgressPercentage, (string)e.UserState);
        }

        /// <summary>
        /// This function is called when the progress was changed
        /// </summary>
        /// <param name="percent">Percentage of Progress</param>
        /// <param name="ProgressStatus">Progress Status</param>
        private void RunProgressSyncChanged(int percent, string ProgressStatus)
        {
            itemsyncprogressBar.Visibility = Visibility.Visible;
            // The state "Count" is a marker: the percentage argument then carries the synced item
            // count instead of progress. For example, ReportProgress(250, "Count") shows "Synced
            // Item Count : 250" and leaves the bar unchanged.
            if (ProgressStatus != "Count")
            {
                // Each report adds to the bar rather than setting it, so DoWork reports
                // increments. Reports of 10, 20 and 30 leave the bar at 60.
                itemsyncprogressBar.Value = itemsyncprogressBar.Value + percent;
                lblfooter.Text = ProgressStatus;
            }
            else
            {
                lblitemcout.Text = "Synced Item Count : " + percent.ToString();
            }
            // Clearing DataConnection while reports arrive makes the menu and company-file
            // handlers only show the window, or do nothing, until RunWorkerSyncCompleted sets it
            // back.
            DataConnection = false;
            cboboxaccount.IsEnabled = false;
        }
        #endregion
    }
}
