/*
 * Shows why the migration check cannot run: a red headline, an instruction text and a Close
 * button. The texts are picked by ErrorType, which the host injects as state; they are applied at
 * load and again, on the UI thread, whenever that state changes. Close shuts the hosting form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.EventModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation {
    [SmartPart( "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ErrorSmartPart" )]
    public class ErrorView : UserControl {
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose has to use a null-conditional call.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel _tableLayoutPanelOuter;
        private Label _labelErrorInstructionText;
        private Label _labelErrorHeadline;
        private Button _buttonClose;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorView"/> class.
        /// </summary>
        public ErrorView() {
            InitializeComponent();
        }

        protected override void OnLoad( EventArgs e ) {
            base.OnLoad(e);

            _buttonClose.Click += CloseApplication;
            _buttonClose.Text = ResourceDataManager.Get<string>("ButtonCloseApplicationText");

            // Applies the texts for the ErrorType that was injected before loading.
            UpdateTexts();

            _labelErrorHeadline.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// At most one branch matches; any other ErrorType value leaves both labels as they were,
        /// which before the first match means the placeholder texts. The missing-migration-info
        /// case uses the general instruction key, not one of its own.
        /// </summary>
        private void UpdateTexts() {
            if( ErrorType == EnumMigrationCheck.PeldeRelIsNotAvailable ) {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>("ErrorPeldeRelIsNotAvailableHeadlineText");
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>("ErrorPeldeRelIsNotAvailableInstructionText");
            }

            if( ErrorType == EnumMigrationCheck.PeldeRelIsNotActivated ) {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>("ErrorPeldeRelIsNotActivatedHeadlineText");
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>("ErrorPeldeRelIsNotActivatedInstructionText");
            }

            if( ErrorType == EnumMigrationCheck.MigrationInfosNotAvailable ) {
                _labelErrorHeadline.Text = ResourceDataManager.Get<string>("ErrorMigrationInfosNotAvailableHeadlineText");
                _labelErrorInstructionText.Text = ResourceDataManager.Get<string>("ErrorInstructionText");
            }
        }

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                _buttonClose.Click -= CloseApplication;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        [State( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ErrorType" )]
        public EnumMigrationCheck ErrorType { get; set; }

        /// <summary>
        /// Runs on the UI thread because it writes label texts. Guard rejects a null argument, and
        /// the unboxing cast throws when NewValue is not an EnumMigrationCheck.
        /// </summary>
        [StateChanged( "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.ErrorType", ThreadOption.UserInterface )]
        public void OnErrorTypeChanged( object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");
            ErrorType = (EnumMigrationCheck) e.NewValue;
            UpdateTexts();
        }

        private void CloseApplication( object sender, EventArgs e ) {
            // Closes only the hosting form; when there is no parent form, nothing happens.
            ParentForm?.Close();
        }

        /// <summary>
        /// Stacks the headline, the instruction and the Close button in three auto-sized rows; the
        /// button is anchored to the bottom right.
        /// </summary>
        private void InitializeComponent() {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._labelErrorInstructionText = new System.Windows.Forms.Label();
            this._labelErrorHeadline = new System.Windows.Forms.Label();
            this._buttonClose = new System.Windows.Forms.Button();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._labelErrorInstructionText, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._labelErrorHeadline, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._buttonClose, 0, 2);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 3;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(357, 168);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _labelErrorInstructionText
            // 
            this._labelErrorInstructionText.AutoSize = true;
            this._labelErrorInstructionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelErrorInstructionText.Location = new System.Drawing.Point(3, 52);
            this._labelErrorInstructionText.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this._labelErrorInstructionText.Name = "_labelErrorInstructionText";
            this._labelErrorInstructionText.Size = new System.Drawing.Size(351, 17);
            this._labelErrorInstructionText.TabIndex = 0;
            this._labelErrorInstructionText.Text = "InstructionText";
            this._labelErrorInstructionText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _labelErrorHeadline
            // 
            this._labelErrorHeadline.AutoSize = true;
            this._labelErrorHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelErrorHeadline.Location = new System.Drawing.Point(3, 15);
            this._labelErrorHeadline.Margin = new System.Windows.Forms.Padding(3, 15, 3, 10);
            this._labelErrorHeadline.Name = "_labelErrorHeadline";
            this._labelErrorHeadline.Size = new System.Drawing.Size(351, 17);
            this._labelErrorHeadline.TabIndex = 1;
            this._labelErrorHeadline.Text = "LabelErrorHeadline";
            this._labelErrorHeadline.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.AutoSize = true;
            this._buttonClose.Location = new System.Drawing.Point(279, 138);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(75, 27);
            this._buttonClose.TabIndex = 2;
            this._buttonClose.Text = "Button";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // ErrorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "ErrorView";
            this.Size = new System.Drawing.Size(357, 168);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
