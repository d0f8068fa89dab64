/*
 * Holds the configuration table and its saved flag as shared state, copies each state change into
 * a local property and announces it through PropertyChanged so a bound view can refresh, and
 * forwards grid edits to the config work item.
 */
using System;
using System.Data;
using PeldeRel.Pea.Diag.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using System.ComponentModel;

namespace PeldeRel.Pea.Diag.Presentation
{
  public sealed class DdaConfigController : Controller, INotifyPropertyChanged
  {
    #region INotifyPropertyChanged Members
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region State

    private DataTable configDictionary;
    [State("ConfigDictionary")]
    public DataTable ConfigDictionary
    {
      get { return this.configDictionary; }
      set
      {
        // The event fires on every set, even when the same table is assigned again.
        this.configDictionary = value;
        if (this.PropertyChanged != null)
          this.PropertyChanged(this, new PropertyChangedEventArgs("ConfigDictionary"));
      }
    }

    IDdaConfigWorkItem ddaConfigWorkItem = null;
    private IDdaConfigWorkItem DdaConfigWorkItem
    {
      get
      {
        // The work item is looked up from the work item's services on first use and then cached;
        // if the lookup yields null, it is tried again on the next access.
        if (ddaConfigWorkItem == null)
          ddaConfigWorkItem = WorkItem.Services.Get<IDdaConfigWorkItem>();
        return ddaConfigWorkItem;
      }
    }

    private bool ddaConfigSaved = false;
    [State("DdaConfigSaved")]
    public bool DdaConfigSaved
    {
      get { return this.ddaConfigSaved; }
      set
      {
        this.ddaConfigSaved = value;
        if(this.PropertyChanged != null)
          this.PropertyChanged(this, new PropertyChangedEventArgs("DdaConfigSaved"));
      }
    }
    #endregion

    #region EventHandler

    [StateChanged("ConfigDictionary", ThreadOption.UserInterface)]
    public void OnConfigDictionaryChanged(object sender, StateChangedEventArgs e)
    {
      // A new value that isn't a DataTable sets the property to null.
      if (e != null)
        this.ConfigDictionary = e.NewValue as DataTable;
    }

    [StateChanged("DdaConfigSaved", ThreadOption.UserInterface)]
    public void OnStateDdaConfigSavedChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.DdaConfigSaved = (bool)e.NewValue;
    }

    public void GridDataChanged()
    {
      this.DdaConfigWorkItem.ConfigTableDataChanged();
    }
    #endregion
  }
}
