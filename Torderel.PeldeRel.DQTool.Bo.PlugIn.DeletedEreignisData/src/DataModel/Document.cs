/*
 * Maps rows of the chamber document table to the Document entity the data-quality tool checks. The
 * entity has the system columns required by IndexTable plus four event columns. DqToolPropertyItem
 * flags mark the system columns as excluded from the group key and the modified view. All four
 * event columns form the group key, and only EreignisTyp is flagged mandatory and modifiable by
 * the user. DocumentConfig builds the index configuration from a LINQ to SQL MetaType and the
 * concrete entity type. The constants supply the table names, column names and display captions
 * shared with the cleanser and the data provider.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel
{
	[Table(Name = OuterDataConstants.DOCUMENT_TABLENAME)]
	public class Document : IndexTable
	{
        private string _xhdoc;
        /// <summary>
        /// System column: it is not part of the group key and not in the modified view. Storage
        /// lets LINQ to SQL write _xhdoc directly.
        /// </summary>
        [DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_XHDOC_NAME,
            IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_XHDOC,
                Storage = "_xhdoc",
                CanBeNull = true)]
		public override string Xhdoc
        {
            get { return _xhdoc; }
            set { _xhdoc = value; }
        }

        private int _xxsysid;
        [DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_XXSYSID_NAME,
            IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_XXSYSID,
                Storage = "_xxsysid",
				CanBeNull = true)]
		public override int Xxsysid
        {
            get { return _xxsysid; }
            set { _xxsysid = value; }
        }

        private string _uid;
        [DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_UID_NAME,
            IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_UID,
                Storage = "_uid",
                CanBeNull = true)]
		public override string Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

		/// <summary>
		/// Part of the group key but, unlike the other event columns, not flagged for the modified
		/// view. The cleanser and the data provider find validation entries and chosen values by
		/// this column's name.
		/// </summary>
		private string _ereignisKuerzel;
		[DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL_NAME, IsUsedForGroupKey = true)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL,
						Storage = "_ereignisKuerzel",
						CanBeNull = true)]
		public string EreignisKuerzel { get { return _ereignisKuerzel; } set { _ereignisKuerzel = value; } }

		private string _ereignisTyp;
		/// <summary>
		/// The only column flagged both mandatory and modifiable by the user; DisplayOrder 0 puts
		/// it first among the ordered columns.
		/// </summary>
		[DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_TYP_NAME, IsUsedForGroupKey = true, ShowInModifiedView = true, IsMandantoryField = true, IsModifialbeByUser = true, DisplayOrder = 0)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_TYP,
						Storage = "_ereignisTyp",
						CanBeNull = true)]
		public string EreignisTyp { get { return _ereignisTyp; } set { _ereignisTyp = value; } }

		private string _ereignisGremium;
		[DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_GREMIUM_NAME, IsUsedForGroupKey = true, ShowInModifiedView = true)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_GREMIUM,
						Storage = "_ereignisGremium",
						CanBeNull = true)]
		public string EreignisGremium { get { return _ereignisGremium; } set { _ereignisGremium = value; } }

		private string _ereignisJahr;
		[DqToolPropertyItem(DisplayName = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNISJAHR_NAME, IsUsedForGroupKey = true, ShowInModifiedView = true)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNISJAHR,
						Storage = "_ereignisJahr",
						CanBeNull = true)]
		public string EreignisJahr { get { return _ereignisJahr; } set { _ereignisJahr = value; } }

		private int _itemNumber;
		/// <summary>
		/// This caption is a literal, while the other columns take theirs from the constants below.
		/// </summary>
		[DqToolPropertyItem(DisplayName = "Dokumentennummer", IsUsedForGroupKey = false, IsSystemColumn = true)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_ITEMNUMBER,
						Storage = "_itemNumber",
						CanBeNull = true)]
		public override int ItemNumber { get { return _itemNumber; } set { _itemNumber = value; } }

		/// <summary>
		/// Unlike the other system columns, this one is given no DisplayName.
		/// </summary>
		private int _sysIndexState;
		[DqToolPropertyItem(IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
		[Column(Name = OuterDataConstants.DOCUMENT_COLUMNNAME_SYSINDEXSTATE,
						Storage = "_sysIndexState",
						CanBeNull = true)]
		public override int SysIndexState { get { return _sysIndexState; } set { _sysIndexState = value; } }
	}

	/// <summary>
	/// Builds the tool's index configuration for a document type from its LINQ to SQL mapping.
	/// </summary>
	internal class DocumentConfig : IndexConfig
	{
		public DocumentConfig(MetaType metaType, Type doc)
			: base(metaType)
		{
			// Type is assigned before InitializeDocumentProperties is called, so the type is
			// already set during that call.
			Type = doc;
			InitializeDocumentProperties();
		}
	}

	#region OuterData Constants
	internal partial class OuterDataConstants
	{
		/// <summary>
		/// Names the DataTable that ProvideDmsData builds in memory for the drop-down, not a
		/// database table.
		/// </summary>
		public const string RESULT_TABLENAME = "Result";
		/// <summary>
		/// ProvideProposedData also compares a result's DDCName with this value to decide whether
		/// the result is a document of this table.
		/// </summary>
		public const string DOCUMENT_TABLENAME = "I_KAMMER";
		public const string DOCUMENT_COLUMNNAME_XHDOC = "XHDOC";
		public const string DOCUMENT_COLUMNNAME_XHDOC_NAME = "XHDOC";
		public const string DOCUMENT_COLUMNNAME_XXSYSID = "XXSYSID";
		public const string DOCUMENT_COLUMNNAME_XXSYSID_NAME = "XXSYSID";
		public const string DOCUMENT_COLUMNNAME_UID = "UNIQUE_DOK_ID";
		public const string DOCUMENT_COLUMNNAME_UID_NAME = "UID";
		public const string DOCUMENT_COLUMNNAME_ITEMNUMBER = "DOKU_NR";
		public const string DOCUMENT_COLUMNNAME_SYSINDEXSTATE = "SYSINDEXSTATE";
		/// <summary>
		/// The document column names repeat the event table's column names, for example
		/// EREIGNIS_KÜRZEL, so one string names the abbreviation in both tables. The *_NAME
		/// constants are display captions.
		/// </summary>
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL = "EREIGNIS_KÜRZEL";
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL_NAME = "Ereignis-Kürzel";
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_TYP = "EREIGNIS_TYP";
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_TYP_NAME = "Ereignis-Typ";
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_GREMIUM = "EREIGNIS_GREMIUM";
		public const string DOCUMENT_COLUMNNAME_EREIGNIS_GREMIUM_NAME = "Ereignis-Gremium";
		public const string DOCUMENT_COLUMNNAME_EREIGNISJAHR = "EREIGNIS_JAHR";
		public const string DOCUMENT_COLUMNNAME_EREIGNISJAHR_NAME = "Ereignis-Jahr:";
	}
	#endregion
}
