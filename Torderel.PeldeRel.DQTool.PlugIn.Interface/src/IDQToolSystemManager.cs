/*
 * What the host knows of the archive system: which index tables exist and which products are installed.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolSystemManager
    {
        bool ExistsTable(string tableName);

        bool IsAblagerahmenplanOk();

        bool IsEoComfortInstalled();

        bool IsPhantasyInstalled();
    }
}
