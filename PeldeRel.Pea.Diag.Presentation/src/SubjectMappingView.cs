/*
 * The subject mapping page of the diagnostics tool (written from its work item; the original view is not in the
 * repository): one row per document type with the subject mapped to it, chosen from the DMS's subjects (or none).
 * A changed choice goes to SubjectMappingController.MappingChanged, which writes it; the buttons reset the mapping or
 * map automatically; the label shows the outcome of the last action (state SubjectMappingMessage).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Diag.Presentation
{
  [SmartPart("PeldeRel.Pea.Diag.SubjectMappingView")]
  public class SubjectMappingView : UserControl, ISmartPartInfoProvider
  {
    private readonly SmartPartInfoProvider infoProvider = new SmartPartInfoProvider { Items = { new WindowSmartPartInfo { Title = "Zuordnung" } } };
    private readonly DataGridView gridMappings = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false };
    private readonly DataGridViewTextBoxColumn columnDocType = new DataGridViewTextBoxColumn { Name = "DocType", HeaderText = "Dokumentart", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
    private readonly DataGridViewComboBoxColumn columnSubject = new DataGridViewComboBoxColumn { Name = "Subject", HeaderText = "Betreff", ValueMember = "Key", DisplayMember = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
    private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
    private readonly Button buttonReset = new Button { Text = "Zuordnung zurücksetzen", AutoSize = true };
    private readonly Button buttonAutoMapping = new Button { Text = "Automatisch zuordnen", AutoSize = true };
    private readonly Label labelMessage = new Label { AutoSize = true };
    private bool filling;

    [CreateNew]
    public SubjectMappingController SubjectMappingController { set; get; }

    [InjectionConstructor]
    public SubjectMappingView()
    {
      this.gridMappings.Columns.AddRange(this.columnDocType, this.columnSubject);
      this.panelButtons.Controls.AddRange(new Control[] { this.buttonReset, this.buttonAutoMapping, this.labelMessage });
      this.Controls.Add(this.gridMappings);
      this.Controls.Add(this.panelButtons);
      this.Name = "SubjectMappingView";
      this.gridMappings.CurrentCellDirtyStateChanged += (sender, e) => this.gridMappings.CommitEdit(DataGridViewDataErrorContexts.Commit);
      this.gridMappings.CellValueChanged += this.gridMappings_CellValueChanged;
      this.buttonReset.Click += (sender, e) => this.SubjectMappingController.ResetMappings();
      this.buttonAutoMapping.Click += (sender, e) => this.SubjectMappingController.TryAutoMapping();
    }

    /// <summary>The page's title on the tool's tabs: the word the tool's text for the page (098's <c>PeldeRel.Pea.Diag.SubjectMapping_Text</c>) names it by.</summary>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) => this.infoProvider.GetSmartPartInfo(smartPartInfoType);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.SubjectMappingController.PropertyChanged += this.SubjectMappingController_PropertyChanged;
      this.Fill();
    }

    private void SubjectMappingController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SubjectMappingMessage")
        this.labelMessage.Text = this.SubjectMappingController.SubjectMappingMessage;
      else
        this.Fill();
    }

    private void Fill()
    {
      this.filling = true;
      try
      {
        var subjects = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(string.Empty, string.Empty) };
        subjects.AddRange(this.SubjectMappingController.SubjectEntries ?? new Dictionary<string, string>());
        this.columnSubject.DataSource = subjects;
        this.gridMappings.Rows.Clear();
        foreach (var mapping in this.SubjectMappingController.SubjectMappings ?? new Dictionary<string, string>())
        {
          // A subject the DMS no longer has is shown as none.
          this.gridMappings.Rows.Add(mapping.Key, subjects.Any(s => s.Key == mapping.Value) ? mapping.Value : string.Empty);
        }
      }
      finally
      {
        this.filling = false;
      }
    }

    private void gridMappings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (this.filling || e.RowIndex < 0 || e.ColumnIndex != this.columnSubject.Index)
        return;
      var row = this.gridMappings.Rows[e.RowIndex];
      this.SubjectMappingController.MappingChanged((string)row.Cells[this.columnDocType.Index].Value, row.Cells[this.columnSubject.Index].Value as string);
    }
  }
}
