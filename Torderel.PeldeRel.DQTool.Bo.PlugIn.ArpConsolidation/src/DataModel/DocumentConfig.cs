/*
 * Configures index handling for the document type. It passes the LINQ to SQL meta type to
 * IndexConfig, sets the described type and only then calls InitializeDocumentProperties.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.Properties;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.DataModel
{
    internal class DocumentConfig : IndexConfig
    {
        public DocumentConfig(MetaType metaType, System.Type doc) : base(metaType)
        {
            Type = doc;
            InitializeDocumentProperties();
        }
    }
}
