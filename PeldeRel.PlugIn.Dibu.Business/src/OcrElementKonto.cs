/*
 * Shows the account from the single Konto keyword, with confidence left Unknown and no position
 * read.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for Konto.
	/// </summary>
	public class OcrElementKonto : OcrElement
	{
		public OcrElementKonto(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			// With one keyword there is no unsafe fallback: the value is the Konto text when the
			// keyword exists, otherwise null.
			var keywordsToFind = new[] { VoucherKeyword.Konto };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Konto");
		}
	}
}
