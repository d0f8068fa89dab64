/*
 * Capability to remove one custom document property by its key.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeDocumentCustomPropertiesProvider
    {
        void RemoveProperty(string propertyKey);
    }
}
