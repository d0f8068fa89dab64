/*
 * Defines this module's trace operation codes. They are all built through one factory that fixes
 * the domain, system 9, subsystem 13 and the module number.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.Associations.OpCodes
{
	public sealed class AssociationsModule: AppComponentsComponent
	{
		private const Module MODULE = Module.Associations;

		public static readonly OPCode MaskControl = Create(1);

		/// <summary>
		/// Tags default to none, so MaskControl is code 1 with no tags.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.APPLICATION, appSys: 9, appSubSys: 13, (int)MODULE, code, tags);
		}
	}
}
