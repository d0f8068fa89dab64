// Stand-in for the helper library's tile: a panel with a caption, a description text (links raise LinkClicked), an
// optional image, one clickable line per tile item (raising TileItemControlClicked with its key) and an optional
// button; or, where ActiveSmartPart is set, that smart part's control in place of the lines.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;

    public class Tile : UserControl
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = true, ForeColor = TorderelColors.Petrol };
        private readonly XmlLabel description = new XmlLabel { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel items = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly Button button = new Button { Dock = DockStyle.Bottom, Visible = false };
        private BindingList<TileItem> tileItems;
        private ISmartPart activeSmartPart;
        private Image textImage;

        public Tile()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.items);
            this.Controls.Add(this.button);
            this.Controls.Add(this.description);
            this.Controls.Add(this.caption);
            this.caption.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.description.LinkClicked += (sender, e) => this.LinkClicked?.Invoke(this, e);
            this.button.Click += (sender, e) => this.ButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<TileItemClickedEventArgs> TileItemControlClicked;

        public event LinkClickedEventHandler LinkClicked;

        public event EventHandler ButtonClicked;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIWorkItem UiWorkItem { get; set; }

        public string Caption
        {
            get => this.caption.Text;
            set => this.caption.Text = value;
        }

        [Browsable(true)]
        public override string Text
        {
            get => this.description.Text;
            set => this.description.Text = value;
        }

        public Image TextImage
        {
            get => this.textImage;
            set
            {
                this.textImage = value;
                this.description.Image = value;
                this.description.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }

        public ContentAlignment TextAlignment
        {
            get => this.description.TextAlignment;
            set => this.description.TextAlignment = value;
        }

        public Font TextFont
        {
            get => this.description.Font;
            set => this.description.Font = value;
        }

        public string ButtonText
        {
            get => this.button.Text;
            set => this.button.Text = value;
        }

        public bool ButtonVisible
        {
            get => this.button.Visible;
            set => this.button.Visible = value;
        }

        public bool ButtonEnabled
        {
            get => this.button.Enabled;
            set => this.button.Enabled = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<TileItem> TileItems
        {
            get => this.tileItems;
            set
            {
                if (value == this.tileItems)
                {
                    return;
                }

                if (this.tileItems != null)
                {
                    this.tileItems.ListChanged -= this.OnTileItemsChanged;
                }

                this.tileItems = value;
                if (this.tileItems != null)
                {
                    this.tileItems.ListChanged += this.OnTileItemsChanged;
                }

                this.ShowItems();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISmartPart ActiveSmartPart
        {
            get => this.activeSmartPart;
            set
            {
                if (value == this.activeSmartPart)
                {
                    return;
                }

                this.activeSmartPart = value;
                this.ShowItems();
            }
        }

        private void OnTileItemsChanged(object sender, ListChangedEventArgs e) => this.ShowItems();

        /// <summary>Shows the items on the UI thread, as the thread that sets or changes them leaves them (it may change
        /// the list again while the UI thread shows them).</summary>
        private void ShowItems()
        {
            var shown = this.tileItems?.ToList();
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.ShowItems(shown)));
            }
            else
            {
                this.ShowItems(shown);
            }
        }

        private void ShowItems(System.Collections.Generic.IList<TileItem> shownItems)
        {
            this.items.SuspendLayout();
            // The tile's own lines go; a smart part's view is its work item's, shown elsewhere too.
            foreach (var link in this.items.Controls.OfType<LinkLabel>().ToList())
            {
                link.Dispose();
            }

            this.items.Controls.Clear();
            if (this.activeSmartPart?.PlatformObject is Control view)
            {
                this.items.Controls.Add(view);
            }
            else if (shownItems != null)
            {
                foreach (var item in shownItems)
                {
                    var color = item.Contents.FirstOrDefault(c => c.Color.HasValue)?.Color ?? TorderelColors.TextColor;
                    var link = new LinkLabel { Text = item.Text, AutoSize = true, Enabled = item.Enabled && this.Enabled, LinkColor = color, Tag = item.Key };
                    foreach (var content in item.Contents)
                    {
                        if (content.Image != null)
                        {
                            link.Image = content.Image;
                            link.ImageAlign = content.Position == TileItemContentPosition.Bottom ? ContentAlignment.BottomCenter : ContentAlignment.MiddleLeft;
                            link.Padding = new Padding(content.Image.Width + 2, 0, 0, 0);
                        }
                    }

                    var key = item.Key;
                    link.LinkClicked += (sender, e) => this.TileItemControlClicked?.Invoke(this, new TileItemClickedEventArgs(key));
                    this.items.Controls.Add(link);
                }
            }

            this.items.ResumeLayout();
        }
    }
}
