// Stand-in for the helper library's WinForms control extensions: switches a control's double buffering on.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.ExtensionTypes
{
    using System.Reflection;
    using System.Windows.Forms;

    public static class ControlExtensions
    {
        public static void SetDoubleBuffered(this Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(control, true, null);
        }
    }
}
