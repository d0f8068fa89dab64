/*
 * Holds one type key reference; MultiIndexField.FieldHandler refers to an instance of it.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public sealed class MultiIndexFieldHandler
    {
        public string TypeKeyRef { get; set; }
    }
    //###################################################################################################################################################
}
