/*
 * One configured field handler of a multi-index configuration: the field's physical name and the type-catalog key of
 * its handler (as MultiIndexFieldHandler.TypeKeyRef).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IFieldHandler
    {
        string PhysicalName { get; }

        string TypeKeyRef { get; }
    }
}
