/*
 * Maps rows of I_ARCHIV to objects for LINQ to SQL. The base columns are overrides of IndexTable
 * members. YearNumber adds AUFTRAG_AJ_NR, the field the plugin checks and proposes a new value
 * for.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.DataModel
{
    [Table(Name = "I_ARCHIV")]
    public class Document : IndexTable
    {

        #region Backing fields

        /// <summary>
        /// The Storage names in the Column attributes point at these fields, so LINQ to SQL fills
        /// them directly. Renaming a field requires changing its Storage string to match.
        /// </summary>
        private string _xhdoc;
        private int _xxsysid;
        private string _uid;
        private string _orderYearNumber;
        private int _itemNumber;
        private int _sysIndexState;

        #endregion

        #region public properties

        [Column(Name = "XHDOC", Storage = "_xhdoc", CanBeNull = true)]
        public override string Xhdoc
        {
            get => _xhdoc;
            set => _xhdoc = value;
        }

		[Column(Name = "XXSYSID", Storage = "_xxsysid", CanBeNull = true)]
        public override int Xxsysid
        {
            get => _xxsysid;
            set => _xxsysid = value;
        }

        [Column(Name = "UNIQUE_DOK_ID", Storage = "_uid", CanBeNull = true)]
        public override string Uid
        {
            get => _uid;
            set => _uid = value;
        }

        /// <summary>
        /// The attribute flags this property for use in the group key. IssueHandler stores the
        /// proposed value under the same column name, AUFTRAG_AJ_NR.
        /// </summary>
        [DqToolPropertyItem(DisplayName = "auftragAjNr", IsUsedForGroupKey = true)]
        [Column(Name = "AUFTRAG_AJ_NR", Storage = "_orderYearNumber", CanBeNull = true)]
        public string YearNumber
        {
            get => _orderYearNumber;
            set => _orderYearNumber = value;
        }

        [Column(Name = "DOKU_NR", Storage = "_itemNumber", CanBeNull = true)]
        public override int ItemNumber
        {
            get => _itemNumber;
            set => _itemNumber = value;
        }
        [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
        public override int SysIndexState
        {
            get => _sysIndexState;
            set => _sysIndexState = value;
        }
        #endregion

        #region constructors
        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create an object for each row.
        /// </summary>
        public Document() : base()
        {

        }
        #endregion
    }
}
