// Stand-in for the Sdd service: answers browse requests from a local data file instead of the central service. The file
// (appSettings "Sdd.DataFile", default Sdd.Data.xml beside the program) holds records <Record ID="guid"><Field>value</Field>...
// </Record>; every record the filter expression matches comes back as <{browsing} ID="guid"> with its fields.
// Filters: FilterExpression (its parts joined by AND), BooleanExpression AND/OR, ComparisonExpression Equals/Like (SQL
// % wildcard, case-insensitive), InExpression; Field "@ID" is the record's ID.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class FileRequestHandler : IRequestHandler
    {
        public IResponse Execute(IRequest request)
        {
            var browse = (BrowseRequest)request;
            var file = ConfigurationManager.AppSettings["Sdd.DataFile"] ?? "Sdd.Data.xml";
            if (!Path.IsPathRooted(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            }
            var filter = XElement.Parse(browse.FilterExpression);
            var matches = XDocument.Load(file).Root.Elements("Record")
                .Where(record => Matches(filter, record))
                .Select(record => new XElement(browse.Browsing, record.Attributes(), record.Elements()));
            return new XmlResponse(new XDocument(new XElement("Response", matches)));
        }

        private static bool Matches(XElement expression, XElement record)
        {
            switch (expression.Name.LocalName)
            {
                case "FilterExpression":
                    return expression.Elements().All(e => Matches(e, record));
                case "BooleanExpression":
                    return (string)expression.Attribute("operator") == "OR"
                        ? expression.Elements().Any(e => Matches(e, record))
                        : expression.Elements().All(e => Matches(e, record));
                case "ComparisonExpression":
                    var left = Value(expression.Element("LeftOperand").Elements().First(), record) ?? string.Empty;
                    var right = Value(expression.Element("RightOperand").Elements().First(), record) ?? string.Empty;
                    if ((string)expression.Attribute("operator") == "Like")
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
            return name == "@ID" ? (string)record.Attribute("ID") : (string)record.Element(name);
        }
    }
}
