/*
 * Holds the caption, value, group and database field name shown for one index value field, with
 * German column headers from DisplayName attributes. It also keeps an internal link to its
 * MultiIndexValueField and a hidden flag.
 */
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public sealed class ResultValueFieldViewModel : MultiIndexViewModelBase
    {
        [DisplayName("Feldname")]
        public string DisplayName { get; set; }

        [DisplayName("Feldwert")]
        public string Value { get; set; }

        [DisplayName("Gruppe")]
        public string GroupName { get; set; }

        [DisplayName("DB-Feld")]
        public string PhysicalName { get; set; }

        internal MultiIndexValueField ValueField { get; set; }

        internal bool Hidden { get; set; }

        /// <summary>
        /// Must stay equal to the GroupName property's name, or grouping by this key finds no
        /// column.
        /// </summary>
        internal const string GroupByColumnKey = "GroupName";

        internal const string GroupByColumnName = "Gruppe";
    }
}
