// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Kind of a master-data object.</summary>
    public enum EnumSddObjectType
    {
        NONE = 0,
        Unknown = NONE,
        NATPERSON = 1,
        UTERNEHMEN = 2,
        UTERNEHMEN_EIGENES_UNTERNEHMEN = 3,
        UTERNEHMEN_FREMDES_UNTERNEHMEN = 4,
    }
}
