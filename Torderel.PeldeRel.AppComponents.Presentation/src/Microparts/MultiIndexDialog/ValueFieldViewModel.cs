/*
 * Holds one editable field value captioned "Feldwert:"; ValuePropertyName must match the
 * property's name.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public sealed class ValueFieldViewModel : MultiIndexViewModelBase
    {
        [DisplayName("Feldwert:")]
        public string Value { get; set; }

        internal const string ValuePropertyName = "Value";
    }
}
