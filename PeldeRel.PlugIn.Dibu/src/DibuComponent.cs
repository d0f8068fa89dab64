/*
 * Base of the DIBU trace code classes: the modules of the DIBU parts, the fourth part of each OPCode.
 */
namespace PeldeRel.PlugIn.Dibu
{
    public abstract class DibuComponent
    {
        protected enum Module
        {
            NA = 0,
            PlugInLoader = 1,
            IndexDataConverter = 2,
            WorkItem = 3,
            ImportWorkItem = 4,
            BelegstapelBuchenWorkItem = 5,
            AnzeigeWorkItem = 6,
            BelegUebersicht = 7,
            BelegDetailansicht = 8,
        }
    }
}
