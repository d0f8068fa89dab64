/*
 * Holds a recipient's postal address: type, street or post-office box, postcode, city, nation,
 * appendix lines, a differing title and delivery name, and usage flags. String getters replace
 * null with the empty string on first read and keep it, so consumers can concatenate or compare
 * without null checks. Usages is created empty on demand. Equals checks every property and returns
 * at the first difference, and Clone copies every property into a new Address.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Linq;

	using PeldeRel.Pea.PlugIn.Sdd.Interface;
	#endregion

	public class Address : IAddress
	{
		#region Memebers

		private string addressAppendix;
		/// <summary>
		/// Value-type field with no lazy default, so an address whose Type was never set carries
		/// the enum's default value.
		/// </summary>
		private EnumAddressType type;
		private string nation;
		private string city;
		private string postcode;
		private string poBox;
		private string street;
		private string dispatchAppendix;
		private List<EnumUsage> usages;
		private string differentTitle;
		private string differentDeliveryName;
		#endregion

		#region Public Properties

		public string AddressAppendix
		{
			get
			{
				if (this.addressAppendix == null)
				{
					// Null becomes the empty string here, so an address whose appendix was never
					// set equals one whose appendix was set to "".
					this.addressAppendix = String.Empty;
				}

				return this.addressAppendix;
			}

			set
			{
				this.addressAppendix = value;
			}
		}

		public EnumAddressType Type
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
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

		public string City
		{
			get
			{
				if (this.city == null)
				{
					this.city = String.Empty;
				}

				return this.city;
			}

			set
			{
				this.city = value;
			}
		}

		public string Postcode
		{
			get
			{
				if (this.postcode == null)
				{
					this.postcode = String.Empty;
				}

				return this.postcode;
			}

			set
			{
				this.postcode = value;
			}
		}

		public string POBox
		{
			get
			{
				if (this.poBox == null)
				{
					this.poBox = String.Empty;
				}

				return this.poBox;
			}

			set
			{
				this.poBox = value;
			}
		}

		public string Street
		{
			get
			{
				if (this.street == null)
				{
					this.street = String.Empty;
				}

				return this.street;
			}

			set
			{
				this.street = value;
			}
		}

		public string DispatchAppendix
		{
			get
			{
				if (this.dispatchAppendix == null)
				{
					this.dispatchAppendix = String.Empty;
				}

				return this.dispatchAppendix;
			}

			set
			{
				this.dispatchAppendix = value;
			}
		}

		public List<EnumUsage> Usages
		{
			get
			{
				if (this.usages == null)
				{
					// Created on first read so callers can add usage values directly; setting null
					// only puts off creation until the next read.
					this.usages = new List<EnumUsage>();
				}

				return this.usages;
			}

			set
			{
				this.usages = value;
			}
		}

		public string DifferentTitle
		{
			get
			{
				if (this.differentTitle == null)
				{
					this.differentTitle = String.Empty;
				}

				return this.differentTitle;
			}

			set
			{
				this.differentTitle = value;
			}
		}

		public string DifferentDeliveryName
		{
			get
			{
				if (this.differentDeliveryName == null)
				{
					this.differentDeliveryName = String.Empty;
				}

				return this.differentDeliveryName;
			}

			set
			{
				this.differentDeliveryName = value;
			}
		}
		
		#endregion

		#region IEquatable<IAddress> Members

		public bool Equals(IAddress other)
		{
			// A null argument is unequal; the string fields use ordinal comparison.
			if (other == null)
			{
				return false;
			}

			if (this.AddressAppendix != other.AddressAppendix)
			{
				return false;
			}

			// Enum values compare by their underlying number.
			if (this.Type != other.Type)
			{
				return false;
			}

			if (this.Nation != other.Nation)
			{
				return false;
			}

			if (this.City != other.City)
			{
				return false;
			}

			if (this.Postcode != other.Postcode)
			{
				return false;
			}

			if (this.POBox != other.POBox)
			{
				return false;
			}

			if (this.Street != other.Street)
			{
				return false;
			}
			
			// DispatchAppendix, DifferentDeliveryName and DifferentTitle count like the address
			// lines, so two addresses that differ only in these are unequal.
			if (this.DispatchAppendix != other.DispatchAppendix)
			{
				return false;
			}

			if (!this.Usages.SequenceEqual(other.Usages))
			{
				return false;
			}
			
			if (this.DifferentDeliveryName != other.DifferentDeliveryName)
			{
				return false;
			}
			
			if (this.DifferentTitle != other.DifferentTitle)
			{
				return false;
			}

			return true;
		}

		#endregion
		#region ICloneable Members

		public object Clone()
		{
			Address address = new Address();

			// Values are read through the getters, so null fields reach the clone as empty
			// strings, not null.
			address.AddressAppendix = this.AddressAppendix;
			address.Type = this.Type;
			address.Nation = this.Nation;
			address.City = this.City;
			address.Postcode = this.Postcode;
			address.POBox = this.POBox;
			address.Street = this.Street;
			address.DispatchAppendix = this.DispatchAppendix;
			address.Usages = new List<EnumUsage>(this.Usages);
			address.DifferentDeliveryName = this.DifferentDeliveryName;
			address.DifferentTitle = this.DifferentTitle;

			return address;
		}
		#endregion
	}
}
