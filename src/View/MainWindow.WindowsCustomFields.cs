/*
 * Fills the window's custom-field panel, which holds fifteen check boxes, each paired with a text
 * box, one pair per custom field of the client. getWindowsCustomFields first resets the pairs. It
 * then fetches two encrypted JSON strings through DataConnecter: every field defined for clientId,
 * and the fields enabled for ClsCommon.LoginMailID. Each string is decrypted with DecryptString
 * and deserialized into CustomFieldList items. Each defined field is matched by name, ignoring
 * case, against the enabled list. A match whose Value is "1" checks the box and writes a 1-based
 * position taken from orderVal into the paired text box.
 */
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Counting_Inventory_Moblie_Connector.Class;
using System;
using System.IO.Compression;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Counting_Inventory_Moblie_Connector.View;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Net.NetworkInformation;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sets WPF control properties directly, so it has to run on the window's UI thread. It
        /// takes no arguments and returns nothing, so its whole result is the state of the
        /// controls. Calling it again refreshes the panel, because the reset at the start clears
        /// the checks and numbers left by an earlier call.
        /// </summary>
        private void getWindowsCustomFields()
        {
            // Any exception from the service calls, decryption, JSON parsing or the loop ends up
            // in the catch below, which tells the user. The controls are then left in whatever
            // state they had reached: the cleared state set here, or partly filled if the loop had
            // started.
            try
            {
                string customFieldString = "";
                // Unchecks all fifteen boxes before any service call, so a field that is no longer
                // enabled keeps no check from an earlier load. Only IsChecked is reset here. The
                // boxes' Content and Visibility are set only inside the loop below.
                CfCheckBox1.IsChecked = false;
                CfCheckBox2.IsChecked = false;
                CfCheckBox3.IsChecked = false;
                CfCheckBox4.IsChecked = false;
                CfCheckBox5.IsChecked = false;
                CfCheckBox6.IsChecked = false;
                CfCheckBox7.IsChecked = false;
                CfCheckBox8.IsChecked = false;
                CfCheckBox9.IsChecked = false;
                CfCheckBox10.IsChecked = false;
                CfCheckBox11.IsChecked = false;
                CfCheckBox12.IsChecked = false;
                CfCheckBox13.IsChecked = false;
                CfCheckBox14.IsChecked = false;
                CfCheckBox15.IsChecked = false;
                // Clears the numbers shown beside the boxes. A text box gets a number again only
                // when its field is enabled and that field's order is found in orderVal.
                txtselection1.Text = "";
                txtselection2.Text = "";
                txtselection3.Text = "";
                txtselection4.Text = "";
                txtselection5.Text = "";
                txtselection6.Text = "";
                txtselection7.Text = "";
                txtselection8.Text = "";
                txtselection9.Text = "";
                txtselection10.Text = "";
                txtselection11.Text = "";
                txtselection12.Text = "";
                txtselection13.Text = "";
                txtselection14.Text = "";
                txtselection15.Text = "";
                // Hides every text box. The loop makes a text box visible again only for a slot
                // that receives a field, so text boxes for slots past the field count stay hidden
                // and empty.
                txtselection1.Visibility = System.Windows.Visibility.Hidden;
                txtselection2.Visibility = System.Windows.Visibility.Hidden;
                txtselection3.Visibility = System.Windows.Visibility.Hidden;
                txtselection4.Visibility = System.Windows.Visibility.Hidden;
                txtselection5.Visibility = System.Windows.Visibility.Hidden;
                txtselection6.Visibility = System.Windows.Visibility.Hidden;
                txtselection7.Visibility = System.Windows.Visibility.Hidden;
                txtselection8.Visibility = System.Windows.Visibility.Hidden;
                txtselection9.Visibility = System.Windows.Visibility.Hidden;
                txtselection10.Visibility = System.Windows.Visibility.Hidden;
                txtselection11.Visibility = System.Windows.Visibility.Hidden;
                txtselection12.Visibility = System.Windows.Visibility.Hidden;
                txtselection13.Visibility = System.Windows.Visibility.Hidden;
                txtselection14.Visibility = System.Windows.Visibility.Hidden;
                txtselection15.Visibility = System.Windows.Visibility.Hidden;
                // The reply is encrypted JSON, so DecryptString has to be applied before
                // JsonConvert can read it.
                DataConnecter objService = new DataConnecter();
                customFieldString = objService.GetCustomFieldsWindows(clientId);
                // An empty reply skips everything below. That leaves every box unchecked and every
                // text box empty and hidden, and Custom and btnCustomField keep whatever
                // visibility they had before.
                if (customFieldString != "")
                {
                    // Starts empty so that, when the enabled-fields reply is empty, every lookup
                    // in the loop finds no match. In that case every field is still labelled and
                    // shown, but none is checked.
                    List<CustomFieldList> getEnabledCF = new List<CustomFieldList>();
                    // The order of this list decides which slot each field gets: item 0 goes to
                    // CfCheckBox1, item 1 to CfCheckBox2, and so on. If the JSON is the literal
                    // null, listCustom is null and the Count test throws into the catch below.
                    List<CustomFieldList> listCustom = JsonConvert.DeserializeObject<List<CustomFieldList>>(DecryptString(customFieldString));
                    // Only a non-empty list makes the panel and its button visible. An empty list
                    // leaves them as they were.
                    if (listCustom.Count > 0)
                    {
                        // The enabled fields are requested per client and per login mail address,
                        // so two logins under the same clientId can see different checks and
                        // numbers.
                        string loginmail = ClsCommon.LoginMailID;
                        string enabledCustomfield = "";
                        DataConnecter objBC1 = new DataConnecter();
                        enabledCustomfield = objBC1.GetEnableCustomField(clientId, loginmail);
                        // When this reply is empty, getEnabledCF stays the empty list created
                        // above.
                        if (enabledCustomfield != "")
                        {
                            getEnabledCF = JsonConvert.DeserializeObject<List<CustomFieldList>>(DecryptString(enabledCustomfield));
                        }
                        // These are made visible before the loop, so they show even when no field
                        // turns out to be enabled.
                        Custom.Visibility = System.Windows.Visibility.Visible;
                        btnCustomField.Visibility = System.Windows.Visibility.Visible;
                        // Sorts the enabled list by order. LINQ OrderBy is stable, so entries with
                        // equal order keep their relative position. The loop's lookups take the
                        // first name match, so if two enabled entries share a name (ignoring
                        // case), the one sorted first wins. The Value test and FindIndex both land
                        // on that same entry.
                        getEnabledCF = getEnabledCF.AsEnumerable().OrderBy(a => a.order).ToList();
                        // Walks the defined fields in list order, and index i fills slot i + 1.
                        // The switch has cases 0 to 14 only and no default. A sixteenth field or
                        // any later one is therefore skipped without error and never shown.
                        for (int i = 0; i < listCustom.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    // Labels the box with the field's name and makes both the box
                                    // and its text box visible, whether or not the field is
                                    // enabled.
                                    CfCheckBox1.Content = listCustom[i].Name;
                                    CfCheckBox1.Visibility = System.Windows.Visibility.Visible;
                                    txtselection1.Visibility = System.Windows.Visibility.Visible;
                                    // Names are compared after ToLower, so "Color" in listCustom
                                    // matches "color" in the enabled list. FirstOrDefault yields
                                    // null when nothing matches, and null is not "1", so the box
                                    // stays unchecked. Any Value other than exactly "1", such as
                                    // "0" or " 1", also leaves it unchecked. A null Name in either
                                    // list throws into the catch.
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox1.IsChecked = true;
                                        // orderVal is turned into a List<string> so that
                                        // List.FindIndex can be used on it. The list is rebuilt
                                        // for every enabled field.
                                        var orderLetters = orderVal.ToList<string>();
                                        // Finds the same entry the Value test used, because both
                                        // take the first case-insensitive name match in the sorted
                                        // list. A box that reaches this point already had a match,
                                        // so -1 is not expected here. The check still guards the
                                        // indexer below.
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            // Looks up the entry's order among the orderVal
                                            // strings with Equals. If order is not itself a
                                            // string, string.Equals(object) returns false and
                                            // nothing is found. Worked example: if the order
                                            // equals the third item of orderVal, findex is 2 and
                                            // the text box shows "3". If the order is not in
                                            // orderVal, findex is -1 and the text box stays empty
                                            // although the box is checked.
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection1.Text = (findex + 1).ToString();
                                        }
                                    }
                                    // Ends slot 1. Each case below repeats the same steps for the
                                    // next pair of controls. A change to the matching or numbering
                                    // rules has to be made in all fifteen cases to keep the slots
                                    // consistent.
                                    break;
                                // i = 1 fills CfCheckBox2 and txtselection2. The lambdas read i
                                // while the loop is still on this index, so they see this field's
                                // name.
                                case 1:
                                    CfCheckBox2.Content = listCustom[i].Name;
                                    CfCheckBox2.Visibility = System.Windows.Visibility.Visible;
                                    txtselection2.Visibility = System.Windows.Visibility.Visible;
                                    // Same name test as slot 1: the first enabled entry with this
                                    // name, ignoring case, has to carry Value "1" for the box to
                                    // be checked.
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox2.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection2.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 2 fills the third pair. A list of exactly three fields ends
                                // here, so txtselection4 to txtselection15 stay hidden and empty.
                                case 2:
                                    CfCheckBox3.Content = listCustom[i].Name;
                                    CfCheckBox3.Visibility = System.Windows.Visibility.Visible;
                                    txtselection3.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox3.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            // The number shown comes from the position in
                                            // orderVal, not from the slot. This third slot can
                                            // show "1" if its field's order is the first item of
                                            // orderVal.
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection3.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 3 fills CfCheckBox4 and txtselection4.
                                case 3:
                                    CfCheckBox4.Content = listCustom[i].Name;
                                    CfCheckBox4.Visibility = System.Windows.Visibility.Visible;
                                    txtselection4.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox4.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection4.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 4 fills the fifth pair.
                                case 4:
                                    CfCheckBox5.Content = listCustom[i].Name;
                                    CfCheckBox5.Visibility = System.Windows.Visibility.Visible;
                                    txtselection5.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox5.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            // As in every slot, an order missing from orderVal
                                            // leaves a checked box beside an empty text box.
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection5.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 5 fills CfCheckBox6 and txtselection6.
                                case 5:
                                    CfCheckBox6.Content = listCustom[i].Name;
                                    CfCheckBox6.Visibility = System.Windows.Visibility.Visible;
                                    txtselection6.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox6.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection6.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 6 fills the seventh pair.
                                case 6:
                                    CfCheckBox7.Content = listCustom[i].Name;
                                    CfCheckBox7.Visibility = System.Windows.Visibility.Visible;
                                    txtselection7.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox7.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection7.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 7 fills CfCheckBox8 and txtselection8.
                                case 7:
                                    CfCheckBox8.Content = listCustom[i].Name;
                                    CfCheckBox8.Visibility = System.Windows.Visibility.Visible;
                                    txtselection8.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox8.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection8.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 8 fills the ninth pair.
                                case 8:
                                    CfCheckBox9.Content = listCustom[i].Name;
                                    CfCheckBox9.Visibility = System.Windows.Visibility.Visible;
                                    txtselection9.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox9.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection9.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 9 fills CfCheckBox10 and txtselection10.
                                case 9:
                                    CfCheckBox10.Content = listCustom[i].Name;
                                    CfCheckBox10.Visibility = System.Windows.Visibility.Visible;
                                    txtselection10.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox10.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection10.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 10 fills the eleventh pair.
                                case 10:
                                    CfCheckBox11.Content = listCustom[i].Name;
                                    CfCheckBox11.Visibility = System.Windows.Visibility.Visible;
                                    txtselection11.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox11.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection11.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 11 fills CfCheckBox12 and txtselection12.
                                case 11:
                                    CfCheckBox12.Content = listCustom[i].Name;
                                    CfCheckBox12.Visibility = System.Windows.Visibility.Visible;
                                    txtselection12.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox12.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection12.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 12 fills the thirteenth pair.
                                case 12:
                                    CfCheckBox13.Content = listCustom[i].Name;
                                    CfCheckBox13.Visibility = System.Windows.Visibility.Visible;
                                    txtselection13.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox13.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection13.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // i = 13 fills CfCheckBox14 and txtselection14.
                                case 13:
                                    CfCheckBox14.Content = listCustom[i].Name;
                                    CfCheckBox14.Visibility = System.Windows.Visibility.Visible;
                                    txtselection14.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox14.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            if (findex != -1)
                                                txtselection14.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                                // Last slot: i = 14 fills CfCheckBox15 and txtselection15. A field
                                // at index 15 or later matches no case and is dropped, so at most
                                // fifteen fields are ever shown.
                                case 14:
                                    CfCheckBox15.Content = listCustom[i].Name;
                                    CfCheckBox15.Visibility = System.Windows.Visibility.Visible;
                                    txtselection15.Visibility = System.Windows.Visibility.Visible;
                                    if (getEnabledCF.AsEnumerable().Where(x => x.Name.ToLower().Equals(listCustom[i].Name.ToLower())).Select(x => x.Value).FirstOrDefault() == "1")
                                    {
                                        CfCheckBox15.IsChecked = true;
                                        var orderLetters = orderVal.ToList<string>();
                                        var enabledIndex = getEnabledCF.FindIndex(a => a.Name.ToLower().Equals(listCustom[i].Name.ToLower()));
                                        if (enabledIndex != -1)
                                        {
                                            var findex = orderLetters.FindIndex((x => x.Equals(getEnabledCF[enabledIndex].order)));
                                            // Two enabled fields whose orders match the same
                                            // orderVal item show the same number in their text
                                            // boxes. Nothing here keeps the numbers unique.
                                            if (findex != -1)
                                                txtselection15.Text = (findex + 1).ToString();
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Shows the exception message in a warning box and returns. Nothing is rethrown or
                // logged here, so a caller cannot tell whether loading succeeded.
                MessageBox.Show("The custom fields could not be loaded: " + er.Message, "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
