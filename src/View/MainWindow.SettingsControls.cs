/*
 * Event handlers behind the main window's settings page. Single options are written at once as
 * "1"/"0" flags through clsGeneral.SaveLabelFile, and the company file picker records the chosen
 * path. The two save buttons each gather control values into a string dictionary, serialize it to
 * JSON, encrypt it with EncryptString and send it through DataConnecter.SaveSettings, with
 * category 1 for the admin settings and 2 for the mobile settings. Some settings are read back
 * from button captions rather than stored state, so the caption text and the save logic must stay
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using System.IO;
using System.Windows.Input;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window
    {
        private void ImageCheck_Checked(object sender, RoutedEventArgs e)
        {
            // The right-hand Visibility is the window's own property, so the box and button take
            // whatever visibility the window has at that moment.
            txtnewfileselection1.Visibility = Visibility;
            btnfileselect1.Visibility = Visibility;
            // The path currently in the text box is stored again as CompanyFilePath when the
            // option is turned on.
            clsGeneral.SaveLabelFile(txtnewfileselection1.Text, "CompanyFilePath");
            clsGeneral.SaveLabelFile("1", "ImageCheck");
        }
        private void ImageCheck_UnChecked(object sender, RoutedEventArgs e)
        {
            txtnewfileselection1.Visibility = Visibility.Hidden;
            btnfileselect1.Visibility = Visibility.Hidden;
            // Unchecking clears the path both on screen and in the saved CompanyFilePath, so
            // re-checking starts with an empty path.
            txtnewfileselection1.Text = "";
            clsGeneral.SaveLabelFile("", "CompanyFilePath");
            clsGeneral.SaveLabelFile("0", "ImageCheck");
            
        }

        private void btnfileselect_Click1(object sender, RoutedEventArgs e)
        {
            // The picker opens only while DataConnection is true; otherwise the click does
            // nothing.
            if (DataConnection)
            {
                try
                {
                    var fileDialog = new Microsoft.Win32.OpenFileDialog();
                    fileDialog.RestoreDirectory = true;
                    // Only .QBW and .QBA files are offered.
                    fileDialog.Filter = "QuickBook File (*.QBW,*.QBA)|*.QBW;*.QBA";
                    fileDialog.Multiselect = false;
                    fileDialog.Title = "Open a Company";
                    fileDialog.ValidateNames = false;
                    // On cancel the chosen file and the startup step stay as they were.
                    if (fileDialog.ShowDialog() != true)
                        return;
                    // The path is kept in the shared ModGlobal.QBFILE as well as in the text box.
                    ModGlobal.QBFILE = fileDialog.FileName;
                    txtnewfileselection1.Text = fileDialog.FileName;
                    // The caption mirrors the saved ConnectStatus, and btnSave1_Click later turns
                    // this caption back into ConnectStatus, so the exact text matters.
                    if (GetConfigSettings("ConnectStatus") == "1")
                    {
                        btnconnect.Content = "Disconnect Company File";
                    }
                    else
                    {
                        btnconnect.Content = "Connect Company File";
                    }
                    lblfooter.Text = "";
                    // Marks StartupStep1 as done once a file has been chosen.
                    clsGeneral.SaveLabelFile("1", "StartupStep1");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void MinMaxcheck_Checked(object sender, RoutedEventArgs e)
        {
            // MinMaxcheck is stored as "1" when checked and "0" when unchecked.
            clsGeneral.SaveLabelFile("1", "MinMaxcheck");
        }

        private void MinMaxcheck_UnChecked(object sender, RoutedEventArgs e)
        {
            clsGeneral.SaveLabelFile("0", "MinMaxcheck");
        }

        private void btnfinishAct_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(
                "The Count Inventory application will run in the background continuously. If you want to close the application, you must click the 'Quit' button.\n\nThe Count Inventory credentials can also be used for the mobile application.",
                    "Moblie Connector", MessageBoxButton.OK);
            // Hide only hides the window; the application keeps running until Quit is used.
            Hide();
        }

        private void AdvancedCheck_UnChecked(object sender, RoutedEventArgs e)
        {
            // Together with BarcodeCheck_UnChecked, clearing one search option turns the other on,
            // so unchecking one box never leaves both off.
            BarcodeCheck.IsChecked = true;
        }

        private void btnSave1_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor is reset before each early return and before the result message.
            Mouse.OverrideCursor = Cursors.Wait;
            var invdate = txtInvDate.Text;
            var time = timePicker.Text;

            if (string.IsNullOrEmpty(invdate))
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("Please Set the Invoice date range ", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (string.IsNullOrEmpty(time))
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("Please Set the Sync time ", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            IDictionary<string, string> values = new Dictionary<string, string>();


            // The connect button's caption stands for the connection state: "Connect Company File"
            // means no file is connected, giving ConnectStatus "0" and an empty company name.
            if (btnconnect.Content as string == "Connect Company File")
            {
                values.Add("ConnectStatus", "0");
                values.Add("CompanyFileName", "");
            }
            else
            {
                values.Add("ConnectStatus", "1");
                values.Add("CompanyFileName", txtCompanyName.Text.ToString());
            } values.Add("AccountSync", GetConfigSettings("AccountSync"));
            // AccountSync, AccountSyncCount and AccountNameList are not edited here; their current
            // config values are passed through so the saved set stays complete.
            values.Add("AccountSyncCount", GetConfigSettings("AccountSyncCount"));
            values.Add("AccountNameList", GetConfigSettings("AccountNameList"));
            values.Add("AccountName", cboboxaccount.Text != null ? cboboxaccount.Text.ToString() : "");
            values.Add("InvDate", invdate != null ? invdate.ToString() : "");
            values.Add("SetTime", time != null ? time.ToString() : "");
            // A caption of "Enable Sync at set time" means sync is currently off, so EnableSync is
            // "0"; any other caption gives "1".
            if (btnInvoiceSync.Content as string == "Enable Sync at set time")
            {
                values.Add("EnableSync", "0");
            }
            else
            {
                values.Add("EnableSync", "1");
            }

            // The whole dictionary goes out as one encrypted JSON string, e.g.
            // {"ConnectStatus":"1","CompanyFileName":"...","InvDate":"30",...} before encryption.
            var value = EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(values));

            // The day range and the sync time are also kept locally, where InvoiceSync and
            // Autosync read them.
            clsGeneral.SaveLabelFile(invdate, "InvDate");
            clsGeneral.SaveLabelFile(time, "SyncTime");
            // AutosyncTime takes the new time at once, without waiting for the server save.
            AutosyncTime = time;

            DataConnecter dataConnecter = new DataConnecter();
            // The encrypted settings are stored locally before the server call, so they are kept
            // even when SaveSettings returns false.
            clsGeneral.SaveLabelFile(value, "AdminSettings");
            // Category 1 marks these as the admin settings; the mobile settings use 2.
            var isSaved = dataConnecter.SaveSettings(1, clientId, value);

            Mouse.OverrideCursor = null;

            if (isSaved)
                MessageBox.Show("Settings Saved Successfully !", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show("Something went wrong, Please try again later.", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private void btnSave_Clicked(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            IDictionary<string, string> values = new Dictionary<string, string>();

            // Each feature box becomes "1" or "0"; a null IsChecked fails the == true test and
            // counts as "0".
            if (ChkInventory.IsChecked == true)
            {
                values.Add("Inventory", "1");
            }
            else
            {
                values.Add("Inventory", "0");
            }

            if (ChkAdvInventory.IsChecked == true)
            {
                values.Add("AdvancedInventory", "1");
            }
            else
            {
                values.Add("AdvancedInventory", "0");
            }

            if (ChkTransInventory.IsChecked == true)
            {
                values.Add("TransferInventory", "1");
            }
            else
            {
                values.Add("TransferInventory", "0");
            }
            if (ChkPriceChecker.IsChecked == true)
            {
                values.Add("PriceChecker", "1");
            }
            else
            {
                values.Add("PriceChecker", "0");
            }
            if (ChkCycleCount.IsChecked == true)
            {
                values.Add("CycleCount", "1");
            }
            else
            {
                values.Add("CycleCount", "0");
            }
            if (ChkSalesOrder.IsChecked == true)
            {
                values.Add("SalesOrder", "1");
            }
            else
            {
                values.Add("SalesOrder", "0");
            }

            if (ChkShippingSalesOrder.IsChecked == true)
            {
                values.Add("ShippingSalesOrder", "1");
            }
            else
            {
                values.Add("ShippingSalesOrder", "0");
            }

            if (ChkPickVerify.IsChecked == true)
            {
                values.Add("PickVerify", "1");
            }
            else
            {
                values.Add("PickVerify", "0");
            }

            // SelectedIndex -1 means no column is chosen, and both keys are then sent as empty
            // strings; otherwise the index and the item's text are sent.
            if (drpPickverifyColumn.SelectedIndex != -1)
            {
                values.Add("CustomFieldPickVerify", drpPickverifyColumn.SelectedIndex.ToString());
                values.Add("CustomFieldPickVerifyValue", drpPickverifyColumn.SelectedItem.ToString());
            }
            else
            {
                values.Add("CustomFieldPickVerify", "");
                values.Add("CustomFieldPickVerifyValue", "");
            }
         
            // This value is encrypted before AdvancedSearch and EditAdvInventory are added, so it
            // holds only the feature flags and the pick-verify column; inventoryValues below holds
            // every key.
            var value = EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(values));

            // AdvancedSearch is "2" when both search options are checked, "0" for advanced search
            // alone, and "1" in every other case, including barcode alone.
            if (AdvancedCheck.IsChecked == true && BarcodeCheck.IsChecked == true)
            {
                values.Add("AdvancedSearch", "2");
            }
            else if (AdvancedCheck.IsChecked == true)
            {
                values.Add("AdvancedSearch", "0");
            }

            else
            {
                values.Add("AdvancedSearch", "1");
            }

            if (EditAdvancedInventory.IsChecked == true)
            {
                values.Add("EditAdvInventory", "1");
            }
            else 
            {
                values.Add("EditAdvInventory", "0");
            }

            var inventoryValues = EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(values));

            // SyncSaveValues receives the full dictionary, including AdvancedSearch and
            // EditAdvInventory.
            clsGeneral.SyncSaveValues(values);
            DataConnecter dataConnecter = new DataConnecter();
            // AdvancedSearch is read through GetConfigSettings after SyncSaveValues has run.
            string barCodeValue = GetConfigSettings("AdvancedSearch");

            // The result of UpdateBarcodeValue is not checked; the message shown depends only on
            // SaveSettings.
            dataConnecter.UpdateBarcodeValue(clientId, barCodeValue, value);
            bool isSaved = dataConnecter.SaveSettings(2, clientId, inventoryValues);

            Mouse.OverrideCursor = null;

            if (isSaved)
                MessageBox.Show("Settings for mobile Saved Successfully !", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show("Something went wrong, Please try again later.", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private void BarcodeCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Each of these handlers sets the box to the state its event already reports, so the
            // value does not change.
            BarcodeCheck.IsChecked = true;
        }
        private void AdvancedCheck_Checked(object sender, RoutedEventArgs e)
        {
            AdvancedCheck.IsChecked = true;
        }
        private void BarcodeCheck_UnChecked(object sender, RoutedEventArgs e)
        {
            // Clearing the barcode option turns advanced search on, the mirror of
            // AdvancedCheck_UnChecked.
            AdvancedCheck.IsChecked = true;
        }
        private void ChkInventory_Checked(object sender, RoutedEventArgs e)
        {
            ChkInventory.IsChecked = true; 
        }
        private void ChkInventory_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkInventory.IsChecked = false;
        }
        private void ChkAdvInventory_Checked(object sender, RoutedEventArgs e)
        {
            ChkAdvInventory.IsChecked = true;
        }
        private void ChkAdvInventory_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkAdvInventory.IsChecked = false;
        }
        private void ChkTransInventory_Checked(object sender, RoutedEventArgs e)
        {
            ChkTransInventory.IsChecked = true;
        }
        private void ChkTransInventory_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkTransInventory.IsChecked = false;
        }
        private void ChkPriceChecker_Checked(object sender, RoutedEventArgs e)
        {
            ChkPriceChecker.IsChecked = true;
        }
        private void ChkPriceChecker_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkPriceChecker.IsChecked = false;
        }
        private void ChkCycleCount_Checked(object sender, RoutedEventArgs e)
        {
            ChkCycleCount.IsChecked = true;
        }
        private void ChkCycleCount_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkCycleCount.IsChecked = false;
        }
        private void ChkSalesOrder_Checked(object sender, RoutedEventArgs e)
        {
            ChkSalesOrder.IsChecked = true;
        }
        private void ChkSalesOrder_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkSalesOrder.IsChecked = false;
        }
        private void ChkShippingSalesOrder_Checked(object sender, RoutedEventArgs e)
        {
            ChkShippingSalesOrder.IsChecked = true;
        }
        private void ChkShippingSalesOrder_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkShippingSalesOrder.IsChecked = false;
        }
        private void ChkPickVerify_Checked(object sender, RoutedEventArgs e)
        {
            ChkPickVerify.IsChecked = true;
        }
        private void ChkPickVerify_UnChecked(object sender, RoutedEventArgs e)
        {
            ChkPickVerify.IsChecked = false;
        }
        private void txtInvDate_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Only digits are kept, so "4a5" is read as 45 and "abc" as an empty string.
            var input = new string(txtInvDate.Text.Trim().Where(char.IsDigit).ToArray());
            int val;
            // TryParse fails on an empty string and on digit runs too large for an int, and both
            // cases clear the box.
            var isValid = int.TryParse(input, out val);
            if (isValid)
            {
                // The clamp to 61 marks any entry above 60 as too large without keeping its real
                // size.
                val = Math.Min(Math.Max(0, val), 61);
                if ((val > 0) && (val < 61))
                {
                    // Rewriting the number drops leading zeros, so "007" becomes "7".
                    txtInvDate.Text = val.ToString();
                }
                else if (val == 0)
                {
                    txtInvDate.Text = val.ToString();
                }
                else
                {
                    // The last typed digit is removed, so 75 becomes "7" and 123 becomes "12".
                    // Setting Text raises TextChanged again, and the shorter text is checked the
                    // same way.
                    txtInvDate.Text = input.Substring(0, input.Length - 1);
                    MessageBox.Show("You are not allowed to enter more than 60 days to sync Invoice ", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                txtInvDate.Text = "";
            }
        }
        private void timePicker_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
