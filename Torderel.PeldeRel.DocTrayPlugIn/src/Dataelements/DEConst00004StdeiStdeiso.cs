using System.CodeDom.Compiler;

namespace Torderel.PeldeRel.DocTrayPlugIn.Dataelements
{
	/// <summary>
	/// Dataelement 00004 Stdei (Constant value)
	/// </summary>
	[GeneratedCode("Datelements Generator", "")]
	public sealed class DEConst00004StdeiStdeiso
	{
		/// <summary>
		/// Baden-Württemberg
		/// </summary>
		public const string BadenWuerttemberg = "DE-BW";

		/// <summary>
		/// Berlin
		/// </summary>
		public const string Berlin = "DE-BE";

		/// <summary>
		/// Brandenburg
		/// </summary>
		public const string Brandenburg = "DE-BB";

		/// <summary>
		/// Freie Hansestadt Bremen
		/// </summary>
		public const string FreieHansestadtBremen = "DE-HB";

		/// <summary>
		/// Freie und Hansestadt Hamburg
		/// </summary>
		public const string FreieUndHansestadtHamburg = "DE-HH";

		/// <summary>
		/// Freistaat Bayern
		/// </summary>
		public const string FreistaatBayern = "DE-BY";

		/// <summary>
		/// Freistaat Sachsen
		/// </summary>
		public const string FreistaatSachsen = "DE-SN";

		/// <summary>
		/// Hessen
		/// </summary>
		public const string Hessen = "DE-HE";

		/// <summary>
		/// Identifier
		/// </summary>
		public const int Id = 4;

		/// <summary>
		/// Mecklenburg-Vorpommern
		/// </summary>
		public const string MecklenburgVorpommern = "DE-MV";

		/// <summary>
		/// Niedersachsen
		/// </summary>
		public const string Niedersachsen = "DE-NI";

		/// <summary>
		/// Nordrhein-Westfalen
		/// </summary>
		public const string NordrheinWestfalen = "DE-NW";

		/// <summary>
		/// Rheinland-Pfalz
		/// </summary>
		public const string RheinlandPfalz = "DE-RP";

		/// <summary>
		/// Saarland
		/// </summary>
		public const string Saarland = "DE-SL";

		/// <summary>
		/// Sachsen-Anhalt
		/// </summary>
		public const string SachsenAnhalt = "DE-ST";

		/// <summary>
		/// Schleswig-Holstein
		/// </summary>
		public const string SchleswigHolstein = "DE-SH";

		/// <summary>
		/// Thüringen
		/// </summary>
		public const string Thueringen = "DE-TH";
	}
}
