// Stand-in for the helper library's navigation selection: the selected category key and entry key.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation
{
    public class NavigationSelection
    {
        public string Category { get; set; }
        public string Entry { get; set; }
    }
}
