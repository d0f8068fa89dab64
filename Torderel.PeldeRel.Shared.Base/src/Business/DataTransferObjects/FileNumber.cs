/*
 * Maps one row of N_KAMMER_AKTENZEICHEN (a file number) to the combined file number, its area, number and year,
 * description, addition and the shared system columns.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// A flat row mapping with no related objects and no lazily created members.
    /// </summary>
    [DmsDto(typeof(IFileNumber))]
    [DmsDataModelTableName("N_KAMMER_AKTENZEICHEN")]
    public class FileNumber : DmsBaseDto, IFileNumber
    {
        [DmsDataModelMapping("AKTENZEICHEN")]
        public String Identifier { get; set; }

        [DmsDataModelMapping("BEREICH")]
        public String Area { get; set; }

        /// <summary>
        /// BEREICHNR is held as Int32, unlike the text columns around it, so an unset instance
        /// reports 0 rather than null.
        /// </summary>
        [DmsDataModelMapping("BEREICHNR")]
        public Int32 Number { get; set; }

        /// <summary>
        /// The year is kept as text, not as a number.
        /// </summary>
        [DmsDataModelMapping("JAHR")]
        public String Year { get; set; }

        [DmsDataModelMapping("BEZEICHNUNG")]
        public String Description { get; set; }

        [DmsDataModelMapping("ZUSATZ")]
        public String Addition { get; set; }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        [DmsDataModelMapping("SYSROWID")]
        public String SysRowId { get; set; }

        public override string ToString()
        {
            // String.Format prints null as empty. For example, Identifier "A-1" with no
            // description gives "FileNumber;Identifier=A-1;Description="; a derived type would
            // print its own type name first.
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Description={2}", this.GetType().Name, this.Identifier, this.Description);
        }
    }
}
