/*
 * Defines the client-side trace code, number 1, for saving the magnifier setting. Create supplies
 * the domain, application, Client component and MagnifierBehavior module around that number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
    public sealed class MagnifierBehaviorModule : ViewerComponent
    {
        private const Module MODULE = Module.MagnifierBehavior;

        public static readonly OPCode SaveMagnifierSetting = Create(1);

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(OPDomain.VW, (short)APPLICATION, (short)Component.Client, (byte)MODULE, code, tags);
        }

    }
}
