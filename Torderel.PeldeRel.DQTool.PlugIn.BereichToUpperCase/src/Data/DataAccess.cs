/*
 * Reads the active documents (I_ARCHIV) of the current batch with LINQ to SQL over the DMS connection of the work item,
 * the areas through the DMS data-model access, and the mapping of a data-model class.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.Data
{
    internal class DataAccess
    {
        internal DataAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private WorkItem WorkItem { get; }

        internal IList<Document> ReadDocuments(DQToolPlugInStatus status)
        {
            var handler = WorkItem.Services.Get<IDmsDataModelConnectionManager>().GetConnectionHandler();
            using (var context = new DataContext(handler.SqlConnection))
            {
                context.Transaction = handler.SqlTransaction;
                int from = status.CurrentDocumentPosition + 1, to = status.CurrentDocumentPosition + status.PackageSize;
                return context.GetTable<Document>().Where(d => d.SysIndexState < 65000 && d.ItemNumber >= from && d.ItemNumber <= to).ToList();
            }
        }

        internal IList<IArea> ReadAreas() =>
            WorkItem.Services.Get<IDmsDataModelAccessService>().AsDataModelAccess<IArea>().Read().Where(area => area.SysIndexState < 65000).ToList();

        internal MetaType ReadMetaType(Type type) => new AttributeMappingSource().GetModel(typeof(DataContext)).GetMetaType(type);
    }
}
