/*
 * Maps one row of N_LEHRGANG (a seminar) to the seminar: the key LEHRGANG_SCHLUESSEL is its identifier and
 * LEHRGANG_ID its number (as the seminar plug-in reads them), the short name, year, activity flag, date range,
 * deletion date and the shared system columns.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    [DmsDto(typeof(ISeminar))]
    [DmsDataModelTableName("N_LEHRGANG")]
    public class Seminar : DmsBaseDto, ISeminar
    {
        [DmsDataModelMapping("LEHRGANG_SCHLUESSEL")]
        public String Identifier { get; set; }

        [DmsDataModelMapping("LEHRGANG_ID")]
        public String Number { get; set; }

        [DmsDataModelMapping("LEHRGANG_KURZNAME")]
        public String Name { get; set; }

        [DmsDataModelMapping("LEHRGANG_JAHR")]
        public String Year { get; set; }

        [DmsDataModelMapping("LEHRGANG_AKTIV")]
        public String Activ { get; set; }

        [DmsDataModelMapping("LEHRGANG_LOESCHDATUM")]
        public DateTime DeletionDate { get; set; }

        [DmsDataModelMapping("LEHRGANG_VON")]
        public DateTime From { get; set; }

        [DmsDataModelMapping("LEHRGANG_BIS")]
        public DateTime Until { get; set; }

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
            return String.Format(CultureInfo.InvariantCulture, "{0};Identifier={1};Name={2}", this.GetType().Name, this.Identifier, this.Name);
        }
    }
}
