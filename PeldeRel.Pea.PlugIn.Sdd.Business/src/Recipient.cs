/*
 * Holds a recipient's master data: tax-office links, addresses, communication channels, and person
 * or company detail. Every getter creates an empty value on first read, so callers can append to
 * the collections or set detail fields without null checks. A setter may store null; the next read
 * then replaces it with a fresh empty instance. Equals compares the Id by value and the other
 * parts with the != operator. Clone copies the Id and those parts into a new Recipient.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;

	#endregion

	public class Recipient : IRecipient
	{
		#region Memebers

		private string id;
		private ITaxOfficeRelationCollection taxOfficeRelations;
		private IAddressCollection addresses;
		private ICommunicationRelationCollection communicationRelations;
		private IPersonDetail personDetail;
		private ICompanyDetail companyDetail;

		#endregion

		#region Public Properties

		public string Id
		{
			get
			{
				// A null Id, whether never set or set to null, reads back as the empty string, so
				// two recipients without an Id are equal on this field.
				if (this.id == null)
				{
					this.id = String.Empty;
				}

				return this.id;
			}

			set
			{
				this.id = value;
			}
		}

		public ITaxOfficeRelationCollection TaxOfficeRelations
		{
			get
			{
				if (this.taxOfficeRelations == null)
				{
					// Created on first access, so a caller can call TaxOfficeRelations.AddNew() on
					// a fresh recipient directly.
					this.taxOfficeRelations = new TaxOfficeRelationCollection();
				}

				return this.taxOfficeRelations;
			}

			set
			{
				this.taxOfficeRelations = value;
			}
		}

		public IAddressCollection Addresses
		{
			get
			{
				if (this.addresses == null)
				{
					this.addresses = new AddressCollection();
				}

				return this.addresses;
			}

			set
			{
				this.addresses = value;
			}
		}

		public ICommunicationRelationCollection CommunicationRelations
		{
			get
			{
				if (this.communicationRelations == null)
				{
					this.communicationRelations = new CommunicationRelationCollection();
				}

				return this.communicationRelations;
			}

			set
			{
				this.communicationRelations = value;
			}
		}

		public IPersonDetail PersonDetail
		{
			get
			{
				if (this.personDetail == null)
				{
					this.personDetail = new PersonDetail();
				}

				return this.personDetail;
			}

			set
			{
				this.personDetail = value;
			}
		}

		public ICompanyDetail CompanyDetail
		{
			get
			{
				if (this.companyDetail == null)
				{
					this.companyDetail = new CompanyDetail();
				}

				return this.companyDetail;
			}

			set
			{
				this.companyDetail = value;
			}
		}
		#endregion

		#region IEquatable<IRecipient> Members

		public bool Equals(IRecipient other)
		{
			// A null argument is never equal; later checks return at the first mismatch.
			if (other == null)
			{
				return false;
			}

			if (this.Id != other.Id)
			{
				return false;
			}

			if (this.TaxOfficeRelations != other.TaxOfficeRelations)
			{
				return false;
			}

			if (this.Addresses != other.Addresses)
			{
				return false;
			}

			if (this.CommunicationRelations != other.CommunicationRelations)
			{
				return false;
			}

			if (this.PersonDetail != other.PersonDetail)
			{
				return false;
			}

			if (this.CompanyDetail != other.CompanyDetail)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// The new instance starts empty, so any part not copied here is created lazily on its
			// first read.
			Recipient recipient = new Recipient();
			recipient.Id = this.Id;
			recipient.TaxOfficeRelations = this.TaxOfficeRelations;
			recipient.Addresses = this.Addresses;
			recipient.CommunicationRelations = this.CommunicationRelations;
			recipient.PersonDetail = this.PersonDetail;
			recipient.CompanyDetail = this.CompanyDetail;

			return recipient;
		}

		#endregion
	}
}
