/*
 * Defines the recording op-codes of the detail view in the same way as the overview class: numbers
 * 1 to 5 for the constructor, load, dispose, initializing the viewer and updating it. Because the
 * module differs, code 3 here (Dispose) stays distinct from code 3 in the overview class
 * (ApplicationOnIdle).
 */
namespace PeldeRel.PlugIn.Dibu.Presentation.OpCodes
{
	using Torderel.DmsBase.OpCodes;
	using Torderel.Framework.Diagnostics.RealTimeTracing;

	/// <summary>
	/// The OpCodes used in this component.
	/// </summary>
	public sealed class BelegDetailViewOpCodes: DibuComponent
	{
		//*****************************************************************
		//* Currently 5 Op-Codes used [001 - 005]                         *
		//*****************************************************************

		/// <summary>
		/// The Module-ID (in this case the Belegdetailansicht-Module).
		/// </summary>
		private const Module MODULE = Module.BelegDetailansicht;

		/// <summary>
		/// Creates a new OP-Code using the value of <see cref="MODULE"/> as module.
		/// </summary>
		/// <param name="code"> The code of the OP-Code. </param>
		/// <returns> An OP-Code. </returns>
		private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			// Only the module and the code vary between values, so each new field here needs the
			// next unused number, 6, and the header count kept in step with it.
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
		/// Operation code for executing the Dispose method.
		/// </summary>
		public static readonly OPCode Dispose = Create(3);

		/// <summary>
		/// Operation code for initializing the viewer.
		/// </summary>
		public static readonly OPCode InitializeViewer = Create(4);

		/// <summary>
		/// Operation code for updating the viewer.
		/// </summary>
		public static readonly OPCode UpdateViewer = Create(5);
	}
}
