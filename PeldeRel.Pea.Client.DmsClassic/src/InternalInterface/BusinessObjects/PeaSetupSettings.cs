/*
 * The setup page's settings of PEA on the classic DMS: whether PEA is on and whether it starts with the tray.
 */
namespace PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects
{
    public class PeaSetupSettings
    {
        public bool IsPeaEnabled { get; set; }

        public bool IsPeaStartingAutomatically { get; set; }
    }
}
