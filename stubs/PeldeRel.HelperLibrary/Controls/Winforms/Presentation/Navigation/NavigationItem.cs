// Stand-in for the helper library's navigation entry (a tab under a category).
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation
{
    using System.Drawing;

    public class NavigationItem
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }
}
