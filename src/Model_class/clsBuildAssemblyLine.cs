/*
 * Reads build-assembly transactions from QuickBooks through the QBXMLRP2 request processor and
 * flattens each component line into an object of this same class, collected in an ArrayList.
 * GetBALine first checks the QBConnectiontype setting through GetConfigSettings and sends one
 * BuildAssemblyQueryRq for a date range. For each component line it then sends a separate
 * ItemQueryRq to pick up the item's manufacturer part number, its income account and a bin taken
 * from a data extension. The RefNumber, TxnDate and Memo seen earlier in each transaction are
 * copied onto each component line that follows them. GetExistingPort separately records the IDs of
 * running QBW32 processes in the shared ModGlobal.ExistingPorts list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Counting_Inventory_Moblie_Connector.Model_class
{
    /// <summary>
    /// Doubles as the result record for GetBALine. The properties below are what each returned line
    /// carries, while the instance that runs GetBALine only uses its methods.
    /// </summary>
    class clsBuildAssemblyLine
    {
        Interop.QBFC13.QBSessionManager sessionManager;
        string _strItem;
        string _strItemDesc;
        string _strQuantity;

        /// <summary>
        /// GetBALine never sets ItemType or Amount, so returned lines carry null in both.
        /// </summary>
        public string ItemType { get; set; }

        public string ItemName { get; set; }

        public DateTime TxnDate { get; set; }

        public string RefNum { get; set; }

        public string ItemQty { get; set; }

        public string Qtyonhand { get; set; }

        public string ItemBin { get; set; }

        public string Amount { get; set; }

        public string IncomeAccount { get; set; }

        public string Memo { get; set; }

        public string ManufacturerPartNo { get; set; }
        /// <summary>
        /// GetBALine puts the same ItemRef text into both Item and ItemName, and Item is the value
        /// sent as FullName in the follow-up item query.
        /// </summary>
        public string Item
        {
            get { return _strItem; }
            set { _strItem = value; }
        }

        public string ItemDesc
        {
            get { return _strItemDesc; }
            set { _strItemDesc = value; }
        }

        /// <summary>
        /// QuantityOnHand has its own backing field and is separate from Qtyonhand, which is the
        /// one GetBALine fills.
        /// </summary>
        public string QuantityOnHand
        {
            get { return _strQuantity; }
            set { _strQuantity = value; }
        }

        //get Build Assembly module component line details
        public ArrayList GetBALine(string dateFrom, string dateTo)
        {
            // Returns an empty list, never null, when the connection-type setting is not "0" or
            // when QuickBooks cannot be reached. If parsing throws part way through, the lines
            // already added are returned.
            XmlDocument xDoc;
            XmlElement txnXmlElement;
            XmlElement xmlElementQBXMLMsgsRq;
            XmlElement buildAssemblyQueryRqXmlElement;

            XmlElement txnFilterXmlElement;
            XmlElement fromTxnDateXmlElement;
            XmlElement toTxnDateXmlElement;
            ArrayList lines = new ArrayList();


            string strInputXMLDoc;
            // The query runs only when QBConnectiontype reads exactly "0". A missing key or an
            // unreadable config yields an empty string and falls to the else branch.
            if (GetConfigSettings("QBConnectiontype") == "0")

            {
                try
                {

                    xDoc = new XmlDocument();
                    // The document is a declaration, then the qbxml version instruction, then
                    // QBXML wrapping QBXMLMsgsRq. The item query below repeats the same shape.
                    xDoc.AppendChild(xDoc.CreateXmlDeclaration("1.0", null, null));
                    xDoc.AppendChild(xDoc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                    txnXmlElement = xDoc.CreateElement("QBXML");
                    xDoc.AppendChild(txnXmlElement);

                    xmlElementQBXMLMsgsRq = xDoc.CreateElement("QBXMLMsgsRq");
                    txnXmlElement.AppendChild(xmlElementQBXMLMsgsRq);
                    // stopOnError makes QuickBooks stop processing the message set at the first
                    // failing request.
                    xmlElementQBXMLMsgsRq.SetAttribute("onError", "stopOnError");

                    buildAssemblyQueryRqXmlElement = xDoc.CreateElement("BuildAssemblyQueryRq");
                    xmlElementQBXMLMsgsRq.AppendChild(buildAssemblyQueryRqXmlElement);
                    buildAssemblyQueryRqXmlElement.SetAttribute("requestID", "0");

                    txnFilterXmlElement = xDoc.CreateElement("TxnDateRangeFilter");
                    buildAssemblyQueryRqXmlElement.AppendChild(txnFilterXmlElement);

                    fromTxnDateXmlElement = xDoc.CreateElement("FromTxnDate");
                    // DateTime.Parse uses the current culture, so dateFrom and dateTo must be in a
                    // form it accepts. A bad string throws into the outer catch, and an empty list
                    // comes back. The output is rewritten as four-digit year, month and day.
                    fromTxnDateXmlElement.InnerText = DateTime.Parse(dateFrom).ToString("yyyy-MM-dd");
                    txnFilterXmlElement.AppendChild(fromTxnDateXmlElement);

                    toTxnDateXmlElement = xDoc.CreateElement("ToTxnDate");
                    toTxnDateXmlElement.InnerText = DateTime.Parse(dateTo).ToString("yyyy-MM-dd");
                    txnFilterXmlElement.AppendChild(toTxnDateXmlElement);

                    // Component lines are returned only when asked for.
                    XmlElement includeComponentLineItemsXmlElement = xDoc.CreateElement("IncludeComponentLineItems");
                    includeComponentLineItemsXmlElement.InnerText = "true";
                    buildAssemblyQueryRqXmlElement.AppendChild(includeComponentLineItemsXmlElement);

                    strInputXMLDoc = xDoc.OuterXml;

                    // Declared outside the try so the finally can close whatever was opened. Each
                    // item query below reuses the same variable.
                    Interop.QBXMLRP2.RequestProcessor2 requestProcessor = null;
                    string ticket = null;
                    string response = null;

                    try
                    {
                        requestProcessor = new Interop.QBXMLRP2.RequestProcessor2();
                        // Opens a connection under the application name, then a session on
                        // whichever company file is currently open.
                        requestProcessor.OpenConnection("", "Count Inventory");
                        ticket = requestProcessor.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                        response = requestProcessor.ProcessRequest(ticket, strInputXMLDoc);
                    }
                    catch (Exception ex)
                    {

                    }
                    finally
                    {
                        // EndSession runs only if BeginSession returned a ticket, and
                        // CloseConnection only if the processor was created, so each failure point
                        // releases just what was acquired.
                        if (ticket != null)
                            requestProcessor.EndSession(ticket);
                        if (requestProcessor != null)
                            requestProcessor.CloseConnection();
                    }
                    XmlDocument xml = new XmlDocument();
                    // If the request failed, response is still null and LoadXml throws, which the
                    // outer catch turns into an empty result.
                    xml.LoadXml(response);
                    XmlNodeList mainNodes = xml.GetElementsByTagName("BuildAssemblyRet");

                    foreach (XmlElement mainXmlElement in mainNodes)
                    {

                        // Each BuildAssemblyRet is one transaction. These locals hold its
                        // RefNumber, Date and Memo and are reset for the next transaction.
                        string firstRef = string.Empty;
                        string date = string.Empty;
                        string memo = string.Empty;

                        foreach (XmlElement rootXMLElement in mainXmlElement)
                        {

                            // A fresh line, with an empty part number and income account, is made
                            // for each child element. Only ComponentItemLineRet children are
                            // added, so each component line becomes its own object and header
                            // children discard theirs.
                            clsBuildAssemblyLine line = new clsBuildAssemblyLine();
                            string mpn = string.Empty;
                            string incomeAccount = string.Empty;
                            switch (rootXMLElement.Name)
                            {
                                case "RefNumber":
                                    firstRef = rootXMLElement.InnerText;
                                    break;

                                case "Memo":
                                    memo = rootXMLElement.InnerText;
                                    break;

                                case "TxnDate":
                                    date = rootXMLElement.InnerText;
                                    break;


                                // Header values come from what was read before this element, so a
                                // component line relies on RefNumber, TxnDate and Memo preceding
                                // it in the response.
                                case "ComponentItemLineRet":

                                    foreach (XmlElement childXmlElement in rootXMLElement.ChildNodes)
                                    {

                                        switch (childXmlElement.Name)
                                        {
                                            case "ItemRef":
                                                // Takes the text of the second child of ItemRef. The
                                                // follow-up query sends it as the item's full name.
                                                line.ItemName = childXmlElement.ChildNodes[1].InnerText;
                                                line.Item = childXmlElement.ChildNodes[1].InnerText;
                                                // An empty name skips the item lookup, which leaves
                                                // the part number, income account and bin empty.
                                                if (line.Item != "")
                                                {
                                                    #region Item Query
                                                    XmlDocument xDoc1 = new XmlDocument();
                                                    xDoc1.AppendChild(xDoc1.CreateXmlDeclaration("1.0", null, null));
                                                    xDoc1.AppendChild(xDoc1.CreateProcessingInstruction("qbxml", "version=\"13.0\""));
                                                    XmlElement qbXMLElement = xDoc1.CreateElement("QBXML");
                                                    xDoc1.AppendChild(qbXMLElement);
                                                    XmlElement msgsRqXmlElement = xDoc1.CreateElement("QBXMLMsgsRq");
                                                    qbXMLElement.AppendChild(msgsRqXmlElement);
                                                    msgsRqXmlElement.SetAttribute("onError", "stopOnError");

                                                    XmlElement itemQueryRqXmlElement = xDoc1.CreateElement("ItemQueryRq");
                                                    msgsRqXmlElement.AppendChild(itemQueryRqXmlElement);
                                                    itemQueryRqXmlElement.SetAttribute("requestID", "1");
                                                    XmlElement itemFullnameElement = xDoc1.CreateElement("FullName");
                                                    itemFullnameElement.InnerText = line.Item;
                                                    itemQueryRqXmlElement.AppendChild(itemFullnameElement);

                                                    // Requests data extensions with owner ID 0, so that
                                                    // DataExtRet children can appear in the item
                                                    // response for the bin lookup below.
                                                    XmlElement ownerIDElement = xDoc1.CreateElement("OwnerID");
                                                    ownerIDElement.InnerText = "0";
                                                    itemQueryRqXmlElement.AppendChild(ownerIDElement);

                                                    string strInputXMLDoc1 = xDoc1.OuterXml;
                                                    string itemResponse = null;
                                                    string ticket1 = null;
                                                    try
                                                    {
                                                        // Each component line opens its own connection and
                                                        // session. A transaction with three component lines
                                                        // therefore makes four round trips, counting the
                                                        // first query.
                                                        requestProcessor = new Interop.QBXMLRP2.RequestProcessor2();
                                                        requestProcessor.OpenConnection("", "Count Inventory");
                                                        ticket1 = requestProcessor.BeginSession("", Interop.QBXMLRP2.QBFileMode.qbFileOpenDoNotCare);
                                                        itemResponse = requestProcessor.ProcessRequest(ticket1, strInputXMLDoc1);
                                                    }
                                                    catch (System.Runtime.InteropServices.COMException ex)
                                                    {

                                                    }
                                                    finally
                                                    {
                                                        if (ticket1 != null)
                                                            requestProcessor.EndSession(ticket1);
                                                        if (requestProcessor != null)
                                                            requestProcessor.CloseConnection();
                                                    }
                                                    #region Inventory Item
                                                    try
                                                    {
                                                        // A null itemResponse makes LoadXml throw. The bare
                                                        // catch below absorbs it, and the line is still
                                                        // added, just without item details.
                                                        XmlDocument itemxml = new XmlDocument();
                                                        itemxml.LoadXml(itemResponse);
                                                        // The same three fields are read from whichever item
                                                        // type comes back: inventory, non-inventory, other
                                                        // charge, inventory assembly or service. If more
                                                        // than one type matched, the later loops overwrite
                                                        // the values from the earlier ones.
                                                        foreach (XmlElement itemMainNodes in itemxml.GetElementsByTagName("ItemInventoryRet"))
                                                        {
                                                            foreach (XmlNode item in itemMainNodes.ChildNodes)
                                                            {
                                                                switch (item.Name)
                                                                {
                                                                    case "ManufacturerPartNumber":
                                                                        mpn = item.InnerText;
                                                                        break;

                                                                    case "IncomeAccountRef":
                                                                        // Uses the second child of IncomeAccountRef as the
                                                                        // account value.
                                                                        incomeAccount = item.ChildNodes[1].InnerText;
                                                                        break;
                                                                    case "DataExtRet":
                                                                        // Trims the extension's second child, removes its
                                                                        // spaces and lowercases it, so "Main Location" and
                                                                        // "MAINLOCATION" both match "mainlocation". The
                                                                        // fourth child then becomes the bin, and other
                                                                        // extensions are ignored.
                                                                        if (item.ChildNodes[1].InnerText.Trim().Replace(" ", "").ToLower() == "mainlocation")
                                                                        {
                                                                            line.ItemBin = item.ChildNodes[3].InnerText;
                                                                        }

                                                                        break;
                                                                }

                                                            }

                                                        }

                                                        foreach (XmlElement itemMainNodes in itemxml.GetElementsByTagName("ItemNonInventoryRet"))
                                                        {
                                                            foreach (XmlNode item in itemMainNodes.ChildNodes)
                                                            {
                                                                switch (item.Name)
                                                                {
                                                                    case "ManufacturerPartNumber":
                                                                        mpn = item.InnerText;
                                                                        break;

                                                                    case "IncomeAccountRef":
                                                                        incomeAccount = item.ChildNodes[1].InnerText;
                                                                        break;
                                                                    case "DataExtRet":
                                                                        if (item.ChildNodes[1].InnerText.Trim().Replace(" ", "").ToLower() == "mainlocation")
                                                                        {
                                                                            line.ItemBin = item.ChildNodes[3].InnerText;
                                                                        }

                                                                        break;
                                                                }

                                                            }

                                                        }

                                                        foreach (XmlElement itemMainNodes in itemxml.GetElementsByTagName("ItemOtherChargeRet"))
                                                        {
                                                            foreach (XmlNode item in itemMainNodes.ChildNodes)
                                                            {
                                                                switch (item.Name)
                                                                {
                                                                    case "ManufacturerPartNumber":
                                                                        mpn = item.InnerText;
                                                                        break;

                                                                    case "IncomeAccountRef":
                                                                        incomeAccount = item.ChildNodes[1].InnerText;
                                                                        break;
                                                                    case "DataExtRet":
                                                                        if (item.ChildNodes[1].InnerText.Trim().Replace(" ", "").ToLower() == "mainlocation")
                                                                        {
                                                                            line.ItemBin = item.ChildNodes[3].InnerText;
                                                                        }

                                                                        break;
                                                                }

                                                            }

                                                        }

                                                        foreach (XmlElement itemMainNodes in itemxml.GetElementsByTagName("ItemInventoryAssemblyRet"))
                                                        {
                                                            foreach (XmlNode item in itemMainNodes.ChildNodes)
                                                            {
                                                                switch (item.Name)
                                                                {
                                                                    case "ManufacturerPartNumber":
                                                                        mpn = item.InnerText;
                                                                        break;

                                                                    case "IncomeAccountRef":
                                                                        incomeAccount = item.ChildNodes[1].InnerText;
                                                                        break;
                                                                    case "DataExtRet":
                                                                        if (item.ChildNodes[1].InnerText.Trim().Replace(" ", "").ToLower() == "mainlocation")
                                                                        {
                                                                            line.ItemBin = item.ChildNodes[3].InnerText;
                                                                        }

                                                                        break;
                                                                }

                                                            }

                                                        }


                                                        foreach (XmlElement itemMainNodes in itemxml.GetElementsByTagName("ItemServiceRet"))
                                                        {
                                                            foreach (XmlNode item in itemMainNodes.ChildNodes)
                                                            {
                                                                switch (item.Name)
                                                                {
                                                                    case "ManufacturerPartNumber":
                                                                        mpn = item.InnerText;
                                                                        break;

                                                                    case "IncomeAccountRef":
                                                                        incomeAccount = item.ChildNodes[1].InnerText;
                                                                        break;
                                                                    case "DataExtRet":
                                                                        if (item.ChildNodes[1].InnerText.Trim().Replace(" ", "").ToLower() == "mainlocation")
                                                                        {
                                                                            line.ItemBin = item.ChildNodes[3].InnerText;
                                                                        }

                                                                        break;
                                                                }

                                                            }

                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    #endregion
                                                    #endregion
                                                }
                                                break;
                                            case "QuantityOnHand":
                                                // QuantityOnHand and QuantityNeeded are stored as
                                                // raw text, not parsed numbers.
                                                line.Qtyonhand = childXmlElement.InnerText;
                                                break;
                                            case "QuantityNeeded":
                                                line.ItemQty = childXmlElement.InnerText;
                                                break;
                                            case "Desc":
                                                line.ItemDesc = childXmlElement.InnerText ?? "0";
                                                break;
                                        }

                                    }


                                    line.RefNum = firstRef;
                                    // If no TxnDate preceded this line, date is the empty string.
                                    // Convert.ToDateTime then throws, and the outer catch returns
                                    // the lines gathered so far.
                                    line.TxnDate = Convert.ToDateTime(date);
                                    line.Memo = memo;
                                    line.ManufacturerPartNo = mpn;
                                    line.IncomeAccount = incomeAccount;
                                    // The line is added whether or not the item lookup succeeded.
                                    lines.Add(line);
                                    break;


                            }
                        }

                    }

                    // Lines are returned in response order: transactions in the order QuickBooks
                    // sent them, then component lines within each transaction.
                    return lines;
                }
                catch (System.Exception)
                {
                    return lines;
                }
            }
            else
                return lines;
        }

        /// <summary>
        /// Get Existing QB Port
        /// </summary>
        public static void GetExistingPort()
        {
            // Scans all running processes and appends the ID of each one named QBW32, as a string,
            // to the shared ModGlobal.ExistingPorts list. IDs already present are skipped, so
            // repeated calls do not duplicate entries. This method never removes entries.
            Process[] process;
            string _pID = string.Empty;
            try
            {
                process = Process.GetProcesses();
                foreach (Process item in process)
                {
                    // The comparison is case-sensitive, and ProcessName does not include the .exe
                    // extension.
                    if (item.ProcessName.Equals("QBW32"))
                    {
                        _pID = item.Id.ToString();
                        if (!ModGlobal.ExistingPorts.Contains(_pID))
                        {
                            ModGlobal.ExistingPorts.Add(_pID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads appSettings from the assembly's location plus .config, so App.exe gives
        /// App.exe.config, and returns the value of the first add whose key equals strLabel,
        /// compared case-sensitively. An absent key gives an empty string. A missing file, a
        /// missing appSettings section, or an add lacking a key or value attribute throws and also
        /// returns empty.
        /// </summary>
        public string GetConfigSettings(string strLabel)
        {
            try
            {
                XmlDocument d = new XmlDocument();
                FileInfo fil = new FileInfo(Assembly.GetExecutingAssembly().Location + ".config");
                d.Load(fil.FullName);
                XmlNode node = null;

                XmlNode nodeProcess = d.SelectSingleNode("configuration/appSettings");
                string strKeyValue = string.Empty;
                // Only add children are compared, so comments and other node types inside
                // appSettings are passed over.
                foreach (XmlNode n in nodeProcess)
                {
                    node = n;
                    if (node.Name == "add")
                    {
                        if (node.Attributes.GetNamedItem("key").Value == strLabel)
                        {
                            strKeyValue = node.Attributes.GetNamedItem("value").Value;
                            break;
                        }
                    }
                }
                return strKeyValue;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// A plain record with a subset of the line properties above; it has no Memo,
        /// ManufacturerPartNo or IncomeAccount.
        /// </summary>
        public class buildAssembly
        {

            public string ItemType { get; set; }

            public string ItemName { get; set; }

            public DateTime TxnDate { get; set; }

            public string RefNum { get; set; }

            public string ItemQty { get; set; }

            public string Qtyonhand { get; set; }

            public string ItemBin { get; set; }

            public string Amount { get; set; }

            public string ItemDesc { get; set; }
        }
    }
}
