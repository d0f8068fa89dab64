// Stand-in for the vendor framework's rich text box: a plain WinForms RichTextBox.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedRichTextBox : RichTextBox
    {
    }
}
