/*
 * Gives each recognised voucher field a header, value, confidence and page position, all built
 * from one shared VoucherInfo and cached on first read. A subclass chooses its keywords through
 * GetPrimaryKeyword and supplies the header text. The base class turns the chosen keyword into the
 * value with GetText, so a field has a value exactly when one of its keywords exists.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// Base class for OcrElements.
	/// </summary>
	public abstract class OcrElement : IOcrElement
	{
		#region private fields
		private readonly VoucherInfo theVoucherInfo;
		private readonly IResourceDataManager resourceDataManager;

		private string theHeader;
		private string theValue;
		private OcrConfidence theConfidence;
		private ViewerPosition thePosition;
		#endregion

		protected OcrElement(VoucherInfo voucherInfo, IResourceDataManager resourceDataManager)
		{
			theVoucherInfo = voucherInfo;
			this.resourceDataManager = resourceDataManager;
		}

		/// <summary>
		/// Empty only when no voucher was given or none of the subclass's keywords exists. A
		/// keyword stored with empty text gives an empty but non-null Value, so the element is not
		/// empty.
		/// </summary>
		public bool IsEmpty => Value == null;

		protected string GetHeaderResource(string id)
		{
			return resourceDataManager.Get<string>(id, "PeldeRel.PlugIn.Dibu.Resources");
		}

		protected static VoucherKeyword FindFirstKeyword(VoucherInfo voucherInfo, IEnumerable<VoucherKeyword> keywordsToFind)
		{
			if (voucherInfo == null)
			{
				return VoucherKeyword.None;
			}

			// Returns the first listed keyword that the voucher holds, so list order sets
			// priority. When none is held, FirstOrDefault yields the enum default,
			// VoucherKeyword.None.
			return keywordsToFind.FirstOrDefault(voucherInfo.ExistsKeyword);
		}

		#region Protected Methods
		protected virtual string CreateValue(VoucherInfo voucherInfo)
		{
			if (voucherInfo == null)
			{
				return null;
			}

			var keyword = GetPrimaryKeyword(voucherInfo);
			if (keyword != VoucherKeyword.None)
			{
				return voucherInfo.GetText(keyword);
			}

			return null;
		}

		protected abstract VoucherKeyword GetPrimaryKeyword(VoucherInfo voucherInfo);

		protected virtual OcrConfidence CreateConfidence(VoucherInfo voucherInfo)
		{
			return OcrConfidence.Unknown;
		}

		protected abstract string CreateHeader(VoucherInfo voucherInfo);

		protected virtual ViewerPosition CreatePosition(VoucherInfo voucherInfo)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// The ?? caching only keeps non-null results, so a null header or value is computed again
		/// on every read.
		/// </summary>
		public string Header => theHeader ?? (theHeader = CreateHeader(theVoucherInfo));
		public string Value => theValue ?? (theValue = CreateValue(theVoucherInfo));

		public OcrConfidence Confidence
		{
			get
			{
				// Unknown also marks "not yet computed", so an element whose CreateConfidence
				// returns Unknown recomputes it on every read.
				if (theConfidence == OcrConfidence.Unknown)
				{
					theConfidence = CreateConfidence(theVoucherInfo);
				}

				return theConfidence;
			}
		}

		public ViewerPosition Position => thePosition ?? (thePosition = CreatePosition(theVoucherInfo));
	}
}
