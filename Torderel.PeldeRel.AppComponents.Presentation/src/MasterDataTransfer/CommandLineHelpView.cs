/*
 * Shows the command-line help panel. When the control is first created it copies every label text,
 * visibility flag and the image from its controller, and only then wires the close button. The
 * controller arrives through the Controller property, not the constructor, so it must be set
 * before the control is created. Every step opens a recorder scope tagged with the namespace trace
 * category, and any failure while filling the controls surfaces as a presentation exception.
 */
#region Usings

using System;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

#endregion

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    # region Classes

    /// <summary>
    ///   Presenting help of command line arguments.
    /// </summary>
    [SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.CommandLineHelpView")]
    public class CommandLineHelpView : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Backing field for Controller. Nothing in this class assigns it, so InitControls and the
        /// click handler dereference whatever was set through the property before the control was
        /// created.
        /// </summary>
        private CommandLineHelpController controller;

        /// <summary>
        /// Disposed in Dispose only when it is not null. InitializeComponent never creates it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel LayoutPanelCommandLineHelp;

        private System.Windows.Forms.Button ButtonClose;

        /// <summary>
        /// Inner table inside the outer frame. Column 0 holds the information image, spanning all
        /// rows. Column 1 holds the headline in row 0, the argument labels in rows 2 to 7 and the
        /// hint and example in rows 9 and 10. Rows 1 and 8 are fixed 10-pixel spacers.
        /// </summary>
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelArgumetsHeadline;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelClientsArgument;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelPfbArgument;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelOrdersArgument;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelChangedOrdersArgument;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelCaseFilesArgument;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelChangedCaseFilesArgument;

        /// <summary>
        /// Empty at design time; InitControls fills it from Controller.InformationImage.
        /// </summary>
        private System.Windows.Forms.PictureBox PictureBoxInformation;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelCombinationHint;

        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelCombinationExample;

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets or sets the controller of this view.
        /// </summary>
        [CreateNew]
        public CommandLineHelpController Controller
        {
            get => this.controller;

            set => this.controller = value;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineHelpView"/> class.
        /// </summary>
        [InjectionConstructor]
        public CommandLineHelpView()
        {
            // The using declaration keeps the scope open until the constructor returns, so the
            // trace covers InitializeComponent.
            using var r = DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpViewModule.Constructor, null, Namespace.TraceCategory, this);
            this.InitializeComponent();
        }

        #endregion

        #region EventHandlers

        /// <summary>
        ///   Method invoked by <see cref="Control.CreateControl" />.
        /// </summary>
        protected override void OnCreateControl()
        {
            using var r = DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpViewModule.OnCreateControl, null, Namespace.TraceCategory, this);
            // The base call runs first, then the texts are filled, then the handlers are wired. If
            // InitControls throws, InitEventSubscriptions never runs and the close button stays
            // unwired.
            base.OnCreateControl();
            this.InitControls();
            this.InitEventSubscriptions();
        }

        /// <summary>
        /// Inits the controls.
        /// </summary>
        private void InitControls()
        {
            using var r = DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpViewModule.InitControls, null, Namespace.TraceCategory, this);
            try
            {
                this.ButtonClose.Text = this.Controller.Close;
                this.LabelArgumetsHeadline.Text = this.Controller.ArgumentsHeadline;
                this.LabelClientsArgument.Text = this.Controller.ClientsArgument;
                // Each pair of plain and "changed" labels shares one flag. OrdersSelectable hides
                // both order labels, CaseFilesSelectable both case-file labels, and
                // CombinationHintVisible both the hint and the example. Hidden labels keep their
                // rows, which are auto-sized.
                this.LabelClientsArgument.Visible = this.Controller.ClientsSelectable;
                this.LabelPfbArgument.Text = this.Controller.PfbArgument;
                this.LabelPfbArgument.Visible = this.Controller.PfbSelectable;
                this.LabelOrdersArgument.Text = this.Controller.OrdersArgument;
                this.LabelOrdersArgument.Visible = this.Controller.OrdersSelectable;
                this.LabelChangedOrdersArgument.Text = this.Controller.ChangedOrdersArgument;
                this.LabelChangedOrdersArgument.Visible = this.Controller.OrdersSelectable;
                this.LabelCaseFilesArgument.Text = this.Controller.CaseFilesArgument;
                this.LabelCaseFilesArgument.Visible = this.Controller.CaseFilesSelectable;
                this.LabelChangedCaseFilesArgument.Text = this.Controller.ChangedCaseFilesArgument;
                this.LabelChangedCaseFilesArgument.Visible = this.Controller.CaseFilesSelectable;
                this.LabelCombinationHint.Text = this.Controller.CombinationHint;
                this.LabelCombinationHint.Visible = this.Controller.CombinationHintVisible;
                this.LabelCombinationExample.Text = this.Controller.CombinationExample;
                this.LabelCombinationExample.Visible = this.Controller.CombinationHintVisible;
                this.PictureBoxInformation.Image = this.Controller.InformationImage;
            }
            catch (Exception ex)
            {
                // The error is recorded before the exception is classified. System exceptions and
                // existing presentation exceptions are rethrown unchanged with their stack.
                // Anything else is wrapped in a new presentation exception that carries the
                // original as its inner exception.
                DmsRecorder.RecordError(Reasons.Exception, CommandLineHelpViewModule.InitControls, Namespace.TraceCategory, ex);
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                if (DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                {
                    throw;
                }

                throw new DmsAppComponentsPresentationException("Initializing controls failed!", ex);
            }
        }

        /// <summary>
        /// Inits the EventSubscriptions.
        /// </summary>
        private void InitEventSubscriptions()
        {
            using var r = DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpViewModule.InitEventSubscriptions, null, Namespace.TraceCategory, this);
            // Removing the handler before adding it keeps it attached exactly once, even if this
            // runs again. Removing a handler that is not attached does nothing.
            this.ButtonClose.Click -= this.ButtonClose_Click;
            this.ButtonClose.Click += this.ButtonClose_Click;
        }

        #endregion

        #region Private
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            using var r = DmsRecorder.RecordScope(Reasons.Event, CommandLineHelpViewModule.ButtonCloseClick, null, Namespace.TraceCategory, this);
            // The view does not close itself. The controller's work item handler decides what
            // closing means.
            this.Controller.WorkItemHandler.OnButtonCloseClicked();
        }

        /// <summary>
        /// Releasing or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit Dispose path, not when called
            // with disposing false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LayoutPanelCommandLineHelp = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.LabelArgumetsHeadline = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelClientsArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelPfbArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelOrdersArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelChangedOrdersArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelCaseFilesArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelChangedCaseFilesArgument = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.PictureBoxInformation = new System.Windows.Forms.PictureBox();
            this.LabelCombinationHint = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelCombinationExample = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LayoutPanelCommandLineHelp.SuspendLayout();
            this.extendedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // LayoutPanelCommandLineHelp
            // 
            this.LayoutPanelCommandLineHelp.ColumnCount = 5;
            this.LayoutPanelCommandLineHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.LayoutPanelCommandLineHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.LayoutPanelCommandLineHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.LayoutPanelCommandLineHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.LayoutPanelCommandLineHelp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.LayoutPanelCommandLineHelp.Controls.Add(this.ButtonClose, 2, 2);
            this.LayoutPanelCommandLineHelp.Controls.Add(this.extendedTableLayoutPanel1, 1, 1);
            this.LayoutPanelCommandLineHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutPanelCommandLineHelp.Location = new System.Drawing.Point(0, 0);
            this.LayoutPanelCommandLineHelp.Name = "LayoutPanelCommandLineHelp";
            this.LayoutPanelCommandLineHelp.RowCount = 4;
            this.LayoutPanelCommandLineHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.LayoutPanelCommandLineHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.LayoutPanelCommandLineHelp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LayoutPanelCommandLineHelp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.LayoutPanelCommandLineHelp.Size = new System.Drawing.Size(800, 600);
            this.LayoutPanelCommandLineHelp.TabIndex = 0;
            // 
            // ButtonClose
            // 
            this.ButtonClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonClose.Location = new System.Drawing.Point(360, 555);
            this.ButtonClose.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(80, 23);
            this.ButtonClose.TabIndex = 1;
            this.ButtonClose.UseVisualStyleBackColor = true;
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 2;
            this.LayoutPanelCommandLineHelp.SetColumnSpan(this.extendedTableLayoutPanel1, 3);
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelArgumetsHeadline, 1, 0);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelClientsArgument, 1, 2);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelPfbArgument, 1, 3);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelOrdersArgument, 1, 4);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelChangedOrdersArgument, 1, 5);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelCaseFilesArgument, 1, 6);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelChangedCaseFilesArgument, 1, 7);
            this.extendedTableLayoutPanel1.Controls.Add(this.PictureBoxInformation, 0, 0);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelCombinationHint, 1, 9);
            this.extendedTableLayoutPanel1.Controls.Add(this.LabelCombinationExample, 1, 10);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 22);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 12;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(756, 533);
            this.extendedTableLayoutPanel1.TabIndex = 2;
            // 
            // LabelArgumetsHeadline
            // 
            this.LabelArgumetsHeadline.AutoSize = true;
            this.LabelArgumetsHeadline.BackColor = System.Drawing.Color.Transparent;
            this.LabelArgumetsHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelArgumetsHeadline.Location = new System.Drawing.Point(57, 3);
            this.LabelArgumetsHeadline.Margin = new System.Windows.Forms.Padding(3);
            this.LabelArgumetsHeadline.Name = "LabelArgumetsHeadline";
            this.LabelArgumetsHeadline.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelArgumetsHeadline.Size = new System.Drawing.Size(696, 13);
            this.LabelArgumetsHeadline.TabIndex = 1;
            // 
            // LabelClientsArgument
            // 
            this.LabelClientsArgument.AutoSize = true;
            this.LabelClientsArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelClientsArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClientsArgument.Location = new System.Drawing.Point(57, 32);
            this.LabelClientsArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClientsArgument.Name = "LabelClientsArgument";
            this.LabelClientsArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelClientsArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelClientsArgument.TabIndex = 2;
            // 
            // LabelPfbArgument
            // 
            this.LabelPfbArgument.AutoSize = true;
            this.LabelPfbArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelPfbArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfbArgument.Location = new System.Drawing.Point(57, 51);
            this.LabelPfbArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfbArgument.Name = "LabelPfbArgument";
            this.LabelPfbArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelPfbArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelPfbArgument.TabIndex = 3;
            // 
            // LabelOrdersArgument
            // 
            this.LabelOrdersArgument.AutoSize = true;
            this.LabelOrdersArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelOrdersArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrdersArgument.Location = new System.Drawing.Point(57, 70);
            this.LabelOrdersArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrdersArgument.Name = "LabelOrdersArgument";
            this.LabelOrdersArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelOrdersArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelOrdersArgument.TabIndex = 4;
            // 
            // LabelChangedOrdersArgument
            // 
            this.LabelChangedOrdersArgument.AutoSize = true;
            this.LabelChangedOrdersArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelChangedOrdersArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelChangedOrdersArgument.Location = new System.Drawing.Point(57, 89);
            this.LabelChangedOrdersArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelChangedOrdersArgument.Name = "LabelChangedOrdersArgument";
            this.LabelChangedOrdersArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelChangedOrdersArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelChangedOrdersArgument.TabIndex = 5;
            // 
            // LabelCaseFilesArgument
            // 
            this.LabelCaseFilesArgument.AutoSize = true;
            this.LabelCaseFilesArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelCaseFilesArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFilesArgument.Location = new System.Drawing.Point(57, 108);
            this.LabelCaseFilesArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFilesArgument.Name = "LabelCaseFilesArgument";
            this.LabelCaseFilesArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelCaseFilesArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelCaseFilesArgument.TabIndex = 6;
            // 
            // LabelChangedCaseFilesArgument
            // 
            this.LabelChangedCaseFilesArgument.AutoSize = true;
            this.LabelChangedCaseFilesArgument.BackColor = System.Drawing.Color.Transparent;
            this.LabelChangedCaseFilesArgument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelChangedCaseFilesArgument.Location = new System.Drawing.Point(57, 127);
            this.LabelChangedCaseFilesArgument.Margin = new System.Windows.Forms.Padding(3);
            this.LabelChangedCaseFilesArgument.Name = "LabelChangedCaseFilesArgument";
            this.LabelChangedCaseFilesArgument.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelChangedCaseFilesArgument.Size = new System.Drawing.Size(696, 13);
            this.LabelChangedCaseFilesArgument.TabIndex = 7;
            // 
            // PictureBoxInformation
            // 
            this.PictureBoxInformation.ErrorImage = null;
            this.PictureBoxInformation.InitialImage = null;
            this.PictureBoxInformation.Location = new System.Drawing.Point(3, 3);
            this.PictureBoxInformation.Name = "PictureBoxInformation";
            this.extendedTableLayoutPanel1.SetRowSpan(this.PictureBoxInformation, 14);
            this.PictureBoxInformation.Size = new System.Drawing.Size(48, 48);
            this.PictureBoxInformation.TabIndex = 8;
            this.PictureBoxInformation.TabStop = false;
            // 
            // LabelCombinationHint
            // 
            this.LabelCombinationHint.AutoSize = true;
            this.LabelCombinationHint.BackColor = System.Drawing.Color.Transparent;
            this.LabelCombinationHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCombinationHint.Location = new System.Drawing.Point(57, 156);
            this.LabelCombinationHint.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCombinationHint.Name = "LabelCombinationHint";
            this.LabelCombinationHint.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelCombinationHint.Size = new System.Drawing.Size(696, 14);
            this.LabelCombinationHint.TabIndex = 9;
            // 
            // LabelCombinationExample
            // 
            this.LabelCombinationExample.AutoSize = true;
            this.LabelCombinationExample.BackColor = System.Drawing.Color.Transparent;
            this.LabelCombinationExample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCombinationExample.Location = new System.Drawing.Point(57, 176);
            this.LabelCombinationExample.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCombinationExample.Name = "LabelCombinationExample";
            this.LabelCombinationExample.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelCombinationExample.Size = new System.Drawing.Size(696, 14);
            this.LabelCombinationExample.TabIndex = 10;
            // 
            // CommandLineHelpView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LayoutPanelCommandLineHelp);
            this.Name = "CommandLineHelpView";
            this.Size = new System.Drawing.Size(800, 600);
            this.LayoutPanelCommandLineHelp.ResumeLayout(false);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxInformation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Holds the trace category passed to every recorder call in this namespace.
    /// </summary>
    internal sealed class Namespace
    {
        /// <summary>
        /// Evaluates to the namespace of this class, so all scopes and errors recorded here share
        /// one category string.
        /// </summary>
        public static string TraceCategory = typeof(Namespace).Namespace;
    }

    #endregion
}
