/*
 * Holds one contact channel of a recipient: a media kind, a number string and usage flags. Number
 * never reads back as null, and Usages is created empty on demand. Equals checks media, number and
 * usages in that order, and Clone copies all three into a new instance.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Linq;

	using PeldeRel.Pea.PlugIn.Sdd.Interface;
	#endregion

	public class CommunicationRelation : ICommunicationRelation
	{
		#region Memebers

		/// <summary>
		/// Enum field with no lazy default; an unset channel holds the enum's default value.
		/// </summary>
		private EnumCommunicationMedia media;
		private string number;
		private List<EnumUsage> usages;
		#endregion

		#region Public Properties

		public EnumCommunicationMedia Media
		{
			get
			{
				return this.media;
			}

			set
			{
				this.media = value;
			}
		}

		public string Number
		{
			get
			{
				// A stored null is replaced on read, so Equals never compares null against "".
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

		#region IEquatable<ICommunicationRelation> Members

		public bool Equals(ICommunicationRelation other)
		{
			if (other == null)
			{
				return false;
			}

			if (this.Media != other.Media)
			{
				return false;
			}

			if (this.Number != other.Number)
			{
				return false;
			}

			if (other.Usages == null || !this.Usages.SequenceEqual(other.Usages))
			{
				return false;
			}

			return true;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			CommunicationRelation communicationRelation = new CommunicationRelation();
			communicationRelation.Media = this.Media;
			communicationRelation.Number = this.Number;
			communicationRelation.Usages = new List<EnumUsage>(this.Usages);

			return communicationRelation;
		}

		#endregion
	}
}
