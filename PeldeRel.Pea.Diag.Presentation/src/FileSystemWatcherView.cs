/*
 * The file system watcher page of the diagnostics tool (written from its work item; the original view is not in the
 * repository): the watcher's settings (Key, Value) in a grid whose values can be edited. Each finished edit goes to
 * FileSystemWatcherController.SettingsChanged, which saves the settings; the label shows whether that worked (state
 * FswSettingsSaved).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Diag.Presentation
{
  [SmartPart("PeldeRel.Pea.Diag.FileSystemWatcherView")]
  public class FileSystemWatcherView : UserControl, ISmartPartInfoProvider
  {
    private readonly SmartPartInfoProvider infoProvider = new SmartPartInfoProvider { Items = { new WindowSmartPartInfo { Title = "Überwachung" } } };
    private readonly DataGridView gridSettings = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
    private readonly Label labelSaved = new Label { Dock = DockStyle.Bottom, AutoSize = true };

    [CreateNew]
    public FileSystemWatcherController FileSystemWatcherController { set; get; }

    [InjectionConstructor]
    public FileSystemWatcherView()
    {
      this.Controls.Add(this.gridSettings);
      this.Controls.Add(this.labelSaved);
      this.Name = "FileSystemWatcherView";
      this.gridSettings.DataBindingComplete += (sender, e) =>
      {
        if (this.gridSettings.Columns.Contains("Key"))
          this.gridSettings.Columns["Key"].ReadOnly = true;
      };
      this.gridSettings.CellEndEdit += this.gridSettings_CellEndEdit;
    }

    /// <summary>The page's title on the tool's tabs: the word the tool's text for the page (098's <c>PeldeRel.Pea.Diag.FileSystemWatcher_Text</c>) names it by.</summary>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) => this.infoProvider.GetSmartPartInfo(smartPartInfoType);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.FileSystemWatcherController.PropertyChanged += this.FileSystemWatcherController_PropertyChanged;
      this.gridSettings.DataSource = this.FileSystemWatcherController.FswSettings;
    }

    private void FileSystemWatcherController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "FswSettings")
        this.gridSettings.DataSource = this.FileSystemWatcherController.FswSettings;
      else if (e.PropertyName == "FswSettingsSaved")
        this.labelSaved.Text = this.FileSystemWatcherController.FswSettingsSaved ? "Einstellungen gespeichert." : "Einstellungen nicht gespeichert.";
    }

    private void gridSettings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      this.gridSettings.EndEdit();
      this.BindingContext[this.gridSettings.DataSource].EndCurrentEdit();
      // Written once the grid has finished its move (Enter goes on to the next row): the write accepts the table's
      // changes, and Mono's grid, whose rows that binds anew, would go on moving with the cell of a row it let go.
      this.BeginInvoke(new MethodInvoker(this.FileSystemWatcherController.SettingsChanged));
    }
  }
}
