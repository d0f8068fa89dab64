// Stand-in for the helper library's XmlLabel: a label whose text may hold simple markup (<b>, <br/>, <a href="...">);
// it shows the text without the tags (line breaks kept when MultiLineEnabled) and raises LinkClicked with the first
// link's target when clicked. Images maps image names the text refers to.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class XmlLabel : Label
    {
        private static readonly Regex Link = new Regex("<a\\s+[^>]*href\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex LineBreak = new Regex("<br\\s*/?>|</p>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex("<[^>]+>");
        private string markup = string.Empty;

        public XmlLabel()
        {
            this.MultiLineEnabled = true;
        }

        public new event LinkClickedEventHandler LinkClicked;

        public bool MultiLineEnabled { get; set; }

        public AutoSizeMode AutoSizeMode
        {
            get => this.GetAutoSizeMode();
            set => this.SetAutoSizeMode(value);
        }

        public ContentAlignment TextAlignment
        {
            get => this.TextAlign;
            set => this.TextAlign = value;
        }

        public Dictionary<string, Image> Images { get; set; }

        /// <summary>The shown text (the markup without its tags): the label paints what Text gives.</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                this.markup = value ?? string.Empty;
                var plain = LineBreak.Replace(this.markup, this.MultiLineEnabled ? Environment.NewLine : " ");
                base.Text = System.Net.WebUtility.HtmlDecode(Tag.Replace(plain, string.Empty));
            }
        }

        /// <summary>The target of the first link in the text, or null.</summary>
        public string FirstLink
        {
            get
            {
                var match = Link.Match(this.markup);
                return match.Success ? match.Groups[1].Value : null;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var link = this.FirstLink;
            if (link != null)
            {
                this.LinkClicked?.Invoke(this, new LinkClickedEventArgs(link));
            }
        }
    }
}
