/*
 * Builds the index configuration for a given document type from LINQ to SQL metadata, then
 * initializes its document properties.
 */
using System;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;

internal class DocumentConfig : IndexConfig
{
    public DocumentConfig(MetaType metaType, Type doc) : base(metaType)
    {
        Type = doc;
        InitializeDocumentProperties();
    }
}
