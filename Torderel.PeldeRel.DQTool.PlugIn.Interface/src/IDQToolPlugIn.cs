/*
 * The contract of a DQ tool plug-in: the host finds classes marked [DQToolPlugIn], calls Initialize with its work
 * item (which holds the host's services), then Execute once per document window and GetPlugInStatus; the delegates
 * and the remaining members serve the host's cleansing grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolPlugIn
    {
        string Description { get; }

        string DisplayName { get; }

        int PlugInId { get; }

        string PlugInName { get; }

        bool IsAdminPlugIn { get; }

        bool IsClearingValuesAllowed { get; }

        DqToolPluginPriority Priority { get; }

        IList<DQToolPlugInDependency> Dependencies { get; }

        IList<DQToolCustomField> CustomGridFields { get; }

        Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get; set; }

        Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get; set; }

        Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get; set; }

        Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get; set; }

        Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData { get; set; }

        void Initialize(WorkItem workItem);

        DQToolPlugInStatus Execute();

        DQToolPlugInStatus GetPlugInStatus();

        bool IsPreallocationValid(string propertyName, string value);
    }
}
