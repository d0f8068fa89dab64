// Stand-in for the helper library's rounded button: a flat button with an image beside its text.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System.Drawing;
    using System.Windows.Forms;

    public class RoundedButton : Button
    {
        public RoundedButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.AutoSize = true;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.BackColor = TorderelColors.Petrol;
            this.ForeColor = Color.White;
        }
    }
}
