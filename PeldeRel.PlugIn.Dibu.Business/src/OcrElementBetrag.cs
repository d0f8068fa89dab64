/*
 * Shows the gross amount, preferring the safely recognised amount, and appends the
 * SollHabenKennzeichen text to it. The header switches when the Belegtyp marks a Gutschrift.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for BetragBrutto.
	/// </summary>
	public class OcrElementBetrag : OcrElement
	{
		#region gutschrift-specific fields

		/// <summary>
		/// Belegtyp texts that count as Gutschrift. The comparison is exact and case-sensitive, so
		/// "ge" does not match.
		/// </summary>
		private const string BelegtypGutschriftEingang = "GE";
		private const string BelegtypGutschriftAusgang = "GA";

		#endregion

		public OcrElementBetrag(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			// The base class caches the header, so Belegtyp is read only on first access.
			var id = IsGutschrift(voucherInfo)
				? "PeldeRel.PlugIn.Dibu.OcrElementHeaders.BetragGutschrift"
				: "PeldeRel.PlugIn.Dibu.OcrElementHeaders.Betrag";

			return GetHeaderResource(id);
		}

		internal static bool IsGutschrift(VoucherInfo voucherInfo)
		{
			// False when Belegtyp is missing or empty, because the string TryGetValue treats both
			// cases the same way.
			return voucherInfo.TryGetValue(VoucherKeyword.Belegtyp, out string belegtyp)
					&& (belegtyp == BelegtypGutschriftEingang || belegtyp == BelegtypGutschriftAusgang);
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			var keywordsToFind = new[] { VoucherKeyword.BetragBrutto, VoucherKeyword.BetragBruttoUnsafe };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateValue(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			var keyword = GetPrimaryKeyword(voucherInfo);
			if (keyword == VoucherKeyword.None)
			{
				return null;
			}

			var value = voucherInfo.GetText(keyword);
			// A missing SollHabenKennzeichen reads as an empty string, so nothing is appended. For
			// example, amount "119,00" with marker "H" becomes "119,00 H".
			var sollHaben = voucherInfo.GetText(VoucherKeyword.SollHabenKennzeichen);
			if (!string.IsNullOrEmpty(sollHaben))
			{
				value += " " + sollHaben;
			}

			return value;
		}

		protected override OcrConfidence CreateConfidence(VoucherInfo voucherInfo)
		{
			// Confidence depends only on which amount keyword was found, not on the marker.
			return GetPrimaryKeyword(voucherInfo) == VoucherKeyword.BetragBrutto ? OcrConfidence.Safe : OcrConfidence.Unsafe;
		}

		protected override ViewerPosition CreatePosition(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			if (!voucherInfo.TryGetValue(VoucherKeyword.PositionBetragBrutto, out ViewerPosition value))
			{
				return null;
			}

			return value;
		}
	}
}
