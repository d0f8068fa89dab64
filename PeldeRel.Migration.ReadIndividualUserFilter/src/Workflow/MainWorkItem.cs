/*
 * Main work item of the individual user filter export (written here, its own is missing): writes
 * the condition rows under the German column headings as a semicolon-separated CSV file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PeldeRel.Migration.ReadIndividualUserFilter.Interface;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ReadIndividualUserFilter.Workflow
{
    public class MainWorkItem : WorkItem, IMainWorkItemHandler
    {
        public string CsvPath { get; set; }

        void IMainWorkItemHandler.SaveAsCsv(IList<QueryConditionEntry> queryConditionEntries)
        {
            var lines = new List<string> { string.Join(";", Interface.Globals.ColumnHeadlines.OrderBy(c => c.Key).Select(c => Quote(c.Value))) };
            lines.AddRange(queryConditionEntries.Select(e => string.Join(";", new[]
            {
                e.Id.ToString(), e.Name, e.Description, e.FullName, e.DisplayName, e.Field, e.Condition, e.Value, e.Operator
            }.Select(Quote))));
            File.WriteAllLines(this.CsvPath, lines, Encoding.UTF8);
        }

        private static string Quote(string value)
        {
            value = value ?? string.Empty;
            return value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
