namespace PeldeRel.PlugIn.Dibu.Presentation
{
	public partial class BelegUebersichtView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelList;
		private Torderel.Framework.Windows.Forms.DeckWorkspace deckWorkspaceList;
		private System.Windows.Forms.Panel panelWait;
		private System.Windows.Forms.PictureBox pictureBoxWaiting;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelegUebersichtView));
			this.panelList = new System.Windows.Forms.Panel();
			this.deckWorkspaceList = new Torderel.Framework.Windows.Forms.DeckWorkspace();
			this.panelWait = new System.Windows.Forms.Panel();
			this.pictureBoxWaiting = new System.Windows.Forms.PictureBox();
			this.panelList.SuspendLayout();
			this.panelWait.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaiting)).BeginInit();
			this.SuspendLayout();
			// 
			// panelList
			// 
			this.panelList.AutoSize = true;
			this.panelList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelList.Controls.Add(this.deckWorkspaceList);
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Location = new System.Drawing.Point(0, 0);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(800, 600);
			this.panelList.TabIndex = 1;
			// 
			// deckWorkspaceList
			// 
			this.deckWorkspaceList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deckWorkspaceList.Location = new System.Drawing.Point(0, 0);
			this.deckWorkspaceList.Name = "deckWorkspaceList";
			this.deckWorkspaceList.Size = new System.Drawing.Size(800, 600);
			this.deckWorkspaceList.TabIndex = 0;
			this.deckWorkspaceList.TabStop = false;
			this.deckWorkspaceList.WorkItem = null;
			this.deckWorkspaceList.WorkspaceManager = null;
			// 
			// panelWait
			// 
			this.panelWait.AutoSize = true;
			this.panelWait.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelWait.BackColor = System.Drawing.SystemColors.Control;
			this.panelWait.Controls.Add(this.pictureBoxWaiting);
			this.panelWait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWait.Location = new System.Drawing.Point(0, 0);
			this.panelWait.Name = "panelWait";
			this.panelWait.Size = new System.Drawing.Size(800, 600);
			this.panelWait.TabIndex = 1;
			// 
			// pictureBoxWaiting
			// 
			this.pictureBoxWaiting.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBoxWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxWaiting.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWaiting.Image")));
			this.pictureBoxWaiting.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxWaiting.Name = "pictureBoxWaiting";
			this.pictureBoxWaiting.Size = new System.Drawing.Size(800, 600);
			this.pictureBoxWaiting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxWaiting.TabIndex = 0;
			this.pictureBoxWaiting.TabStop = false;
			// 
			// BelegUebersichtView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelWait);
			this.Controls.Add(this.panelList);
			this.Name = "BelegUebersichtView";
			this.Size = new System.Drawing.Size(800, 600);
			this.panelList.ResumeLayout(false);
			this.panelWait.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaiting)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
