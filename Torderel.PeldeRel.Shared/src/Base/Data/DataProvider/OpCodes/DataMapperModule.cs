/*
 * Defines fixed trace codes for mapping steps that turn browse results, data readers and
 * communication or document types into firm, client, branch, order, subject group, cost centre and
 * case file records. The factory below builds every field once, when the type is initialized, so
 * the values stay the same for the life of the process.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
	using System;
	using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
	using Torderel.Framework.Diagnostics.RealTimeTracing;
	using OpCode = Torderel.Framework.Diagnostics.RealTimeTracing.OPCode;

	/// <summary>
	/// opcode definition for DataMapper. See <see cref="OpCode"/> for details
	/// </summary>
	public sealed class DataMapperModule : SharedLayerDataProviderComponent
	{
		private const Module MODULE = Module.DataMapper;

		/// <summary>
		/// Matches the field exchange factory except for its fourth number, 1 instead of 2, so a
		/// mapping step and a field exchange step with the same code still get different arguments.
		/// </summary>
		private static OpCode Create(Int32 code, OPCodeTags tags = 0)
		{
			return new OpCode(OPDomain.SharedLayer, 9, 10, 1, code, tags);
		}
		#pragma warning disable 1591

		/// <summary>
		/// Codes 1 to 19 are unique and consecutive, so a new mapping step should take 20, since a
		/// reused number gives two fields identical arguments.
		/// </summary>
		public static readonly OpCode MapBranchDtoFromBrowseKanzleiniederlassung = Create(1);
		
		public static readonly OpCode MapBranchDtoFromBrowseMandantNiederlassungenNiederlassung = Create(2);
		
		public static readonly OpCode MapClientDtoFromBrowseMandant = Create(3);
		
		public static readonly OpCode MapCompanyDtoFromBrowseKanzleiunternehmen = Create(4);
		
		public static readonly OpCode MapCompanyDtoFromBrowseMandant = Create(5);
		
		public static readonly OpCode MapCompanyDtoFromBrowseMandantNiederlassungenNiederlassung = Create(6);
		
		public static readonly OpCode MapCompanyDtoFromBrowseMandantSachgebieteSachgebiet = Create(7);
		
		public static readonly OpCode MapOrderDtoFromOrderDataReader = Create(8);

		public static readonly OpCode MapSubjectGroupDtoFromBrowseKanzleisachgebiet = Create(9);

		public static readonly OpCode SubjectGroupDtoFromBrowseMandantSachgebieteSachgebiet = Create(10);

		public static readonly OpCode MapInboundTypeDtoFromInboundCommunicationType = Create(11);

		public static readonly OpCode MapOutboundTypeDtoFromOutboundCommunicationType = Create(12);

		public static readonly OpCode MapInboundDocumentTypeDtoFromDocumentType = Create(13);

		public static readonly OpCode MapOutboundDocumentTypeDtoFromDocumentType = Create(14);

		public static readonly OpCode MapCompanyDtoFromKisCompanyDataReader = Create(15);

		public static readonly OpCode MapBranchDtoFromKisBranchDataReader = Create(16);

		public static readonly OpCode MapSubjectGroupDtoFromKisSubjectGroupDataReader = Create(17);

		public static readonly OpCode MapCostCentreDtoFromKisCostCentreDataReader = Create(18);

		public static readonly OpCode MapCaseFileDtoFromCaseFileForDms = Create(19);

	}
}
