/*
 * Runs the build-assembly report button and the custom-field checkboxes 11 to 15 of the main
 * window. The report button checks the connection flag and the date range, then locks the button
 * and starts a BackgroundWorker. That worker's progress and completion handlers update the
 * progress bar and footer, then restore the UI. The checkbox handlers share the SetOrder list with
 * the other custom-field handlers. Checking a box appends an entry numbered one past the current
 * count and shows that number in its txtselection box; unchecking removes the entry and lowers
 * each later entry's number by one, rewriting the box named by each entry's label.
 */
using Counting_Inventory_Moblie_Connector.Class;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow 
    {
        #region Build Assembly Report

        #region Build Assembly Report Event

        /// <summary>
        /// Starts the report only when the stored ConnectStatus setting equals "1"; otherwise it
        /// shows a warning and nothing else runs. Each failed date check shows a message and
        /// returns before any UI state changes, so the button stays enabled.
        /// </summary>
        private void btnGenerateBAReport_Click(object sender, RoutedEventArgs e)
        {
            if (GetConfigSettings("ConnectStatus") == "1")
            {
                // Checks the Text of the date pickers, so an empty picker is caught here before
                // the SelectedDate values are compared.
                if (string.IsNullOrWhiteSpace(datefrom.Text))
                {
                    MessageBox.Show("Please Select the From Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                if (string.IsNullOrWhiteSpace(dateto.Text))
                {
                    MessageBox.Show("Please Select the To Date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                // SelectedDate is a nullable DateTime, and a lifted comparison is false when
                // either side is null, so this rejects the range only when both dates are set and
                // To is earlier; equal dates pass.
                if ((dateto.SelectedDate) < (datefrom.SelectedDate))
                {
                    MessageBox.Show("To date should be greater than from date", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }


                // Dispatcher.Invoke runs the delegate synchronously, so the wait cursor, disabled
                // button, cleared StockReport flag and zeroed bar are all in place before the
                // worker starts. The bar must start at zero because BARunProgressChanged adds each
                // report to its current value.
                this.Dispatcher.Invoke(() =>
                {

                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    btnbuildAssemReport.IsEnabled = false;
                    StockReport = false;
                    BAprogressBar.Value = 0;
                    BAprogressBar.Visibility = Visibility.Visible;
                });

                // A new worker is created on each run and stored in the shared worker field. The
                // three handlers are attached before RunWorkerAsync, so no event is raised before
                // its handler exists. WorkerReportsProgress must be true, or calling
                // ReportProgress from the DoWork handler throws InvalidOperationException.
                worker = new BackgroundWorker();
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerBA_RunWorkerCompleted);
                worker.DoWork += new DoWorkEventHandler(workerBA_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(workerBA_ProgressChanged);
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerAsync();

            }
            else
            {
                MessageBox.Show("Please connect the Company file.", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        #endregion

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted on the synchronization context that called
        /// RunWorkerAsync, here the UI thread, so the restore step can touch controls directly.
        /// </summary>
        private void workerBA_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BARunWorkerCompleted();
        }

        /// <summary>
        /// Undoes the setup made by the click handler: hides the bar, re-enables the button, clears
        /// the wait cursor and footer text, and sets StockReport back to true. It takes nothing
        /// from the event arguments, so it restores the UI the same way whether DoWork finished
        /// normally or threw.
        /// </summary>
        private void BARunWorkerCompleted()
        {
            BAprogressBar.Visibility = Visibility.Hidden;
            btnbuildAssemReport.IsEnabled = true;
            System.Windows.Input.Mouse.OverrideCursor = null;
            lblfooter.Text = "";
            StockReport = true;
        }

        /// <summary>
        /// ProgressChanged also arrives on the UI thread. UserState is cast to string, so the
        /// DoWork handler must pass a string or null as the state; any other type throws
        /// InvalidCastException here.
        /// </summary>
        private void workerBA_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BARunProgressChanged(e.ProgressPercentage, ((string)(e.UserState)));
        }
        /// <summary>
        /// Treats percent as an increment, not a total: reports of 10, 25 and 40 move the bar from
        /// 0 to 10, 35 and then 75, and WPF coerces any sum above the bar's Maximum down to it.
        /// ProgressStatus replaces the footer text on each report.
        /// </summary>
        private void BARunProgressChanged(int percent, String ProgressStatus)
        {
            BAprogressBar.Value = BAprogressBar.Value + percent;
            lblfooter.Text = ProgressStatus;
            BAprogressBar.Visibility = Visibility.Visible;
            lblfooter.Visibility = Visibility.Visible;
        }

        #endregion

        /// <summary>
        /// Removes checkbox 11's entry from SetOrder and closes the gap it leaves in the numbering.
        /// Unlike the handlers for 12 to 15, it first sorts the list by value, so list position
        /// matches display order before the renumbering loop walks forward from the removed
        /// position.
        /// </summary>
        private void CfCheckBox11_UnChecked(object sender, RoutedEventArgs e)
        {

            // Proceeds only when the box is actually unchecked and the list has entries to search.
            if ((CfCheckBox11.IsChecked == false) && SetOrder.Count > 0)
            {
                // OrderBy is stable and ToList builds a new List holding the same entries, so
                // SetOrder now runs in ascending value order and entries with equal values keep
                // their relative order.
                SetOrder = SetOrder.AsEnumerable().OrderBy(x => x.value).ToList();

                // Matches the checkbox Content case-insensitively against field, the same text the
                // Checked handlers store; -1 means no entry exists for this box, and then nothing
                // changes.
                int removeIndex = SetOrder.FindIndex(a => a.field.ToLower().Equals(CfCheckBox11.Content.ToString().ToLower()));
                if (removeIndex != -1)
                {
                    // Removing shifts every later entry down one position, so removeIndex now
                    // addresses the first entry whose number must drop. Example: values 1, 2, 3
                    // with labels 12, 11, 14; unchecking 11 gives removeIndex 1, and after removal
                    // the label-14 entry at position 1 goes from value 3 to 2.
                    SetOrder.RemoveAt(removeIndex);
                    // s is the count after removal, so the loop covers exactly the entries that
                    // followed the removed one.
                    int s = SetOrder.Count;
                    txtselection11.Text = "";

                    if (SetOrder.Count > 0)
                    {
                        // Both fields drop by one, keeping index as the zero-based position and
                        // value as the one-based number shown to the user.
                        for (int i = removeIndex; i < s; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;

                            // label names which txtselection box shows this entry's number, so the
                            // new value is written to that box; a label outside 1 to 15 updates no
                            // box.
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    txtselection1.Text = SetOrder[i].value.ToString();
                                    break;
                                case 2:
                                    txtselection2.Text = SetOrder[i].value.ToString();
                                    break;
                                case 3:
                                    txtselection3.Text = SetOrder[i].value.ToString();
                                    break;
                                case 4:
                                    txtselection4.Text = SetOrder[i].value.ToString();
                                    break;
                                case 5:
                                    txtselection5.Text = SetOrder[i].value.ToString();
                                    break;
                                case 6:
                                    txtselection6.Text = SetOrder[i].value.ToString();
                                    break;
                                case 7:
                                    txtselection7.Text = SetOrder[i].value.ToString();
                                    break;
                                case 8:
                                    txtselection8.Text = SetOrder[i].value.ToString();
                                    break;
                                case 9:
                                    txtselection9.Text = SetOrder[i].value.ToString();
                                    break;
                                case 10:
                                    txtselection10.Text = SetOrder[i].value.ToString();
                                    break;
                                case 11:
                                    txtselection11.Text = SetOrder[i].value.ToString();
                                    break;
                                case 12:
                                    txtselection12.Text = SetOrder[i].value.ToString();
                                    break;
                                case 13:
                                    txtselection13.Text = SetOrder[i].value.ToString();
                                    break;
                                case 14:
                                    txtselection14.Text = SetOrder[i].value.ToString();
                                    break;
                                case 15:
                                    txtselection15.Text = SetOrder[i].value.ToString();
                                    break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Appends checkbox 12's field to SetOrder as the next number in order, unless an entry
        /// with the same field, compared case-insensitively, is already there.
        /// </summary>
        private void CfCheckBox12_Checked(object sender, RoutedEventArgs e)
        {
            int tag = 0;
            int tagval = 0;
            CustomFieldOrder objOrder = new CustomFieldOrder();
            if (CfCheckBox12.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // Selects the matching field, so null means no entry for this checkbox exists
                    // yet; a repeated Checked event then adds nothing and leaves the shown number
                    // as it was.
                    var orderCheck = SetOrder.Where(x => x.field.ToLower().Equals(CfCheckBox12.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
                    if (orderCheck == null)
                    {
                        // The new entry takes the next position: with three entries already
                        // selected, index is 3 and value is 4, and txtselection12 shows "4".
                        tag = SetOrder.Count;
                        tagval = tag + 1;

                        txtselection12.Text = tagval.ToString();
                        objOrder.index = tag;
                        objOrder.field = CfCheckBox12.Content.ToString();
                        objOrder.value = tagval;
                        objOrder.label = 12;
                        SetOrder.Add(objOrder);
                    }
                }
                else
                {
                    // With an empty list tag stays 0, so the first field selected gets index 0 and
                    // value 1; no duplicate check is needed because there is nothing to match.
                    tagval = tag + 1;
                    txtselection12.Text = tagval.ToString();
                    objOrder.index = tag;
                    objOrder.field = CfCheckBox12.Content.ToString();
                    objOrder.value = tagval;
                    objOrder.label = 12;
                    SetOrder.Add(objOrder);
                }
            }
        }

        /// <summary>
        /// Removes checkbox 12's entry and renumbers the later ones. Unlike the handler for 11 it
        /// does not sort first, so it relies on list position matching value order, which holds
        /// when entries are only appended with the next number and renumbered in place as these
        /// handlers do.
        /// </summary>
        private void CfCheckBox12_UnChecked(object sender, RoutedEventArgs e)
        {

            if ((CfCheckBox12.IsChecked == false) && SetOrder.Count > 0)
            {
                int removeIndex = SetOrder.FindIndex(a => a.field.ToLower().Equals(CfCheckBox12.Content.ToString().ToLower()));
                if(removeIndex != -1)
                {
                    // RemoveAt shifts later entries down one place, so removeIndex now points at
                    // the first entry that needs renumbering.
                    SetOrder.RemoveAt(removeIndex);
                    int s = SetOrder.Count;
                    txtselection12.Text = "";

                    // The loop starts at the removed position; if the removed entry was last,
                    // removeIndex equals s and no entry is renumbered.
                    if (SetOrder.Count > 0)
                    {
                        for (int i = removeIndex; i < s; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;

                            // Writes each renumbered value to the box named by the entry's label,
                            // so a later field keeps its own box while its number drops by one.
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    txtselection1.Text = SetOrder[i].value.ToString();
                                    break;
                                case 2:
                                    txtselection2.Text = SetOrder[i].value.ToString();
                                    break;
                                case 3:
                                    txtselection3.Text = SetOrder[i].value.ToString();
                                    break;
                                case 4:
                                    txtselection4.Text = SetOrder[i].value.ToString();
                                    break;
                                case 5:
                                    txtselection5.Text = SetOrder[i].value.ToString();
                                    break;
                                case 6:
                                    txtselection6.Text = SetOrder[i].value.ToString();
                                    break;
                                case 7:
                                    txtselection7.Text = SetOrder[i].value.ToString();
                                    break;
                                case 8:
                                    txtselection8.Text = SetOrder[i].value.ToString();
                                    break;
                                case 9:
                                    txtselection9.Text = SetOrder[i].value.ToString();
                                    break;
                                case 10:
                                    txtselection10.Text = SetOrder[i].value.ToString();
                                    break;
                                case 11:
                                    txtselection11.Text = SetOrder[i].value.ToString();
                                    break;
                                case 12:
                                    txtselection12.Text = SetOrder[i].value.ToString();
                                    break;
                                case 13:
                                    txtselection13.Text = SetOrder[i].value.ToString();
                                    break;
                                case 14:
                                    txtselection14.Text = SetOrder[i].value.ToString();
                                    break;
                                case 15:
                                    txtselection15.Text = SetOrder[i].value.ToString();
                                    break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Same steps as the handler for 12, but the entry gets label 13 and its number is shown in
        /// txtselection13.
        /// </summary>
        private void CfCheckBox13_Checked(object sender, RoutedEventArgs e)
        {
            int tag = 0;
            int tagval = 0;
            CustomFieldOrder objOrder = new CustomFieldOrder();
            if (CfCheckBox13.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    var orderCheck = SetOrder.Where(x => x.field.ToLower().Equals(CfCheckBox13.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();

                    if (orderCheck == null)
                    {
                        // Example: entries with values 1 and 2 exist, so this one gets index 2 and
                        // value 3.
                        tag = SetOrder.Count;
                        tagval = tag + 1;

                        txtselection13.Text = tagval.ToString();
                        objOrder.index = tag;
                        objOrder.field = CfCheckBox13.Content.ToString();
                        objOrder.value = tagval;
                        objOrder.label = 13;
                        SetOrder.Add(objOrder);
                    }
                }
                else
                {
                    // First selection overall: index 0 and value 1.
                    tagval = tag + 1;
                    txtselection13.Text = tagval.ToString();
                    objOrder.index = tag;
                    objOrder.field = CfCheckBox13.Content.ToString();
                    objOrder.value = tagval;
                    objOrder.label = 13;
                    SetOrder.Add(objOrder);
                }
            }
        }

        /// <summary>
        /// Removing 13's entry from the middle renumbers the rest: values 1, 2, 3, 4 with 13 at
        /// value 2 become 1, 2, 3, and the two later boxes now show 2 and 3.
        /// </summary>
        private void CfCheckBox13_UnChecked(object sender, RoutedEventArgs e)
        {

            if ((CfCheckBox13.IsChecked == false) && SetOrder.Count > 0)
            {
                int removeIndex = SetOrder.FindIndex(a => a.field.ToLower().Equals(CfCheckBox13.Content.ToString().ToLower()));
                if(removeIndex != -1)
                {
                    SetOrder.RemoveAt(removeIndex);

                    int s = SetOrder.Count;
                    // Clears 13's own number so the box shows nothing once the field is
                    // deselected.
                    txtselection13.Text = "";

                    if (SetOrder.Count > 0)
                    {
                        // Each step touches one entry after the removed one; entries before it
                        // keep their numbers, which are already lower.
                        for (int i = removeIndex; i < s; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;

                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    txtselection1.Text = SetOrder[i].value.ToString();
                                    break;
                                case 2:
                                    txtselection2.Text = SetOrder[i].value.ToString();
                                    break;
                                case 3:
                                    txtselection3.Text = SetOrder[i].value.ToString();
                                    break;
                                case 4:
                                    txtselection4.Text = SetOrder[i].value.ToString();
                                    break;
                                case 5:
                                    txtselection5.Text = SetOrder[i].value.ToString();
                                    break;
                                case 6:
                                    txtselection6.Text = SetOrder[i].value.ToString();
                                    break;
                                case 7:
                                    txtselection7.Text = SetOrder[i].value.ToString();
                                    break;
                                case 8:
                                    txtselection8.Text = SetOrder[i].value.ToString();
                                    break;
                                case 9:
                                    txtselection9.Text = SetOrder[i].value.ToString();
                                    break;
                                case 10:
                                    txtselection10.Text = SetOrder[i].value.ToString();
                                    break;
                                case 11:
                                    txtselection11.Text = SetOrder[i].value.ToString();
                                    break;
                                case 12:
                                    txtselection12.Text = SetOrder[i].value.ToString();
                                    break;
                                case 13:
                                    txtselection13.Text = SetOrder[i].value.ToString();
                                    break;
                                case 14:
                                    txtselection14.Text = SetOrder[i].value.ToString();
                                    break;
                                case 15:
                                    txtselection15.Text = SetOrder[i].value.ToString();
                                    break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Adds checkbox 14's field with label 14, using the same count as every other Checked
        /// handler, so all checkboxes share one selection order.
        /// </summary>
        private void CfCheckBox14_Checked(object sender, RoutedEventArgs e)
        {
            int tag = 0;
            int tagval = 0;
            CustomFieldOrder objOrder = new CustomFieldOrder();
            if (CfCheckBox14.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // Content is compared as lower-cased text, so two checkboxes whose Content
                    // differs only in case would map to one entry.
                    var orderCheck = SetOrder.Where(x => x.field.ToLower().Equals(CfCheckBox14.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
                    if (orderCheck == null)
                    {
                        tag = SetOrder.Count;
                        tagval = tag + 1;

                        txtselection14.Text = tagval.ToString();
                        objOrder.index = tag;
                        objOrder.field = CfCheckBox14.Content.ToString();
                        objOrder.value = tagval;
                        objOrder.label = 14;
                        SetOrder.Add(objOrder);
                    }
                }
                else
                {
                    tagval = tag + 1;
                    txtselection14.Text = tagval.ToString();
                    objOrder.index = tag;
                    objOrder.field = CfCheckBox14.Content.ToString();
                    objOrder.value = tagval;
                    objOrder.label = 14;
                    SetOrder.Add(objOrder);
                }
            }
        }

        /// <summary>
        /// Removal for checkbox 14: numbers above the removed one drop by one, and boxes for
        /// earlier entries are left unchanged.
        /// </summary>
        private void CfCheckBox14_UnChecked(object sender, RoutedEventArgs e)
        {

            if ((CfCheckBox14.IsChecked == false) && SetOrder.Count > 0)
            {
                int removeIndex = SetOrder.FindIndex(a => a.field.ToLower().Equals(CfCheckBox14.Content.ToString().ToLower()));
                if(removeIndex != -1)
                {
                    SetOrder.RemoveAt(removeIndex);
                    int s = SetOrder.Count;
                    txtselection14.Text = "";

                    if (SetOrder.Count > 0)
                    {
                        for (int i = removeIndex; i < s; i++)
                        {
                            // Example: values 1, 2, 3 with 14 at value 1; after removal the
                            // entries at positions 0 and 1 go from 2 and 3 to 1 and 2.
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;

                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    txtselection1.Text = SetOrder[i].value.ToString();
                                    break;
                                case 2:
                                    txtselection2.Text = SetOrder[i].value.ToString();
                                    break;
                                case 3:
                                    txtselection3.Text = SetOrder[i].value.ToString();
                                    break;
                                case 4:
                                    txtselection4.Text = SetOrder[i].value.ToString();
                                    break;
                                case 5:
                                    txtselection5.Text = SetOrder[i].value.ToString();
                                    break;
                                case 6:
                                    txtselection6.Text = SetOrder[i].value.ToString();
                                    break;
                                case 7:
                                    txtselection7.Text = SetOrder[i].value.ToString();
                                    break;
                                case 8:
                                    txtselection8.Text = SetOrder[i].value.ToString();
                                    break;
                                case 9:
                                    txtselection9.Text = SetOrder[i].value.ToString();
                                    break;
                                case 10:
                                    txtselection10.Text = SetOrder[i].value.ToString();
                                    break;
                                case 11:
                                    txtselection11.Text = SetOrder[i].value.ToString();
                                    break;
                                case 12:
                                    txtselection12.Text = SetOrder[i].value.ToString();
                                    break;
                                case 13:
                                    txtselection13.Text = SetOrder[i].value.ToString();
                                    break;
                                case 14:
                                    txtselection14.Text = SetOrder[i].value.ToString();
                                    break;
                                case 15:
                                    txtselection15.Text = SetOrder[i].value.ToString();
                                    break;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Adds checkbox 15's entry with label 15, the highest label the switch blocks in the
        /// Unchecked handlers map to a box.
        /// </summary>
        private void CfCheckBox15_Checked(object sender, RoutedEventArgs e)
        {
            int tag = 0;
            int tagval = 0;
            CustomFieldOrder objOrder = new CustomFieldOrder();
            if (CfCheckBox15.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    var orderCheck = SetOrder.Where(x => x.field.ToLower().Equals(CfCheckBox15.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();

                    if (orderCheck == null)
                    {
                        // Using the current count as the position keeps the numbers running from 1
                        // to Count with no gaps, as long as each removal renumbers as the
                        // Unchecked handlers do.
                        tag = SetOrder.Count;
                        tagval = tag + 1;

                        txtselection15.Text = tagval.ToString();
                        objOrder.index = tag;
                        objOrder.field = CfCheckBox15.Content.ToString();
                        objOrder.value = tagval;
                        objOrder.label = 15;
                        SetOrder.Add(objOrder);
                    }
                }
                else
                {
                    tagval = tag + 1;
                    txtselection15.Text = tagval.ToString();
                    objOrder.index = tag;
                    objOrder.field = CfCheckBox15.Content.ToString();
                    objOrder.value = tagval;
                    objOrder.label = 15;
                    SetOrder.Add(objOrder);
                }
            }
        }

        /// <summary>
        /// Removal for checkbox 15, with the same renumbering as the other Unchecked handlers.
        /// </summary>
        private void CfCheckBox15_UnChecked(object sender, RoutedEventArgs e)
        {

            if ((CfCheckBox15.IsChecked == false) && SetOrder.Count > 0)
            {
                int removeIndex = SetOrder.FindIndex(a => a.field.ToLower().Equals(CfCheckBox15.Content.ToString().ToLower()));
                if (removeIndex != -1)
                {
                    SetOrder.RemoveAt(removeIndex);
                    int s = SetOrder.Count;
                    // Cleared first; the later entries then receive their lowered numbers through
                    // the switch.
                    txtselection15.Text = "";

                    if (SetOrder.Count > 0)
                    {
                        for (int i = removeIndex; i < s; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;

                            // Example: values 1, 2, 3 with labels 15, 2, 7; unchecking 15 removes
                            // position 0, and the loop sets txtselection2 to 1 and txtselection7
                            // to 2.
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    txtselection1.Text = SetOrder[i].value.ToString();
                                    break;
                                case 2:
                                    txtselection2.Text = SetOrder[i].value.ToString();
                                    break;
                                case 3:
                                    txtselection3.Text = SetOrder[i].value.ToString();
                                    break;
                                case 4:
                                    txtselection4.Text = SetOrder[i].value.ToString();
                                    break;
                                case 5:
                                    txtselection5.Text = SetOrder[i].value.ToString();
                                    break;
                                case 6:
                                    txtselection6.Text = SetOrder[i].value.ToString();
                                    break;
                                case 7:
                                    txtselection7.Text = SetOrder[i].value.ToString();
                                    break;
                                case 8:
                                    txtselection8.Text = SetOrder[i].value.ToString();
                                    break;
                                case 9:
                                    txtselection9.Text = SetOrder[i].value.ToString();
                                    break;
                                case 10:
                                    txtselection10.Text = SetOrder[i].value.ToString();
                                    break;
                                case 11:
                                    txtselection11.Text = SetOrder[i].value.ToString();
                                    break;
                                case 12:
                                    txtselection12.Text = SetOrder[i].value.ToString();
                                    break;
                                case 13:
                                    txtselection13.Text = SetOrder[i].value.ToString();
                                    break;
                                case 14:
                                    txtselection14.Text = SetOrder[i].value.ToString();
                                    break;
                                case 15:
                                    txtselection15.Text = SetOrder[i].value.ToString();
                                    break;
                            }
                        }
                    }
                }

            }
        }
    }
}
