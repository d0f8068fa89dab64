/*
 * Holds a recipient's company data: a name, a line of business and a state, each a string that
 * reads back as empty instead of null. Clone copies the three values into a new instance through
 * the getters. Equals compares them by value in the order State, Name, LineOfBusiness.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	#endregion

	public class CompanyDetail : ICompanyDetail
	{
		#region Memebers

		private string state;
		private string name;
		private string lineOfBusiness;
		#endregion

		#region Public Properties

		public string State
		{
			get
			{
				// The empty string is stored, not just returned, so the field stays non-null after
				// the first read.
				if (this.state == null)
				{
					this.state = String.Empty;
				}

				return this.state;
			}

			set
			{
				this.state = value;
			}
		}

		public string Name
		{
			get
			{
				if (this.name == null)
				{
					this.name = String.Empty;
				}

				return this.name;
			}

			set
			{
				this.name = value;
			}
		}

		public string LineOfBusiness
		{
			get
			{
				if (this.lineOfBusiness == null)
				{
					this.lineOfBusiness = String.Empty;
				}

				return this.lineOfBusiness;
			}

			set
			{
				this.lineOfBusiness = value;
			}
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			CompanyDetail companyDetail = new CompanyDetail();
			companyDetail.State = this.State;
			companyDetail.Name = this.Name;
			companyDetail.LineOfBusiness = this.LineOfBusiness;

			return companyDetail;
		}

		#endregion

		#region IEquatable<ICompanyDetail> Members

		public bool Equals(ICompanyDetail other)
		{
			// A null argument is unequal; any other instance matches when all three strings are
			// ordinally equal.
			if (other == null)
			{
				return false;
			}

			if (this.State != other.State)
			{
				return false;
			}

			if (this.Name != other.Name)
			{
				return false;
			}

			if (this.LineOfBusiness != other.LineOfBusiness)
			{
				return false;
			}

			return true;
		}

		#endregion
	}
}
