/*
 * Builds index metadata for a mapped document class. The base class receives the LINQ to SQL meta
 * type, then the document type is stored before the properties are initialised.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    using Torderel.PeldeRel.DQTool.Interface.DataModel;

    /// <summary>
    /// Metadata for documents stored in the dms system.
    /// </summary>
    internal class DocumentConfig : IndexConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentConfig"/> class.
        /// </summary>
        /// <param name="metaType">Type of the meta.</param>
        /// <param name="doc">The doc.</param>
        public DocumentConfig(MetaType metaType, Type doc)
            : base(metaType)
        {
            // Type is set before InitializeDocumentProperties is called, so that call already sees
            // the document type.
            this.Type = doc;
            
            this.InitializeDocumentProperties();
        }
    }
}
