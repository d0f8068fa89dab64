/*
 * Maps rows of the N_Person table to objects for LINQ to SQL, exposing the person id, number,
 * short name and index state used to list and match persons.
 */
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel
{
    [Table(Name = "N_Person")]
    public class Person
    {
        private int _personNumber; 

        private string _personId;

        private string _personNotation;

        private int _sysIndexState;

        /// <summary>
        /// Storage makes LINQ to SQL read and write the private field directly, bypassing the
        /// property setter when rows are loaded.
        /// </summary>
        [Column(Name = "PERSON_KENNUMMER", Storage = "_personNumber", CanBeNull = true)]
        public int PersonNumber
        {
            get => this._personNumber;
            set => this._personNumber = value;
        }

        [Column(Name = "PERSON_ID", Storage = "_personId", CanBeNull = true)]
        public string PersonId
        {
            get => this._personId;
            set => this._personId = value;
        }

        [Column(Name = "PERSON_KURZNAME", Storage = "_personNotation", CanBeNull = true)]
        public string PersonNotation
        {
            get => this._personNotation;
            set => this._personNotation = value;
        }

        /// <summary>
        /// Compared against the index-state threshold to decide which persons may be offered for
        /// selection.
        /// </summary>
        [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
        public int SysIndexState
        {
            get => this._sysIndexState;
            set => this._sysIndexState = value;
        }

    }
}
