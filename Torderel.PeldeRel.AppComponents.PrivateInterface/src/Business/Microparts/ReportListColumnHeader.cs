/*
 * One column of a report list: its title and the type of its values.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    using System;

    public class ReportListColumnHeader
    {
        public string Title { get; set; }

        public Type DataType { get; set; } = typeof(string);
    }
}
