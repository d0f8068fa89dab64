namespace PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart
{
    partial class TabMicropartModernView
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private Torderel.Framework.Windows.Forms.DeckWorkspace _deckWorkspace;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelButtons;
        private Common.RoundedButtonFlowControl _buttonsFlowControlLeft;
        private Common.RoundedButtonFlowControl _buttonsFlowControlRight;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelTop;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private HelperLibrary.Controls.Winforms.Presentation.Common.DividingLine _dividingLineBottom;
        private HelperLibrary.Controls.Winforms.Presentation.Common.DividingLine _dividingLineTop;
        private HelperLibrary.Controls.Winforms.Presentation.Navigation.NavigationControl _navigationControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _buttonsFlowControlLeft.ButtonClicked -= Controller.OnButtonClicked;
                _buttonsFlowControlRight.ButtonClicked -= Controller.OnButtonClicked;
                _navigationControl.SelectionChanging -= Controller.OnSelectionChanging;
                _navigationControl.SelectionChanged -= Controller.OnSelectionChanged;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._dividingLineTop = new HelperLibrary.Controls.Winforms.Presentation.Common.DividingLine();
            this._deckWorkspace = new Torderel.Framework.Windows.Forms.DeckWorkspace();
            this._dividingLineBottom = new HelperLibrary.Controls.Winforms.Presentation.Common.DividingLine();
            this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this._navigationControl = new HelperLibrary.Controls.Winforms.Presentation.Navigation.NavigationControl();
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._buttonsFlowControlLeft = new Common.RoundedButtonFlowControl();
            this._buttonsFlowControlRight = new Common.RoundedButtonFlowControl();
            this._tableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelButtons.SuspendLayout();
            this._tableLayoutPanelTop.SuspendLayout();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._dividingLineTop, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._deckWorkspace, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._dividingLineBottom, 0, 2);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(230, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(326, 381);
            this._tableLayoutPanel.TabIndex = 2;
            // 
            // _dividingLineTop
            // 
            this._dividingLineTop.AutoSize = true;
            this._dividingLineTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dividingLineTop.Location = new System.Drawing.Point(0, 0);
            this._dividingLineTop.Margin = new System.Windows.Forms.Padding(0);
            this._dividingLineTop.MinimumSize = new System.Drawing.Size(0, 4);
            this._dividingLineTop.Name = "_dividingLineTop";
            this._dividingLineTop.Size = new System.Drawing.Size(326, 4);
            this._dividingLineTop.TabIndex = 5;
            this._dividingLineTop.TopToBottom = true;
            // 
            // _deckWorkspace
            // 
            this._deckWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._deckWorkspace.Location = new System.Drawing.Point(3, 7);
            this._deckWorkspace.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._deckWorkspace.Name = "_deckWorkspace";
            this._deckWorkspace.Size = new System.Drawing.Size(303, 367);
            this._deckWorkspace.TabIndex = 4;
            this._deckWorkspace.TabStop = false;
            this._deckWorkspace.Text = "deckWorkspace";
            this._deckWorkspace.WorkItem = null;
            this._deckWorkspace.WorkspaceManager = null;
            // 
            // _dividingLineBottom
            // 
            this._dividingLineBottom.AutoSize = true;
            this._dividingLineBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dividingLineBottom.Location = new System.Drawing.Point(0, 377);
            this._dividingLineBottom.Margin = new System.Windows.Forms.Padding(0);
            this._dividingLineBottom.MinimumSize = new System.Drawing.Size(0, 4);
            this._dividingLineBottom.Name = "_dividingLineBottom";
            this._dividingLineBottom.Size = new System.Drawing.Size(326, 4);
            this._dividingLineBottom.TabIndex = 3;
            this._dividingLineBottom.TopToBottom = false;
            // 
            // _tableLayoutPanelButtons
            // 
            this._tableLayoutPanelButtons.AutoSize = true;
            this._tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelButtons.ColumnCount = 2;
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelButtons.Controls.Add(this._buttonsFlowControlLeft, 0, 0);
            this._tableLayoutPanelButtons.Controls.Add(this._buttonsFlowControlRight, 1, 0);
            this._tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 391);
            this._tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
            this._tableLayoutPanelButtons.RowCount = 1;
            this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanelButtons.Size = new System.Drawing.Size(556, 1);
            this._tableLayoutPanelButtons.TabIndex = 1;
            // 
            // _tableLayoutPanelTop
            // 
            this._tableLayoutPanelTop.ColumnCount = 2;
            this._tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelTop.Controls.Add(this._tableLayoutPanel, 1, 0);
            this._tableLayoutPanelTop.Controls.Add(this._navigationControl, 0, 0);
            this._tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelTop.Name = "_tableLayoutPanelTop";
            this._tableLayoutPanelTop.RowCount = 1;
            this._tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelTop.Size = new System.Drawing.Size(556, 381);
            this._tableLayoutPanelTop.TabIndex = 3;
            // 
            // _navigationControl
            // 
            this._navigationControl.AutoSize = true;
            this._navigationControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._navigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._navigationControl.Location = new System.Drawing.Point(0, 0);
            this._navigationControl.Margin = new System.Windows.Forms.Padding(0);
            this._navigationControl.MinimumSize = new System.Drawing.Size(230, 0);
            this._navigationControl.Name = "_navigationControl";
            this._navigationControl.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this._navigationControl.Size = new System.Drawing.Size(230, 381);
            this._navigationControl.TabIndex = 3;
            this._navigationControl.WorkItem = null;
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelTop, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelButtons, 0, 1);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(25, 22);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 2;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(556, 391);
            this._tableLayoutPanelOuter.TabIndex = 4;
            // 
            // _buttonsFlowControlLeft
            // 
            this._buttonsFlowControlLeft.AutoSize = true;
            this._buttonsFlowControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonsFlowControlLeft.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this._buttonsFlowControlLeft.Location = new System.Drawing.Point(9, 0);
            this._buttonsFlowControlLeft.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this._buttonsFlowControlLeft.Name = "_buttonsFlowControlLeft";
            this._buttonsFlowControlLeft.Size = new System.Drawing.Size(1, 1);
            this._buttonsFlowControlLeft.TabIndex = 0;
            // 
            // _buttonsFlowControlRight
            // 
            this._buttonsFlowControlRight.AutoSize = true;
            this._buttonsFlowControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonsFlowControlRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._buttonsFlowControlRight.Location = new System.Drawing.Point(9, 0);
            this._buttonsFlowControlRight.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this._buttonsFlowControlRight.Name = "_buttonsFlowControlRight";
            this._buttonsFlowControlRight.Size = new System.Drawing.Size(538, 1);
            this._buttonsFlowControlRight.TabIndex = 0;
            // 
            // TabMicropartModernView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "TabMicropartModernView";
            this.Padding = new System.Windows.Forms.Padding(25, 22, 25, 10);
            this.Size = new System.Drawing.Size(606, 423);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._tableLayoutPanelButtons.ResumeLayout(false);
            this._tableLayoutPanelButtons.PerformLayout();
            this._tableLayoutPanelTop.ResumeLayout(false);
            this._tableLayoutPanelTop.PerformLayout();
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
