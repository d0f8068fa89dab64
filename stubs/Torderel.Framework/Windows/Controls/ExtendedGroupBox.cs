// Stand-in for the vendor framework's extended group box: a WinForms GroupBox.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedGroupBox : GroupBox
    {
    }
}
