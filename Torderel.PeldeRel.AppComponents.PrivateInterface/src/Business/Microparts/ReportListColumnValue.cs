/*
 * One value of a report-list row: the column position it goes into, the value and its type.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    using System;

    public class ReportListColumnValue
    {
        public int Position { get; set; }

        public object Value { get; set; }

        public Type ValueType => this.Value?.GetType() ?? typeof(string);
    }
}
