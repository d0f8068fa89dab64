/*
 * Holds a recipient's tax-office link: Number, Nation, TaxNumber, NormalizedTaxNumber and usage
 * flags. Every string getter stores and returns the empty string in place of null, and Usages is
 * created as an empty list on first read. Equals compares the four strings by value, and Clone
 * copies those four into a new instance.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	using System.Collections.Generic;

	using PeldeRel.Pea.PlugIn.Sdd.Interface;
	#endregion

	public class TaxOfficeRelation : ITaxOfficeRelation
	{
		#region Memebers

		private string number;
		private string nation;
		private string normalizedTaxNumber;
		private string taxNumber;
		private List<EnumUsage> usages;
		#endregion

		#region Public Properties

		public string Number
		{
			get
			{
				if (this.number == null)
				{
					this.number = String.Empty;
				}

				return this.number;
			}

			set
			{
				this.number = value;
			}
		}

		public string Nation
		{
			get
			{
				if (this.nation == null)
				{
					this.nation = String.Empty;
				}

				return this.nation;
			}

			set
			{
				this.nation = value;
			}
		}

		public string NormalizedTaxNumber
		{
			get
			{
				// Nothing here derives NormalizedTaxNumber from TaxNumber or the reverse, so each
				// must be set on its own.
				if (this.normalizedTaxNumber == null)
				{
					this.normalizedTaxNumber = String.Empty;
				}

				return this.normalizedTaxNumber;
			}

			set
			{
				this.normalizedTaxNumber = value;
			}
		}

		public string TaxNumber
		{
			get
			{
				if (this.taxNumber == null)
				{
					this.taxNumber = String.Empty;
				}

				return this.taxNumber;
			}

			set
			{
				this.taxNumber = value;
			}
		}

		public List<EnumUsage> Usages
		{
			get
			{
				if (this.usages == null)
				{
					this.usages = new List<EnumUsage>();
				}

				return this.usages;
			}

			set
			{
				this.usages = value;
			}
		}
		#endregion

		#region IEquatable<ITaxOfficeRelation> Members

		public bool Equals(ITaxOfficeRelation other)
		{
			// Null gives false; two unset instances compare equal, because every field reads as
			// the empty string.
			if (other == null)
			{
				return false;
			}

			if (this.Number != other.Number)
			{
				return false;
			}

			if (this.Nation != other.Nation)
			{
				return false;
			}

			if (this.NormalizedTaxNumber != other.NormalizedTaxNumber)
			{
				return false;
			}

			if (this.TaxNumber != other.TaxNumber)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Usages is not copied, so the clone's list is created empty on its first read.
			TaxOfficeRelation taxOfficeRelation = new TaxOfficeRelation();
			taxOfficeRelation.Number = this.Number;
			taxOfficeRelation.Nation = this.Nation;
			taxOfficeRelation.NormalizedTaxNumber = this.NormalizedTaxNumber;
			taxOfficeRelation.TaxNumber = this.TaxNumber;

			return taxOfficeRelation;
		}

		#endregion
	}
}
