/*
 * Runs the scan report on a BackgroundWorker and shows its progress in the window. The button
 * handler checks the connect setting and the date range, resets progressBar2, clears StockReport
 * and sets a wait cursor, then starts the worker. Progress reports add to progressBar2 and set the
 * footer text. Completion hides the bar, restores the cursor and sets StockReport back to true.
 * The cycle-count progress handler updates progressCyclecountBar in the same way.
 */
using Hardcodet.Wpf.TaskbarNotification;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using Newtonsoft.Json;
using Nancy;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private void workerCCScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            CCScanRunProgressChanged(e.ProgressPercentage, (string)e.UserState);
        }
        private void CCScanRunProgressChanged(int percent, string ProgressStatus)
        {

            // Each report adds its percentage to the current value instead of replacing it, so the
            // worker must send step sizes: at 30, a report of 20 leaves the bar at 50.
            progressCyclecountBar.Value = (progressCyclecountBar.Value) + percent;
                lblfooter.Text = ProgressStatus;
                progressCyclecountBar.Visibility = Visibility.Visible;
                lblfooter.Visibility = Visibility.Visible;           


        }
        private void btnGeneratescanReport_Click(object sender, RoutedEventArgs e)
        {
            // The report runs only when the ConnectStatus setting is exactly "1"; any other value
            // shows the connect warning.
            if (GetConfigSettings("ConnectStatus") == "1")
            {
                if (string.IsNullOrWhiteSpace(dpfrom.Text))
                {
                    MessageBox.Show("Please Select the From Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (string.IsNullOrWhiteSpace(dpTO.Text))
                {
                    MessageBox.Show("Please Select the To Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // Only a To date strictly before From is refused, so a single-day range is
                // accepted.
                if (dpTO.SelectedDate< dpfrom.SelectedDate)
                {
                    MessageBox.Show("To date should be greater than from date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // The click runs on the UI thread, so Invoke runs inline before the worker starts;
                // zeroing the bar matters because progress reports add to it.
                this.Dispatcher.Invoke(() =>
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    StockReport = false; progressBar2.Value = 0;
                    progressBar2.Visibility = Visibility.Visible;
                });
                // Each click builds a new worker in the shared field, and its handlers are
                // attached before RunWorkerAsync so no event is missed.
                worker = new BackgroundWorker();
                worker.RunWorkerCompleted += workerScan_RunWorkerCompleted;
                worker.DoWork += workerScan_DoWork;
                worker.ProgressChanged += workerScan_ProgressChanged;
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please connect the Company file.", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on success, failure or cancellation, so the cleanup below
        /// runs in every case.
        /// </summary>
        private void workerScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ScanRunWorkerCompleted();
        }
        private void ScanRunWorkerCompleted()
        {
            progressBar2.Visibility = Visibility.Hidden;
            btnGeneratescanReport.IsEnabled = true;
            System.Windows.Input.Mouse.OverrideCursor = null;
            lblfooter.Text = "";
            StockReport = true;
        }
        private void workerScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ScanRunProgressChanged(e.ProgressPercentage, (string)e.UserState);
        }
        private void ScanRunProgressChanged(int percent, string ProgressStatus)
        {

            // Same accumulation as the cycle-count bar: the value grows by each reported step.
            progressBar2.Value = (progressBar2.Value) + percent;
                lblfooter.Text = ProgressStatus;
                progressBar2.Visibility = Visibility.Visible;
                lblfooter.Visibility = Visibility.Visible;
            
         }
     }
}
