/*
 * Maps rows of the I_BELEG table onto Receipt objects for LINQ to SQL, while the
 * DqToolPropertyItem attributes tell the data-quality tool how each column is shown, grouped and
 * edited. The system columns override IndexTable members, and the client columns hold the values
 * the plug-in flags and lets the user correct. ReceiptConfig pairs the mapping metadata with the
 * Receipt type, and the manager uses that type to match each receipt row to its configuration.
 */
using System;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel
{
    [Table(Name = @"I_BELEG")]
    public class Receipt : IndexTable
    {
        #region Fields

        /// <summary>
        /// Backing fields named in the Column attributes' Storage settings, so LINQ to SQL writes
        /// loaded values straight into them and the property setters do not run on load.
        /// </summary>
        private string _clientId;
        private string _clientNumber;
        private string _clientNotation;
        private string _clientGroup;
        private string _xhdoc;
        private int _xxsysid;
        private string _uid;
        private int _sysIndexState;
        private int _itemNumber;

        #endregion

        #region Properties

        #region Index stuff

        /// <summary>
        /// The system columns carry no group key and are marked as system columns, so they identify
        /// the row rather than describe the client relation being checked.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"XHDOC", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = @"XHDOC", Storage = "_xhdoc", CanBeNull = true)]
        public override string Xhdoc
        {
            get
            {
                return _xhdoc;
            }
            set
            {
                _xhdoc = value;
            }
        }

        [DqToolPropertyItem(DisplayName = @"XXSYSID", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = @"XXSYSID", Storage = "_xxsysid", CanBeNull = true)]
        public override int Xxsysid
        {
            get
            {
                return _xxsysid;
            }
            set
            {
                _xxsysid = value;
            }
        }

        /// <summary>
        /// The property is Uid but the database column is UNIQUE_DOK_ID, so queries and column
        /// lookups by name must use the column name.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"UID", IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = @"UNIQUE_DOK_ID", Storage = "_uid", CanBeNull = true)]
        public override string Uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        [DqToolPropertyItem(IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
        [Column(Name = @"SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
        public override int SysIndexState
        {
            get
            {
                return _sysIndexState;
            }
            set
            {
                _sysIndexState = value;
            }
        }

        /// <summary>
        /// Unlike the system columns above, this one leaves ShowInModifiedView unset and has a
        /// display name.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"Belegnummer", IsUsedForGroupKey = false, IsSystemColumn = true)]
        [Column(Name = @"BELEG_NR", Storage = "_itemNumber", CanBeNull = true)]
        public override int ItemNumber
        {
            get
            {
                return _itemNumber;
            }
            set
            {
                _itemNumber = value;
            }
        }

        #endregion
        
        /// <summary>
        /// This is the only field marked both mandatory and user-modifiable, and it comes first in
        /// display order. The cleanser configures the MANDANT_NR entry as the client drop-down,
        /// which stores the MANDANT_ID of the chosen row.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"Mandantennummer", IsUsedForGroupKey = true, ShowInModifiedView = true, IsMandantoryField = true, DisplayOrder = 0, IsModifialbeByUser = true)]
        [Column(Name = @"MANDANT_NR", Storage = "_clientNumber", CanBeNull = true)]
        public string ClientNumber
        {
            get
            {
                return _clientNumber;
            }
            set
            {
                _clientNumber = value;
            }
        }

        /// <summary>
        /// Part of the group key together with number and description. It is the value column the
        /// cleanser writes when the user picks a client.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"Mandanten-ID", IsUsedForGroupKey = true)]
        [Column(Name = @"MANDANT_ID", Storage = "_clientId", CanBeNull = true)]
        public string ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                _clientId = value;
            }
        }

        [DqToolPropertyItem(DisplayName = @"Mandantenbezeichnung", IsUsedForGroupKey = true, ShowInModifiedView = true)]
        [Column(Name = @"MANDANT_BEZ", Storage = "_clientNotation", CanBeNull = true)]
        public string ClientNotation
        {
            get
            {
                return _clientNotation;
            }
            set
            {
                _clientNotation = value;
            }
        }

        /// <summary>
        /// Shown in the modified view, but unlike the three client columns above it sets no
        /// group-key flag.
        /// </summary>
        [DqToolPropertyItem(DisplayName = @"Mandantengruppe", ShowInModifiedView = true)]
        [Column(Name = @"MANDANT_GRUPPE", Storage = "_clientGroup", CanBeNull = true)]
        public string ClientGroup
        {
            get
            {
                return _clientGroup;
            }
            set
            {
                _clientGroup = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Configuration for receipts, registered by the manager. Its Type is compared with each row's
    /// runtime type to decide which config builds that row's result.
    /// </summary>
    class ReceiptConfig : IndexConfig
    {
        public ReceiptConfig(System.Data.Linq.Mapping.MetaType metaType, Type docType) : base(metaType)
        {
            // Type is assigned before InitializeDocumentProperties runs, so that call already sees
            // the document type.
            this.Type = docType;
            InitializeDocumentProperties();
        }
    }
}
