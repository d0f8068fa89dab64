/*
 * Loads the classic DMS's plug-ins (business, data and the Saperion data layer) from the program folder of the
 * classic DMS component, so its data controllers (the subject catalogue) can be resolved.
 */
namespace PeldeRel.Pea.Client.DmsClassic.InternalInterface.Business
{
    public interface IPlugInManagerClassic
    {
        void LoadDmsPlugIns();
    }
}
