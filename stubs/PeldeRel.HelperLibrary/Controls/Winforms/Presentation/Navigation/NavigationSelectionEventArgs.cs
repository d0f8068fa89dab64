// Stand-in for the helper library's navigation event data.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation
{
    using System;

    public class NavigationSelectionEventArgs : EventArgs
    {
        public NavigationSelectionEventArgs(NavigationSelection navigationSelection)
        {
            this.NavigationSelection = navigationSelection;
        }

        public NavigationSelection NavigationSelection { get; }
    }
}
