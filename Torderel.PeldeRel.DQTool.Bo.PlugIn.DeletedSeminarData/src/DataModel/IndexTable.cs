using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel
{
    /// <summary> Represents a base class for mapping documents from your index database.
    /// You need to specify the physical names of these properties 
    /// since they are used to automatically generate most of the validators.
    /// </summary>
    public abstract class IndexTable : IIndexTable
    {
        /// <summary>
        /// Gets or sets the xhdoc.
        /// </summary>
        /// <value>
        /// The xhdoc.
        /// </value>
        public abstract string Xhdoc { get; set; }

        /// <summary>
        /// Gets or sets the _xxsysid.
        /// </summary>
        /// <value>The XXSYSID.</value>
        public abstract int Xxsysid { get; set; }

        /// <summary>
        /// Gets or sets the index tag.
        /// </summary>
        /// <value>
        /// The uid.
        /// </value>
        public abstract string Uid { get; set; }

        /// <summary>
        /// Gets or sets the doc type.
        /// </summary>
        /// <value>
        /// The document type.
        /// </value>
        public abstract int SysIndexState { get; set; }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        /// <value>
        /// The item number.
        /// </value>
        public abstract int ItemNumber { get; set; }
    }
}
