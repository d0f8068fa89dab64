/*
 * Holds a recipient's bank account data: a differing depositor, bank code, account number, IBAN,
 * BIC and usage flags. The string properties never return null; a null field is replaced by the
 * empty string on read and kept that way. Equals compares the five strings by value, and Clone
 * copies them into a new instance. The Usages list takes part in neither, so a clone starts with
 * an empty usage list.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	using System.Collections.Generic;

	using PeldeRel.Pea.PlugIn.Sdd.Interface;
	#endregion

	public class BankRelation : IBankRelation
	{
		#region Memebers

		private string differentDepositor;
		private string bankCodeNumber;
		private string bankAccountNumber;
		private string iban;
		private string bic;
		private List<EnumUsage> usages;
		#endregion

		#region Public Properties

		public string DifferentDepositor
		{
			get
			{
				// Because null becomes empty on first read, Equals treats an unset value and an
				// empty value as the same.
				if (this.differentDepositor == null)
				{
					this.differentDepositor = String.Empty;
				}

				return this.differentDepositor;
			}

			set
			{
				this.differentDepositor = value;
			}
		}

		public string BankCodeNumber
		{
			get
			{
				if (this.bankCodeNumber == null)
				{
					this.bankCodeNumber = String.Empty;
				}

				return this.bankCodeNumber;
			}

			set
			{
				this.bankCodeNumber = value;
			}
		}

		public string BankAccountNumber
		{
			get
			{
				if (this.bankAccountNumber == null)
				{
					this.bankAccountNumber = String.Empty;
				}

				return this.bankAccountNumber;
			}

			set
			{
				this.bankAccountNumber = value;
			}
		}

		public string IBAN
		{
			get
			{
				if (this.iban == null)
				{
					this.iban = String.Empty;
				}

				return this.iban;
			}

			set
			{
				this.iban = value;
			}
		}

		public string BIC
		{
			get
			{
				if (this.bic == null)
				{
					this.bic = String.Empty;
				}

				return this.bic;
			}

			set
			{
				this.bic = value;
			}
		}

		public List<EnumUsage> Usages
		{
			get
			{
				if (this.usages == null)
				{
					// Created lazily so callers can add usages directly; assigning null resets it
					// to a new empty list on the next read.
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

		#region IEquatable<IBankRelation> Members

		public bool Equals(IBankRelation other)
		{
			// Null is never equal; otherwise the strings are compared by ordinal value, and the
			// first difference returns false.
			if (other == null)
			{
				return false;
			}

			if (this.DifferentDepositor != other.DifferentDepositor)
			{
				return false;
			}

			if (this.BankCodeNumber != other.BankCodeNumber)
			{
				return false;
			}

			if (this.BankAccountNumber != other.BankAccountNumber)
			{
				return false;
			}

			if (this.IBAN != other.IBAN)
			{
				return false;
			}

			if (this.BIC != other.BIC)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Strings are immutable, so copying their references gives the clone independent
			// values.
			BankRelation bankrelation = new BankRelation();
			bankrelation.DifferentDepositor = this.DifferentDepositor;
			bankrelation.BankCodeNumber = this.BankCodeNumber;
			bankrelation.BankAccountNumber = this.BankAccountNumber;
			bankrelation.IBAN = this.IBAN;
			bankrelation.BIC = this.BIC;

			return bankrelation;
		}

		#endregion
	}
}
