// Stand-in for the vendor framework's extended check box: a WinForms CheckBox.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedCheckBox : CheckBox
    {
        /// <summary>Whether the height follows the text (kept; the WinForms check box sizes itself with AutoSize).</summary>
        public bool AutoSizeHeight { get; set; }
    }
}
