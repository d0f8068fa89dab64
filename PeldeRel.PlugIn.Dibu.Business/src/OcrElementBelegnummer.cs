/*
 * Shows the voucher number. The safely recognised number wins over its unsafe variant, confidence
 * follows whichever was found, and the highlighted area comes from the number's position keyword.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for BelegNr.
	/// </summary>
	public class OcrElementBelegnummer : OcrElement
	{
		public OcrElementBelegnummer(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager) : base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			// If only BelegnummerUnsafe exists, it supplies the value and confidence drops to
			// Unsafe.
			var keywordsToFind = new[] { VoucherKeyword.Belegnummer, VoucherKeyword.BelegnummerUnsafe };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Belegnummer");
		}

		protected override OcrConfidence CreateConfidence(VoucherInfo voucherInfo)
		{
			// Also Unsafe when neither keyword exists, although Value is then null.
			return GetPrimaryKeyword(voucherInfo) == VoucherKeyword.Belegnummer ? OcrConfidence.Safe : OcrConfidence.Unsafe;
		}

		protected override ViewerPosition CreatePosition(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			// Position stays null unless the stored text parses as page;left;top;right;bottom.
			bool exists = voucherInfo.TryGetValue(VoucherKeyword.PositionBelegnummer, out ViewerPosition value);

			return exists ? value : null;
		}
	}
}
