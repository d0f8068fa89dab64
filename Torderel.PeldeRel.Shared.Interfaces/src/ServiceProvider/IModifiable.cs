/*
 * A DTO whose modified flag DmsDtoProxy sets when a property is written through it.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IModifiable
    {
        void SetModified();
    }
}
