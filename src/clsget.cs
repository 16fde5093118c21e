/*
 * Connects to QuickBooks Desktop through QBFC and reads item stock by site and bin, and reads app
 * settings from the assembly's .config file. ConnectQuickBooksCompanyFile must run first: it
 * stores the company file path in ModGlobal.QBFILE and, on success, publishes its session manager
 * in ModGlobal.sessionManager. GetInventory then calls connectToQB to open a fresh connection and
 * session on that path, sends one batched request and ends both in its finally. Before each
 * session begins, GetExistingPort records the running QBW32 process ids.
 */
using Interop.QBFC13;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows;

namespace Counting_Inventory_Moblie_Connector
{
    public class clsget
    {
        /// <summary>
        /// Both ConnectQuickBooksCompanyFile and connectToQB overwrite this field, so overlapping
        /// calls on one instance share and replace it.
        /// </summary>
        private Interop.QBFC13.QBSessionManager sessionManager=null;
        /// <summary>
        /// Checks the path, opens a connection, begins a session, sends one preferences query to
        /// prove access and read the auto-login user, then ends the session. It returns a status
        /// text: "Company file connected", an empty string when no response set comes back,
        /// rewritten advice for four known QuickBooks errors, or the raw exception message. The
        /// path must not be null, because Trim runs before the try.
        /// </summary>
        public string ConnectQuickBooksCompanyFile(string path)
        {
            #region CONNECTION TO QUICK BOOK
            if (path.Trim() == "")
                return "Set correct company file location";
            else
            {
                if (!File.Exists(path))
                    return "The company file is not found";
                else
                {
                    try
                    {
                        #region CONNECTING TO QBFC
                        // Set before connecting and not cleared on failure, so connectToQB later
                        // uses this path even when this attempt failed.
                        ModGlobal.QBFILE = path;
                        // Clearing the shared manager first means a failed attempt leaves none
                        // published, and it lets the finally tell success, where shared equals
                        // local, from every other outcome.
                        ModGlobal.sessionManager = null;

                        sessionManager = new Interop.QBFC13.QBSessionManager();

                        //CREATE REQUEST
                        Interop.QBFC13.IMsgSetRequest pobjrequestmsgset = sessionManager.CreateMsgSetRequest("US", 13, 0);

                        //SET ATTRIBUTES
                        pobjrequestmsgset.Attributes.OnError = ENRqOnError.roeContinue;

                        pobjrequestmsgset.AppendPreferencesQueryRq();
                        // open the connection and begin the session with the specified application credentials

                        sessionManager.OpenConnection2("", ModGlobal.APPNAME, ENConnectionType.ctLocalQBD);

                        // Records QBW32 process ids after the connection opens but before the
                        // session begins; GetRunningPort compares against this record after the
                        // query.
                        GetExistingPort();

                        sessionManager.BeginSession(ModGlobal.QBFILE, ENOpenMode.omDontCare);

                        QuickBookApp.SessionFramework.SessionManager.CreateExistingQBFile(ModGlobal.QBFILE, "true");

                        //SEND REQUEST
                        IMsgSetResponse responseMsgSet = sessionManager.DoRequests(pobjrequestmsgset);
                        // An empty string is returned here; the shared manager is still null, so
                        // the finally closes the connection.
                        if (responseMsgSet == null)
                        {
                            return "";
                        }
                        else
                        {
                            IResponse pobjresponse = responseMsgSet.ResponseList.GetAt(0);
                            short resultCode = pobjresponse.Type.GetValue();
                            // If the response carries no detail, the property read below throws
                            // and the catch returns that exception's message.
                            IPreferencesRet pobjpreference = (IPreferencesRet)pobjresponse.Detail;

                            // The auto-login user name is optional; when it is absent, APPUser
                            // keeps whatever it held before.
                            if (pobjpreference.CurrentAppAccessRights.AutomaticLoginUserName != null)
                            {
                                ModGlobal.APPUser = pobjpreference.CurrentAppAccessRights.AutomaticLoginUserName.GetValue();
                            }
                            //GET PORT DETAILS..(Getting Existing QB port)
                            GetRunningPort();

                            //DISCONNECT FROM QB
                            sessionManager.EndSession();

                            // The session is already ended, but the connection stays open, because
                            // the finally skips a manager that equals the shared one.
                            ModGlobal.sessionManager = sessionManager;
                            return "Company file connected";
                        }


                        #endregion
                    }
                    catch (System.Exception err)
                    {
                        // Messages are matched by exact text, so any other wording falls through
                        // to the raw message at the end. Two different errors map to the same
                        // advice.
                        if (err.Message == "A QuickBooks company data file is already open and it is different from the one requested or there are multiple company files open.")
                        {
                            return "Another company data file is opened, please open your company data file.";
                        }
                        else if (err.Message == "This application is unable to log into this QuickBooks company data file automatically. The QuickBooks administrator must grant permission for an automatic login through the Integrated Application preferences.  If such permission was already granted, the administrator must revoke permission, save preferences, then grant the permission again.")
                        {
                            return "To continue please open QuickBooks and grant permission for the selected company data";
                        }
                        if (err.Message == "A model dialog box is showing in the QuickBooks user interface. your application cannot access QuickBooks until the user dismisses the dialog box.")
                        {
                            return "To continue please open QuickBooks and grant permission for the selected company data";
                        }
                        else if (err.Message == "This application has not accessed this QuickBooks company data file before. The QuickBooks administrator must grant an application permission to access a QuickBooks company data file for the first time.")
                        {
                            return "Your permission might be revoked, so please reconnect the QuickBooks again";
                        }
                        return err.Message;
                    }
                    finally
                    {
                        // On every path but success the session begun here is ended and the
                        // connection closed. The kept shared manager keeps its connection.
                        if (sessionManager != null && ModGlobal.sessionManager != sessionManager)
                        {
                            // EndSession and CloseConnection are guarded separately, so a failing
                            // EndSession, such as when no session began, still lets the connection
                            // close.
                            try { sessionManager.EndSession(); } catch { }
                            try { sessionManager.CloseConnection(); } catch { }
                        }
                    }
                }

            }
            #endregion
        }
        #region
        /// <summary>
        /// Opens a new connection and session, then sends two queries in one batch for the given
        /// full item name: item sites and the item itself. Builds one clsItem per site row that has
        /// a site location. Returns an empty or partial list instead of throwing, and keeps items
        /// gathered before an error.
        /// </summary>
        public List<clsItem> GetInventory(string ItemName)
        {

            List<clsItem> objclsItem = new List<clsItem>();
            clsItem objItem = new clsItem();
            try
            {
                // connectToQB throws if QuickBooks cannot be reached; the catch then returns the
                // still-empty list.
                connectToQB();
                IMsgSetRequest requestMsgSet = sessionManager.CreateMsgSetRequest("US", 13, 0);
                requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                // Appended in order, so the item-sites response is at index 0 and the item
                // response is at index 1; roeContinue lets the second run even if the first fails.
                requestMsgSet.AppendItemSitesQueryRq().ORItemSitesQuery.ItemSitesFilter.ORItemSitesFilter.
                                                       ItemSiteFilter.ItemFilter.ORItemFilter.FullNameList.Add(ItemName);
                requestMsgSet.AppendItemQueryRq().ORListQuery.FullNameList.Add(ItemName);


                IResponseList responseMsgSet = sessionManager.DoRequests(requestMsgSet).ResponseList;
                IResponse response1 = responseMsgSet.GetAt(0);
                IResponse response2 = responseMsgSet.GetAt(1);

                short resultCode1 = response1.Type.GetValue();
                short resultCode2 = response2.Type.GetValue();
                IORItemRetList pObjItem = (IORItemRetList)response2.Detail;
                IItemSitesRetList pobjitemInventory = (IItemSitesRetList)response1.Detail;

                // Null when the response has no site detail; the method then reaches the final
                // return with an empty list.
                if (pobjitemInventory != null)
                {

                    for (int i = 0; i < pobjitemInventory.Count; i++)
                    {
                        objItem = new clsItem();
                        // Rows without a site location are skipped and add nothing.
                        if (pobjitemInventory.GetAt(i).InventorySiteLocationRef != null)
                        {
                            IORItemAssemblyORInventory pItem = (IORItemAssemblyORInventory)pobjitemInventory.GetAt(i).ORItemAssemblyORInventory;
                            char[] delimiterChar = { ':' };
                            if (pItem.ItemInventoryRef != null)
                            {
                                // The location full name is split on colons: "Main:A1" gives Site
                                // "Main" and Bin "A1". A name with no colon makes index 1 throw,
                                // and the catch returns the items added so far.
                                string[] sitelocationcheck = pobjitemInventory.GetAt(i).InventorySiteLocationRef.FullName.GetValue().Split(delimiterChar);

                                objItem.ItemID = pItem.ItemInventoryRef.ListID.GetValue();
                                objItem.Item = pItem.ItemInventoryRef.FullName.GetValue();
                                objItem.Site = sitelocationcheck[0];
                                objItem.Bin = sitelocationcheck[1];
                                // A missing on-hand quantity becomes 0; otherwise the value is
                                // turned into text and parsed back to double, so 12.5 stays 12.5.
                                objItem.QtyOnHand = Convert.ToDouble((pobjitemInventory.GetAt(i).QuantityOnHand != null ? pobjitemInventory.GetAt(i).QuantityOnHand.GetValue() : 0).ToString());
                                objItem.SiteBinRefID = pobjitemInventory.GetAt(i).InventorySiteLocationRef.ListID.GetValue();
                                objItem.SiteBinRefName = pobjitemInventory.GetAt(i).InventorySiteLocationRef.FullName.GetValue();
                            }
                            else if (pItem.ItemInventoryAssemblyRef != null)
                            {
                                string[] sitelocationcheck = pobjitemInventory.GetAt(i).InventorySiteLocationRef.FullName.GetValue().Split(delimiterChar);

                                objItem.ItemID = pItem.ItemInventoryAssemblyRef.ListID.GetValue();
                                objItem.Item = pItem.ItemInventoryAssemblyRef.FullName.GetValue();
                                objItem.Site = sitelocationcheck[0];
                                objItem.Bin = sitelocationcheck[1];
                                objItem.QtyOnHand = Convert.ToDouble((pobjitemInventory.GetAt(i).QuantityOnHand != null ? pobjitemInventory.GetAt(i).QuantityOnHand.GetValue() : 0).ToString());
                                objItem.SiteBinRefID = pobjitemInventory.GetAt(i).InventorySiteLocationRef.ListID.GetValue();
                                objItem.SiteBinRefName = pobjitemInventory.GetAt(i).InventorySiteLocationRef.FullName.GetValue();

                            }
                            // Added whenever a site location exists, so a row whose item is
                            // neither an inventory item nor an assembly yields a clsItem with its
                            // fields unset and zero quantity.
                            objclsItem.Add(objItem);

                        }
                    }
                return objclsItem;
                }
            }
            catch (System.Exception Exp)
            {
                return objclsItem;
            }
            finally
            {
                // connectToQB opens a new connection and session on every call, so both are
                // ended here on every path.
                try { sessionManager.EndSession(); } catch { }
                try { sessionManager.CloseConnection(); } catch { }
            }
            return objclsItem;
        }
        #endregion

