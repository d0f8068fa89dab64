/*
 * Declares mask control logic that runs for a mask and control id, runs services given as pairs,
 * and maps a control id to another window handle. The context container is supplied through a
 * separate setter.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.Presentation
{
    public interface IMaskControl
    {
        void Execute(object saperionMask, int currentControlId);
        /// <summary>
        /// Each pair couples an IMaskSemanticBase with a string, matching that interface's
        /// Execute(string, IMask). Here the mask is passed as object.
        /// </summary>
        void ExecuteServicesByContext(IEnumerable<KeyValuePair<IMaskSemanticBase, string>> contextStrategies, object nativeMask);
        void SetContextContainer(IContextContainer contextContainer);

        /// <summary>
        /// Nimmt eine hwnd-Id einer Maske und gibt die des TorderelControls zurück.
        /// </summary>
        /// <param name="saperionMask">Mask to get the native hwnd-id from</param>
        /// <param name="currentControlId">hWnd-Id to transfers.</param>
        /// <returns>hWnd-Id of TorderelControl.</returns>
        int GetControlHwndFromId(object saperionMask, int currentControlId);
    }
}
