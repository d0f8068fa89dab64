using System.ComponentModel;
using System.Windows.Forms;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The deck work space of the main form.
        /// </summary>
        private Torderel.Framework.Windows.Forms.DeckWorkspace _deckWorkspace;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._deckWorkspace = new Torderel.Framework.Windows.Forms.DeckWorkspace();
            this.SuspendLayout();
            // 
            // _deckWorkspace
            // 
            this._deckWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._deckWorkspace.Location = new System.Drawing.Point(10, 10);
            this._deckWorkspace.Name = "_deckWorkspace";
            this._deckWorkspace.Size = new System.Drawing.Size(964, 176);
            this._deckWorkspace.TabIndex = 0;
            this._deckWorkspace.TabStop = false;
            this._deckWorkspace.Text = "_deckWorkspace";
            this._deckWorkspace.WorkItem = null;
            this._deckWorkspace.WorkspaceManager = null;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(984, 196);
            this.Controls.Add(this._deckWorkspace);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CustomFieldMapper";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