        #region Running Port
        /// <summary>
        /// Adds the id of each running QBW32 process, as text, to ModGlobal.ExistingPorts and skips
        /// ids already there. Entries are never removed, so the list keeps every id seen across
        /// connects. Any failure while listing processes is ignored.
        /// </summary>
        public static void GetExistingPort()
        {
            try
            {
                foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcesses())
                {
                    if (proc.ProcessName.Equals("QBW32"))
                    {
                        string Id = proc.Id.ToString();
                        if (!ModGlobal.ExistingPorts.Contains(Id))
                        {
                            ModGlobal.ExistingPorts.Add(Id);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Adds to ModGlobal.RunningPorts the id of each QBW32 process not in ExistingPorts, so
        /// only processes started after the last GetExistingPort snapshot are recorded. Failures
        /// are ignored.
        /// </summary>
        public static void GetRunningPort()
        {
            try
            {
                foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcesses())
                {
                    if (proc.ProcessName.Equals("QBW32"))
                    {
                        string Id = proc.Id.ToString();
                        if (!ModGlobal.ExistingPorts.Contains(Id))
                        {
                            ModGlobal.RunningPorts.Add(Id);
                        }
                    }
                }
            }
            catch
            { }
        }
        #endregion
        /// <summary>
        /// Creates a new session manager in the instance field, opens a connection under
        /// ModGlobal.APPNAME, refreshes ExistingPorts and begins a session on ModGlobal.QBFILE.
        /// Failures go back to the caller, who must end the session and close the connection, as
        /// GetInventory does in its finally.
        /// </summary>
        private void connectToQB()
        {
            try
            {
                sessionManager = new Interop.QBFC13.QBSessionManager();

                //STEP 3: OPEN CONNECTION AND BEGIN SESSION
                sessionManager.OpenConnection("", ModGlobal.APPNAME);
                GetExistingPort();
                sessionManager.BeginSession(ModGlobal.QBFILE, ENOpenMode.omDontCare);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the value of the appSettings add entry whose key matches, read from the assembly
        /// path plus ".config". A missing file, bad XML, a missing key or a key without a value
        /// attribute all give an empty string.
        /// </summary>
        public string GetConfigSettings(string key)
        {
            try
            {
                System.Xml.XmlDocument docfile = new System.Xml.XmlDocument();
                FileInfo finfo = new FileInfo(Assembly.GetExecutingAssembly().Location + ".config");
                docfile.Load(finfo.FullName);
                System.Xml.XmlNode ndbSetting = null;
                foreach (System.Xml.XmlNode node in docfile.SelectNodes("configuration/appSettings/add"))
                {
                    // The key comparison is exact and case-sensitive, and the first matching entry
                    // wins.
                    if (node.Attributes != null && node.Attributes["key"] != null && node.Attributes["key"].Value == key && node.Attributes["value"] != null)
                    {
                        ndbSetting = node.Attributes["value"];
                        break;
                    }
                }

                if (ndbSetting != null)
                    return ndbSetting.InnerText;
                else
                    return string.Empty;
            }
            catch
            {
                // Any failure yields the same empty string as a missing key, so callers cannot
                // tell them apart.
                return string.Empty;
            }

        }
    }
}
