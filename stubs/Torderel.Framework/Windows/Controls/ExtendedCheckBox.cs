// Stand-in for the framework's extended check box: a WinForms check box.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedCheckBox : CheckBox
    {
    }
}
