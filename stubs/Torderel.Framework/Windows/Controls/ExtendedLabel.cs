// Stand-in for the vendor framework's extended label: a WinForms Label.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedLabel : Label
    {
    }
}
