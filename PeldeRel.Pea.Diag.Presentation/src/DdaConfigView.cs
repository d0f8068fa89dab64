/*
 * The configuration page of the diagnostics tool (written from its work item and DdaConfigController; the original
 * view is not in the repository): the recognition service's configuration table (Key, Value) in a grid whose values
 * can be edited. Each finished edit goes to DdaConfigController.GridDataChanged, which writes the changed rows; the
 * label shows whether the last write worked (state DdaConfigSaved). A new table from the controller is bound again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Diag.Presentation
{
  [SmartPart("PeldeRel.Pea.Diag.DdaConfigView")]
  public class DdaConfigView : UserControl, ISmartPartInfoProvider
  {
    private readonly SmartPartInfoProvider infoProvider = new SmartPartInfoProvider { Items = { new WindowSmartPartInfo { Title = "Konfiguration" } } };
    private readonly DataGridView gridConfig = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
    private readonly Label labelSaved = new Label { Dock = DockStyle.Bottom, AutoSize = true };

    [CreateNew]
    public DdaConfigController DdaConfigController { set; get; }

    [InjectionConstructor]
    public DdaConfigView()
    {
      this.Controls.Add(this.gridConfig);
      this.Controls.Add(this.labelSaved);
      this.Name = "DdaConfigView";
      this.gridConfig.DataBindingComplete += (sender, e) =>
      {
        if (this.gridConfig.Columns.Contains("Key"))
          this.gridConfig.Columns["Key"].ReadOnly = true;
      };
      this.gridConfig.CellEndEdit += this.gridConfig_CellEndEdit;
    }

    /// <summary>The page's title on the tool's tabs: the word the tool's text for the page (098's <c>PeldeRel.Pea.Diag.DdaConfig_Text</c>) names it by.</summary>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) => this.infoProvider.GetSmartPartInfo(smartPartInfoType);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.DdaConfigController.PropertyChanged += this.DdaConfigController_PropertyChanged;
      this.gridConfig.DataSource = this.DdaConfigController.ConfigDictionary;
    }

    private void DdaConfigController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "ConfigDictionary")
        this.gridConfig.DataSource = this.DdaConfigController.ConfigDictionary;
      else if (e.PropertyName == "DdaConfigSaved")
        this.labelSaved.Text = this.DdaConfigController.DdaConfigSaved ? "Konfiguration gespeichert." : "Konfiguration nicht gespeichert.";
    }

    private void gridConfig_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      this.gridConfig.EndEdit();
      this.BindingContext[this.gridConfig.DataSource].EndCurrentEdit();
      // Written once the grid has finished its move (Enter goes on to the next row): the write accepts the table's
      // changes, and Mono's grid, whose rows that binds anew, would go on moving with the cell of a row it let go.
      this.BeginInvoke(new MethodInvoker(this.DdaConfigController.GridDataChanged));
    }
  }
}
