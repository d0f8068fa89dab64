// Stand-in for the vendor framework's skinning manager: the application's look is WinForms' own, so a control gets the
// font of the application's main window where one is open.
namespace Torderel.Framework.PresentationModel.Skinning
{
    using System.Windows.Forms;

    public class SkinningManager : ISkinningManager
    {
        private readonly System.Collections.Generic.List<ISkinBuilder> skinBuilders = new System.Collections.Generic.List<ISkinBuilder>();

        public System.Collections.Generic.IList<ISkinBuilder> SkinBuilders => this.skinBuilders.AsReadOnly();

        public ISkinBuilder AddNewSkinBuilder(System.Type skinBuilderType)
        {
            var builder = (ISkinBuilder)System.Activator.CreateInstance(skinBuilderType);
            this.skinBuilders.Add(builder);
            return builder;
        }

        public void ApplySkin(object control)
        {
            if (control is Control target && Application.OpenForms.Count > 0)
            {
                target.Font = Application.OpenForms[0].Font;
            }
        }
    }
}
