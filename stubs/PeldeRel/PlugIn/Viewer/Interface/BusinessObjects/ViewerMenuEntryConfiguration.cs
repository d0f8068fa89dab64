// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    using System;
    using System.Drawing;

    /// <summary>A menu entry a caller adds to a viewer: text, icon, tooltip, shortcut and what a click runs.</summary>
    public class ViewerMenuEntryConfiguration
    {
        public string DisplayText { get; set; }

        public Icon ImageIcon { get; set; }

        public bool Enabled { get; set; }

        public ViewerMenuType MenuType { get; set; }

        public Action OnClickCallback { get; set; }

        public string TooltipText { get; set; }

        public ViewerKey ShortCut { get; set; }
    }
}
