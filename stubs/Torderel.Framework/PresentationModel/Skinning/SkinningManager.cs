// Stand-in for the vendor framework's skinning manager: the application's look is WinForms' own, so a control gets the
// font of the application's main window where one is open.
namespace Torderel.Framework.PresentationModel.Skinning
{
    using System.Windows.Forms;

    public class SkinningManager : ISkinningManager
    {
        public void ApplySkin(object control)
        {
            if (control is Control target && Application.OpenForms.Count > 0)
            {
                target.Font = Application.OpenForms[0].Font;
            }
        }
    }
}
