/*
 * The document-management systems DmsSwitch can make active. None: none is; Classic: the document
 * filing (SwitchDokAblage); System: the new DMS (SwitchPeldeRelPro); DDMAX: a system switched by
 * its own setup, which no switch program here handles. The name is what the ODMA registration of
 * the active system holds (see SwitchManager) and what DmsSwitch takes on its command line.
 */
namespace PeldeRel.Switch
{
    public enum DmsType
    {
        None,
        Classic,
        System,
        DDMAX
    }
}
