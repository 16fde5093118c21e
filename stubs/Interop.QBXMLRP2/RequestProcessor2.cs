// Stand-in for Interop.QBXMLRP2, the qbXML request processor of the accounting program's SDK,
// which is installed with that program and which no registry serves. Here a company file is an
// XML file whose root element holds qbXML *Ret records (ItemInventoryRet, InvoiceRet, ...). A
// session opens the file that BeginSession names or, for an empty name ("the file open now"), the
// one that the QBXML_COMPANY_FILE environment variable names. ProcessRequest answers each request
// of a qbXML message set from that file: *QueryRq returns the matching records, *AddRq and *ModRq
// store a record and return it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Interop.QBXMLRP2
{
    public enum QBFileMode { qbFileOpenDoNotCare }

    public class RequestProcessor2
    {
        public const string CompanyFileVariable = "QBXML_COMPANY_FILE";
        // Sessions of several processors may work on the same file at once.
        private static readonly object fileLock = new object();
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public void OpenConnection(string appID, string appName) { }

        public string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            string path = string.IsNullOrEmpty(qbFileName) ? Environment.GetEnvironmentVariable(CompanyFileVariable) : qbFileName;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new COMException("The accounting program is not running and no company file could be opened.");
            string ticket = Guid.NewGuid().ToString("B");
            sessions[ticket] = path;
            return ticket;
        }

        public string ProcessRequest(string ticket, string inputRequest)
        {
            string path;
            if (ticket == null || !sessions.TryGetValue(ticket, out path))
                throw new COMException("The session ticket is not valid.");
            XElement messages = XDocument.Parse(inputRequest).Root.Element("QBXMLMsgsRq");
            bool stopOnError = (string)messages.Attribute("onError") == "stopOnError";
            XElement answers = new XElement("QBXMLMsgsRs");
            lock (fileLock)
            {
                XDocument company = XDocument.Load(path);
                bool changed = false;
                foreach (XElement request in messages.Elements())
                {
                    XElement answer = Answer(company.Root, request, ref changed);
                    answers.Add(answer);
                    if (stopOnError && (string)answer.Attribute("statusSeverity") == "Error")
                        break;
                }
                if (changed)
                    company.Save(path);
            }
            return "<?xml version=\"1.0\" ?>" + new XElement("QBXML", answers).ToString(SaveOptions.DisableFormatting);
        }

        public void EndSession(string ticket)
        {
            sessions.Remove(ticket);
        }

        public void CloseConnection()
        {
            sessions.Clear();
        }

        // One request, e.g. ItemQueryRq, answered as ItemQueryRs.
        private static XElement Answer(XElement root, XElement request, ref bool changed)
        {
            string name = request.Name.LocalName;
            string kind = name.Substring(0, name.Length - 2);
            XElement answer = new XElement(kind + "Rs");
            if (request.Attribute("requestID") != null)
                answer.Add(new XAttribute("requestID", request.Attribute("requestID").Value));
            List<XElement> records;
            try
            {
                if (kind.EndsWith("Query"))
                    records = Query(root, kind.Substring(0, kind.Length - 5), request);
                else if (kind == "DataExtMod")
                    records = new List<XElement> { DataExtMod(root, request.Element("DataExtMod")) };
                else if (kind.EndsWith("Add"))
                    records = new List<XElement> { Add(root, kind, request.Element(kind)) };
                else if (kind.EndsWith("Mod"))
                    records = new List<XElement> { Mod(root, kind, request.Element(kind)) };
                else
                    return Status(answer, "3", "Error", "The request " + name + " is not supported.");
            }
            catch (KeyNotFoundException e)
            {
                return Status(answer, "3120", "Error", e.Message);
            }
            if (!kind.EndsWith("Query"))
            {
                changed = true;
                records = records.Select(r => Shape(r, true, true, Owners(request))).ToList();
            }
            if (records.Count == 0)
                return Status(answer, "1", "Info", "A query request did not find a matching object in the company file");
            Status(answer, "0", "Info", "Status OK");
            answer.Add(records);
            return answer;
        }

        private static XElement Status(XElement answer, string code, string severity, string message)
        {
            answer.Add(new XAttribute("statusCode", code), new XAttribute("statusSeverity", severity), new XAttribute("statusMessage", message));
            return answer;
        }

        // Whether a top-level record named name is of the kind a request names: ItemQueryRq covers
        // every item type.
        private static bool IsKind(string name, string kind)
        {
            if (kind == "Item")
                return name.StartsWith("Item") && name.EndsWith("Ret") && name != "ItemSitesRet" && name != "ItemReceiptRet";
            return name == kind + "Ret";
        }

        private static bool IsLine(string name)
        {
            return name.EndsWith("LineRet") || name.EndsWith("LineGroupRet");
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static HashSet<string> Owners(XElement request)
        {
            return new HashSet<string>(request.Elements("OwnerID").Select(o => o.Value));
        }

        private static List<XElement> Query(XElement root, string kind, XElement request)
        {
            var options = request.Elements().Where(e => e.Name.LocalName.StartsWith("Include")).ToList();
            bool lines = options.Any(e => e.Name.LocalName.EndsWith("LineItems") && e.Value == "true");
            bool linked = options.Any(e => e.Name.LocalName == "IncludeLinkedTxns" && e.Value == "true");
            var found = root.Elements().Where(r => IsKind(r.Name.LocalName, kind) && Matches(r, request.Elements()))
                .Select(r => Shape(r, lines, linked, Owners(request)));
            XElement max = request.Element("MaxReturned");
            if (max != null)
                found = found.Take(int.Parse(max.Value));
            return found.ToList();
        }

        // A copy of a record without the parts the request did not ask for.
        private static XElement Shape(XElement record, bool lines, bool linked, HashSet<string> owners)
        {
            XElement copy = new XElement(record);
            copy.Descendants().Where(d => (!lines && IsLine(d.Name.LocalName))
                || (!linked && d.Name.LocalName == "LinkedTxn")
                || (d.Name.LocalName == "DataExtRet" && !owners.Contains((string)d.Element("OwnerID") ?? "0"))).Remove();
            return copy;
        }

        // Filters, grouped by element name: several values of one name are alternatives, and every
        // name must match. A value element compares with the record's child of that name;
        // *DateRangeFilter bounds a date; an XxxFilter holding values matches any Xxx*Ref inside
        // the record; a filter holding filters (ItemSiteFilter) applies them.
        private static bool Matches(XElement record, IEnumerable<XElement> filters)
        {
            foreach (var group in filters.GroupBy(f => f.Name.LocalName))
            {
                string name = group.Key;
                if (name.StartsWith("Include") || name == "OwnerID" || name == "MaxReturned")
                    continue;
                bool match;
                if (name.EndsWith("DateRangeFilter"))
                    match = group.All(f => InRange(record, f));
                else if (!group.First().HasElements)
                    match = group.Any(f => record.Elements(name).Any(v => Same(v.Value, f.Value)));
                else if (group.First().Elements().Any(c => c.HasElements))
                    match = group.All(f => Matches(record, f.Elements()));
                else
                {
                    string prefix = name.Substring(0, name.Length - "Filter".Length);
                    var refs = record.Descendants().Where(d => d.Name.LocalName.StartsWith(prefix) && d.Name.LocalName.EndsWith("Ref")).ToList();
                    match = group.All(f => refs.Any(r => Matches(r, f.Elements())));
                }
                if (!match)
                    return false;
            }
            return true;
        }

        // FromTxnDate/ToTxnDate bound TxnDate, FromModifiedDate/ToModifiedDate bound TimeModified;
        // both ends are inclusive, and a bound without a time compares whole days.
        private static bool InRange(XElement record, XElement filter)
        {
            foreach (XElement bound in filter.Elements())
            {
                string name = bound.Name.LocalName;
                bool from = name.StartsWith("From");
                if (!from && !name.StartsWith("To"))
                    continue;
                string field = name.Substring(from ? 4 : 2);
                XElement value = record.Element(field == "ModifiedDate" ? "TimeModified" : field);
                if (value == null)
                    return false;
                DateTime have = DateTime.Parse(value.Value, CultureInfo.InvariantCulture);
                DateTime want = DateTime.Parse(bound.Value, CultureInfo.InvariantCulture);
                if (bound.Value.Length <= 10)
                    have = have.Date;
                if (from ? have < want : have > want)
                    return false;
            }
            return true;
        }

        private static string NewID()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant() + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        }

        // XxxAdd becomes a new XxxRet: a list record (one with a Name) gets a ListID and FullName,
        // a transaction a TxnID and, unless given, today's TxnDate.
        private static XElement Add(XElement root, string kind, XElement add)
        {
            XElement record = ToRet(root, add, kind.Substring(0, kind.Length - 3) + "Ret");
            XElement name = record.Element("Name");
            string now = Now();
            record.AddFirst(new XElement(name != null ? "ListID" : "TxnID", NewID()), new XElement("TimeCreated", now),
                new XElement("TimeModified", now), new XElement("EditSequence", DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
            if (name != null)
            {
                string parent = (string)record.Elements("ParentRef").Elements("FullName").FirstOrDefault();
                name.AddAfterSelf(new XElement("FullName", parent != null ? parent + ":" + name.Value : name.Value));
            }
            else if (record.Element("TxnDate") == null)
                record.Element("EditSequence").AddAfterSelf(new XElement("TxnDate", DateTime.Today.ToString("yyyy-MM-dd")));
            root.Add(record);
            return record;
        }

        // An Add or a line Add/Mod turned into a Ret; a line gets a new TxnLineID.
        private static XElement ToRet(XElement root, XElement source, string name)
        {
            XElement ret = new XElement(name);
            if (IsLine(name))
                ret.Add(new XElement("TxnLineID", NewID()));
            foreach (XElement child in source.Elements().Where(c => !IsLine(name) || c.Name.LocalName != "TxnLineID"))
                ret.Add(Part(root, child));
            return ret;
        }

        private static XElement Part(XElement root, XElement child)
        {
            string name = child.Name.LocalName;
            if (name.EndsWith("LineAdd") || name.EndsWith("LineGroupAdd"))
                return ToRet(root, child, name.Substring(0, name.Length - 3) + "Ret");
            if (name.EndsWith("Ref"))
                return Reference(root, child);
            return new XElement(child);
        }

        // A reference that names its record by ListID or FullName gets both, as the program
        // answers them, when a list record of a fitting kind (ItemRef: Item*Ret, IncomeAccountRef:
        // AccountRet, ...) has that value.
        private static XElement Reference(XElement root, XElement reference)
        {
            XElement key = reference.Element("ListID") ?? reference.Element("FullName");
            if (key == null || reference.Elements().Count() != 1)
                return new XElement(reference);
            string kind = reference.Name.LocalName.Substring(0, reference.Name.LocalName.Length - 3);
            XElement target = root.Elements().FirstOrDefault(r =>
            {
                string type = r.Name.LocalName.Substring(0, Math.Max(0, r.Name.LocalName.Length - 3));
                return r.Element("ListID") != null && (kind.Contains(type) || type.StartsWith(kind))
                    && r.Elements(key.Name).Any(v => Same(v.Value, key.Value));
            });
            if (target == null)
                return new XElement(reference);
            return new XElement(reference.Name, new XElement("ListID", target.Element("ListID").Value),
                new XElement("FullName", ((string)target.Element("FullName")) ?? (string)target.Element("Name")));
        }

        // XxxMod changes the XxxRet with its TxnID or ListID.
        private static XElement Mod(XElement root, string kind, XElement mod)
        {
            XElement id = mod.Element("TxnID") ?? mod.Element("ListID");
            string type = kind.Substring(0, kind.Length - 3) + "Ret";
            XElement record = id == null ? null : root.Elements(type).FirstOrDefault(r => (string)r.Element(id.Name) == id.Value);
            if (record == null)
                throw new KeyNotFoundException("Object \"" + (id == null ? "" : id.Value) + "\" specified in the request cannot be found.");
            Change(root, record, mod);
            long sequence;
            long.TryParse((string)record.Element("EditSequence"), out sequence);
            record.SetElementValue("EditSequence", Math.Max(sequence + 1, DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
            if (record.Element("TimeModified") != null)
                record.SetElementValue("TimeModified", Now());
            return record;
        }

        // Each element the Mod names replaces the record's element of that name. A line Mod changes
        // the line with its TxnLineID or, for TxnLineID -1, adds a line; lines of a kind that the Mod
        // changes but does not name are deleted.
        private static void Change(XElement root, XElement record, XElement mod)
        {
            var kept = new Dictionary<string, List<XElement>>();
            foreach (XElement child in mod.Elements())
            {
                string name = child.Name.LocalName;
                if (name == "TxnID" || name == "ListID" || name == "EditSequence" || name == "TxnLineID")
                    continue;
                if (name.EndsWith("LineMod") || name.EndsWith("LineGroupMod"))
                {
                    string type = name.Substring(0, name.Length - 3) + "Ret";
                    string lineID = (string)child.Element("TxnLineID");
                    XElement line;
                    if (lineID == "-1")
                    {
                        line = ToRet(root, child, type);
                        XElement last = record.Elements(type).LastOrDefault();
                        if (last != null)
                            last.AddAfterSelf(line);
                        else
                            Insert(record, line);
                    }
                    else
                    {
                        line = record.Elements(type).FirstOrDefault(l => (string)l.Element("TxnLineID") == lineID);
                        if (line == null)
                            throw new KeyNotFoundException("Object \"" + lineID + "\" specified in the request cannot be found.");
                        Change(root, line, child);
                    }
                    if (!kept.ContainsKey(type))
                        kept[type] = new List<XElement>();
                    kept[type].Add(line);
                }
                else
                {
                    XElement part = Part(root, child);
                    XElement old = record.Element(name);
                    if (old != null)
                        old.ReplaceWith(part);
                    else
                        Insert(record, part);
                }
            }
            foreach (var lines in kept)
                record.Elements(lines.Key).Where(l => !lines.Value.Contains(l)).ToList().Remove();
        }

        // A new element goes before the record's lines and custom fields.
        private static void Insert(XElement record, XElement part)
        {
            XElement next = record.Elements().FirstOrDefault(e => IsLine(e.Name.LocalName) || e.Name.LocalName == "DataExtRet");
            if (next != null)
                next.AddBeforeSelf(part);
            else
                record.Add(part);
        }

        // DataExtMod sets a custom field (DataExtRet) of a list record (ListDataExtType, ListObjRef)
        // or of a transaction or one of its lines (TxnDataExtType, TxnID, TxnLineID).
        private static XElement DataExtMod(XElement root, XElement mod)
        {
            string owner = (string)mod.Element("OwnerID") ?? "0";
            string name = (string)mod.Element("DataExtName");
            XElement owning;
            if (mod.Element("ListObjRef") != null)
                owning = root.Elements().FirstOrDefault(r => IsKind(r.Name.LocalName, (string)mod.Element("ListDataExtType"))
                    && Matches(r, mod.Element("ListObjRef").Elements()));
            else
            {
                owning = root.Elements((string)mod.Element("TxnDataExtType") + "Ret").FirstOrDefault(r => (string)r.Element("TxnID") == (string)mod.Element("TxnID"));
                string lineID = (string)mod.Element("TxnLineID");
                if (owning != null && lineID != null)
                    owning = owning.Elements().FirstOrDefault(l => (string)l.Element("TxnLineID") == lineID);
            }
            if (owning == null)
                throw new KeyNotFoundException("Object specified in the request cannot be found.");
            XElement field = owning.Elements("DataExtRet").FirstOrDefault(d => ((string)d.Element("OwnerID") ?? "0") == owner && Same((string)d.Element("DataExtName"), name));
            if (field == null)
            {
                XElement definition = root.Elements("DataExtDefRet").FirstOrDefault(d => Same((string)d.Element("DataExtName"), name));
                field = new XElement("DataExtRet", new XElement("OwnerID", owner), new XElement("DataExtName", name),
                    new XElement("DataExtType", (string)definition?.Element("DataExtType") ?? "STR255TYPE"), new XElement("DataExtValue"));
                owning.Add(field);
            }
            field.SetElementValue("DataExtValue", (string)mod.Element("DataExtValue"));
            return field;
        }
    }
}
