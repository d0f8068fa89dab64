/*
 * Declares the columns that each table class must supply as IIndexTable; Document overrides every
 * one to attach its own Column mapping.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel
{
    public abstract class IndexTable : IIndexTable
    {
        public abstract string Xhdoc { get; set; }
        public abstract int Xxsysid { get; set; }
        public abstract string Uid { get; set; }
        public abstract int SysIndexState { get; set; }
        public abstract int ItemNumber { get; set; }
    }

}
