/*
 * Defines the tracing operation codes used by the plug-in's recorder scopes and error entries,
 * with one class per module. Each class has a private Create factory that builds an OPCode from
 * five parts: the plug-in domain, the application id and area inherited from
 * PlugInMandantComponent, the class's own module constant, and a per-operation number. Because the
 * module is part of every code, the same number can be reused in different classes without
 * clashing.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;


namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.OpCodes
{
	public sealed class DataBaseAccessModule : PlugInMandantComponent
	{
		/// <summary>
		/// Fixes the module part of every code built by Create in this class.
		/// </summary>
		const Module MODULE = Module.DataBaseAccess;
		static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			// Tags default to None, and no field here passes any other tags.
			return new OPCode(OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
		}

		/// <summary>
		/// Static readonly fields are created once, when the class is first used. Each number must
		/// stay unique within this class to keep the codes distinct.
		/// </summary>
		public static readonly OPCode ReadSzenarionOneDocuments = Create(1);
		public static readonly OPCode ReadSzenarionTwoDocuments = Create(2);
		public static readonly OPCode ReadSzenarionThreeDocuments = Create(3);
		public static readonly OPCode ReadSzenarionFourDocuments = Create(4);
		public static readonly OPCode ReadSzenarionFiveDocuments = Create(5);
		public static readonly OPCode ReadSzenarionSixDocuments = Create(6);
		public static readonly OPCode ReadSzenarionEightDocuments = Create(7);
		public static readonly OPCode Read = Create(8);
		public static readonly OPCode MapFromDataRecord = Create(9);
		public static readonly OPCode ReadSzenarionJoinMandantNr = Create(12);
		public static readonly OPCode ReadSzenarionJoinMandantId = Create(13);
		public static readonly OPCode ReadSzenarionJoinMandantBez = Create(14);
		public static readonly OPCode ReadSzenarionMandantFehlerNr7 = Create(15);
	}

	public sealed class MandantDataProviderModule : PlugInMandantComponent
	{
		const Module MODULE = Module.MandantDataProvider;
		static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
		{
			return new OPCode(OPDomain.Dms, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
		}

		/// <summary>
		/// Numbering restarts at 1 here because the module differs from DataBaseAccessModule.
		/// </summary>
		public static readonly OPCode ProvideProposedData = Create(1);
		public static readonly OPCode ProvideDmsData = Create(2);
		public static readonly OPCode GetClientNumberPreallocationData = Create(3);
		public static readonly OPCode GetOrderNumberPreallocationData = Create(4);
		public static readonly OPCode GetCaseFileNumberPreallocationData = Create(5);
		public static readonly OPCode GetClientNamePreallocationData = Create(6);
		public static readonly OPCode GetOrderNamePreallocationData = Create(7);
		public static readonly OPCode GetCaseFileRubrumPreallocationData = Create(8);
		public static readonly OPCode GetCaseFileNamePreallocationData = Create(9);
		public static readonly OPCode GetPreallocationData = Create(10);
		public static readonly OPCode FillIArchivData = Create(12);
		public static readonly OPCode FillIBelegData = Create(13);
		public static readonly OPCode IsDmsProviderDataToLarge = Create(14);
		public static readonly OPCode OnBrowsingRequested = Create(15);
	}
}
