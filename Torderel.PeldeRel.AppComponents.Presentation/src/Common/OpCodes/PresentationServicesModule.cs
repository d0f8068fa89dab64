/*
 * Trace operation codes for the presentation services, here the single code that
 * DmsFolderBrowserService uses when it records a failure in GetDestinationPath.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

namespace Torderel.PeldeRel.AppComponents.Presentation.Common.OpCodes
{                  
	public sealed class PresentationServicesModule : AppComponentsComponent
	{
		private const AppComponentsComponent.Module MODULE = AppComponentsComponent.Module.Presentation;        
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			// This factory uses 13 where the wizard modules use 12 in the same position, so these
			// codes stay apart from theirs.
			return new OPCode(OPDomain.Client, 9, 13, (int)MODULE, code, tags);
		}        

		public static readonly OPCode GetDestinationPath = Create(1);
    }
}
