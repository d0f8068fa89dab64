/*
 * A list of field entries, each pairing a caption with its multi-index field, for display in a
 * selection list.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public sealed class FieldListViewModel : List<FieldViewModel>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public FieldListViewModel()
        {
        }
    }

    public sealed class FieldViewModel
    {
        /// <summary>
        /// These constants must match the DisplayName and MultiIndexField properties below, so
        /// renaming either property means changing its constant as well.
        /// </summary>
        internal const string PropertyNameDisplayValue = @"DisplayName";
        internal const string PropertyNameValueMember = @"MultiIndexField";

        [DisplayName("Feldauswahl:")]
        public string DisplayName { get; set; }

        public MultiIndexField MultiIndexField { get; set; }
    }
}
