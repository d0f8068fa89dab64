namespace PeldeRel.PlugIn.Dibu.Presentation
{
	public partial class BelegDetailView
	{
		private System.ComponentModel.IContainer components;
		private Torderel.Framework.Windows.Forms.DeckWorkspace deckWorkspaceViewer;

		private void InitializeComponent()
		{
			this.deckWorkspaceViewer = new Torderel.Framework.Windows.Forms.DeckWorkspace();
			this.SuspendLayout();
			// 
			// deckWorkspaceViewer
			// 
			this.deckWorkspaceViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deckWorkspaceViewer.Location = new System.Drawing.Point(0, 0);
			this.deckWorkspaceViewer.Name = "deckWorkspaceViewer";
			this.deckWorkspaceViewer.Size = new System.Drawing.Size(521, 395);
			this.deckWorkspaceViewer.TabIndex = 1;
			this.deckWorkspaceViewer.TabStop = false;
			this.deckWorkspaceViewer.WorkItem = null;
			this.deckWorkspaceViewer.WorkspaceManager = null;
			// 
			// BelegDetailView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BelegDetailView";
			this.Size = new System.Drawing.Size(521, 395);
			this.ResumeLayout(false);
			this.Controls.Add(this.deckWorkspaceViewer);
		}
	}
}
