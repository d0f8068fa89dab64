/*
 * Builds the index configuration for a data-model class from its LINQ to SQL meta type. Execute
 * passes the meta type of Document together with typeof(Document), and IssueHandler uses the
 * result for every default document result.
 */
using System;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Business;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel
{
    /// <summary>
    /// This class reads your DataModel class and initialize indexConfig object
    /// </summary>
    class DocumentConfig : IndexConfig
    {
        /// <summary>
        /// if you extend Document just call constructore with tpye of your Model otherwise the DataModel type in Record Builder mode
        /// </summary>
        /// <param name="metaType">the meta type</param>
        public DocumentConfig(MetaType metaType, Type doc) : base(metaType)
        {
            Type = doc;
            InitializeDocumentProperties();
        }
    }
}
