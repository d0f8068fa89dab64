/*
 * Maps the I_KAMMER index table for LINQ to SQL; its records are the ones checked for course
 * references, and ProvideProposedData acts only on results whose DDCName is I_KAMMER. The class
 * overrides the system columns declared by IndexTable and adds the four course columns. Each
 * property has two attributes: a Column mapping to its backing field, and a DqToolPropertyItem
 * that controls how the tool displays and groups the property and whether a user may edit it.
 */
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel
{
    /// <summary>
    /// The i_kammerbeschluesse.
    /// </summary>
    [Table(Name = "I_KAMMER")]
    public class Document : IndexTable
    {
        #region Fields

        /// <summary>
        /// The _doc name.
        /// </summary>
        private string _xhdoc;

        /// <summary>
        /// The _ xxsysid.
        /// </summary>
        private int _xxsysid;

        /// <summary>
        /// The _unique_dok_id.
        /// </summary>
        private string _uid;

        /// <summary>
        /// The _ lehrgang nummer.
        /// </summary>
        private string _lehrgangSchluessel;

        /// <summary>
        /// The _ lehrgang nummer.
        /// </summary>
        private string _lehrgangId;

        /// <summary>
        /// The _ lehrgang name.
        /// </summary>
        private string _lehrgangNotation;

        /// <summary>
        /// The _ lehrgang jahr.
        /// </summary>
        private int _lehrgangJahr;

        /// <summary>
        /// The _item number.
        /// </summary>
        private int _itemNumber;

        /// <summary>
        /// The sysindexstate entry, not part of the DataModel document
        /// </summary>
        private int _sysIndexState;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the manual tag.
        /// </summary>
        /// <value>
        /// The manual tag.
        /// </value>
        [DqToolPropertyItem(DisplayName = "XHDOC", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = "XHDOC", Storage = "_xhdoc", CanBeNull = true)]
        public override string Xhdoc
        {
            // Xhdoc, Xxsysid and Uid are flagged as system columns, hidden from the modified view
            // and not used as group keys.
            get => this._xhdoc;

            set => this._xhdoc = value;
        }

        /// <summary>
        /// Gets or sets the _xxsysid.
        /// </summary>
        /// <value>The XXSYSID.</value>
        [DqToolPropertyItem(DisplayName = "XXSYSID", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = "XXSYSID", Storage = "_xxsysid", CanBeNull = true)]
        public override int Xxsysid
        {
            get => this._xxsysid;

            set => this._xxsysid = value;
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The uid.
        /// </value>
        [DqToolPropertyItem(DisplayName = "UID", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = "UNIQUE_DOK_ID", Storage = "_uid", CanBeNull = true)]
        public override string Uid
        {
            // The property name differs from the column; LINQ queries use Uid while the database
            // column is UNIQUE_DOK_ID.
            get => this._uid;

            set => this._uid = value;
        }

        /// <summary>
        /// Gets or sets the lg key.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [DqToolPropertyItem(DisplayName = "LG-Schluessel", IsUsedForGroupKey = true)]
        [Column(Name = "LEHRGANG_SCHLUESSEL", Storage = "_lehrgangSchluessel", CanBeNull = true)]
        public string LehrgangSchluessel
        {
            // This is the column the cleanser names as ValueColumn, so its name must match the
            // LEHRGANG_SCHLUESSEL strings used there and in the provider.
            get => this._lehrgangSchluessel;

            set => this._lehrgangSchluessel = value;
        }

        /// <summary>
        /// Gets or sets the lg id.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [DqToolPropertyItem(DisplayName = "LG-ID:", IsUsedForGroupKey = true, ShowInModifiedView = true, IsMandantoryField = true, DisplayOrder = 0, IsModifialbeByUser = true)]
        [Column(Name = "LEHRGANG_ID", Storage = "_lehrgangId", CanBeNull = true)]
        public string LehrgangId
        {
            // This is the only property marked IsMandantoryField and IsModifialbeByUser, and it is
            // first in display order at 0.
            get => this._lehrgangId;

            set => this._lehrgangId = value;
        }

        /// <summary>
        /// Gets or sets the LG Notation.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [DqToolPropertyItem(DisplayName = "LG-Kurzname:", IsUsedForGroupKey = true, ShowInModifiedView = true)]
        [Column(Name = "LEHRGANG_KURZNAME", Storage = "_lehrgangNotation", CanBeNull = true)]
        public string LehrgangNotation
        {
            // Like the key, ID and year, the short name is flagged as a group-key column and shown
            // in the modified view.
            get => this._lehrgangNotation;

            set => this._lehrgangNotation = value;
        }

        /// <summary>
        /// Gets or sets the lg year.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [DqToolPropertyItem(DisplayName = "LG-Jahr:", IsUsedForGroupKey = true, ShowInModifiedView = true)]
        [Column(Name = "LEHRGANG_JAHR", Storage = "_lehrgangJahr", CanBeNull = true)]
        public int LehrgangJahr
        {
            // The year is an int, matching the Seminar mapping of the same column.
            get => this._lehrgangJahr;

            set => this._lehrgangJahr = value;
        }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        /// <value>
        /// The item number.
        /// </value>
        [DqToolPropertyItem(DisplayName = "Dokumentennummer", IsUsedForGroupKey = false, IsSystemColumn = true)]
        [Column(Name = "DOKU_NR", Storage = "_itemNumber", CanBeNull = true)]
        public override int ItemNumber
        {
            // The item number maps to DOKU_NR and is shown as a system column under the display
            // name Dokumentennummer.
            get => this._itemNumber;

            set => this._itemNumber = value;
        }

        /// <summary>
        /// Gets or sets the sys index state.
        /// </summary>
        /// <value>
        /// The document type.
        /// </value>
        [DqToolPropertyItem(IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
        public override int SysIndexState
        {
            // Unlike the other system columns, this attribute sets no DisplayName.
            get => this._sysIndexState;

            set => this._sysIndexState = value;
        }


        #endregion
    }
}
