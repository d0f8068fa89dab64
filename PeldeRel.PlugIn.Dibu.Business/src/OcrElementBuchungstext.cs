/*
 * Shows the booking text from its single keyword. No position is read, and confidence is left
 * Unknown, so the base class asks again on every read and always gets the same answer.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for Buchungstext.
	/// </summary>
	public class OcrElementBuchungstext : OcrElement
	{
		public OcrElementBuchungstext(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			var keywordsToFind = new[] { VoucherKeyword.Buchungstext };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Buchungstext");
		}
	}
}
