using System;

namespace PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog
{
	partial class ActionWaitDialogView
	{
		private System.ComponentModel.IContainer components = null;
		private Torderel.Framework.Windows.Forms.WindowSmartPartInfo _windowSmartPartInfo;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
		private System.Windows.Forms.PictureBox _pictureBoxWaitingImage;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelWaitingText;
		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

		[Torderel.Framework.ObjectBuilder.CreateNew]
		public ActionWaitDialogController Controller { get; set; }

		#region WorkitemEvents

		[Torderel.Framework.EventModel.EventPublication("PeldeRel.Migration.Wizard.Base.Workflow.DecisionDialogWorkItem.CloseActionWaitDialog", Torderel.Framework.EventModel.PublicationScope.WorkItem)]
		public event EventHandler CloseDialogEvent;
		#endregion

		public ActionWaitDialogView()
		{
			InitializeComponent();
			SetFontSize();
		}

		/// <summary>
		/// Raises the <see cref="Control.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetBindings();
			AddEventSubscriptions();
			UpdateSize();
			RunAction();
			_isLoaded = true;
		}

		/// <summary>
		/// Raises the <see cref="Control.SizeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (!_isLoaded)
			{
				return;
			}

			UpdateSize();
		}

		#region Implementation of ISmartPartInfoProvider

		/// <summary>
		/// Returns smart part info of specified type.
		/// </summary>
		/// <param name="smartPartInfoType">A type derived from <see cref="Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo"/>.</param>
		/// <returns>The instance of smart part info or null.</returns>
		public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType)
		{
			return _windowSmartPartInfo;
		}

		#endregion

		#region RefreshSmartPartInfo

		/// <summary>
		/// Occurs when properties of <see cref="ISmartPartInfo"/> instance have changed.
		/// </summary>
		public event EventHandler RefreshSmartPartInfo;

		/// <summary>
		/// Fires the <see cref="RefreshSmartPartInfo"/> event.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RemoveEventSubscriptions();
				Controller = null;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Initializes the specified component instance.
		/// </summary>
		private void InitializeComponent()
		{
			this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
			this._pictureBoxWaitingImage = new System.Windows.Forms.PictureBox();
			this._xmlLabelWaitingText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this._tableLayoutPanelOuter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxWaitingImage)).BeginInit();
			this.SuspendLayout();
			//
			// _windowSmartPartInfo
			//
			this._windowSmartPartInfo.AcceptButton = null;
			this._windowSmartPartInfo.AllowClose = false;
			this._windowSmartPartInfo.BorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this._windowSmartPartInfo.CancelButton = null;
			this._windowSmartPartInfo.ControlBox = false;
			this._windowSmartPartInfo.Description = "";
			this._windowSmartPartInfo.HelpButton = false;
			this._windowSmartPartInfo.MaximizeBox = false;
			this._windowSmartPartInfo.MinimizeBox = false;
			this._windowSmartPartInfo.Modal = true;
			this._windowSmartPartInfo.ShowIcon = false;
			this._windowSmartPartInfo.ShowInTaskbar = false;
			this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this._windowSmartPartInfo.Title = "";
			this.infoProvider.Items.Add(this._windowSmartPartInfo);
			//
			// _tableLayoutPanelOuter
			//
			this._tableLayoutPanelOuter.ColumnCount = 1;
			this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelOuter.Controls.Add(this._pictureBoxWaitingImage, 0, 1);
			this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelWaitingText, 0, 2);
			this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelOuter.Location = new System.Drawing.Point(15, 15);
			this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
			this._tableLayoutPanelOuter.RowCount = 4;
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelOuter.Size = new System.Drawing.Size(270, 80);
			this._tableLayoutPanelOuter.TabIndex = 1;
			//
			// _pictureBoxWaitingImage
			//
			this._pictureBoxWaitingImage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
			this._pictureBoxWaitingImage.Location = new System.Drawing.Point(119, 10);
			this._pictureBoxWaitingImage.Name = "_pictureBoxWaitingImage";
			this._pictureBoxWaitingImage.Size = new System.Drawing.Size(32, 32);
			this._pictureBoxWaitingImage.TabIndex = 0;
			this._pictureBoxWaitingImage.TabStop = false;
			//
			// _xmlLabelWaitingText
			//
			this._xmlLabelWaitingText.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
			this._xmlLabelWaitingText.AutoSize = true;
			this._xmlLabelWaitingText.Location = new System.Drawing.Point(100, 53);
			this._xmlLabelWaitingText.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
			this._xmlLabelWaitingText.MultiLineEnabled = false;
			this._xmlLabelWaitingText.Name = "_xmlLabelWaitingText";
			this._xmlLabelWaitingText.Size = new System.Drawing.Size(70, 16);
			this._xmlLabelWaitingText.TabIndex = 1;
			this._xmlLabelWaitingText.TabStop = false;
			this._xmlLabelWaitingText.Text = "Initialisierung...";
			this._xmlLabelWaitingText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			//
			// ActionWaitDialogView
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this._tableLayoutPanelOuter);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(300, 100);
			this.Name = "ActionWaitDialogView";
			this.Padding = new System.Windows.Forms.Padding(15, 15, 15, 5);
			this.Size = new System.Drawing.Size(300, 100);
			this._tableLayoutPanelOuter.ResumeLayout(false);
			this._tableLayoutPanelOuter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxWaitingImage)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
