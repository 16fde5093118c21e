/*
 * Produces a transfer scan report in the background. The button handler runs when the
 * "ConnectStatus" setting is "1" and a valid date range is chosen. It then locks the UI: a wait
 * cursor, both report buttons disabled, StockReport cleared and the progress bar reset. Next it
 * starts a new BackgroundWorker wired to the workerTScan handlers. When the worker completes,
 * those UI changes are reversed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Linq;
using System.ComponentModel;
using Microsoft.Win32;
using System.Web.Services.Description;
using System.Windows.Controls.Primitives;
using System.Security.Cryptography;
using Counting_Inventory_Moblie_Connector;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using Newtonsoft.Json.Linq;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        private void btnGenerateTransferscanReport_Click(object sender, RoutedEventArgs e)
        {
            // Only the exact string "1" counts as connected. Any other value, including empty,
            // shows the connect warning.
            if (GetConfigSettings("ConnectStatus") == "1")
            {
                if (string.IsNullOrWhiteSpace(dpfrom.Text))
                {
                    MessageBox.Show("Please Select the From Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(dpTO.Text))
                {
                    MessageBox.Show("Please Select the To Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                else if (dpTO.SelectedDate < dpfrom.SelectedDate)
                {
                    MessageBox.Show("To date should be greater than from date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                // Both report buttons stay disabled until ScanRunTSWorkerCompleted enables them
                // again.
                Dispatcher.Invoke(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    btnGeneratescanReport.IsEnabled = false;
                    btnGenerateTransferscanReport.IsEnabled = false;
                    StockReport = false;
                    progressTBar.Value = 0;
                    progressTBar.Visibility = Visibility.Visible;
                });
                // Each run replaces the shared worker field with a new instance.
                worker = new BackgroundWorker();

                worker.RunWorkerCompleted += workerTScan_RunWorkerCompleted;
                worker.DoWork += workerTScan_DoWork;
                worker.ProgressChanged += workerTScan_ProgressChanged;
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please connect the Company file.", "Mobile Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        private void workerTScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ScanRunTSWorkerCompleted();
        }
        /// <summary>
        /// Runs after every worker finish, since the completion handler ignores e.Error and
        /// e.Cancelled. It also clears lblfooter.
        /// </summary>
        private void ScanRunTSWorkerCompleted()
        {
            progressTBar.Visibility = Visibility.Hidden;
            btnGenerateTransferscanReport.IsEnabled = true;
            btnGeneratescanReport.IsEnabled = true;
            Mouse.OverrideCursor = null;
            lblfooter.Text = "";
            StockReport = true;

        }
    }

}
