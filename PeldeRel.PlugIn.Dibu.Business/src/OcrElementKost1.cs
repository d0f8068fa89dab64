/*
 * Shows the Kost1 text from its single keyword, with no confidence rating and no page position.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for Kost1.
	/// </summary>
	public class OcrElementKost1 : OcrElement
	{
		public OcrElementKost1(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			// A Kost1 keyword stored with empty text still counts as present, giving an empty but
			// non-null value.
			var keywordsToFind = new[] { VoucherKeyword.Kost1 };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Kost1");
		}
	}
}
