/*
 * The index configuration of the document type: its LINQ to SQL meta type and the marked grid fields.
 */
using System;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.DataModel
{
    internal class DocumentConfig : IndexConfig
    {
        public DocumentConfig(MetaType metaType, Type type) : base(metaType)
        {
            Type = type;
            InitializeDocumentProperties();
        }
    }
}
