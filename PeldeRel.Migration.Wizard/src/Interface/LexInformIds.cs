// The project's own: help-centre document numbers the wizard opens (the export wizard opens the same document by number), written from its callers (no file of this part held it).
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class LexInformIds
    {
        public const int TransferArpInfoDbDocument = 1009073;
    }
}
