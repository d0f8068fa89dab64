using System.CodeDom.Compiler;

namespace Torderel.PeldeRel.DocTrayPlugIn.Dataelements
{
	/// <summary>
	/// Dataelement 00005 Stati States / Provinces (Constant value)
	/// </summary>
	[GeneratedCode("Datelements Generator", "")]
	public sealed class DEConst00005StatiStatiso
	{
		/// <summary>
		/// Burgenland
		/// </summary>
		public const string Burgenland = "AT-1";

		/// <summary>
		/// Identifier
		/// </summary>
		public const int Id = 5;

		/// <summary>
		/// Kärnten
		/// </summary>
		public const string Kaernten = "AT-2";

		/// <summary>
		/// Niederösterreich
		/// </summary>
		public const string Niederoesterreich = "AT-3";

		/// <summary>
		/// Oberösterreich
		/// </summary>
		public const string Oberoesterreich = "AT-4";

		/// <summary>
		/// Salzburg
		/// </summary>
		public const string Salzburg = "AT-5";

		/// <summary>
		/// Steiermark
		/// </summary>
		public const string Steiermark = "AT-6";

		/// <summary>
		/// Tirol
		/// </summary>
		public const string Tirol = "AT-7";

		/// <summary>
		/// Vorarlberg
		/// </summary>
		public const string Vorarlberg = "AT-8";

		/// <summary>
		/// Wien
		/// </summary>
		public const string Wien = "AT-9";
	}
}
