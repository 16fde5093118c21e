/*
 * A WPF login window that checks the entered user name and password against a remote license web
 * service, then acts on the plain-text word the service returns. It shows an error on the footer
 * label, offers a store page, or registers a session and opens MainWindow. The connect handler
 * records sync state in label files, validates input and swaps the login panel for a loader panel.
 * On "Session" or "Success" it runs three more service calls in order and saves the client id and
 * session reference in static classes, label files and the database. A window-load handler starts
 * an endless background loop.
 */
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Counting_Inventory_Moblie_Connector.View
{
    /// <summary>
    /// Interaction logic for LoginPage.xaml
    /// </summary>
    public partial class LoginPage : Window
    {
        /// <summary>
        /// InitializeComponent builds the named controls from the XAML, so lblfooter, txtUserName,
        /// txtPwd, pnllogin, pnlloader and btnconnect used by every handler below exist only after
        /// this call.
        /// </summary>
        public LoginPage()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Open the product page in the browser.
        /// called in XAML Code :   Hyperlink_RequestNavigate
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">RoutedEventArgs as object</param>
        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            try
            {

                // Hands the product page address to the shell, which opens it in the default
                // browser; any failure is rethrown unchanged by the bare throw below, keeping its
                // original stack trace.
                Process.Start("https://briraren-inc.example/count-inventory/");


            }
            catch (Exception ex)
            {
                throw;
            }

        }
        /// <summary>
        /// Close the Login Page.
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">RoutedEventArgs as object</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel ends the whole application process rather than only closing this window, so
            // no other window of the app stays open.
            Process.GetCurrentProcess().Kill();
            // close app
            Environment.Exit(0);

        }

        ////User Name and Password Encrypt to baase64 string.
        public static string EncryptString(string plainText)
        {
            try
            {
                // Converts each character to one ASCII byte and Base64-encodes the bytes, e.g.
                // "ab" gives bytes 97, 98 and the string "YWI="; characters outside ASCII become
                // '?' before encoding, and a null input throws from GetBytes.
                byte[] plainBytes = System.Text.Encoding.ASCII.GetBytes(plainText);
                return Convert.ToBase64String(plainBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Connect to Inventory Account to connect using Username and Password.
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">EventArgs as object</param>
        private async void btnconnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The footer is cleared and turned red so any message written later in this
                // handler shows as an error; the three label files below are written before
                // validation, so they change even when the login then stops on an empty field or a
                // failed request.
                lblfooter.Text = "";
                lblfooter.Foreground = Brushes.Red;



                //save last sync date
                Class.clsGeneral.SaveLabelFile(DateTime.Now.ToString(), "SyncDate");

                //item count always reset it to 0 on Item Sync
                Class.clsGeneral.SaveLabelFile("0", "ItemSync");

                //item count always reset it to 0 on Item Sync
                Class.clsGeneral.SaveLabelFile("0", "ItemSyncCount");


                lblfooter.Text = "";
                // Whitespace-only input counts as empty; the user name is checked first and each
                // check returns at once, so at most one message shows.
                if (string.IsNullOrWhiteSpace(txtUserName.Text))
                {
                    lblfooter.Text = "Please enter the User Name.";
                    txtUserName.Focus();
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtPwd.Password))
                {
                    lblfooter.Text = "Please enter the Password.";
                    txtPwd.Focus();
                    return;
                }

                // The loader panel replaces the login panel while the request runs; the failure
                // branches below swap them back, while the "Session" and "Success" branches close
                // the window instead.
                pnllogin.Visibility = Visibility.Collapsed;
                pnlloader.Visibility = Visibility.Visible;
                // Credentials are trimmed and kept in the static ClsCommon so later calls and
                // other windows can read them; a password typed as " abc " is stored and sent as
                // "abc".
                ClsCommon.LoginMailID = (txtUserName.Text.ToString().Trim());
                ClsCommon.LoginPassword = (txtPwd.Password.ToString().Trim());

                // Disabling the button stops a second click from starting a parallel login while
                // the awaited request is pending.
                btnconnect.IsEnabled = false;

                HttpClientHandler handler1 = new HttpClientHandler();
                HttpClient client = new HttpClient(handler1);
                // Both credentials pass through EncryptString before going into the query; the
                // format string has no placeholders, so the concatenated text reaches the Uri as
                // built.
                var uri = new Uri(string.Format(("https://www.quaravex.example/AIT/Live/InventoryLicense/v35/InventoryService.asmx/GetCustomersDetails?EmailId="+ EncryptString(ClsCommon.LoginMailID)+"&Password="+ EncryptString(ClsCommon.LoginPassword)+"&Product=Inventory2021&loop=1"), string.Empty));
                // The await resumes on the UI thread, so the controls below are updated directly
                // without a dispatcher call.
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as plain text and compared exactly, case included, with a
                    // fixed set of words.
                    string returnVal = response.Content.ReadAsStringAsync().Result;
                    // "Email" means the user name was rejected: only the user name field is
                    // cleared and focused, the password stays.
                    if (returnVal == "Email")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;

                        txtUserName.Text = "";
                        txtUserName.Focus();
                        btnconnect.IsEnabled = true;
                        // Restores the caption and re-enables the button so the user can retry.
                        btnconnect.Content = "Get Started";
                        lblfooter.Text = "Invalid user name.";
                        return;
                    }
                    else if (returnVal == "Password")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;

                        // "Password" clears only the password box, leaving the user name for the
                        // retry.
                        txtPwd.Password = "";
                        txtPwd.Focus();
                        btnconnect.IsEnabled = true;
                        btnconnect.Content = "Get Started";
                        lblfooter.Text = "Invalid Password.";
                        return;
                    }
                    else if (returnVal == "DateExpired")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        lblfooter.Text = "Your Trial has expired..";
                        // Choosing Yes opens the store page in the browser; with either answer the
                        // button is re-enabled and both fields keep their values.
                        if (MessageBox.Show("Your Trial has expired..\n\nPlease see our web store for Pricing.If you have further questions please contact Briraren at 555-0100\n\n Please click 'Yes' if you want to Buy License.", "Mobile Connector", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(@"https://briraren-inc.example/briraren-store-2019/");
                        }

                        btnconnect.IsEnabled = true;

                        return;
                    }
                    else if (returnVal == "Suspended")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        lblfooter.Text = "Your License has Suspended";
                        // Same flow as the expired case: message box, optional store page, then
                        // the button is re-enabled.
                        if (MessageBox.Show("Your License is suspended.\n\nPlease see our web store for Pricing.If you have further questions please contact Briraren at 555-0100\n\n Please click 'Yes' if you want to Buy License.", "Mobile Connector", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Process.Start(@"https://briraren-inc.example/briraren-store-2019/");
                        }

                        btnconnect.IsEnabled = true;
                        return;
                    }
                    else if (returnVal == "Session")
                    {

                        // The three calls must run in this order, because the third sends the
                        // reference produced by the second; the user name goes here as typed, not
                        // Base64-encoded.
                        var uriss = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/UpdateTraySessionCustRefDetail?EmailId=" + ClsCommon.LoginMailID + " &session= 1 &prodect=Inventory2021", string.Empty));
                        var responses = await client.GetAsync(uriss);
                        // content starts as a default ReturnVal; if the first call fails it stays
                        // that way, and its id is what gets saved to the database, Global and
                        // label file below.
                        var content = new Class.ReturnVal();
                        if (responses.IsSuccessStatusCode)
                        {
                            content = Newtonsoft.Json.JsonConvert.DeserializeObject<Class.ReturnVal>(responses.Content.ReadAsStringAsync().Result);
                        }
                        var uris = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/GenerateOTPcode", string.Empty));
                        var responsess = await client.GetAsync(uris);
                        if (responsess.IsSuccessStatusCode)
                        {
                            // The body is parsed as an integer, e.g. "48213" becomes 48213; a
                            // non-numeric body throws and reaches the outer catch. If this call
                            // fails, the reference sent next is whatever
                            // ClsCommon.SessionReference already held.
                            ClsCommon.SessionReference = Convert.ToInt32(responsess.Content.ReadAsStringAsync().Result);
                            //save Session Reference
                            Class.clsGeneral.SaveLabelFile(ClsCommon.SessionReference.ToString(), "SessionReference");
                        }
                        var urissss = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/UpdateSessionReferenceDetail?EmailId=" + ClsCommon.LoginMailID + "&ReferenceNumber=" + ClsCommon.SessionReference.ToString() + "&Product=Inventory2021", string.Empty));
                        await client.GetAsync(urissss);

                        //update connection to db
                        DataConnecter dbupdate = new DataConnecter();
                        // Records the trimmed credentials, an empty third value and the returned
                        // client id through DataConnecter.
                        dbupdate.UpdateconnectionDatabase(ClsCommon.LoginMailID, ClsCommon.LoginPassword, "", content.id);

                        //update connection to global
                        Class.Global.ClientId = (content.id);

                        //save client id
                        Class.clsGeneral.SaveLabelFile(content.id, "SecretId");

                        //save username
                        Class.clsGeneral.SaveLabelFile(txtUserName.Text, "UserName");


                        //to set launch on startup
                        string returnQuery = ConfigurationManager.AppSettings.Get("Key0");
                        Microsoft.Win32.RegistryKey key;
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        // Writes a value named "Count Inventory" with this executable's path under
                        // the current user's Run key, so Windows starts the app at logon; a
                        // repeated login overwrites the same value instead of adding another.
                        key.SetValue("Count Inventory", Assembly.GetExecutingAssembly().Location);

                        btnconnect.Content = "User Created";

                        // The main window is created and shown before this window closes, passing
                        // true to its constructor.
                        MainWindow wind = new MainWindow(true);
                        wind.Show();
                        this.Close();

                        return;
                    }
                    else if (returnVal == "Success")
                    {
                        // Same steps as the "Session" branch: tray session update, session
                        // reference generation, reference upload, then saving the client id and
                        // opening MainWindow.
                        var uriss = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/UpdateTraySessionCustRefDetail?EmailId=" + ClsCommon.LoginMailID + " &session= 1 &prodect=Inventory2021", string.Empty));
                        var responses = await client.GetAsync(uriss);
                        var content = new Class.ReturnVal();
                        if (responses.IsSuccessStatusCode)
                        {
                            content = Newtonsoft.Json.JsonConvert.DeserializeObject<Class.ReturnVal>(responses.Content.ReadAsStringAsync().Result);
                        }
                        var uris = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/GenerateOTPcode", string.Empty));
                        var responsess = await client.GetAsync(uris);
                        if (responsess.IsSuccessStatusCode)
                        {
                            ClsCommon.SessionReference = Convert.ToInt32(responsess.Content.ReadAsStringAsync().Result);
                            //save Session Reference
                            Class.clsGeneral.SaveLabelFile(ClsCommon.SessionReference.ToString(), "SessionReference");
                        }
                        var urissss = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/UpdateSessionReferenceDetail?EmailId=" + ClsCommon.LoginMailID + "&ReferenceNumber=" + ClsCommon.SessionReference.ToString() + "&Product=Inventory2021", string.Empty));
                        await client.GetAsync(urissss);

                        //update connection to db
                        DataConnecter dbupdate = new DataConnecter();
                        dbupdate.UpdateconnectionDatabase(ClsCommon.LoginMailID, ClsCommon.LoginPassword, "", content.id);

                        //update connection to global
                        Class.Global.ClientId = (content.id);

                        //save client id
                        Class.clsGeneral.SaveLabelFile(content.id, "SecretId");

                        //save username
                        Class.clsGeneral.SaveLabelFile(txtUserName.Text, "UserName");


                        //to set launch on startup
                        string returnQuery = ConfigurationManager.AppSettings.Get("Key0");
                        Microsoft.Win32.RegistryKey key;
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        key.SetValue("Count Inventory", Assembly.GetExecutingAssembly().Location);

                        btnconnect.Content = "User Created";

                        MainWindow wind = new MainWindow(true);
                        wind.Show();
                        this.Close();
                        return;
                    }
                    else if (returnVal == "Error")
                    {
                        // "Error" keeps both fields and re-enables the button so the same
                        // credentials can be resubmitted.
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        btnconnect.IsEnabled = true;
                        lblfooter.Text = "Please again login your credentials.";
                        return;
                    }
                }
                else
                {
                    // Any non-success HTTP status restores the login panel and re-enables the
                    // button before telling the user.
                    pnllogin.Visibility = Visibility.Visible;
                    pnlloader.Visibility = Visibility.Collapsed;
                    btnconnect.IsEnabled = true;
                    MessageBox.Show(String.Format("There is a Server Connection error."), "Moblie Connector");
                    return;
                }
            }
            catch (Exception ex)
            {
                // On any exception the login panel comes back before the rethrow; in an async void
                // handler the exception then surfaces on the WPF dispatcher.
                pnllogin.Visibility = Visibility.Visible;
                pnlloader.Visibility = Visibility.Collapsed;
                throw ex;
            }
        }


        /// <summary>
        /// To send the Forget password to user.  ("GetCustomerspasswordDetails")
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">EventArgs as object</param>
        private async void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Forgot-password flow: only the user name is required and no button is disabled
                // while the request runs.
                lblfooter.Foreground = Brushes.Red;
                lblfooter.Text = "";
                if (string.IsNullOrWhiteSpace(txtUserName.Text))
                {
                    lblfooter.Text = "Please enter the User Name.";
                    txtUserName.Focus();
                    return;
                }
                pnllogin.Visibility = Visibility.Collapsed;
                pnlloader.Visibility = Visibility.Visible;


                HttpClientHandler handler = new HttpClientHandler();
                HttpClient client = new HttpClient(handler);
                // The trimmed user name is appended as typed, without EncryptString, unlike the
                // login request.
                var uri = new Uri(string.Format("https://www.quaravex.example/AIT/Live/InventoryLicense/v33/InventoryService.asmx/GetCustomerspasswordDetails?EmailId=" + txtUserName.Text.Trim(), string.Empty));
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string returnVal = response.Content.ReadAsStringAsync().Result;
                    // "Email" reports an unknown user name and puts focus back on that field.
                    if (returnVal == "Email")
                    {
                        lblfooter.Text = "Invalid user name.";
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        txtUserName.Focus();
                        return;
                    }
                    else if (returnVal == "Success")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        // "Success" restores the form and confirms by message box; the fields are
                        // left as they were.
                        MessageBox.Show("Your password has send to your mail id", "Moblie Connector", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    else if (returnVal == "Error")
                    {
                        pnllogin.Visibility = Visibility.Visible;
                        pnlloader.Visibility = Visibility.Collapsed;
                        // "Error" restores the form and shows the message on the footer.
                        lblfooter.Text = "Please again login your credentials.";
                        return;
                    }
                }
                else
                {
                    pnllogin.Visibility = Visibility.Visible;
                    pnlloader.Visibility = Visibility.Collapsed;
                    // Non-success HTTP status: the form comes back and a plain message box reports
                    // the server error.
                    MessageBox.Show("There is a Server Connection error.");
                    return;
                }
            }
            catch (Exception ex)
            {
                // The panels are restored before the rethrow so the form stays usable if the
                // dispatcher handles the exception.
                pnllogin.Visibility = Visibility.Visible;
                pnlloader.Visibility = Visibility.Collapsed;
                throw ex;
            }
        }

        /// <summary>
        /// Reset the footer label when the mouse leaves the field.
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">EventArgs as MouseEventArgs</param>
        private void txtPwd_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving either field with the mouse resets the footer to a white "Welcome!", which
            // also wipes any red validation message written by the handlers above.
            lblfooter.Text = "Welcome!";
            lblfooter.Foreground = Brushes.White;
        }
        /// <summary>
        /// Reset the footer label when the mouse leaves the field.
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">EventArgs as MouseEventArgs</param>
        private void txtUserName_MouseLeave(object sender, MouseEventArgs e)
        {
            lblfooter.Text = "Welcome!";
            lblfooter.Foreground = Brushes.White;
        }

        /// <summary>
        /// Refresh memory
        /// </summary>
        /// <returns>void</returns>
        public async Task RefreshMemory()
        {
            // The loop runs on a thread-pool thread, so the one-second Thread.Sleep blocks that
            // thread and not the UI; the loop has no exit, so the returned task finishes only
            // after an exception.
            await Task.Run(async () =>
            {
                try
                {
                    while (true)
                    {
                        try
                        {
                            Process currentProcess = Process.GetCurrentProcess();
                            // Reads the current maximum working-set value and assigns it back to
                            // the same process property on every pass.
                            currentProcess.MaxWorkingSet = currentProcess.MaxWorkingSet;
                            System.Threading.Thread.Sleep(1000);


                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }




                    }
                }
                catch (Exception ex)
                {
                    // After an exception, a new loop is started without awaiting it, and this
                    // lambda returns, letting the previous task complete.
                    RefreshMemory();
                }
            });
        }

        /// <summary>
        /// To refresh memory.
        /// Called in XAML Code
        /// </summary>
        private void Onload(object sender, RoutedEventArgs e)
        {
            // The loop is started when the window loads and is not awaited; the task is kept only
            // in this local variable.
            Task task = RefreshMemory();

        }
    }
}
