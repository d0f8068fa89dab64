// Stand-in for the vendor framework's skinning manager: gives a control the application's look.
namespace Torderel.Framework.PresentationModel.Skinning
{
    public interface ISkinningManager
    {
        void ApplySkin(object control);

        /// <summary>Makes a skin builder of the type (an ISkinBuilder) and keeps it.</summary>
        ISkinBuilder AddNewSkinBuilder(System.Type skinBuilderType);
    }
}
