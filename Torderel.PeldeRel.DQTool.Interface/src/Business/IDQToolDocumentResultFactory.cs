/*
 * Builds the issue document of an index row: its keys and the fields its class marks for the grid.
 */
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolDocumentResultFactory
    {
        DQToolDocumentResult GetDefaultDocumentResult(IndexConfig config, object document, int plugInId);
    }
}
