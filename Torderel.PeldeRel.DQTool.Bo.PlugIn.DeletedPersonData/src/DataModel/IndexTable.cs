/*
 * Declares the system columns that each mapped index table must provide; Document overrides them
 * as column-mapped properties to satisfy IIndexTable.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;

public abstract class IndexTable : IIndexTable
{
    public abstract string Xhdoc { get; set; }
    public abstract int Xxsysid { get; set; }
    public abstract string Uid { get; set; }
    public abstract int SysIndexState { get; set; }
    public abstract int ItemNumber { get; set; }
}
