/*
 * Writes setting values back into the appSettings section of the running executable's .exe.config
 * and defines the plain data-carrier types the connector uses to pass items, sites, bins, custom
 * fields, price-checker settings and scan results between its parts. SaveLabelFile updates one
 * key, and SyncSaveValues updates many keys in a single load-and-save pass. Both methods change
 * only add entries that already exist and never create keys. Both catch and discard every
 * exception, so a caller cannot tell whether anything was written. Global holds static state
 * shared by the whole process.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Counting_Inventory_Moblie_Connector.Class
{
    public class clsGeneral
    {
        /// <summary>
        /// Builds the config path from the executing assembly's folder and assembly name, so an
        /// assembly named App targets App.exe.config beside it. Only the first add element whose
        /// key attribute equals labelKey is changed. If no element matches, or appSettings is
        /// absent, the file is left untouched and is not saved.
        /// </summary>
        public static void SaveLabelFile(string labelValue, string labelKey)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string configPath = Path.Combine(System.IO.Path.GetDirectoryName(assembly.Location), assembly.GetName().Name + ".exe.config");

                if (!File.Exists(configPath))
                {
                    // The handler below catches this exception too, so a missing file ends the
                    // method quietly instead of reaching the caller.
                    throw new FileNotFoundException("Missing config file", configPath);
                }

                XDocument configDocument = XDocument.Load(configPath);
                XElement appSettings = configDocument.Descendants("appSettings").FirstOrDefault();

                if (appSettings != null)
                {
                    // The null-conditional lets add elements with no key attribute fail the
                    // comparison instead of throwing.
                    var keyToUpdate = appSettings.Elements("add").FirstOrDefault(e => e.Attribute("key")?.Value == labelKey);
                    if (keyToUpdate != null)
                    {
                        keyToUpdate.SetAttributeValue("value", labelValue);
                        configDocument.Save(configPath);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Applies every pair in configValues to one loaded document and writes once at the end.
        /// Either all matched keys land in a single save or, if loading fails, none do. Keys with
        /// no matching add element are skipped without error. A null dictionary throws inside the
        /// try and is swallowed like any other failure.
        /// </summary>
        public static void SyncSaveValues(IDictionary<string, string> configValues)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string configPath = Path.Combine(Path.GetDirectoryName(assembly.Location), assembly.GetName().Name + ".exe.config");

                if (!File.Exists(configPath))
                {
                    throw new FileNotFoundException("Missing config file", configPath);
                }

                XDocument configDocument = XDocument.Load(configPath);
                XElement appSettings = configDocument.Descendants("appSettings").FirstOrDefault();

                if (appSettings != null)
                {
                    foreach (var keyValue in configValues)
                    {
                        var keyToUpdate = appSettings.Elements("add").FirstOrDefault(e => e.Attribute("key")?.Value == keyValue.Key);
                        if (keyToUpdate != null)
                        {
                            keyToUpdate.SetAttributeValue("value", keyValue.Value);
                        }
                    }

                    // Runs whenever appSettings exists, even if no key matched, so the file is
                    // rewritten in that case too.
                    configDocument.Save(configPath);
                }

            }
            catch (Exception)
            {

            }
        }

    }
    [Serializable]
    public class ReturnVal
    {
        public string id { get; set; }
        public string Val { get; set; }
    }
    public class enableCustomField
    {
        public string enableValue { get; set; }
    }
    public class NameList
    {
        public string parent;

        public string child;


        public string ItemName { get; set; }
        public string BarcodeValue;

        public string Desc;
    }
    public class PCNameList
    {
        public string parentItemName;
        public string itemName;
        public string salesPrice;
        public string description;
        public PCSiteBinList sitebinlist;
        public List<PCSiteList> siteList;
        public List<PCBinList> binlist;
        public string length;
        public string width;
        public string designerPriceMultiplier;
        public string wholesalePriceMultiplier;
        public string salePriceMultiplier;
        public string ItemID;
        public string EditSequence;
        public string ItemImageString;
    }
    public class PCSiteBinList
    {
        public List<PCSiteList> siteList;
        public List<PCBinList> binlist;
    }
    public class SiteBin
    {
        public int Site;
        public int Bin;

    }
    public class PCSiteList
    {
        public string siteId;
        public string siteName;
    }
    public class PCBinList
    {
        public string BinId;
        public string BinLocation;
    }

    /// <summary>
    /// The price multipliers are held as text, so callers must parse them before doing arithmetic.
    /// </summary>
    public class PCSettingsList
    {
        public string id;
        public string clientId;
        public bool defaultPriceChecker;
        public string designerPriceMultiplier;
        public string wholesalePriceMultiplier;
        public string salePriceMultiplier;
        public int PcCheck;
        public bool EnableBin;
    }
    /// <summary>
    /// Every member is static, so all readers in the process see the last value assigned anywhere.
    /// </summary>
    public class Global
    {
        public Global()
        {
        }
        public static String ClientId = "";
        /// <summary>
        /// Starts empty, with one boolean flag per string key.
        /// </summary>
        public static Dictionary<string, bool> MultiSite = new Dictionary<string, bool>();
        /// <summary>
        /// Null until some code assigns a QBFC session manager, so users must check it before use.
        /// </summary>
        public static Interop.QBFC13.QBSessionManager sessionManager = null;
        public static Boolean StockReport = true;
        public static String ItemImageLastModifiedDate = "";
        public static int imageCount = 1;
    }
    public class Sitelist
    {
        public string SiteName;

        public string SiteID;
    }
    public class BinList
    {
        public string BinId { get; set; }

        public string BinName { get; set; }
    }
    public class CustomFieldOrder
    {
        public int index;

        public int value;

        public int label;

        public string field;
    }

    public class CustomFieldList
    {
        public string Name;

        public string Value;

        public string order;
    }
    public class ClsItemImage
    {
        public string ItemName;
        public string ItemImageString;
    }

    /// <summary>
    /// Groups the four lists that make up one sync payload. None is initialised here, so each stays
    /// null until assigned.
    /// </summary>
    public class SyncDataList
    {
        public List<NameList> ItemList;

        public List<Sitelist> SiteList;

        public List<CustomFieldList> customFields;

        public List<BinList> BinLists;

    }

    public class Returnlist
    {
        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string Name3 { get; set; }

        public string Name4 { get; set; }
    }

    /// <summary>
    /// Scan Report 
    /// </summary>
    public class ScanReport
    {
        public string ID { get; set; }

        public string ClientId { get; set; }

        public string ChildId { get; set; }

        public string Email { get; set; }

        public DateTime DateTime { get; set; }

        public DateTime Date_Time { get; set; }

        public string ItemName { get; set; }

        public string QtyOnhandBefore { get; set; }

        public string QtyOnhandAfter { get; set; }

        public string Bin { get; set; }

        public string Site { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Nullable, so a report can carry no status at all, which is distinct from any numeric
        /// status.
        /// </summary>
        public int? UpdatedStatus { get; set; }
    }

    /// <summary>
    /// Scan report for windows[QB sync]
    /// </summary>
    public class ScanreportQBcustom
    {
        /// <summary>
        /// Every field defaults to an empty string, so an unpopulated field reads as empty rather
        /// than null.
        /// </summary>
        public string ListID = "";
        public string ItemName = "";
        public string Description = "";
        public string Width = "";
        public string Length = "";
        public string QtyOnSalesOrder = "";
        public string Cost = "";
        public string SalesPrice = "";
        public string Site = "";
        public string Bin = "";
        public string Qty = "";
    }
    /// <summary>
    /// This is used to store the properties of inventory transfer items while updating.
    /// </summary>
    public class TransferScanreportQBcustom
    {
        public string ListID = "";
        public string ItemName = "";
        public string Description = "";
        public string RugType = "";
        public string QtyOnSalesOrder = "";
        public string Cost = "";
        public string SalesPrice = "";
        public string Site = "";
        public string Qty = "";
        public string Width = "";
        public string Length = "";
    }
    public class UnScanreport
    {
        public string ItemName = "";
        public string Site = "";
        public string Bin = "";
        public string Qty = "";
        public string QtyOnSales = "";
    }
}
