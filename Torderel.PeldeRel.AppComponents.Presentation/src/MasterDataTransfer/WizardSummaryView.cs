/*
 * Shows a wizard summary page: six labels take their text and visibility from the injected
 * controller, and two picture boxes show the controller's information and warning images. The
 * constructor only builds the designer layout. The controller is used first in OnCreateControl,
 * which sets the images and then rebuilds all data bindings. So Controller must be assigned
 * between construction and the first creation of the control. Every traced step wraps foreign
 * exceptions in DmsAppComponentsPresentationException, and system and already wrapped exceptions
 * pass through unchanged.
 */
using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using System;
using System.Windows.Forms;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    [SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardSummaryView")]
    public class WizardSummaryView : UserControl
    {
        /// <summary>
        /// Backing field for Controller. InitControls reads it directly and InitDataBindings goes
        /// through the property, so both see the same instance.
        /// </summary>
        private WizardSummaryController controller;
        private System.ComponentModel.IContainer components;
        private ExtendedTableLayoutPanel TableLayoutPanelSummary;
        private Label LabelClients;
        private Label LabelOrders;
        private Label LabelCaseFiles;
        private Label LabelPfb;
        private ExtendedTableLayoutPanel TableLayoutPanelInfo;
        private Label LabelLongLastingTransfer;
        private Label LabelNotNukoAdmin;
        private PictureBox PictureBoxNotNukoAdmin;
        private PictureBox PictureBoxLongLastingTransfer;

        /// <summary>
        /// Assigned from outside after the constructor has run. Nothing checks for null before
        /// InitControls and InitDataBindings use it, so it has to be set before the control is
        /// created.
        /// </summary>
        [CreateNew]
        public WizardSummaryController Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = value;
            }
        }

        [InjectionConstructor]
        public WizardSummaryView()
        {
            // The using block disposes the trace scope on both exits, including when the catch
            // block rethrows.
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardSummaryViewModule.Constructor, null, Namespace.TraceCategory, this, new object[0]))
            {
                try
                {
                    this.InitializeComponent();
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, WizardSummaryViewModule.Constructor, Namespace.TraceCategory, ex);
                    // Rethrowing system exceptions and presentation exceptions as they are keeps
                    // an already wrapped error from being wrapped a second time. Every other
                    // exception is logged and then wrapped with a message naming this view.
                    if (DmsExceptionHelper.IsSystemException(ex) || DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                        throw;
                    else
                        throw new DmsAppComponentsPresentationException("Initializing WizardSummaryView failed!", ex);
                }
            }
        }

        /// <summary>
        /// The base call runs first, then the images are set, and only then are the bindings
        /// rebuilt. A failure in any of them is logged here under this method's opcode.
        /// </summary>
        protected override void OnCreateControl()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardSummaryViewModule.OnCreateControl, null, Namespace.TraceCategory, this, new object[0]))
            {
                try
                {
                    base.OnCreateControl();
                    this.InitControls();
                    this.InitDataBindings();
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, WizardSummaryViewModule.OnCreateControl, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex) || DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                        throw;
                    else
                        throw new DmsAppComponentsPresentationException("Creating WizardSummaryView failed!", ex);
                }
            }
        }

        private void InitControls()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardSummaryViewModule.InitControls, null, Namespace.TraceCategory, this, new object[0]))
            {
                try
                {
                    // Both picture boxes have null ErrorImage and InitialImage, so they show
                    // nothing until these images are assigned.
                    this.PictureBoxNotNukoAdmin.Image = controller.InformationImage;
                    this.PictureBoxLongLastingTransfer.Image = controller.WarningImage;
                }
                catch (Exception ex)
                {
                    // There is no RecordError here; the exception reaches OnCreateControl, which
                    // records it under its own opcode.
                    if (DmsExceptionHelper.IsSystemException(ex) || DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                        throw;
                    else
                        throw new DmsAppComponentsPresentationException("Initializing controls failed!", ex);
                }
            }
        }

        /// <summary>
        /// This method has no catch block, so any exception from a binding call goes straight to
        /// OnCreateControl, which logs and wraps it.
        /// </summary>
        private void InitDataBindings()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardSummaryViewModule.InitDataBindings, null, Namespace.TraceCategory, this, new object[0]))
            {
                // Existing bindings are cleared first so that each control ends up with only the
                // bindings added below. WinForms throws an ArgumentException when a property that
                // is already bound gets a second binding.
                this.ClearDataBindings(this.Controls);

                // Each label's text follows the controller value named by the string argument.
                Controller.AddLabelBinding(LabelClients, "LabelClients");
                Controller.AddLabelBinding(LabelPfb, "LabelPfb");
                Controller.AddLabelBinding(LabelOrders, "LabelOrders");
                Controller.AddLabelBinding(LabelCaseFiles, "LabelCaseFiles");
                Controller.AddLabelBinding(LabelNotNukoAdmin, "LabelNotNukoAdmin");
                Controller.AddLabelBinding(LabelLongLastingTransfer, "LabelLongLastingTransfer");

                // Visibility keys are separate from text keys, so a row can hide while keeping its
                // text.
                Controller.AddVisibilityBinding(LabelClients, "LabelClientsVisible");
                Controller.AddVisibilityBinding(LabelPfb, "LabelPfbVisible");
                Controller.AddVisibilityBinding(LabelOrders, "LabelOrdersVisible");
                Controller.AddVisibilityBinding(LabelCaseFiles, "LabelCaseFilesVisible");
                Controller.AddVisibilityBinding(LabelNotNukoAdmin, "LabelNotNukoAdminVisible");
                Controller.AddVisibilityBinding(LabelLongLastingTransfer, "LabelLongLastingTransferVisible");
                // Each picture box reuses the visibility key of the label beside it, so the icon
                // and its note show and hide together.
                Controller.AddVisibilityBinding(PictureBoxNotNukoAdmin, "LabelNotNukoAdminVisible");
                Controller.AddVisibilityBinding(PictureBoxLongLastingTransfer, "LabelLongLastingTransferVisible");
            }
        }

        /// <summary>
        /// Walks the tree depth first. For example, it clears TableLayoutPanelSummary, then
        /// TableLayoutPanelInfo inside it, then that panel's labels and picture boxes. An empty
        /// collection ends that branch.
        /// </summary>
        private void ClearDataBindings(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                this.ClearDataBindings(control.Controls);
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not during finalization.
        /// The base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
#pragma warning disable S3776 // Cognitive Complexity of methods should not be too high
        private void InitializeComponent()
#pragma warning restore S3776 // Cognitive Complexity of methods should not be too high
        {
            this.LabelClients = new System.Windows.Forms.Label();
            this.LabelOrders = new System.Windows.Forms.Label();
            this.LabelCaseFiles = new System.Windows.Forms.Label();
            this.LabelPfb = new System.Windows.Forms.Label();
            this.TableLayoutPanelSummary = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.TableLayoutPanelInfo = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.LabelLongLastingTransfer = new System.Windows.Forms.Label();
            this.LabelNotNukoAdmin = new System.Windows.Forms.Label();
            this.PictureBoxNotNukoAdmin = new System.Windows.Forms.PictureBox();
            this.PictureBoxLongLastingTransfer = new System.Windows.Forms.PictureBox();
            this.TableLayoutPanelSummary.SuspendLayout();
            this.TableLayoutPanelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxNotNukoAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLongLastingTransfer)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelClients
            // 
            this.LabelClients.AutoSize = true;
            this.LabelClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClients.Location = new System.Drawing.Point(25, 18);
            this.LabelClients.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClients.Name = "LabelClients";
            this.LabelClients.Size = new System.Drawing.Size(350, 13);
            this.LabelClients.TabIndex = 1;
            // 
            // LabelOrders
            // 
            this.LabelOrders.AutoSize = true;
            this.LabelOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrders.Location = new System.Drawing.Point(25, 56);
            this.LabelOrders.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrders.Name = "LabelOrders";
            this.LabelOrders.Size = new System.Drawing.Size(350, 13);
            this.LabelOrders.TabIndex = 2;
            // 
            // LabelCaseFiles
            // 
            this.LabelCaseFiles.AutoSize = true;
            this.LabelCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFiles.Location = new System.Drawing.Point(25, 75);
            this.LabelCaseFiles.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFiles.Name = "LabelCaseFiles";
            this.LabelCaseFiles.Size = new System.Drawing.Size(350, 13);
            this.LabelCaseFiles.TabIndex = 3;
            // 
            // LabelPfb
            // 
            this.LabelPfb.AutoSize = true;
            this.LabelPfb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfb.Location = new System.Drawing.Point(25, 37);
            this.LabelPfb.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfb.Name = "LabelPfb";
            this.LabelPfb.Size = new System.Drawing.Size(350, 13);
            this.LabelPfb.TabIndex = 7;
            // 
            // TableLayoutPanelSummary
            // 
            this.TableLayoutPanelSummary.ColumnCount = 3;
            this.TableLayoutPanelSummary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelSummary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelSummary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelSummary.Controls.Add(this.LabelCaseFiles, 1, 4);
            this.TableLayoutPanelSummary.Controls.Add(this.LabelOrders, 1, 3);
            this.TableLayoutPanelSummary.Controls.Add(this.LabelClients, 1, 1);
            this.TableLayoutPanelSummary.Controls.Add(this.LabelPfb, 1, 2);
            this.TableLayoutPanelSummary.Controls.Add(this.TableLayoutPanelInfo, 1, 6);
            this.TableLayoutPanelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelSummary.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanelSummary.Name = "TableLayoutPanelSummary";
            this.TableLayoutPanelSummary.RowCount = 7;
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TableLayoutPanelSummary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelSummary.Size = new System.Drawing.Size(400, 400);
            this.TableLayoutPanelSummary.TabIndex = 1;
            // 
            // TableLayoutPanelInfo
            // 
            this.TableLayoutPanelInfo.ColumnCount = 2;
            this.TableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelInfo.Controls.Add(this.LabelLongLastingTransfer, 1, 1);
            this.TableLayoutPanelInfo.Controls.Add(this.LabelNotNukoAdmin, 1, 0);
            this.TableLayoutPanelInfo.Controls.Add(this.PictureBoxNotNukoAdmin, 0, 0);
            this.TableLayoutPanelInfo.Controls.Add(this.PictureBoxLongLastingTransfer, 0, 1);
            this.TableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelInfo.Location = new System.Drawing.Point(22, 300);
            this.TableLayoutPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanelInfo.Name = "TableLayoutPanelInfo";
            this.TableLayoutPanelInfo.RowCount = 2;
            this.TableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.TableLayoutPanelInfo.Size = new System.Drawing.Size(356, 100);
            this.TableLayoutPanelInfo.TabIndex = 8;
            // 
            // LabelLongLastingTransfer
            // 
            this.LabelLongLastingTransfer.AutoSize = true;
            this.LabelLongLastingTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelLongLastingTransfer.Location = new System.Drawing.Point(22, 28);
            this.LabelLongLastingTransfer.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabelLongLastingTransfer.Name = "LabelLongLastingTransfer";
            this.LabelLongLastingTransfer.Size = new System.Drawing.Size(334, 72);
            this.LabelLongLastingTransfer.TabIndex = 6;
            // 
            // LabelNotNukoAdmin
            // 
            this.LabelNotNukoAdmin.AutoSize = true;
            this.LabelNotNukoAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelNotNukoAdmin.Location = new System.Drawing.Point(22, 6);
            this.LabelNotNukoAdmin.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabelNotNukoAdmin.Name = "LabelNotNukoAdmin";
            this.LabelNotNukoAdmin.Size = new System.Drawing.Size(334, 16);
            this.LabelNotNukoAdmin.TabIndex = 4;
            // 
            // PictureBoxNotNukoAdmin
            // 
            this.PictureBoxNotNukoAdmin.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxNotNukoAdmin.ErrorImage = null;
            this.PictureBoxNotNukoAdmin.InitialImage = null;
            this.PictureBoxNotNukoAdmin.Location = new System.Drawing.Point(3, 3);
            this.PictureBoxNotNukoAdmin.Name = "PictureBoxNotNukoAdmin";
            this.PictureBoxNotNukoAdmin.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxNotNukoAdmin.TabIndex = 11;
            this.PictureBoxNotNukoAdmin.TabStop = false;
            // 
            // PictureBoxLongLastingTransfer
            // 
            this.PictureBoxLongLastingTransfer.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxLongLastingTransfer.ErrorImage = null;
            this.PictureBoxLongLastingTransfer.InitialImage = null;
            this.PictureBoxLongLastingTransfer.Location = new System.Drawing.Point(3, 25);
            this.PictureBoxLongLastingTransfer.Name = "PictureBoxLongLastingTransfer";
            this.PictureBoxLongLastingTransfer.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxLongLastingTransfer.TabIndex = 12;
            this.PictureBoxLongLastingTransfer.TabStop = false;
            //
            // UserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayoutPanelSummary);
            this.Name = "WizardSummaryView";
            this.Size = new System.Drawing.Size(400, 400);
            this.TableLayoutPanelSummary.ResumeLayout(false);
            this.TableLayoutPanelSummary.PerformLayout();
            this.TableLayoutPanelInfo.ResumeLayout(false);
            this.TableLayoutPanelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxNotNukoAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLongLastingTransfer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
