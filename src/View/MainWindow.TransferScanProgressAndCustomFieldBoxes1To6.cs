/*
 * Reports the progress of a background scan in the footer, and keeps an ordered list of chosen
 * custom fields, SetOrder, in step with custom-field checkboxes 1 to 6 and their numbered
 * txtselection boxes. Checking a box adds an entry at the end of SetOrder, and the box's order
 * number is that position plus one. Unchecking finds the entry by a case-insensitive name match
 * and removes it. It then shifts every later entry down by one and rewrites the numbers in the
 * boxes those entries name through their label. Each entry's index must stay equal to its list
 * position and its value to position plus one.
 */
using Counting_Inventory_Moblie_Connector.Class;
using System;
using System.ComponentModel;
using System.Linq;
using System.Web.Services;
using System.Windows;
using System.Windows.Controls;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs when the scan worker reports progress. UserState is cast straight to string, so the
        /// report must carry a string or null as its state. Any other object throws
        /// InvalidCastException here, on the UI thread.
        /// </summary>
        private void workerTScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ScanRunTSProgressChanged(e.ProgressPercentage, (string)e.UserState);
        }
        /// <summary>
        /// Advances the footer progress bar and shows the latest status text. Both controls are
        /// made visible on every call, so the first report is what reveals them.
        /// </summary>
        private void ScanRunTSProgressChanged(int percent, string ProgressStatus)
        {
            // Adds percent to the current value instead of setting it, so the worker must report
            // increments. Reports of 10, then 20, then 30 move the bar by 60 in total, not to 30.
            // WPF coerces the value to the bar's Maximum, and nothing in this method sets the bar
            // back to zero for a new scan.
            this.progressTBar.Value = this.progressTBar.Value + percent;
            this.lblfooter.Text = ProgressStatus;
            this.progressTBar.Visibility = Visibility.Visible;
            this.lblfooter.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Adds the field named by CfCheckBox1's content to the end of SetOrder, unless a field
        /// with that name is already there. It then writes the field's order number into
        /// txtselection1.
        /// </summary>
        private void CfCheckBox1_Checked(object sender, RoutedEventArgs e)
        {
            // These defaults are the numbers for an empty list: position 0 and order number 1.
            int index = 0; 
            int value = 0;
            // The entry is built before any check but is added only on the two paths below. When
            // the name is already listed, it is dropped and txtselection1 is left as it was.
            CustomFieldOrder Sort = new CustomFieldOrder();
            // The handler also checks IsChecked itself, so it adds nothing if it is called while
            // the box is not checked.
            if (this.CfCheckBox1.IsChecked == true)
            {
                // A non-empty list needs the duplicate check below. An empty list goes straight to
                // the else branch and takes position 0.
                if (SetOrder.Count > 0)
                {
                    // Compares lower-cased names, so "Size" and "size" count as the same field.
                    // The field counts as listed when the first matching name is not null.
                    // CfCheckBox1.Content must be set, since ToString is called on it for each
                    // entry checked.
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox1.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        // Appends at the end: with two entries already listed, index is 2, value
                        // is 3 and txtselection1 shows "3".
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection1.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox1.Content.ToString();
                        Sort.value = value;
                        // Label 1 links the entry to txtselection1. The unchecked handlers use
                        // this link to find which box to renumber when an earlier entry is
                        // removed.
                        Sort.label = 1;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // Empty list: index stays 0, so value is 1 and the box shows "1".
                    value = index + 1;
                    this.txtselection1.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox1.Content.ToString();
                    Sort.value = value;
                    Sort.label = 1;
                    SetOrder.Add(Sort);
                }
            }
        }

        /// <summary>
        /// Removes CfCheckBox1's field from SetOrder, clears txtselection1, and moves every later
        /// entry up one place so the order numbers stay 1, 2, 3 and so on with no gap. Nothing
        /// happens if the box is still checked, the list is empty, or the name is not listed.
        /// </summary>
        private void CfCheckBox1_UnChecked(object sender, RoutedEventArgs e)
        {
            if (this.CfCheckBox1.IsChecked == false && SetOrder.Count > 0)
            {
                // Uses the same lower-cased comparison as the checked handler, so it finds the
                // entry that handler added. The result is -1 when there is no match.
                int traversing = SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox1.Content.ToString().ToLower()));
                if (traversing != -1)
                {
                    // Removing first closes the gap, so the entries that followed now sit one
                    // position lower and their stored index and value are one too high.
                    this.SetOrder.RemoveAt(traversing);
                    // Count is read after removal, so the loop covers only the entries that
                    // remain.
                    int count = SetOrder.Count;
                    // The box is cleared before renumbering, so the removed field no longer shows
                    // a number.
                    this.txtselection1.Text = "";
                    // When the removed entry was the only one, the list is now empty and there is
                    // nothing to renumber.
                    if (SetOrder.Count > 0)
                    {
                        // Starts at the removed position, where the next entry now sits; earlier
                        // entries keep their numbers. Example: A (label 1, value 1), B (label 3,
                        // value 2), C (label 5, value 3). Unchecking box 1 removes A at 0, and the
                        // loop sets B to index 0, value 1, writing "1" to txtselection3, then C to
                        // index 1, value 2, writing "2" to txtselection5.
                        for (int i = traversing; i < count; i++)
                        {
                            // Writing through the list indexer compiles only because
                            // CustomFieldOrder is a class, so this changes the stored entry
                            // itself. Both fields drop by one to keep index equal to position and
                            // value equal to position plus one.
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;
                            // The entry's label picks which numbered box shows its new order
                            // number. The cases cover labels 1 to 15; an entry with any other
                            // label is renumbered in the list but no box is updated.
                            switch (SetOrder[i].label)
                            {
                                case 1:this.txtselection1.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 2:
                                    this.txtselection2.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 3:
                                    this.txtselection3.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 4:
                                    this.txtselection4.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 5:
                                    this.txtselection5.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 6:
                                    this.txtselection6.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 7:
                                    this.txtselection7.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 8:
                                    this.txtselection8.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 9:
                                    this.txtselection9.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 10:
                                    this.txtselection10.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 11:
                                    this.txtselection11.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 12:
                                    this.txtselection12.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 13:
                                    this.txtselection13.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 14:
                                    this.txtselection14.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 15:
                                    this.txtselection15.Text = (SetOrder[i].value).ToString();
                                    break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Same as the CfCheckBox1 handler, but for CfCheckBox2: the entry is tagged with label 2
        /// and its number goes to txtselection2.
        /// </summary>
        private void CfCheckBox2_Checked(object sender, RoutedEventArgs e)
        {
            int index = 0; 
            int value = 0;
            CustomFieldOrder Sort = new CustomFieldOrder();

            // Checks IsChecked again, as the box 1 handler does.
            if (this.CfCheckBox2.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // Matches the checkbox content against every listed field regardless of case;
                    // a field already chosen is not added a second time.
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox2.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        // The new entry takes the next free position, so after checking boxes 1
                        // and 3, checking box 2 gives index 2 and shows "3". Order numbers follow
                        // the order of checking, not box numbers.
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection2.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox2.Content.ToString();
                        Sort.value = value;
                        // Label 2 is what later lets any unchecked handler renumber txtselection2
                        // through case 2.
                        Sort.label = 2;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // With an empty list the entry becomes number 1 at position 0.
                    value = index + 1;
                    this.txtselection2.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox2.Content.ToString();
                    Sort.value = value;
                    Sort.label = 2;
                    SetOrder.Add(Sort);
                }
            }
        }

        /// <summary>
        /// Same removal and renumbering as for CfCheckBox1, but it clears txtselection2 and removes
        /// the field named by CfCheckBox2's content.
        /// </summary>
        private void CfCheckBox2_UnChecked(object sender, RoutedEventArgs e)
        {
            if (this.CfCheckBox2.IsChecked == false && SetOrder.Count > 0)
            {
                // The lookup is by name, not label, so the entry is found wherever it sits in the
                // list.
                int traversing = SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox2.Content.ToString().ToLower()));
                if (traversing != -1)
                {
                    // Entries after this one now sit one position lower, and the loop below brings
                    // their index and value back in line.
                    this.SetOrder.RemoveAt(traversing);
                    int count = SetOrder.Count;
                    // Clearing happens before the loop. If a later entry also had label 2, the
                    // loop would write its number back into this box.
                    this.txtselection2.Text = "";
                    if (SetOrder.Count > 0)
                    {
                        // Example: with fields from boxes 4, 2 and 6 at values 1, 2, 3, unchecking
                        // box 2 removes position 1 and sets box 6's entry to value 2, and
                        // txtselection6 shows "2".
                        for (int i = traversing; i < count; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;
                            // The box to update is chosen from the entry's label, so entries added
                            // by any of the checkbox handlers are renumbered here.
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    this.txtselection1.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 2:
                                    this.txtselection2.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 3:
                                    this.txtselection3.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 4:
                                    this.txtselection4.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 5:
                                    this.txtselection5.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 6:
                                    this.txtselection6.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 7:
                                    this.txtselection7.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 8:
                                    this.txtselection8.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 9:
                                    this.txtselection9.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 10:
                                    this.txtselection10.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 11:
                                    this.txtselection11.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 12:
                                    this.txtselection12.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 13:
                                    this.txtselection13.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 14:
                                    this.txtselection14.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 15:
                                    this.txtselection15.Text = (SetOrder[i].value).ToString();
                                    break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// CfCheckBox3 version of the checked handler: label 3 and txtselection3, with the same
        /// duplicate check and append-at-end rule.
        /// </summary>
        private void CfCheckBox3_Checked(object sender, RoutedEventArgs e)
        {
            int index = 0;
            int value = 0;
            CustomFieldOrder Sort = new CustomFieldOrder();
            if (this.CfCheckBox3.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox3.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        // index is the current count, so the new entry always goes last. value is
                        // that count plus one, the number shown to the user.
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection3.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox3.Content.ToString();
                        Sort.value = value;
                        // Label 3 ties this entry to txtselection3 for later renumbering.
                        Sort.label = 3;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // First field chosen: position 0, number 1.
                    value = index + 1;
                    this.txtselection3.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox3.Content.ToString();
                    Sort.value = value;
                    Sort.label = 3;
                    SetOrder.Add(Sort);
                }
            }
        }

        /// <summary>
        /// CfCheckBox3 version of the unchecked handler: removes the matching entry, clears
        /// txtselection3 and moves the later entries up.
        /// </summary>
        private void CfCheckBox3_UnChecked(object sender, RoutedEventArgs e)
        {
            if (this.CfCheckBox3.IsChecked == false && SetOrder.Count > 0)
            {
                int traversing = SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox3.Content.ToString().ToLower()));
                if (traversing != -1)
                {
                    // After RemoveAt, the entry that followed the removed one is at the same
                    // position, which is where the loop starts.
                    this.SetOrder.RemoveAt(traversing);
                    int count = SetOrder.Count;
                    this.txtselection3.Text = "";
                    if (SetOrder.Count > 0)
                    {
                        // The loop covers positions from the removed one to the new end. When the
                        // removed entry was last, the start equals count and nothing is
                        // renumbered.
                        for (int i = traversing; i < count; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;
                            // Each shifted entry's new value goes to the box named by its label.
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    this.txtselection1.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 2:
                                    this.txtselection2.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 3:
                                    this.txtselection3.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 4:
                                    this.txtselection4.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 5:
                                    this.txtselection5.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 6:
                                    this.txtselection6.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 7:
                                    this.txtselection7.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 8:
                                    this.txtselection8.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 9:
                                    this.txtselection9.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 10:
                                    this.txtselection10.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 11:
                                    this.txtselection11.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 12:
                                    this.txtselection12.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 13:
                                    this.txtselection13.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 14:
                                    this.txtselection14.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 15:
                                    this.txtselection15.Text = (SetOrder[i].value).ToString();
                                    break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// CfCheckBox4 version of the checked handler: label 4, number shown in txtselection4.
        /// </summary>
        private void CfCheckBox4_Checked(object sender, RoutedEventArgs e)
        {
            int index = 0;
            int value = 0;
            CustomFieldOrder Sort = new CustomFieldOrder();
            if (this.CfCheckBox4.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // The name is compared in lower case both here and in the unchecked handlers,
                    // so adding and removing treat names the same way.
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox4.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        // Example: three fields already chosen gives index 3 and value 4, and
                        // txtselection4 shows "4".
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection4.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox4.Content.ToString();
                        Sort.value = value;
                        // Label 4 maps to case 4 in every unchecked handler's switch.
                        Sort.label = 4;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // Empty-list branch: no duplicate check is needed, and the entry takes number
                    // 1.
                    value = index + 1;
                    this.txtselection4.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox4.Content.ToString();
                    Sort.value = value;
                    Sort.label = 4;
                    SetOrder.Add(Sort);
                }
            }
        }

        /// <summary>
        /// CfCheckBox4 version of the unchecked handler, clearing txtselection4.
        /// </summary>
        private void CfCheckBox4_UnChecked(object sender, RoutedEventArgs e)
        {
            if (this.CfCheckBox4.IsChecked == false && SetOrder.Count > 0)
            {
                // -1 means the name is not listed, and the handler then changes nothing, not even
                // the box text.
                int traversing = SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox4.Content.ToString().ToLower()));
                if (traversing != -1)
                {
                    this.SetOrder.RemoveAt(traversing);
                    int count = SetOrder.Count;
                    this.txtselection4.Text = "";
                    if (SetOrder.Count > 0)
                    {
                        // Only entries after the removed position move. Example: removing position
                        // 0 from four entries renumbers the other three from 2, 3, 4 to 1, 2, 3.
                        for (int i = traversing; i < count; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;
                            switch (SetOrder[i].label)
                            {
                                // Each case writes the decremented value into the box that matches
                                // the entry's label.
                                case 1:
                                    this.txtselection1.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 2:
                                    this.txtselection2.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 3:
                                    this.txtselection3.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 4:
                                    this.txtselection4.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 5:
                                    this.txtselection5.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 6:
                                    this.txtselection6.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 7:
                                    this.txtselection7.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 8:
                                    this.txtselection8.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 9:
                                    this.txtselection9.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 10:
                                    this.txtselection10.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 11:
                                    this.txtselection11.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 12:
                                    this.txtselection12.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 13:
                                    this.txtselection13.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 14:
                                    this.txtselection14.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 15:
                                    this.txtselection15.Text = (SetOrder[i].value).ToString();
                                    break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// CfCheckBox5 version of the checked handler: label 5, number shown in txtselection5.
        /// </summary>
        private void CfCheckBox5_Checked(object sender, RoutedEventArgs e)
        {
            int index = 0; 
            int value = 0;
            CustomFieldOrder Sort = new CustomFieldOrder();

            if (this.CfCheckBox5.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // The match uses the content text of CfCheckBox5, so two checkboxes whose
                    // content differs only in case would share one entry.
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox5.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection5.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox5.Content.ToString();
                        Sort.value = value;
                        // Label 5 lets later removals update txtselection5.
                        Sort.label = 5;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // With SetOrder empty this field becomes number 1.
                    value = index + 1;
                    this.txtselection5.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox5.Content.ToString();
                    Sort.value = value;
                    Sort.label = 5;
                    SetOrder.Add(Sort);
                }
            }
        }

        /// <summary>
        /// CfCheckBox5 version of the unchecked handler: removes the entry, clears txtselection5
        /// and renumbers the later entries.
        /// </summary>
        private void CfCheckBox5_UnChecked(object sender, RoutedEventArgs e)
        {
            if (this.CfCheckBox5.IsChecked == false && SetOrder.Count > 0)
            {
                int traversing = SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox5.Content.ToString().ToLower()));
                if (traversing != -1)
                {
                    this.SetOrder.RemoveAt(traversing);
                    int count = SetOrder.Count;
                    // The cleared box shows nothing until the box is checked again and gets a new
                    // number at the end of the order.
                    this.txtselection5.Text = "";
                    if (SetOrder.Count > 0)
                    {
                        // Example: values 1 to 5 with box 5's entry at value 3; removing it sets
                        // the last two entries to 3 and 4 and updates their labelled boxes.
                        for (int i = traversing; i < count; i++)
                        {
                            SetOrder[i].index = SetOrder[i].index - 1;
                            SetOrder[i].value = SetOrder[i].value - 1;
                            switch (SetOrder[i].label)
                            {
                                case 1:
                                    this.txtselection1.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 2:
                                    this.txtselection2.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 3:
                                    this.txtselection3.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 4:
                                    this.txtselection4.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 5:
                                    this.txtselection5.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 6:
                                    this.txtselection6.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 7:
                                    this.txtselection7.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 8:
                                    this.txtselection8.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 9:
                                    this.txtselection9.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 10:
                                    this.txtselection10.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 11:
                                    this.txtselection11.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 12:
                                    this.txtselection12.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 13:
                                    this.txtselection13.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 14:
                                    this.txtselection14.Text = (SetOrder[i].value).ToString();
                                    break;
                                case 15:
                                    this.txtselection15.Text = (SetOrder[i].value).ToString();
                                    break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// CfCheckBox6 version of the checked handler: same duplicate check and append rule, with
        /// label 6 and txtselection6.
        /// </summary>
        private void CfCheckBox6_Checked(object sender, RoutedEventArgs e)
        {
            int index = 0; 
            int value = 0;
            CustomFieldOrder Sort = new CustomFieldOrder();
            if (this.CfCheckBox6.IsChecked == true)
            {
                if (SetOrder.Count > 0)
                {
                    // The field is added only when no listed name matches CfCheckBox6's content,
                    // ignoring case.
                    bool isAvaialable = SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox6.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault() != null;
                    if (!isAvaialable)
                    {
                        // The next order number is the list length plus one. Example: with five
                        // entries, index is 5 and txtselection6 shows "6".
                        index = SetOrder.Count;
                        value = index + 1;
                        this.txtselection6.Text = value.ToString();
                        Sort.index = index;
                        Sort.field = this.CfCheckBox6.Content.ToString();
                        Sort.value = value;
                        // Label 6 maps this entry to txtselection6 in the unchecked handlers'
                        // switch.
                        Sort.label = 6;
                        SetOrder.Add(Sort);
                    }
                }
                else
                {
                    // Empty list: the entry takes position 0 and txtselection6 shows "1".
                    value = index + 1;
                    this.txtselection6.Text = value.ToString();
                    Sort.index = index;
                    Sort.field = this.CfCheckBox6.Content.ToString();
                    Sort.value = value;
                    Sort.label = 6;
                    SetOrder.Add(Sort);
                }
            }
        }
    }
}
