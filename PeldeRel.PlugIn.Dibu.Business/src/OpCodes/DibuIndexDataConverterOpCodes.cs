/*
 * Defines the trace codes of the index data converter module. Each is an OPCode in the framework
 * domain under the plug-in's tracing component and differs from the others only by its number.
 */
using PeldeRel.PlugIn.Dibu.Business;
using Torderel.DmsBase.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.PlugIn.Dibu.Business.OpCodes
{
	public sealed class DibuIndexDataConverterOpCodes : DibuComponent
	{
		private const Module MODULE = Module.IndexDataConverter;

		private static OPCode Create(
			int code,
			OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(
				   domain: OPDomain.Framework,
				   component: DibuConstants.RealTimeTracingComponent,
				   module: MODULE,
				   submodule: OPSubModule.NA,
				   code: code, tags: tags);
		}

		/// <summary>
		/// Code 1 within this module; a new code needs a number not used here.
		/// </summary>
		public static readonly OPCode BuildOcrElements = Create(1);

	}
}
