/*
 * Maps rows of the N_LEHRGANG table for LINQ to SQL; these are the valid course records offered as
 * replacements. Each property maps one column through a Storage backing field. The column names
 * match the DataSet columns that the provider builds and the cleanser shows in its drop-down.
 */
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.DataModel
{
    /// <summary>
    /// The n_ lehrgang.
    /// </summary>
    [Table(Name = "N_LEHRGANG")]
    public class Seminar
    {
        /// <summary>
        /// The _yearly course
        /// code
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
        private int _lehrgangYear;

        /// <summary>
        /// The sysindexstate entry, not part of the DataModel document
        /// </summary>
        private int _sysIndexState;
       
        /// <summary>
        /// Gets or sets the yearly course code.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Column(Name = "LEHRGANG_SCHLUESSEL", Storage = "_lehrgangSchluessel", CanBeNull = true)]
        public string LehrgangSchluessel
        {
            // Because Storage names the backing field, LINQ to SQL writes the field directly when
            // loading a row and does not call this setter.
            get => this._lehrgangSchluessel;

            set => this._lehrgangSchluessel = value;
        }

        /// <summary>
        /// Gets or sets the lg nummer.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Column(Name = "LEHRGANG_ID", Storage = "_lehrgangId", CanBeNull = true)]
        public string LehrgangId
        {
            get => this._lehrgangId;

            set => this._lehrgangId = value;
        }

        /// <summary>
        /// Gets or sets the lg name.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [Column(Name = "LEHRGANG_KURZNAME", Storage = "_lehrgangNotation", CanBeNull = true)]
        public string LehrgangNotation
        {
            get => this._lehrgangNotation;

            set => this._lehrgangNotation = value;
        }

        /// <summary>
        /// Gets or sets the lg jahr.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [Column(Name = "LEHRGANG_JAHR", Storage = "_lehrgangYear", CanBeNull = true)]
        public int LehrgangYear
        {
            // The year is held as an int here, but the provider's DataSet column for LEHRGANG_JAHR
            // is an untyped string column.
            get => this._lehrgangYear;

            set => this._lehrgangYear = value;
        }

        /// <summary>
        /// Gets or sets the sys index state.
        /// </summary>
        /// <value>
        /// The document type.
        /// </value>
        [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
        public int SysIndexState
        {
            // SYSINDEXSTATE is mapped like the course columns, so LINQ to SQL queries can read or
            // filter on it.
            get => this._sysIndexState;

            set => this._sysIndexState = value;
        }
        
    }
}
