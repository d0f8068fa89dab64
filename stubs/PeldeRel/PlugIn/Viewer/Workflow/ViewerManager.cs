// Stand-in for the DMS viewer plug-in (the package DIBU loads as "PeldeRel.PlugIn.Dibu.Viewer"): its viewer manager and
// viewer. No renderer: a viewer is a plain control in the caller's workspace with the callers' tool bar entries, the
// list of the shown container's files (an image file System.Drawing reads is drawn beside it) and the note of the
// chosen file (editable where the configuration allows it and the item is not read-only). Paging moves through the
// files; past the first or last one the viewer asks for the previous or next container.
namespace PeldeRel.PlugIn.Viewer.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using PeldeRel.Annotations.Interface;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration;
    using PeldeRel.PlugIn.Viewer.Interface.Workflow;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel.Workspaces;

    [Service(typeof(IViewerManager))]
    public class ViewerManager : IViewerManager
    {
        public IViewer CreateViewer(ViewerUiConfiguration uiConfiguration) => new Viewer(uiConfiguration);

        public void TerminateViewer(IViewer viewer) => (viewer as Viewer)?.Dispose();

        public IViewerContainer CreateViewerContainer() => new Container(new List<IViewerItem>(), null);

        public IViewerContainer CreateViewerContainer(IList<IViewerItem> viewerItems, string identifier) => new Container(viewerItems, identifier);

        public IViewerItem CreateViewerItem() => new Item();

        private sealed class Container : IViewerContainer
        {
            public Container(IList<IViewerItem> viewerItems, string identifier)
            {
                this.ViewerItems = viewerItems;
                this.Identifier = identifier;
            }

            public string Identifier { get; }

            public IList<IViewerItem> ViewerItems { get; }
        }

        private sealed class Item : IViewerItem
        {
            public string Id { get; } = Guid.NewGuid().ToString();

            public string FilePath { get; set; }

            public long FileReferenceId { get; set; }

            public bool ReadOnlyMode { get; set; }

            public string Note { get; set; }

            public IList<IAnnotation> Annotations { get; set; }

            public string InfoMessage { get; set; }

            public ViewerMessageIcon InfoMessageIcon { get; set; }

            public IList<ViewerMarker> Markers { get; set; }

            public override string ToString() => Path.GetFileName(this.FilePath);
        }
    }

    /// <summary>The viewer control: tool bar, file list, page (image files) and note.</summary>
    public class Viewer : UserControl, IViewer
    {
        private readonly ToolStrip toolBar = new ToolStrip { Name = "toolBar" };
        private readonly ListBox files = new ListBox { Name = "files", Dock = DockStyle.Left, Width = 200 };
        private readonly PictureBox page = new PictureBox { Name = "page", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly TextBox note = new TextBox { Name = "note", Dock = DockStyle.Bottom, Multiline = true, Height = 60 };

        public Viewer(ViewerUiConfiguration uiConfiguration)
        {
            this.UiConfiguration = uiConfiguration;
            this.Dock = DockStyle.Fill;
            this.note.MaxLength = uiConfiguration.MaxLengthOfNote > 0 ? uiConfiguration.MaxLengthOfNote : short.MaxValue;
            this.Controls.AddRange(new Control[] { this.page, this.files, this.note, this.toolBar });
            this.files.SelectedIndexChanged += (sender, e) => this.ShowItem(this.files.SelectedItem as IViewerItem);
            this.note.TextChanged += (sender, e) =>
            {
                if (this.files.SelectedItem is IViewerItem item && !this.note.ReadOnly)
                {
                    item.Note = this.note.Text;
                }
            };
        }

        public event EventHandler NextContainerRequested;

        public event EventHandler PreviousContainerRequested;

        public ViewerUiConfiguration UiConfiguration { get; }

        public void Show(IWorkspace workspace) => workspace.Show(this);

        public void SetContent(IViewerContainer container)
        {
            this.files.Items.Clear();
            foreach (var item in container.ViewerItems)
            {
                this.files.Items.Add(item);
            }

            this.files.SelectedIndex = this.files.Items.Count > 0 ? 0 : -1;
            if (this.files.Items.Count == 0)
            {
                this.ShowItem(null);
            }
        }

        public void UpdateViewerItemNote(string viewerItemId, string note)
        {
            foreach (IViewerItem item in this.files.Items)
            {
                if (item.Id == viewerItemId)
                {
                    item.Note = note;
                    if (item == this.files.SelectedItem)
                    {
                        this.ShowItem(item);
                    }
                }
            }
        }

        public void MoveToNextPage()
        {
            if (this.files.SelectedIndex + 1 < this.files.Items.Count)
            {
                this.files.SelectedIndex++;
            }
            else
            {
                this.NextContainerRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        public void MoveToPreviousPage()
        {
            if (this.files.SelectedIndex > 0)
            {
                this.files.SelectedIndex--;
            }
            else
            {
                this.PreviousContainerRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        public void AddMenuEntry(ViewerMenuEntryConfiguration menuEntry)
        {
            var button = new ToolStripButton(menuEntry.DisplayText, menuEntry.ImageIcon?.ToBitmap()) { ToolTipText = menuEntry.TooltipText, Enabled = menuEntry.Enabled };
            button.Click += (sender, e) => menuEntry.OnClickCallback?.Invoke();
            this.toolBar.Items.Add(button);
        }

        private void ShowItem(IViewerItem item)
        {
            this.note.Text = item?.Note ?? string.Empty;
            this.note.ReadOnly = item == null || item.ReadOnlyMode || !this.UiConfiguration.NoteEditEnabled;
            var image = this.page.Image;
            this.page.Image = null;
            image?.Dispose();
            try
            {
                this.page.Image = item?.FilePath == null ? null : Image.FromStream(new MemoryStream(File.ReadAllBytes(item.FilePath)));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is System.Runtime.InteropServices.ExternalException || ex is IOException || ex is OutOfMemoryException || ex is UnauthorizedAccessException)
            {
                // not an image System.Drawing can read (PDF, ...): the file is listed only
            }
        }
    }
}
