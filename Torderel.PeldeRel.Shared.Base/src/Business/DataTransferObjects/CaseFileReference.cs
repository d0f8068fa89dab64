/*
 * Maps one row of N_RA_GER_AZ (a case file's court reference) to its case-file number, reference and its GUID, rubrum,
 * register number, running number, year, locations, number reference and the shared system columns, from the columns
 * CaseFileReferenceDataModelManager selects.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Plain columns only, with no lazily created related objects; CaseFile links here through
    /// RA_AKTEN_NR, the column that Number maps.
    /// </summary>
    [DmsDto(typeof(ICaseFileReference))]
    [DmsDataModelTableName("N_RA_GER_AZ")]
    public class CaseFileReference : DmsBaseDto, ICaseFileReference
    {
        [DmsDataModelMapping("RA_AKTEN_NR")]
        public String Number { get; set; }

        [DmsDataModelMapping("RA_GER_AZ")]
        public String Reference { get; set; }

        /// <summary>
        /// Nullable, so an unset running number stays null instead of 0; Year, Location and
        /// CompanyLocation behave the same way.
        /// </summary>
        [DmsDataModelMapping("RA_AKTEN_LFD_NR")]
        public Int32? CurrentNumber { get; set; }

        [DmsDataModelMapping("RA_AKTEN_JAHR")]
        public Int32? Year { get; set; }

        [DmsDataModelMapping("RA_AKTEN_STANDORT")]
        public Int32? Location { get; set; }

        [DmsDataModelMapping("RA_AKTEN_U_STANDORT")]
        public Int32? CompanyLocation { get; set; }

        /// <summary>
        /// Read as its own column: nothing in this class builds it from Number and Reference, so
        /// keeping the three consistent is up to whoever writes them.
        /// </summary>
        [DmsDataModelMapping("RA_AKTEN_NR_GER_AZ")]
        public String NumberReference { get; set; }

        [DmsDataModelMapping("RA_RUBRUM")]
        public String Rubrum { get; set; }

        [DmsDataModelMapping("RA_REGISTER_NR")]
        public String RegisterNumber { get; set; }

        /// <summary>
        /// The GUID of this reference row, mapped apart from the case file's RA_AKTEN_GUID.
        /// </summary>
        [DmsDataModelMapping("RA_GER_AZ_GUID")]
        public String Guid { get; set; }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        /// <summary>
        /// Int32, so an unset index state reads 0.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        public override string ToString()
        {
            // Shows Number and Reference, not the GUID; with Number 17 and Reference X it gives
            // CaseFileReference;Number=17;Reference=X.
            return String.Format(CultureInfo.InvariantCulture, "{0};Number={1};Reference={2}", this.GetType().Name, this.Number, this.Reference);
        }
    }
}
