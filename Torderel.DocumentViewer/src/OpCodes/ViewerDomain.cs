/*
 * Forms the root of the operation-code classes by supplying the DocumentViewer domain constant and
 * the application numbers that module classes pass into every OPCode.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.OpCodes
{
	public abstract class ViewerDomain : IOPCodeDefinition
	{
		protected const OPDomain DOMAIN = OPDomain.DocumentViewer;

		/// <summary>
		/// Members are cast to int when codes are built, so renumbering one changes every emitted
		/// code. DokViewer is set explicitly to 39, which leaves 34 to 38 unused here.
		/// </summary>
		protected enum Application
		{
			None = 0,
			Dap = 1,
			Sdd = 2,
			Tasks = 3,
			Pfb = 4,
			Muv = 5,
			Trm = 6,
			Ai = 7,
			Kan = 8,
			Dms = 9,
			Dok = 10,
			Tom = 11,
			Phantasy = 12,
			Rsp = 13,
			IV = 14,
			Synchronization = 15,
			Bop = 16,
			Comfort = 17,
			IndTab = 18,
			Mid = 19,
			StdPosD = 20,
			Zkm = 21,
			LUEClient = 22,
			Vgs = 23,
			LaunchStep = 24,
			Cs = 25,
			Mobility = 26,
			SteB = 27,
			Crm = 28,
			Kuv = 29,
			Rea = 30,
			AuskunftssystemClient = 31,
			AuskunftssystemServer = 32,
			Auf = 33,
			DokViewer = 39,
		}
	}
}
