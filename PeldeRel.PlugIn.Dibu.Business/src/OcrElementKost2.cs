/*
 * Shows the Kost2 text from its only keyword, with the header taken from the plug-in's resource
 * table.
 */
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// OcrElement for Kost2.
	/// </summary>
	public class OcrElementKost2 : OcrElement
	{
		public OcrElementKost2(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
			: base(voucherInfo, resourceDataManager)
		{
		}

		protected override VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo)
		{
			// Without a Kost2 keyword the value is null and IsEmpty reports true; confidence
			// remains Unknown either way.
			var keywordsToFind = new[] { VoucherKeyword.Kost2 };
			return FindFirstKeyword(voucherInfo, keywordsToFind);
		}

		protected override string CreateHeader(VoucherInfo voucherInfo)
		{
			return GetHeaderResource("PeldeRel.PlugIn.Dibu.OcrElementHeaders.Kost2");
		}
	}
}
