/*
 * Lets the user pick a data path with an ActiveX combo box and an ActiveX dialog button placed to
 * its right, under the window title Datenpfad administrieren. InitializeComponent restores both
 * controls from saved OcxState resources between BeginInit and EndInit. OnLoad then gives them
 * their component id, version and data category and attaches their event handlers. The
 * DatapathsController is injected, but no member of this view calls it.
 */
using System;
using System.Windows.Forms;

using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.UIModel.Commands;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.EventModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Interface;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Contracts;
using AxDPVDIALOGLib;
using AxDPVCOMBOBOXLib;

namespace PeldeRel.Pea.Diag.Presentation
{
	using System.ComponentModel;

	using Torderel.Framework.WorkItemModel;
	using PeldeRel.Recognition;

	[SmartPart("PeldeRel.Pea.Diag.DatapathsView")]
	public class DatapathsView : UserControl, ISmartPartInfoProvider
	{
		private IContainer components = null;
		private WindowSmartPartInfo windowSmartPartInfo1;
		private Label labelLocalDataPath;
		private AxDPVDialog axDPVDialog1;
		private AxDPVComboBox axDPVComboBox1;
		private SmartPartInfoProvider infoProvider;

		[InjectionConstructor]
		public DatapathsView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The controller is taken from the container if one is registered there, otherwise a new
		/// one is created.
		/// </summary>
		[Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
		public DatapathsController DatapathsController { get; set; }

		/// <inheritdoc />
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// These values are set in OnLoad, after EndInit has completed and the hosted controls
			// exist, rather than in the designer code that InitializeComponent contains.
			this.axDPVDialog1.ComponentID = "K0008031";
			this.axDPVDialog1.Version = "1.0";
			// The dialog takes a DataCategories value while the combo box takes a single Category.
			// The two values differ in casing and are passed to the controls exactly as written.
			this.axDPVDialog1.DataCategories = "DATA";
			this.axDPVDialog1.After += this.axDPVDialog1_After;
			this.axDPVDialog1.Request += this.axDPVDialog1_Request;

			// The combo box receives the same component id and version as the dialog above.
			this.axDPVComboBox1.ComponentID = "K0008031";
			this.axDPVComboBox1.Version = "1.0";
			this.axDPVComboBox1.Category = "Data";
			this.axDPVComboBox1.OnSelection += this.axDPVComboBox1_OnSelection;
		}

		private void axDPVComboBox1_OnSelection(object sender, AxDPVCOMBOBOXLib._DDPVComboBoxEvents_OnSelectionEvent e)
		{
		}

		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// The window title comes from windowSmartPartInfo1, which InitializeComponent
			// registers with this provider.
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}
		public event EventHandler RefreshSmartPartInfo;

        private void axDPVDialog1_Request(object sender, _DDPVDialogEvents_RequestEvent e)
        {
         
        }

        private void axDPVDialog1_After(object sender, _DDPVDialogEvents_AfterEvent e)
        {
            
        }

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatapathsView));
			this.infoProvider = new SmartPartInfoProvider();
			this.windowSmartPartInfo1 = new WindowSmartPartInfo();
			this.labelLocalDataPath = new System.Windows.Forms.Label();
			this.axDPVDialog1 = new AxDPVDialog();
			this.axDPVComboBox1 = new AxDPVComboBox();
			((System.ComponentModel.ISupportInitialize)(this.axDPVDialog1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axDPVComboBox1)).BeginInit();
			this.SuspendLayout();

			// -------------------------------------
			// windowSmartPartInfo1
			// -------------------------------------
			this.windowSmartPartInfo1.AcceptButton = null;
			this.windowSmartPartInfo1.CancelButton = null;
			this.windowSmartPartInfo1.Description = "";
			this.windowSmartPartInfo1.Title = "Datenpfad administrieren";

			// Info Provider
			this.infoProvider.Items.Add(this.windowSmartPartInfo1);

			// -------------------------------------
			// labelLocalDataPath
			// -------------------------------------
			this.labelLocalDataPath.AutoSize = true;
			this.labelLocalDataPath.Location = new System.Drawing.Point(16, 17);
			this.labelLocalDataPath.Name = "labelLocalDataPath";
			this.labelLocalDataPath.Size = new System.Drawing.Size(60, 13);
			this.labelLocalDataPath.TabIndex = 6;
			this.labelLocalDataPath.Text = "Datenpfad:";

			// -------------------------------------
			// axDPVDialog1
			// -------------------------------------
			this.axDPVDialog1.Location = new System.Drawing.Point(397, 14);
			this.axDPVDialog1.Name = "axDPVDialog1";
			this.axDPVDialog1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDPVDialog1.OcxState")));
			this.axDPVDialog1.Size = new System.Drawing.Size(21, 21);
			this.axDPVDialog1.TabIndex = 8;

			// -------------------------------------
			// axDPVComboBox1
			// -------------------------------------
			this.axDPVComboBox1.Enabled = true;
			this.axDPVComboBox1.Location = new System.Drawing.Point(82, 14);
			this.axDPVComboBox1.Name = "axDPVComboBox1";
			this.axDPVComboBox1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDPVComboBox1.OcxState")));
			this.axDPVComboBox1.Size = new System.Drawing.Size(309, 21);
			this.axDPVComboBox1.TabIndex = 9;

			// -------------------------------------
			// DatapathsView
			// -------------------------------------
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.axDPVComboBox1);
			this.Controls.Add(this.axDPVDialog1);
			this.Controls.Add(this.labelLocalDataPath);
			this.Name = "DatapathsView";
			this.Size = new System.Drawing.Size(846, 365);
			((System.ComponentModel.ISupportInitialize)(this.axDPVDialog1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axDPVComboBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
