/*
 * The file system watcher page's controller (written from its work item; the original is not in the repository):
 * holds the watcher's settings table and its saved flag as shared state (FswSettings, FswSettingsSaved), announces
 * each change through PropertyChanged and hands grid edits to the work item.
 */
using System.ComponentModel;
using Torderel.Framework.EventModel;
using System.Data;
using PeldeRel.Pea.Diag.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Pea.Diag.Presentation
{
  public sealed class FileSystemWatcherController : Controller, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    private DataTable fswSettings;
    [State("FswSettings")]
    public DataTable FswSettings
    {
      get { return this.fswSettings; }
      set
      {
        this.fswSettings = value;
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FswSettings"));
      }
    }

    private bool fswSettingsSaved;
    [State("FswSettingsSaved")]
    public bool FswSettingsSaved
    {
      get { return this.fswSettingsSaved; }
      set
      {
        this.fswSettingsSaved = value;
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FswSettingsSaved"));
      }
    }

    [StateChanged("FswSettings", ThreadOption.UserInterface)]
    public void OnFswSettingsChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.FswSettings = e.NewValue as DataTable;
    }

    [StateChanged("FswSettingsSaved", ThreadOption.UserInterface)]
    public void OnFswSettingsSavedChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.FswSettingsSaved = (bool)e.NewValue;
    }

    public void SettingsChanged()
    {
      this.WorkItem.Services.Get<IFileSystemWatcherWorkItem>(true).SettingsChanged();
    }
  }
}
