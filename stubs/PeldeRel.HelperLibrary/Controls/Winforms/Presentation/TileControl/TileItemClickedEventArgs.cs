// Stand-in for the helper library's tile event data: the key of the clicked item.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System;

    public class TileItemClickedEventArgs : EventArgs
    {
        public TileItemClickedEventArgs(string key)
        {
            this.Key = key;
        }

        public string Key { get; }
    }
}
