/*
 * Checks a round trip through the settings file: SaveLabelFile and SyncSaveValues write values
 * into the config beside the program, and clsget and clsBuildAssemblyLine read them back. Keys the
 * file does not already hold are expected to be dropped, not added. The original text is written
 * back in finally so that later tests see the shipped defaults.
 */
using System.Collections.Generic;
using System.IO;
using Counting_Inventory_Moblie_Connector;
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.Model_class;
using Xunit;

namespace Counting_Inventory_Moblie_Connector.Tests
{
    /// <summary>
    /// The settings store every settings job rests on: clsGeneral writes the shipped
    /// Counting_Inventory_Moblie_Connector.exe.config beside the program, and the readers of the
    /// first commit read it back from disk.
    /// </summary>
    [Collection("config")]
    public class SettingsStoreTests
    {
        [Fact]
        public void SavedValuesAreReadBackAndUnknownKeysAreNotAdded()
        {
            string configPath = typeof(clsget).Assembly.Location + ".config";
            string original = File.ReadAllText(configPath);
            try
            {
                clsget reader = new clsget();
                // Both keys start at 0 in the shipped file, so these checks depend on earlier
                // tests having restored it.
                Assert.Equal("0", reader.GetConfigSettings("QBConnectiontype"));
                Assert.Equal("0", reader.GetConfigSettings("ConnectStatus"));

                clsGeneral.SaveLabelFile(@"C:\Company\Sample.qbw", "CompanyFilePath");
                Assert.Equal(@"C:\Company\Sample.qbw", reader.GetConfigSettings("CompanyFilePath"));

                clsGeneral.SaveLabelFile("value", "NoSuchKey");
                // A key the file lacks leaves no trace in its text.
                Assert.DoesNotContain("NoSuchKey", File.ReadAllText(configPath));

                clsGeneral.SyncSaveValues(new Dictionary<string, string>
                {
                    { "ItemSyncCount", "12" },
                    { "InvoiceCount", "3" },
                    { "AlsoNotAKey", "x" },
                });
                clsBuildAssemblyLine lineReader = new clsBuildAssemblyLine();
                Assert.Equal("12", lineReader.GetConfigSettings("ItemSyncCount"));
                // This reader was created before the sync write and still sees the new value.
                Assert.Equal("3", reader.GetConfigSettings("InvoiceCount"));
                Assert.DoesNotContain("AlsoNotAKey", File.ReadAllText(configPath));
            }
            finally
            {
                File.WriteAllText(configPath, original);
            }
        }
    }
}
