/*
 * What the host knows of the archive system: which index tables exist and which products are installed.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolSystemManager
    {
        bool ExistsTable(string tableName);

        /// <summary>Whether the filing plan can be checked; tells the cabinet object and a description of what is wrong.</summary>
        bool IsAblagerahmenplanOk(ref int cabinetObjId, ref string description);

        bool IsEoComfortInstalled();

        bool IsPhantasyInstalled();
    }
}
