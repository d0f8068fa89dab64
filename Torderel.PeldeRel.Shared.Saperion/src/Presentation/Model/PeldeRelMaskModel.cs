/*
 * The serialized description of a native index mask (IDmsMaskSerializerService's result). No caller reads its
 * content yet.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation.Model
{
    public sealed class PeldeRelMaskModel
    {
    }
}
