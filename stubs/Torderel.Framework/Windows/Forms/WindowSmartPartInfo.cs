// Stand-in for the vendor framework's window smart-part info: how a window workspace shows a smart part (title, modal,
// size, buttons, position).
namespace Torderel.Framework.Windows.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;

    public class WindowSmartPartInfo : Component, ISmartPartInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public bool Modal { get; set; }

        public bool MinimizeBox { get; set; } = true;

        public bool MaximizeBox { get; set; } = true;

        public bool ShowIcon { get; set; } = true;

        public Icon Icon { get; set; }

        public Size Size { get; set; }

        public Size? MinimumSize { get; set; }

        public Size? MaximumSize { get; set; }

        public Point Location { get; set; }

        public FormStartPosition StartPosition { get; set; } = FormStartPosition.CenterParent;

        public FormBorderStyle BorderStyle { get; set; } = FormBorderStyle.Sizable;

        public IButtonControl AcceptButton { get; set; }

        public IButtonControl CancelButton { get; set; }

        /// <summary>Whether the user may close the window (false: only the program closes it).</summary>
        public bool AllowClose { get; set; } = true;

        public bool ControlBox { get; set; } = true;

        public bool HelpButton { get; set; }

        public bool ShowInTaskbar { get; set; } = true;

        /// <summary>Whether Size is the window's client size (else its outer size).</summary>
        public bool SizeIsClientSize { get; set; } = true;
    }
}
