/*
 * An index table a plug-in checks; the host reads the tables named in the status.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public class DQToolArchivSetup
    {
        public DQToolArchivSetup(string archive)
        {
            Archive = archive;
        }

        public string Archive { get; }
    }
}
