/*
 * Abstract base fixing the system columns every index entity must supply for IIndexTable; Document
 * overrides each with a mapped column.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel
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
