/*
 * The tracing page of the diagnostics tool (written from its work item and DiagnosticController; the original view is
 * not in the repository): trace level and categories of the recognition service and the Smartfix expert log. The
 * expert-log box follows the controller's ExpertLogActivated state; the button hands the three values to
 * DiagnosticController.SetTracing, and a refusal of the service is shown below the inputs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Diag.Presentation
{
  [SmartPart("PeldeRel.Pea.Diag.DiagnosticView")]
  public class DiagnosticView : UserControl, ISmartPartInfoProvider
  {
    private readonly SmartPartInfoProvider infoProvider = new SmartPartInfoProvider { Items = { new WindowSmartPartInfo { Title = "Diagnose" } } };
    private readonly TextBox textBoxTraceLevel = new TextBox { Width = 60 };
    private readonly CheckBox checkBoxIncludeCategories = new CheckBox { Text = "Kategorien einschließen", AutoSize = true };
    private readonly CheckBox checkBoxExpertLog = new CheckBox { Text = "Smartfix-Expertenlog", AutoSize = true };
    private readonly Button buttonSetTracing = new Button { Text = "Übernehmen", AutoSize = true };
    private readonly Label labelResult = new Label { AutoSize = true };

    [CreateNew]
    public DiagnosticController DiagnosticController { set; get; }

    [InjectionConstructor]
    public DiagnosticView()
    {
      var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
      panel.Controls.Add(new Label { Text = "Trace-Level", AutoSize = true });
      panel.Controls.AddRange(new Control[] { this.textBoxTraceLevel, this.checkBoxIncludeCategories, this.checkBoxExpertLog, this.buttonSetTracing, this.labelResult });
      this.Controls.Add(panel);
      this.Name = "DiagnosticView";
      this.buttonSetTracing.Click += this.buttonSetTracing_Click;
    }

    /// <summary>The page's title on the tool's tabs: the word the tool's text for the page (098's <c>PeldeRel.Pea.Diag.SVDiagnostic_Text</c>) names it by.</summary>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) => this.infoProvider.GetSmartPartInfo(smartPartInfoType);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.checkBoxExpertLog.Checked = this.DiagnosticController.IsExpertLogActivated;
      this.DiagnosticController.PropertyChanged += this.DiagnosticController_PropertyChanged;
    }

    private void DiagnosticController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.checkBoxExpertLog.Checked = this.DiagnosticController.IsExpertLogActivated;
    }

    private void buttonSetTracing_Click(object sender, EventArgs e)
    {
      this.DiagnosticController.TraceLevel = this.textBoxTraceLevel.Text;
      this.DiagnosticController.IncludeCategories = this.checkBoxIncludeCategories.Checked;
      this.DiagnosticController.IsExpertLogActivated = this.checkBoxExpertLog.Checked;
      try
      {
        this.DiagnosticController.SetTracing();
        this.labelResult.Text = string.Empty;
      }
      catch (Exception ex)
      {
        this.labelResult.Text = ex.Message;
      }
    }
  }
}
