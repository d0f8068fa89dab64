// Stand-in for the vendor framework's extended group box: a WinForms GroupBox.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedGroupBox : GroupBox
    {
        /// <summary>The box's border (kept; a WinForms group box draws its own frame).</summary>
        public ExtendedGroupBoxBorderStyle BorderStyle { get; set; }
    }
}
