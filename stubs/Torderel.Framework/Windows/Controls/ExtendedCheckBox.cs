// Stand-in for the vendor framework's extended check box: a WinForms CheckBox.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedCheckBox : CheckBox
    {
    }
}
