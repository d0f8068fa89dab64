/*
 * Defines the recording op-codes of the overview view as static fields. Create builds each one
 * from a running number and this class's module, so codes are told apart by module and number. The
 * view passes them to recording scopes around its constructor, OnLoad, Dispose and
 * FireActivateActionContext.
 */
namespace PeldeRel.PlugIn.Dibu.Presentation.OpCodes
{
	using Torderel.Framework.Diagnostics.RealTimeTracing;

	using Torderel.DmsBase.OpCodes;

	/// <summary>
	/// The OpCodes used in this component.
	/// </summary>
	public sealed class BelegUebersichtViewOpCodes : DibuComponent
	{
		//*****************************************************************
		//* Currently 5 Op-Codes used [001 - 005]                         *
		//*****************************************************************

		/// <summary>
		/// The Module-ID (in this case the Belegübersicht-Module).
		/// </summary>
		private const Module MODULE = Module.BelegUebersicht;

		/// <summary>
		/// Every other argument is fixed, so only the module and the code make values differ; a new
		/// op-code takes the next free number, 6, and the count in the header is kept in step with
		/// it.
		/// </summary>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Client, 36, 1, (int)MODULE, code, tags);
		}

		/// <summary>
		/// Operation code for executing the constructor.
		/// </summary>
		public static readonly OPCode Constructor = Create(1);

		/// <summary>
		/// Operation code for OnLoad.
		/// </summary>
		public static readonly OPCode OnLoad = Create(2);

		/// <summary>
		/// Operation code for the application's OnIdle event.
		/// </summary>
		public static readonly OPCode ApplicationOnIdle = Create(3);

		/// <summary>
		/// Operation code for executing the Dispose method.
		/// </summary>
		public static readonly OPCode Dispose = Create(4);

		/// <summary>
		/// Operation code for executing the method FireActivateActionContext.
		/// </summary>
		public static readonly OPCode FireActivateActionContext = Create(5);
	}
}
