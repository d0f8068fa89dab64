/*
 * Exposes one ControlsManager to MEF under the contract name "ControlsManager" as
 * IControlsManager. The class has no logic of its own; it only gives the export a property to sit
 * on.
 */
using System.ComponentModel.Composition;
using Torderel.Framework.Interface;
using Torderel.DocumentViewer.Interface;

namespace Torderel.DocumentViewer.ControlContainer
{
    /// <summary>
    /// Klasse ist nur für den Export im ExprotContainer notwendig
    /// Die eigentliche Implementierung ist im ControlsManager direkt enthalten
    /// </summary>
    public class ControlsManagerHost
    {
        [Export("ControlsManager", typeof(IControlsManager))]
        public IControlsManager ControlsManager { get; set; } = new ControlsManager();
    }
}
