// Stand-in for the Sdd service: answers browse requests from a local data file instead of the central service and keeps
// write requests in it (each part of the data goes into the records the filter matches, its items joining a list of the
// same name, or, where none matches a <filter>ID</filter>, into a new record of that browsing and ID). The file
// (appSettings or environment variable "Sdd.DataFile", default Sdd.Data.xml beside the program) holds records <Record ID="guid"><Field>value</Field>...
// </Record>; every record the filter expression matches comes back as <{browsing} ID="guid"> with its fields. A record
// with a Browsing attribute answers only requests of that browsing (<Record Browsing="Mandant" ID="...">), one with
// Request="Browse" or "Read" only collection reads or only single-object reads, and one with Element="X" comes back as
// <X> (a single-object read of the institution contract answers the institution's full form); one with Element="X/Y"
// comes back as <Y> inside the answer's one <X>, which holds every such record of the answer (a collection's items in
// their list, as the tray reads its clients: <Record Browsing="ErweitertSteuerNrZuMandant" Element="Mandanten/ErweitertSteuerNrZuMandant">).
// Filters: FilterExpression (its parts joined by AND; ShowColumns, the columns to show, and Order select no rows), an empty
// filter (every record), <filter>ID</filter> (the record of that ID), BooleanExpression AND/OR, ComparisonExpression
// Equals/Like (SQL % wildcard, case-insensitive), Greater and Less (dates and numbers by value, else text), InExpression;
// Field "@ID" is the record's ID, "@X" its attribute X (or field X), "T.X" (a column of a table) its attribute or field X,
// in any case.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class FileRequestHandler : IRequestHandler
    {
        private static readonly string[] Markers = { "Browsing", "Request", "Element" };

        public Response Execute(Request request)
        {
            var browse = request;
            var file = ConfigurationManager.AppSettings["Sdd.DataFile"] ?? Environment.GetEnvironmentVariable("Sdd.DataFile") ?? "Sdd.Data.xml";
            if (!Path.IsPathRooted(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
            var filter = string.IsNullOrWhiteSpace(browse.FilterExpression) ? new XElement("FilterExpression") : XElement.Parse(browse.FilterExpression);
            if (request is WriteRequest write)
            {
                return Write(file, write, filter);
            }

            var answer = new XElement("Response");
            foreach (var record in XDocument.Load(file).Root.Elements("Record")
                .Where(record => record.Attribute("Browsing") == null || (string)record.Attribute("Browsing") == browse.Browsing)
                .Where(record => record.Attribute("Request") == null || (string)record.Attribute("Request") == (request is ReadRequest ? "Read" : "Browse"))
                .Where(record => Matches(filter, record)))
            {
                // Element="X/Y": the record comes back as <Y> in the answer's one <X>, the list holding all such records.
                var path = ((string)record.Attribute("Element") ?? browse.Browsing).Split('/');
                var parent = path.Length == 1 ? answer : answer.Element(path[0]);
                if (parent == null)
                {
                    parent = new XElement(path[0]);
                    answer.Add(parent);
                }

                parent.Add(new XElement(path[path.Length - 1], record.Attributes().Where(a => !Markers.Contains(a.Name.LocalName)), record.Elements()));
            }

            return new XmlResponse(new XDocument(answer));
        }

        // A failing read raises its exception whether or not the caller asks for it, as the one-argument form does.
        public Response Execute(Request request, bool throwOnError)
        {
            return this.Execute(request);
        }

        private static Response Write(string file, WriteRequest write, XElement filter)
        {
            var document = XDocument.Load(file);
            var records = document.Root.Elements("Record")
                .Where(record => (string)record.Attribute("Browsing") == write.Browsing && Matches(filter, record))
                .ToList();
            if (records.Count == 0 && filter.Name.LocalName == "filter")
            {
                var record = new XElement("Record", new XAttribute("Browsing", write.Browsing), new XAttribute("ID", filter.Value.Trim()));
                document.Root.Add(record);
                records.Add(record);
            }

            foreach (var record in records)
            {
                foreach (var part in XElement.Parse("<Data>" + write.Data + "</Data>").Elements())
                {
                    var list = record.Element(part.Name);
                    if (list != null && part.HasElements)
                    {
                        list.Add(part.Elements());
                    }
                    else
                    {
                        record.Add(part);
                    }
                }
            }

            document.Save(file);
            return new XmlResponse(new XDocument(new XElement("Response")));
        }

        private static bool Matches(XElement expression, XElement record)
        {
            switch (expression.Name.LocalName)
            {
                case "FilterExpression":
                    return expression.Elements().Where(e => e.Name.LocalName != "ShowColumns").All(e => Matches(e, record));
                case "filter":
                    return string.Equals((string)record.Attribute("ID"), expression.Value.Trim(), StringComparison.OrdinalIgnoreCase);
                case "Order":
                    // An ordering selects no rows: the records come back in the file's order.
                    return true;
                case "BooleanExpression":
                    return string.Equals((string)expression.Attribute("operator"), "OR", StringComparison.OrdinalIgnoreCase)
                        ? expression.Elements().Any(e => Matches(e, record))
                        : expression.Elements().All(e => Matches(e, record));
                case "ComparisonExpression":
                    var left = Value(expression.Element("LeftOperand").Elements().First(), record) ?? string.Empty;
                    var right = Value(expression.Element("RightOperand").Elements().First(), record) ?? string.Empty;
                    var comparison = ((string)expression.Attribute("operator") ?? string.Empty).ToUpperInvariant();
                    if (comparison == "GREATER" || comparison == "LESS")
                    {
                        int order;
                        if (DateTime.TryParse(left, CultureInfo.InvariantCulture, DateTimeStyles.None, out var leftDate) && DateTime.TryParse(right, CultureInfo.InvariantCulture, DateTimeStyles.None, out var rightDate))
                        {
                            order = leftDate.CompareTo(rightDate);
                        }
                        else if (decimal.TryParse(left, NumberStyles.Any, CultureInfo.InvariantCulture, out var leftNumber) && decimal.TryParse(right, NumberStyles.Any, CultureInfo.InvariantCulture, out var rightNumber))
                        {
                            order = leftNumber.CompareTo(rightNumber);
                        }
                        else
                        {
                            order = string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
                        }

                        return comparison == "GREATER" ? order > 0 : order < 0;
                    }

                    if (comparison == "LIKE")
                    {
                        var pattern = "^" + Regex.Escape(right).Replace("%", ".*") + "$";
                        return Regex.IsMatch(left, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    }
                    return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
                case "InExpression":
                    var value = Value(expression.Element("Value").Elements().First(), record);
                    return expression.Element("In").Elements().Any(e => string.Equals(Value(e, record), value, StringComparison.OrdinalIgnoreCase));
                default:
                    throw new NotSupportedException($"Filter element {expression.Name} is not supported.");
            }
        }

        private static string Value(XElement operand, XElement record)
        {
            if (operand.Name.LocalName == "Literal")
            {
                return (string)operand.Attribute("value");
            }
            var name = (string)operand.Attribute("name");
            if (name == "@ID")
            {
                return (string)record.Attribute("ID");
            }

            if (name.StartsWith("@", StringComparison.Ordinal))
            {
                return (string)record.Attribute(name.Substring(1)) ?? (string)record.Element(name.Substring(1));
            }

            if (name.Contains("."))
            {
                var column = name.Substring(name.LastIndexOf('.') + 1);
                return (string)record.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, column, StringComparison.OrdinalIgnoreCase))
                    ?? (string)record.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, column, StringComparison.OrdinalIgnoreCase));
            }

            return (string)record.Element(name);
        }
    }
}
