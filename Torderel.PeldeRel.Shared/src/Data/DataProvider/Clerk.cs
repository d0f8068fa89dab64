/*
 * Holds a clerk's number, name and identifier and renders them as one semicolon-separated line of
 * text.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
	using Torderel.PeldeRel.Shared.Interfaces;
	using Torderel.PeldeRel.Shared.Interfaces.Services;
	using System;
	using System.Globalization;

	/// <summary>
	/// Class to hold informations about clerk in DMS environment.
	/// </summary>
	[DmsDto(typeof(IClerk))]
	public class Clerk : DmsBaseDto, IClerk
	{
		/// <inheritdoc/>
		public Int32 Number { get; set; }

	    	/// <inheritdoc/>
		public String Name { get; set; }

	    	/// <inheritdoc/>
		public String Guid { get; set; }

		/// <inheritdoc />
		public override string ToString()
		{
			// For Number 7 with a null Name and Guid, this gives "Clerk;Number=7;Name=;Guid=", and
			// derived types show their own type name.
			return String.Format(CultureInfo.InvariantCulture, "{0};Number={1};Name={2};Guid={3}", GetType().Name, Number, Name, Guid);
		}
	}
}
