/*
 * Which index table a custom grid field is read from.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public enum DQToolArchiveType
    {
        All,
        Archiv,
        Beleg,
        Document,
        AddOn,
        LongTerm,
        I_ARCHIV
    }
}
