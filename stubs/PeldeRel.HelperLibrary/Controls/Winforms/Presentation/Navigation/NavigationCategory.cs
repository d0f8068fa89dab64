// Stand-in for the helper library's navigation category: a heading with its entries.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation
{
    using System.ComponentModel;
    using System.Drawing;

    public class NavigationCategory
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsActive { get; set; }
        public BindingList<NavigationItem> Items { get; set; }
    }
}
