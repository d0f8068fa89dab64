/*
 * The index configuration of a document or receipt type: its LINQ to SQL meta type and the marked grid fields.
 */
using System;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.DataModel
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
