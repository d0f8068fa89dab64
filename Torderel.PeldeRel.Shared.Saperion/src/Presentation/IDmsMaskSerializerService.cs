/*
 * Declares one step that turns a native IMask into an PeldeRelMaskModel describing its fields and
 * controls, so later code works with model objects instead of the native mask.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Saperion.Presentation.Model;

namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IDmsMaskSerializerService
    {
        /// <summary>
        /// Serializes the information of all fields and controls of the native mask into model objects.
        /// </summary>
        /// <param name="nativeMask">The native mask whose info should be serialized.</param>
        /// <returns>Model object containing info on all fields and controls.</returns>
        PeldeRelMaskModel SerializeMaskInformation(IMask nativeMask);
    }
}
