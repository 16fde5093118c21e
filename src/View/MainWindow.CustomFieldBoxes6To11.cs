/*
 * Tracks the order in which custom-field check boxes 6 to 11 are ticked. It keeps that order in
 * SetOrder, a list shared across the MainWindow partial class, and shows each ticked box's
 * position in its matching txtselection text box. A Checked handler appends an entry for its box:
 * Content as field, the box number as label, its list position as index and position plus one as
 * value. It then writes that value into the box's text box. An UnChecked handler finds the entry
 * by Content, removes it and blanks the box's text box. It then moves every later entry down one
 * place, rewriting their text boxes through a switch on label.
 */
using System;
using System.Linq;
using System.Windows;
using Counting_Inventory_Moblie_Connector.Class;

namespace Counting_Inventory_Moblie_Connector.View
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Runs when box 6 is cleared. For example, if boxes 7, 6 and 8 were ticked in that order they
    /// hold values 1, 2 and 3. Removing box 6 leaves box 7 at 1 and moves box 8 from 3 to 2, so no
    /// gap is left in the numbering.
    /// </summary>
    private void CfCheckBox6_UnChecked(object sender, RoutedEventArgs e)
    {
      // Only a definite false gets through. A null (indeterminate) IsChecked leaves SetOrder and
      // the boxes unchanged.
      // With an empty SetOrder there is nothing to remove or renumber.
      if (this.CfCheckBox6.IsChecked == false && this.SetOrder.Count > 0)
      {
        // Matches box 6's Content against each entry's field with both lowered, so differences in
        // case still match. A result of -1 means no entry carries that text, and the handler then
        // changes nothing.
        int index = this.SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox6.Content.ToString().ToLower()));
        if (index != -1)
        {
          this.SetOrder.RemoveAt(index);
          // Count is read after RemoveAt, so the loop below visits exactly the entries that
          // followed the removed one; they now start at position index.
          int count = this.SetOrder.Count;
          // Box 6 no longer has a place in the order, so its number is blanked before the
          // remaining entries are renumbered.
          this.txtselection6.Text = "";
          if (this.SetOrder.Count > 0)
          {
            // Tracing the example above: index is 1 and count is 2, so only i = 1 runs. The box 8
            // entry goes from index 2 to 1 and value 3 to 2, and txtselection8 shows "2".
            for (int i = index; i < count; ++i)
            {
              // Decrementing both fields keeps index equal to the entry's list position and value
              // one above it, which is the relation the Checked handlers set when they append.
              --this.SetOrder[i].index;
              --this.SetOrder[i].value;
              // Label names the box that owns the entry, so the new number is written into that
              // box's text box. A label outside 1 to 15 matches no case, and only the stored
              // numbers change.
              switch (this.SetOrder[i].label)
              {
                case 1:
                  this.txtselection1.Text = this.SetOrder[i].value.ToString();
                  break;
                case 2:
                  this.txtselection2.Text = this.SetOrder[i].value.ToString();
                  break;
                case 3:
                  this.txtselection3.Text = this.SetOrder[i].value.ToString();
                  break;
                case 4:
                  this.txtselection4.Text = this.SetOrder[i].value.ToString();
                  break;
                case 5:
                  this.txtselection5.Text = this.SetOrder[i].value.ToString();
                  break;
                case 6:
                  this.txtselection6.Text = this.SetOrder[i].value.ToString();
                  break;
                case 7:
                  this.txtselection7.Text = this.SetOrder[i].value.ToString();
                  break;
                case 8:
                  this.txtselection8.Text = this.SetOrder[i].value.ToString();
                  break;
                case 9:
                  this.txtselection9.Text = this.SetOrder[i].value.ToString();
                  break;
                case 10:
                  this.txtselection10.Text = this.SetOrder[i].value.ToString();
                  break;
                case 11:
                  this.txtselection11.Text = this.SetOrder[i].value.ToString();
                  break;
                case 12:
                  this.txtselection12.Text = this.SetOrder[i].value.ToString();
                  break;
                case 13:
                  this.txtselection13.Text = this.SetOrder[i].value.ToString();
                  break;
                case 14:
                  this.txtselection14.Text = this.SetOrder[i].value.ToString();
                  break;
                case 15:
                  this.txtselection15.Text = this.SetOrder[i].value.ToString();
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when box 7 is ticked and places it last in the order. Its number is one more than the
    /// count of entries already listed.
    /// </summary>
    private void CfCheckBox7_Checked(object sender, RoutedEventArgs e)
    {
      // Index stays 0 unless the list already holds entries, so a box ticked into an empty list
      // always gets index 0 and value 1.
      int index = 0;
      CustomFieldOrder customFieldOrder = new CustomFieldOrder();
      // Only a definite true adds an entry; an indeterminate (null) IsChecked leaves SetOrder as
      // it is.
      if (this.CfCheckBox7.IsChecked == true)
      {
        if (this.SetOrder.Count > 0)
        {
          // Looks for an entry whose field equals this box's Content, ignoring case;
          // FirstOrDefault yields null when there is none. If a match exists the handler does
          // nothing, so an already listed text never gets a second entry or a new number.
          string existingField = this.SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox7.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
          if (existingField == null)
          {
            // Appending at Count puts the box at the end. With two entries already listed, the box
            // gets index 2 and value 3, and txtselection7 shows "3".
            index = this.SetOrder.Count;
            int value = index + 1;
            this.txtselection7.Text = value.ToString();
            customFieldOrder.index = index;
            customFieldOrder.field = this.CfCheckBox7.Content.ToString();
            customFieldOrder.value = value;
            // The UnChecked handlers' switch reads label 7 to find txtselection7 when this entry
            // later has to be renumbered.
            customFieldOrder.label = 7;
            this.SetOrder.Add(customFieldOrder);
            return;
          }
        }
        else
        {
          // In the empty-list branch index is still 0, so value is 1. No duplicate search is
          // needed because nothing is listed yet.
          int value = index + 1;
          this.txtselection7.Text = value.ToString();
          customFieldOrder.index = index;
          customFieldOrder.field = this.CfCheckBox7.Content.ToString();
          customFieldOrder.value = value;
          customFieldOrder.label = 7;
          this.SetOrder.Add(customFieldOrder);
        }
      }
    }

    /// <summary>
    /// Clears box 7's place in the order. If 7, 9 and 8 hold values 1, 2 and 3, removing box 7 at
    /// position 0 shifts box 9 to 1 and box 8 to 2.
    /// </summary>
    private void CfCheckBox7_UnChecked(object sender, RoutedEventArgs e)
    {
      // The guard needs a definite false and at least one entry, as the box 6 handler does.
      if (this.CfCheckBox7.IsChecked == false && this.SetOrder.Count > 0)
      {
        // Entries are found by Content text, not by label, so removing this box removes whichever
        // entry carries the same text, ignoring case.
        int index = this.SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox7.Content.ToString().ToLower()));
        if (index != -1)
        {
          this.SetOrder.RemoveAt(index);
          // In the example this count is 2 after removal, so the loop runs for i = 0 and i = 1 and
          // renumbers both remaining boxes.
          int count = this.SetOrder.Count;
          this.txtselection7.Text = "";
          if (this.SetOrder.Count > 0)
          {
            for (int i = index; i < count; ++i)
            {
              // Every entry after the removed one moves down one place.
              --this.SetOrder[i].index;
              --this.SetOrder[i].value;
              // Each renumbered entry's new value is shown in the text box named by its label.
              switch (this.SetOrder[i].label)
              {
                case 1:
                  this.txtselection1.Text = this.SetOrder[i].value.ToString();
                  break;
                case 2:
                  this.txtselection2.Text = this.SetOrder[i].value.ToString();
                  break;
                case 3:
                  this.txtselection3.Text = this.SetOrder[i].value.ToString();
                  break;
                case 4:
                  this.txtselection4.Text = this.SetOrder[i].value.ToString();
                  break;
                case 5:
                  this.txtselection5.Text = this.SetOrder[i].value.ToString();
                  break;
                case 6:
                  this.txtselection6.Text = this.SetOrder[i].value.ToString();
                  break;
                case 7:
                  this.txtselection7.Text = this.SetOrder[i].value.ToString();
                  break;
                case 8:
                  this.txtselection8.Text = this.SetOrder[i].value.ToString();
                  break;
                case 9:
                  this.txtselection9.Text = this.SetOrder[i].value.ToString();
                  break;
                case 10:
                  this.txtselection10.Text = this.SetOrder[i].value.ToString();
                  break;
                case 11:
                  this.txtselection11.Text = this.SetOrder[i].value.ToString();
                  break;
                case 12:
                  this.txtselection12.Text = this.SetOrder[i].value.ToString();
                  break;
                case 13:
                  this.txtselection13.Text = this.SetOrder[i].value.ToString();
                  break;
                case 14:
                  this.txtselection14.Text = this.SetOrder[i].value.ToString();
                  break;
                case 15:
                  this.txtselection15.Text = this.SetOrder[i].value.ToString();
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when box 8 is ticked. It appends an entry labelled 8 at the end of SetOrder unless an
    /// entry with the same Content text, ignoring case, is already there.
    /// </summary>
    private void CfCheckBox8_Checked(object sender, RoutedEventArgs e)
    {
      int index = 0;
      CustomFieldOrder customFieldOrder = new CustomFieldOrder();
      if (this.CfCheckBox8.IsChecked == true)
      {
        if (this.SetOrder.Count > 0)
        {
          // A null result means no entry has this text. Otherwise the handler falls through
          // without adding anything or touching txtselection8.
          string existingField = this.SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox8.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
          if (existingField == null)
          {
            // The new entry's index equals the current Count, so it sits at the end with value
            // Count + 1.
            index = this.SetOrder.Count;
            int value = index + 1;
            this.txtselection8.Text = value.ToString();
            customFieldOrder.index = index;
            customFieldOrder.field = this.CfCheckBox8.Content.ToString();
            customFieldOrder.value = value;
            // Label 8 ties this entry to txtselection8 for later renumbering.
            customFieldOrder.label = 8;
            this.SetOrder.Add(customFieldOrder);
            return;
          }
        }
        else
        {
          // First box ticked: index 0, value 1, and txtselection8 shows "1".
          int value = index + 1;
          this.txtselection8.Text = value.ToString();
          customFieldOrder.index = index;
          customFieldOrder.field = this.CfCheckBox8.Content.ToString();
          customFieldOrder.value = value;
          customFieldOrder.label = 8;
          this.SetOrder.Add(customFieldOrder);
        }
      }
    }

    /// <summary>
    /// Clears box 8's place in the order. When box 8's entry is last in the list, index equals
    /// count after removal, so the loop runs zero times and only txtselection8 is blanked.
    /// </summary>
    private void CfCheckBox8_UnChecked(object sender, RoutedEventArgs e)
    {
      if (this.CfCheckBox8.IsChecked == false && this.SetOrder.Count > 0)
      {
        // Content is compared with both sides lowered, the same rule the Checked handlers use to
        // reject a duplicate.
        int index = this.SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox8.Content.ToString().ToLower()));
        if (index != -1)
        {
          // Removing first means the later entries now sit one position lower, which is why the
          // loop starts at index itself.
          this.SetOrder.RemoveAt(index);
          // If box 8 held the only entry, count is 0 here and the renumbering is skipped.
          int count = this.SetOrder.Count;
          this.txtselection8.Text = "";
          if (this.SetOrder.Count > 0)
          {
            for (int i = index; i < count; ++i)
            {
              // Keeps index equal to list position and value equal to position plus one for each
              // moved entry.
              --this.SetOrder[i].index;
              --this.SetOrder[i].value;
              // Only labels 1 to 15 have a text box to refresh.
              switch (this.SetOrder[i].label)
              {
                case 1:
                  this.txtselection1.Text = this.SetOrder[i].value.ToString();
                  break;
                case 2:
                  this.txtselection2.Text = this.SetOrder[i].value.ToString();
                  break;
                case 3:
                  this.txtselection3.Text = this.SetOrder[i].value.ToString();
                  break;
                case 4:
                  this.txtselection4.Text = this.SetOrder[i].value.ToString();
                  break;
                case 5:
                  this.txtselection5.Text = this.SetOrder[i].value.ToString();
                  break;
                case 6:
                  this.txtselection6.Text = this.SetOrder[i].value.ToString();
                  break;
                case 7:
                  this.txtselection7.Text = this.SetOrder[i].value.ToString();
                  break;
                case 8:
                  this.txtselection8.Text = this.SetOrder[i].value.ToString();
                  break;
                case 9:
                  this.txtselection9.Text = this.SetOrder[i].value.ToString();
                  break;
                case 10:
                  this.txtselection10.Text = this.SetOrder[i].value.ToString();
                  break;
                case 11:
                  this.txtselection11.Text = this.SetOrder[i].value.ToString();
                  break;
                case 12:
                  this.txtselection12.Text = this.SetOrder[i].value.ToString();
                  break;
                case 13:
                  this.txtselection13.Text = this.SetOrder[i].value.ToString();
                  break;
                case 14:
                  this.txtselection14.Text = this.SetOrder[i].value.ToString();
                  break;
                case 15:
                  this.txtselection15.Text = this.SetOrder[i].value.ToString();
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when box 9 is ticked. It appends an entry labelled 9 after the entries already listed
    /// and shows its number in txtselection9.
    /// </summary>
    private void CfCheckBox9_Checked(object sender, RoutedEventArgs e)
    {
      int index = 0;
      CustomFieldOrder customFieldOrder = new CustomFieldOrder();
      if (this.CfCheckBox9.IsChecked == true)
      {
        if (this.SetOrder.Count > 0)
        {
          // Ignoring case, "Name" and "NAME" count as the same field, so the second would not be
          // added.
          string existingField = this.SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox9.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
          if (existingField == null)
          {
            // For example, with three entries listed the new entry gets index 3 and value 4.
            index = this.SetOrder.Count;
            int value = index + 1;
            this.txtselection9.Text = value.ToString();
            customFieldOrder.index = index;
            customFieldOrder.field = this.CfCheckBox9.Content.ToString();
            customFieldOrder.value = value;
            // Label 9 is what the UnChecked switch uses to reach txtselection9.
            customFieldOrder.label = 9;
            this.SetOrder.Add(customFieldOrder);
            return;
          }
        }
        else
        {
          // With an empty list this entry becomes the first, with index 0 and value 1.
          int value = index + 1;
          this.txtselection9.Text = value.ToString();
          customFieldOrder.index = index;
          customFieldOrder.field = this.CfCheckBox9.Content.ToString();
          customFieldOrder.value = value;
          customFieldOrder.label = 9;
          this.SetOrder.Add(customFieldOrder);
        }
      }
    }

    /// <summary>
    /// Clears box 9's place in the order and moves each later entry down one. For example, with
    /// values 1 to 4 where box 9 holds 2, the boxes holding 3 and 4 become 2 and 3.
    /// </summary>
    private void CfCheckBox9_UnChecked(object sender, RoutedEventArgs e)
    {
      if (this.CfCheckBox9.IsChecked == false && this.SetOrder.Count > 0)
      {
        // The entry is found by matching Content text, ignoring case; if none matches, nothing
        // changes.
        int index = this.SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox9.Content.ToString().ToLower()));
        if (index != -1)
        {
          this.SetOrder.RemoveAt(index);
          int count = this.SetOrder.Count;
          // Only this box's own text box is blanked; the others are rewritten with their new
          // numbers below.
          this.txtselection9.Text = "";
          if (this.SetOrder.Count > 0)
          {
            // Starts at the removed position and stops at the new count, so entries before the
            // removed one keep their numbers.
            for (int i = index; i < count; ++i)
            {
              --this.SetOrder[i].index;
              --this.SetOrder[i].value;
              switch (this.SetOrder[i].label)
              {
                case 1:
                  this.txtselection1.Text = this.SetOrder[i].value.ToString();
                  break;
                case 2:
                  this.txtselection2.Text = this.SetOrder[i].value.ToString();
                  break;
                case 3:
                  this.txtselection3.Text = this.SetOrder[i].value.ToString();
                  break;
                case 4:
                  this.txtselection4.Text = this.SetOrder[i].value.ToString();
                  break;
                case 5:
                  this.txtselection5.Text = this.SetOrder[i].value.ToString();
                  break;
                case 6:
                  this.txtselection6.Text = this.SetOrder[i].value.ToString();
                  break;
                case 7:
                  this.txtselection7.Text = this.SetOrder[i].value.ToString();
                  break;
                case 8:
                  this.txtselection8.Text = this.SetOrder[i].value.ToString();
                  break;
                case 9:
                  this.txtselection9.Text = this.SetOrder[i].value.ToString();
                  break;
                case 10:
                  this.txtselection10.Text = this.SetOrder[i].value.ToString();
                  break;
                case 11:
                  this.txtselection11.Text = this.SetOrder[i].value.ToString();
                  break;
                case 12:
                  this.txtselection12.Text = this.SetOrder[i].value.ToString();
                  break;
                case 13:
                  this.txtselection13.Text = this.SetOrder[i].value.ToString();
                  break;
                case 14:
                  this.txtselection14.Text = this.SetOrder[i].value.ToString();
                  break;
                case 15:
                  this.txtselection15.Text = this.SetOrder[i].value.ToString();
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when box 10 is ticked. It appends an entry labelled 10 at the end of SetOrder unless
    /// one with the same Content text is already listed.
    /// </summary>
    private void CfCheckBox10_Checked(object sender, RoutedEventArgs e)
    {
      int index = 0;
      CustomFieldOrder customFieldOrder = new CustomFieldOrder();
      if (this.CfCheckBox10.IsChecked == true)
      {
        if (this.SetOrder.Count > 0)
        {
          // A match leaves both SetOrder and txtselection10 unchanged.
          string existingField = this.SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox10.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
          if (existingField == null)
          {
            // The entry goes after every existing one, so its value is one more than the current
            // count.
            index = this.SetOrder.Count;
            int value = index + 1;
            this.txtselection10.Text = value.ToString();
            customFieldOrder.index = index;
            customFieldOrder.field = this.CfCheckBox10.Content.ToString();
            customFieldOrder.value = value;
            // Label 10 links the entry to txtselection10.
            customFieldOrder.label = 10;
            this.SetOrder.Add(customFieldOrder);
            return;
          }
        }
        else
        {
          // First box ticked: value 1.
          int value = index + 1;
          this.txtselection10.Text = value.ToString();
          customFieldOrder.index = index;
          customFieldOrder.field = this.CfCheckBox10.Content.ToString();
          customFieldOrder.value = value;
          customFieldOrder.label = 10;
          this.SetOrder.Add(customFieldOrder);
        }
      }
    }

    /// <summary>
    /// Clears box 10's place in the order, blanks txtselection10 and renumbers the entries that
    /// followed it.
    /// </summary>
    private void CfCheckBox10_UnChecked(object sender, RoutedEventArgs e)
    {
      if (this.CfCheckBox10.IsChecked == false && this.SetOrder.Count > 0)
      {
        // As in the other UnChecked handlers, the match is by Content text with case ignored.
        int index = this.SetOrder.FindIndex(a => a.field.ToLower().Equals(this.CfCheckBox10.Content.ToString().ToLower()));
        if (index != -1)
        {
          this.SetOrder.RemoveAt(index);
          int count = this.SetOrder.Count;
          this.txtselection10.Text = "";
          if (this.SetOrder.Count > 0)
          {
            // Each later entry drops one place so the shown numbers stay consecutive.
            for (int i = index; i < count; ++i)
            {
              // Index and value fall together so value stays one above the list position.
              --this.SetOrder[i].index;
              --this.SetOrder[i].value;
              // The text box to refresh is chosen by label; labels above 15 have no case.
              switch (this.SetOrder[i].label)
              {
                case 1:
                  this.txtselection1.Text = this.SetOrder[i].value.ToString();
                  break;
                case 2:
                  this.txtselection2.Text = this.SetOrder[i].value.ToString();
                  break;
                case 3:
                  this.txtselection3.Text = this.SetOrder[i].value.ToString();
                  break;
                case 4:
                  this.txtselection4.Text = this.SetOrder[i].value.ToString();
                  break;
                case 5:
                  this.txtselection5.Text = this.SetOrder[i].value.ToString();
                  break;
                case 6:
                  this.txtselection6.Text = this.SetOrder[i].value.ToString();
                  break;
                case 7:
                  this.txtselection7.Text = this.SetOrder[i].value.ToString();
                  break;
                case 8:
                  this.txtselection8.Text = this.SetOrder[i].value.ToString();
                  break;
                case 9:
                  this.txtselection9.Text = this.SetOrder[i].value.ToString();
                  break;
                case 10:
                  this.txtselection10.Text = this.SetOrder[i].value.ToString();
                  break;
                case 11:
                  this.txtselection11.Text = this.SetOrder[i].value.ToString();
                  break;
                case 12:
                  this.txtselection12.Text = this.SetOrder[i].value.ToString();
                  break;
                case 13:
                  this.txtselection13.Text = this.SetOrder[i].value.ToString();
                  break;
                case 14:
                  this.txtselection14.Text = this.SetOrder[i].value.ToString();
                  break;
                case 15:
                  this.txtselection15.Text = this.SetOrder[i].value.ToString();
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when box 11 is ticked. Like the other Checked handlers, it appends an entry labelled 11
    /// with value Count + 1 and shows that value in txtselection11.
    /// </summary>
    private void CfCheckBox11_Checked(object sender, RoutedEventArgs e)
    {
      int index = 0;
      CustomFieldOrder customFieldOrder = new CustomFieldOrder();
      if (this.CfCheckBox11.IsChecked == true)
      {
        if (this.SetOrder.Count > 0)
        {
          // Searches the existing entries for one whose field matches box 11's Content, ignoring
          // case.
          string existingField = this.SetOrder.AsEnumerable().Where(x => x.field.ToLower().Equals(this.CfCheckBox11.Content.ToString().ToLower())).Select(x => x.field).FirstOrDefault();
          if (existingField == null)
          {
            // With, say, five entries already listed, box 11 gets index 5 and value 6.
            index = this.SetOrder.Count;
            int value = index + 1;
            this.txtselection11.Text = value.ToString();
            customFieldOrder.index = index;
            customFieldOrder.field = this.CfCheckBox11.Content.ToString();
            customFieldOrder.value = value;
            // Label 11 lets an UnChecked handler's switch reach txtselection11 when this entry is
            // renumbered.
            customFieldOrder.label = 11;
            this.SetOrder.Add(customFieldOrder);
            return;
          }
        }
        else
        {
          // An empty list makes box 11 the first entry, with value 1.
          int value = index + 1;
          this.txtselection11.Text = value.ToString();
          customFieldOrder.index = index;
          customFieldOrder.field = this.CfCheckBox11.Content.ToString();
          customFieldOrder.value = value;
          customFieldOrder.label = 11;
          this.SetOrder.Add(customFieldOrder);
        }
      }
    }
  }
}
