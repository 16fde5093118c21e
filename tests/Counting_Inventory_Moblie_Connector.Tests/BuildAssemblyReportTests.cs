/*
 * Checks that the build-assembly report, read from a temporary company file, keeps only builds
 * inside the requested range and gives one line per component, with details joined from the item
 * list. SaveLabelFile rewrites the config file beside the program, so the finally block writes
 * back the saved text and also restores the culture and environment variable. The collection
 * attribute keeps this test from running alongside the settings tests, which touch the same file.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Counting_Inventory_Moblie_Connector.Class;
using Counting_Inventory_Moblie_Connector.Model_class;
using Xunit;

namespace Counting_Inventory_Moblie_Connector.Tests
{
    /// <summary>
    /// The build-assembly report's data: GetBALine asks the company file (through the qbXML
    /// request processor) for the builds in a date range and each component item's details.
    /// </summary>
    [Collection("config")]
    public class BuildAssemblyReportTests
    {
        /// <summary>
        /// Only one of the two builds falls inside the requested range. Bolt is an inventory item
        /// with a part number, an income account and a custom field; Washer is a non-inventory item
        /// with none of these, so it covers the case where item details are missing.
        /// </summary>
        const string CompanyFile = @"<CompanyFile>
  <ItemInventoryRet><ListID>I1</ListID><EditSequence>1</EditSequence><Name>Bolt</Name><FullName>Bolt</FullName>
    <ManufacturerPartNumber>MP-7</ManufacturerPartNumber>
    <IncomeAccountRef><ListID>A1</ListID><FullName>Sales:Hardware</FullName></IncomeAccountRef>
    <QuantityOnHand>40</QuantityOnHand>
    <DataExtRet><OwnerID>0</OwnerID><DataExtName>Main Location</DataExtName><DataExtType>STR255TYPE</DataExtType><DataExtValue>Main:A1</DataExtValue></DataExtRet>
  </ItemInventoryRet>
  <ItemNonInventoryRet><ListID>I2</ListID><EditSequence>1</EditSequence><Name>Washer</Name><FullName>Washer</FullName></ItemNonInventoryRet>
  <BuildAssemblyRet><TxnID>B1</TxnID><TxnDate>2024-03-10</TxnDate><RefNumber>BA-1</RefNumber><Memo>Spring run</Memo>
    <ComponentItemLineRet><ItemRef><ListID>I1</ListID><FullName>Bolt</FullName></ItemRef><Desc>Hex bolt</Desc><QuantityOnHand>40</QuantityOnHand><QuantityNeeded>4</QuantityNeeded></ComponentItemLineRet>
    <ComponentItemLineRet><ItemRef><ListID>I2</ListID><FullName>Washer</FullName></ItemRef><Desc>Flat washer</Desc><QuantityOnHand>9</QuantityOnHand><QuantityNeeded>8</QuantityNeeded></ComponentItemLineRet>
  </BuildAssemblyRet>
  <BuildAssemblyRet><TxnID>B2</TxnID><TxnDate>2024-04-02</TxnDate><RefNumber>BA-2</RefNumber>
    <ComponentItemLineRet><ItemRef><ListID>I1</ListID><FullName>Bolt</FullName></ItemRef><QuantityOnHand>40</QuantityOnHand><QuantityNeeded>2</QuantityNeeded></ComponentItemLineRet>
  </BuildAssemblyRet>
</CompanyFile>";

        [Fact]
        public void BuildsInTheRangeGiveOneLinePerComponentWithItsDetails()
        {
            string companyFile = Path.GetTempFileName();
            // The config text is read first so that it can be written back exactly afterwards.
            string configPath = typeof(clsget).Assembly.Location + ".config";
            string config = File.ReadAllText(configPath);
            File.WriteAllText(companyFile, CompanyFile);
            Environment.SetEnvironmentVariable("QBXML_COMPANY_FILE", companyFile);
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // The report passes its dates as yyyy-MM-dd, which a UK machine reads as a US one does.
                CultureInfo.CurrentCulture = new CultureInfo("en-GB");
                // Only B1 is in range, so its two component lines come back in order and B2's
                // single Bolt line is left out.
                ArrayList lines = new clsBuildAssemblyLine().GetBALine("2024-03-01", "2024-03-31");

                Assert.Equal(new[] { "Bolt", "Washer" }, lines.Cast<clsBuildAssemblyLine>().Select(l => l.ItemName));
                clsBuildAssemblyLine bolt = (clsBuildAssemblyLine)lines[0];
                Assert.Equal("BA-1", bolt.RefNum);
                Assert.Equal(new DateTime(2024, 3, 10), bolt.TxnDate);
                Assert.Equal("Spring run", bolt.Memo);
                Assert.Equal("Hex bolt", bolt.ItemDesc);
                // ItemQty comes from the component's QuantityNeeded and Qtyonhand from its
                // QuantityOnHand, both as strings. Part number, account and bin come from the I1
                // item record.
                Assert.Equal("4", bolt.ItemQty);
                Assert.Equal("40", bolt.Qtyonhand);
                Assert.Equal("MP-7", bolt.ManufacturerPartNo);
                Assert.Equal("Sales:Hardware", bolt.IncomeAccount);
                Assert.Equal("Main:A1", bolt.ItemBin);
                clsBuildAssemblyLine washer = (clsBuildAssemblyLine)lines[1];
                Assert.Equal("8", washer.ItemQty);
                // Washer has neither a part number nor a custom field, and the expected results
                // differ: an empty string for the part number but null for the bin.
                Assert.Equal("", washer.ManufacturerPartNo);
                Assert.Null(washer.ItemBin);

                // An unparseable start date is expected to give an empty list, not an exception.
                Assert.Empty(new clsBuildAssemblyLine().GetBALine("not a date", "2024-03-31"));

                // With the connection type saved as 1, the same valid range is expected to give no
                // lines.
                clsGeneral.SaveLabelFile("1", "QBConnectiontype");
                Assert.Empty(new clsBuildAssemblyLine().GetBALine("2024-03-01", "2024-03-31"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.WriteAllText(configPath, config);
                Environment.SetEnvironmentVariable("QBXML_COMPANY_FILE", null);
                File.Delete(companyFile);
            }
        }
    }
}
