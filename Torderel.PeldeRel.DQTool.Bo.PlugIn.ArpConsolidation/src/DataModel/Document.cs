/*
 * Maps a row of the I_KAMMER index table for LINQ to SQL. A row holds the document keys plus the
 * area, folder and register names and ids that the checks compare against the master tables. The
 * raw queries in DataAccess materialize rows into it by column name. The attributes mark the six
 * reference properties for the tool's display and grouping. Each column except the three nullable ids
 * names its private field as Storage, so LINQ to SQL reads and writes that field directly, and those
 * setters run only when code assigns the properties.
 */
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.DataModel
{
    /// <summary>
    /// Binds the class to I_KAMMER; the eleven mapped columns below are exactly the ones the SQL in
    /// DataAccess selects.
    /// </summary>
    [Table(Name = "I_KAMMER")]
    public class Document : IndexTable
    {
        private string _xhdoc;
        private int _xxsysid;
        private string _uid;
        private string _bereichBez;
        /// <summary>
        /// Stored as a plain int although the property is int?, so reading the property never
        /// yields null.
        /// </summary>
        private int _bereichId;
        private int _itemNumber;
        private int _sysIndexState;
        private string _ordnerBez;
        private int _ordnerId;
        private string _registerBez;
        private int _registerId;

        /// <summary>
        /// Das Kürzel
        /// </summary>
        [Column(Name = "XHDOC", Storage = "_xhdoc", CanBeNull = true)]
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

        /// <summary>
        /// Primärschlüssel
        /// </summary>
        [Column(Name = "XXSYSID", Storage = "_xxsysid", CanBeNull = true)]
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
        /// Die einzelne indizierte id
        /// </summary>
        [Column(Name = "UNIQUE_DOK_ID", Storage = "_uid", CanBeNull = true)]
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

        /// <summary>
        /// Bereich Bezeichnung
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "Bereich", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_BEREICH_BEZ", Storage = "_bereichBez", CanBeNull = true)]
        public string BereichBez
        {
            get { return _bereichBez; }
            set
            {
                _bereichBez = value;
            }
        }

        /// <summary>
        /// Bereich Id
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "BereichId", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_BEREICH_ID", CanBeNull = true)]
        public int? BereichId
        {
            get { return _bereichId; }
            set
            {
                // Assigning null stores 0, the same substitute the issue queries use through
                // ISNULL, so a cleared id reads back as 0.
                _bereichId = value ?? default(int);
            }
        }

        /// <summary>
        /// Ordner Bezeichnung
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "Ordner", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_ORDNER_BEZ", Storage = "_ordnerBez", CanBeNull = true)]
        public string OrdnerBez
        {
            get { return _ordnerBez; }
            set
            {
                _ordnerBez = value;
            }
        }

        /// <summary>
        /// Ordner Id
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "OrdnerId", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_ORDNER_ID", CanBeNull = true)]
        public int? OrdnerId
        {
            get { return _ordnerId; }
            set
            {
                // Same null-to-0 rule as BereichId.
                _ordnerId = value ?? default(int);
            }
        }

        /// <summary>
        /// Register Bezeichnung
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "Register", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_REGISTER_BEZ", Storage = "_registerBez", CanBeNull = true)]
        public string RegisterBez
        {
            get { return _registerBez; }
            set
            {
                _registerBez = value;
            }
        }

        /// <summary>
        /// Register Id
        /// </summary>
        [DqToolPropertyItemAttribute(DisplayName = "RegisterId", IsUsedForGroupKey = true)]
        [Column(Name = "ARP_REGISTER_ID", CanBeNull = true)]
        public int? RegisterId
        {
            get { return _registerId; }
            set
            {
                // Same null-to-0 rule as BereichId.
                _registerId = value ?? default(int);
            }
        }

        /// <summary>
        /// DOKU_NR is the column the batch window in DataAccess filters on.
        /// </summary>
        [Column(Name = "DOKU_NR", Storage = "_itemNumber", CanBeNull = true)]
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

        /// <summary>
        /// Rows with a value of 65000 or more are left out by every query in DataAccess.
        /// </summary>
        [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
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
    }
}
