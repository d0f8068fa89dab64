/*
 * Maps one row of N_KOST2 to an id, a number, long and short names, a client number, a type and a
 * business year. It also maps the shared system columns for last change time, modifying user and
 * index state. The column set and the ToString are the same as those of CompanyCostCentre, which
 * reads N_KOST1. So only the table name and the interface tell the two apart. Every value is held
 * as a string except the timestamp and the index state.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto repräseniert N_KOST2.
    /// </summary>
    [DmsDto(typeof(ICompanyCostUnit))]
    [DmsDataModelTableName("N_KOST2")]
    public class CompanyCostUnit : DmsBaseDto, ICompanyCostUnit
    {
        /// <summary>
        /// Property für Kostenstelle ID.
        /// </summary>
        [DmsDataModelMapping("KOST_ID")]
        public String Identifier { get; set; }

        /// <summary>
        /// Property für Kontonummer.
        /// </summary>
        [DmsDataModelMapping("KOST_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Property für Kontobezeichnung.
        /// </summary>
        [DmsDataModelMapping("KOST_LANGBEZ")]
        public String LongName { get; set; }

        /// <summary>
        /// Property für Kontobezeichnung.
        /// </summary>
        [DmsDataModelMapping("KOST_KURZBEZ")]
        public String ShortName { get; set; }

        /// <summary>
        /// Property für Mandantennummer.
        /// </summary>
        [DmsDataModelMapping("KOST_MANDANTNR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Property für Typ
        /// </summary>
        [DmsDataModelMapping("KOST_TYP")]
        public String Type { get; set; }

        /// <summary>
        /// Property für Wirtschaftsjahr.
        /// </summary>
        [DmsDataModelMapping("KOST_WJ")]
        public String BusinessYear { get; set; }

        /// <summary>
        /// Gibt die letzte Änderung wieder (Ändernungsdatum / Änderungszeit).
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gibt wieder welcher Benutzer das Dokument geändert hat.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public String SysModifyUser { get; set; }

        /// <summary>
        /// Suchstatus.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public Int32 SysIndexState { get; set; }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Kostenstelle DTO</returns>
        public override string ToString()
        {
            // Only LongName and Identifier appear; Number, ShortName and BusinessYear are left
            // out. Because the runtime type name leads the string, a cost unit can be told apart
            // from a cost centre with the same values. For example, LongName "Marketing" and id
            // "7" give "CompanyCostUnit;LongName=Marketing;ID=7". Null values print as empty.
            return String.Format(CultureInfo.InvariantCulture, "{0};LongName={1};ID={2}", this.GetType().Name, this.LongName, this.Identifier);
        }
    }
}
