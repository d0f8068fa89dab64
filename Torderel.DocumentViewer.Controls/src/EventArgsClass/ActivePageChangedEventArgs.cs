/*
 * Raised by PageViewer when its active page changes: the new active page.
 */
using System;

namespace Torderel.DocumentViewer.Controls.EventArgsClass
{
    public class ActivePageChangedEventArgs : EventArgs
    {
        public ActivePageChangedEventArgs(object activePage)
        {
            ActivePage = activePage;
        }

        public object ActivePage { get; }
    }
}
