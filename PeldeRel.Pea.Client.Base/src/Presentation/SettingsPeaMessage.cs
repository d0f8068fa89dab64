/*
 * The settings message page: shown in place of the PEA settings tabs when they cannot be used (the PEA database is
 * not at the expected version). Title, error, reason and action texts come from the Common resources
 * (ResourceKeys.Message).
 */
using System.Windows.Forms;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Globals;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	/// <summary>
	/// The view is registered under its full type name as a string, and that name is how the UI
	/// framework finds and shows it.
	/// </summary>
	[SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaMessage")]
	public class SettingsPeaMessage : UserControl
	{
		private const string CommonStringResourceAssemblyName = "PeldeRel.Pea.Client.Base.Resources.Common";

		[InjectionConstructor]
		public SettingsPeaMessage([ServiceDependency] IResourceDataManager resourceDataManager)
		{
			// The labels are created in InitializeComponent, so it must run before their texts are
			// set below.
			this.InitializeComponent();
			// All four texts come from the same Common resource assembly, looked up by their
			// ResourceKeys.Message keys.
			this.labelTitle.Text = resourceDataManager.Get<string>(ResourceKeys.Message.Title, CommonStringResourceAssemblyName);
			this.labelError.Text = resourceDataManager.Get<string>(ResourceKeys.Message.Error, CommonStringResourceAssemblyName);
			this.labelReason.Text = resourceDataManager.Get<string>(ResourceKeys.Message.Reason, CommonStringResourceAssemblyName);
			this.labelAction.Text = resourceDataManager.Get<string>(ResourceKeys.Message.Action, CommonStringResourceAssemblyName);
		}

		internal Label labelTitle;
		internal Label labelError;
		internal Label labelReason;
		internal Label labelAction;

		/// <summary>
		/// WinForms docks the last added control first, so adding Action to Title in reverse leaves
		/// them stacked top to bottom as Title, Error, Reason, Action. Each label but the last has
		/// an 8-pixel bottom padding.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new Label { AutoSize = true, Dock = DockStyle.Top, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold), Padding = new Padding(0, 0, 0, 8) };
			this.labelError = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(0, 0, 0, 8) };
			this.labelReason = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(0, 0, 0, 8) };
			this.labelAction = new Label { AutoSize = true, Dock = DockStyle.Top };
			this.SuspendLayout();
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.labelReason);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.labelTitle);
			this.Name = "SettingsPeaMessage";
			this.Padding = new Padding(8);
			this.Size = new System.Drawing.Size(480, 320);
			this.ResumeLayout(false);
		}
	}
}
