/*
 * Exposes the plug-in to the host tool through its texts, id, priority, admin flag and delegate
 * hooks. Only Execute and GetPlugInStatus do real work. Both forward to a ValidationStrategy that
 * is built on first use from the work item stored by Initialize. The browsing, preallocation and
 * data-provider hooks return fixed empty, null, false or true results.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using System.Collections.Generic;
using System.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation
{
  [DQToolPlugInAttribute("Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation")]
  public class ArpConsolidationEntryPoint : IDQToolPlugIn
  {
    public string Description => Properties.Resources.DescriptionText;

    public string DisplayName => Properties.Resources.DisplayNameText;

    /// <summary>
    /// The getter always returns ProvideDmsData and the empty setter drops any assigned delegate,
    /// so the host cannot replace the hook; the other delegate properties below behave the same
    /// way.
    /// </summary>
    public System.Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider { get => ProvideDmsData; set { } }

    public System.Func<string, string, IDictionary<string, string>, bool> IsDmsProviderDataToLarge { get => IsDataToLarge; set { } }

    public System.Func<string, IDictionary<string, string>, DataSet> OnBrowsingRequested { get => StartBrowsing; set { } }

    public int PlugInId { get => PlugInInfo.Id; }

    public string PlugInName => Properties.Resources.PlugInNameText;

    public System.Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider { get => ProvideProposedData; set { } }

    public System.Func<string, string, IDictionary<string, string>, string> TryGetPreallocationData { get => GetPreallocationData; set { } }

    public bool IsAdminPlugIn => true;

    public bool IsClearingValuesAllowed => false;

    /// <summary>
    /// A new empty list is built on every read, so changes the host makes to it are not kept;
    /// Dependencies works the same way.
    /// </summary>
    public IList<DQToolCustomField> CustomGridFields => new List<DQToolCustomField>();

    /// <summary>
    /// Must run before Execute or GetPlugInStatus, because Strategy captures WorkItem only once, on
    /// its first access.
    /// </summary>
    public void Initialize(Framework.WorkItemModel.WorkItem workItem)
    {
      // Set before the Strategy access on the next line, since the strategy keeps the work item it
      // was built with.
      WorkItem = workItem;
      Strategy.Initialize();
    }

    private bool IsDataToLarge(string properties, string changedProperty, IDictionary<string, string> filledControls)
    {
      return false;
    }

    private DataSet ProvideDmsData(string properties, string changedProperty, IDictionary<string, string> filledControls)
    {
      return new DataSet();
    }

    public string GetPreallocationData(string properties, string changedProperty, IDictionary<string, string> filledControls)
    {
      return null;
    }

    public DQToolPlugInStatus Execute()
    {
      return Strategy.Execute();
    }

    public DQToolPlugInStatus GetPlugInStatus()
    {
      return Strategy.GetStatus();
    }

    public bool IsPreallocationValid(string propertyName, string value)
    {
      return true;
    }

    public IList<DQToolPlugInDependency> Dependencies => new List<DQToolPlugInDependency>();

    public DqToolPluginPriority Priority => DqToolPluginPriority.ToolFinancialAccounting;

    private DataSet StartBrowsing(string properties, IDictionary<string, string> filledControls)
    {
      return null;
    }

    private void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> dic)
    {
    }

    private ValidationStrategy _strategy;
    /// <summary>
    /// Built once and reused, so the status that Execute fills is the same object that
    /// GetPlugInStatus returns.
    /// </summary>
    private ValidationStrategy Strategy => _strategy ?? (_strategy = new ValidationStrategy(WorkItem));

    private Framework.WorkItemModel.WorkItem WorkItem { get; set; }
  }
}
