/*
 * Holds a recipient's personal data: name parts, title of nobility, academic degree, date of
 * birth, family status, religion, state and ETIN. Every value is a string, including the date of
 * birth, so nothing here parses or checks it, and whatever format the caller supplies is stored
 * unchanged. Getters turn a null field into the empty string on first read and keep it. Clone
 * copies all ten values through those getters, and Equals compares all ten by value.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	#endregion

	public class PersonDetail : IPersonDetail
	{
		#region Memebers

		private string tittleOfNobility;
		private string state;
		private string etin;
		private string familyStatus;
		/// <summary>
		/// Held as text, so Equals compares it by ordinal value: two different spellings of the
		/// same day count as different.
		/// </summary>
		private string dateOfBirth;
		private string lastName;
		private string prefixName;
		private string religion;
		private string academicDegree;
		private string firstName;
		#endregion

		#region Public Properties

		public string TitleOfNobility
		{
			get
			{
				// Reading an unset value stores the empty string, so after any read the field is
				// no longer null, and a later clone or comparison sees "" rather than null.
				if (this.tittleOfNobility == null)
				{
					this.tittleOfNobility = String.Empty;
				}

				return this.tittleOfNobility;
			}

			set
			{
				this.tittleOfNobility = value;
			}
		}

		public string State
		{
			get
			{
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

		public string ETIN
		{
			get
			{
				if (this.etin == null)
				{
					this.etin = String.Empty;
				}

				return this.etin;
			}

			set
			{
				this.etin = value;
			}
		}

		public string FamilyStatus
		{
			get
			{
				if (this.familyStatus == null)
				{
					this.familyStatus = String.Empty;
				}

				return this.familyStatus;
			}

			set
			{
				this.familyStatus = value;
			}
		}

		public string DateOfBirth
		{
			get
			{
				if (this.dateOfBirth == null)
				{
					this.dateOfBirth = String.Empty;
				}

				return this.dateOfBirth;
			}

			set
			{
				this.dateOfBirth = value;
			}
		}

		public string LastName
		{
			get
			{
				if (this.lastName == null)
				{
					this.lastName = String.Empty;
				}

				return this.lastName;
			}

			set
			{
				this.lastName = value;
			}
		}

		public string PrefixName
		{
			get
			{
				if (this.prefixName == null)
				{
					this.prefixName = String.Empty;
				}

				return this.prefixName;
			}

			set
			{
				this.prefixName = value;
			}
		}

		public string Religion
		{
			get
			{
				if (this.religion == null)
				{
					this.religion = String.Empty;
				}

				return this.religion;
			}

			set
			{
				this.religion = value;
			}
		}

		public string AcademicDegree
		{
			get
			{
				if (this.academicDegree == null)
				{
					this.academicDegree = String.Empty;
				}

				return this.academicDegree;
			}

			set
			{
				this.academicDegree = value;
			}
		}

		public string FirstName
		{
			get
			{
				if (this.firstName == null)
				{
					this.firstName = String.Empty;
				}

				return this.firstName;
			}

			set
			{
				this.firstName = value;
			}
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Values are read through the getters, so null fields arrive in the clone as empty
			// strings; strings are immutable, so the copy is independent of the source.
			PersonDetail personDetail = new PersonDetail();

			personDetail.TitleOfNobility = this.TitleOfNobility;
			personDetail.State = this.State;
			personDetail.ETIN = this.ETIN;
			personDetail.FamilyStatus = this.FamilyStatus;
			personDetail.DateOfBirth = this.DateOfBirth;
			personDetail.LastName = this.LastName;
			personDetail.PrefixName = this.PrefixName;
			personDetail.Religion = this.Religion;
			personDetail.AcademicDegree = this.AcademicDegree;
			personDetail.FirstName = this.FirstName;
			return personDetail;
		}

		#endregion

		#region IEquatable<IPersonDetail> Members

		public bool Equals(IPersonDetail other)
		{
			// Null is unequal; comparison stops at the first differing field, in declaration order
			// starting with TitleOfNobility.
			if (other == null)
			{
				return false;
			}

			if (this.TitleOfNobility != other.TitleOfNobility)
			{
				return false;
			}
			
			if (this.State != other.State)
			{
				return false;
			}
			
			if (this.ETIN != other.ETIN)
			{
				return false;
			}
			
			if (this.FamilyStatus != other.FamilyStatus)
			{
				return false;
			}

			if (this.DateOfBirth != other.DateOfBirth)
			{
				return false;
			}

			if (this.LastName != other.LastName)
			{
				return false;
			}

			if (this.PrefixName != other.PrefixName)
			{
				return false;
			}

			if (this.Religion != other.Religion)
			{
				return false;
			}

			if (this.AcademicDegree != other.AcademicDegree)
			{
				return false;
			}

			// FirstName is checked last, so two persons who differ only in first name pass every
			// earlier check before being told apart.
			if (this.FirstName != other.FirstName)
			{
				return false;
			}

			return true;
		}

		#endregion
	}
}
