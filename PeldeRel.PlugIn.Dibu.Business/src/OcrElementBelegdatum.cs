/*
 * Shows the voucher date, preferring the safely recognised date keyword over its unsafe variant
 * and reading the date's page rectangle from a separate position keyword.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for BelegDatum.
	/// </summary>
	public class OcrElementBelegdatum : OcrElement
	{
		public OcrElementBelegdatum(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager) : base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			// Order sets priority: with both keywords present, the value comes from Belegdatum and
			// confidence is Safe.
			var keywordsToFind = new[] { VoucherKeyword.Belegdatum, VoucherKeyword.BelegdatumUnsafe };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Belegdatum");
		}

		protected override OcrConfidence CreateConfidence(VoucherInfo voucherInfo)
		{
			// Anything but the safe keyword counts as Unsafe, including no keyword at all.
			return GetPrimaryKeyword(voucherInfo) == VoucherKeyword.Belegdatum ? OcrConfidence.Safe : OcrConfidence.Unsafe;
		}

		protected override ViewerPosition CreatePosition(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			// A missing position text, or one without exactly one five-number group, leaves the
			// position null.
			if (!voucherInfo.TryGetValue(VoucherKeyword.PositionBelegdatum, out ViewerPosition value))
			{
				return null;
			}

			return value;
		}
	}
}
