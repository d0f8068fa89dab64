/*
 * A row of an index table as the plug-ins' LINQ to SQL classes map it.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel
{
    public interface IIndexTable
    {
        string Xhdoc { get; set; }

        int Xxsysid { get; set; }

        string Uid { get; set; }

        int SysIndexState { get; set; }

        int ItemNumber { get; set; }
    }
}
