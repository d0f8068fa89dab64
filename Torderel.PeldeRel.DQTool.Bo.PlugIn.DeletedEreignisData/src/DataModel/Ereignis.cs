/*
 * Maps rows of the event table to a LINQ to SQL entity with four nullable string columns. It also
 * declares the table and column names that the mapping attributes here and the plug-in's business
 * classes use. Each Storage setting points LINQ to SQL at a private field, so loaded rows are
 * written into the fields directly.
 */
using System.Data.Linq.Mapping;

using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel
{
	/// <summary>
	/// Datenmodel für die Tabelle Ereignis
	/// </summary>

	[Table(Name = OuterDataConstants.EREIGNIS_TABLENAME)]
	public class Ereignis
	{
		/// <summary>
		/// These fields are named by string in the Storage arguments below. Renaming one without
		/// changing its Storage text breaks the mapping at runtime.
		/// </summary>
		private string _ereignisKuerzel;
		private string _ereignisTyp;
		private string _ereignisGremium;
		private string _ereignisJahr;

		[Column(Name = OuterDataConstants.EREIGNIS_COLUMNNAME_VIRTP,
						Storage = "_ereignisKuerzel",
						CanBeNull = true)]
		public string EreignisKuerzel { get { return _ereignisKuerzel; } set { _ereignisKuerzel = value; } }

		[Column(Name = OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_TYP,
						Storage = "_ereignisTyp",
						CanBeNull = true)]
		public string EreignisTyp { get { return _ereignisTyp; } set { _ereignisTyp = value; } }

		[Column(Name = OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_GREMIUM,
						Storage = "_ereignisGremium",
						CanBeNull = true)]
		public string EreignisGremium { get { return _ereignisGremium; } set { _ereignisGremium = value; } }

		[Column(Name = OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNISJAHR,
						Storage = "_ereignisJahr",
						CanBeNull = true)]
		public string EreignisJahr { get { return _ereignisJahr; } set { _ereignisJahr = value; } }
	}

	#region OuterData Constants
	internal partial class OuterDataConstants
	{
		/// <summary>
		/// OuterDataConstants is partial; these event-table names sit beside the document-table
		/// names declared in Document.cs.
		/// </summary>
		public const string EREIGNIS_TABLENAME = "N_KAMMER_EREIGNIS";
		public const string EREIGNIS_COLUMNNAME_VIRTP = "EREIGNIS_KÜRZEL";
		public const string EREIGNIS_COLUMNNAME_FEREIGNIS_TYP = "EREIGNIS_TYP";
		public const string EREIGNIS_COLUMNNAME_FEREIGNIS_GREMIUM = "EREIGNIS_GREMIUM";
		public const string EREIGNIS_COLUMNNAME_FEREIGNISJAHR = "EREIGNIS_JAHR";
	}
	#endregion

}
