/*
 * Shows the contra account with the BuSchluessel in front of it and the GeschaeftspartnerName on a
 * second line, but only when the GegenKonto keyword itself exists.
 */
using System.Text;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for GegenKonto.
	/// </summary>
	public class OcrElementGegenkonto : OcrElement
	{
		public OcrElementGegenkonto(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			var keywordsToFind = new[] { VoucherKeyword.GegenKonto };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateValue(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			// The other two parts never create a value on their own: without GegenKonto, Value
			// stays null even if BuSchluessel or the partner name is present.
			var keyword = GetPrimaryKeyword(voucherInfo);
			if (keyword == VoucherKeyword.None)
			{
				return null;
			}

			var buSchluessel = voucherInfo.GetText(VoucherKeyword.BuSchluessel);
			var gegenkonto = voucherInfo.GetText(VoucherKeyword.GegenKonto);
			var gpName = voucherInfo.GetText(VoucherKeyword.GeschaeftspartnerName);

			return CombineValue(buSchluessel, gegenkonto, gpName);
		}

		/// <summary>
		/// Joins the parts and leaves out an empty key or name. For example, "9", "70000" and
		/// "Muster" give "9 70000\r\nMuster", and an empty key gives "70000\r\nMuster".
		/// </summary>
		private static string CombineValue(string buSchluessel, string gegenkonto, string gpName)
		{
			var result = new StringBuilder();
			if (!string.IsNullOrEmpty(buSchluessel))
			{
				result.Append(buSchluessel + " ");
			}
			result.Append(gegenkonto);
			if (!string.IsNullOrEmpty(gpName))
			{
				result.Append("\r\n" + gpName);
			}

			return result.ToString();
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.BuGegenkonto");
		}
	}
}
