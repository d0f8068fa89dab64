using System.CodeDom.Compiler;

namespace Torderel.PeldeRel.DocTrayPlugIn.Dataelements
{
	/// <summary>
	/// Dataelement 00003 Stini (Constant value)
	/// </summary>
	[GeneratedCode("Datelements Generator", "")]
	public sealed class DEConst00003StiniStiniso
	{
		/// <summary>
		/// Identifier
		/// </summary>
		public const int Id = 3;
	}
}
