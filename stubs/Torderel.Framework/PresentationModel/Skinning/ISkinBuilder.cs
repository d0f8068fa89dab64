// Stand-in for the vendor framework's skin builder: a type the skinning manager builds a part of the look with.
namespace Torderel.Framework.PresentationModel.Skinning
{
    public interface ISkinBuilder
    {
    }
}
