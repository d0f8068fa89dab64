/*
 * One Office document property (or document variable) that IOfficeDocumentAdapter.SetDocumentProperties writes: its
 * value, keyed by property name in the dictionary handed over.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public sealed class OiDocumentProperty
    {
        public OiDocumentProperty(object value)
        {
            this.Value = value;
        }

        public object Value { get; }
    }
}
