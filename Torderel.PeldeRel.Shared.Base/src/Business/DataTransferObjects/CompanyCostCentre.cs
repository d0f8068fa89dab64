/*
 * Maps one row of N_KOST1 to an id, a number, long and short names, a client number, a type and a
 * business year. It also maps the shared system columns for last change time, modifying user and
 * index state. The property and column set and the debug output match those of CompanyCostUnit,
 * which reads N_KOST2. A change to one class usually needs the same change in the other to keep
 * them aligned. Values are kept as strings, so the number and the year are not checked here.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto representiert N_KOST1.
    /// </summary>
    [DmsDto(typeof(ICompanyCostCentre))]
    [DmsDataModelTableName("N_KOST1")]
    public class CompanyCostCentre : DmsBaseDto, ICompanyCostCentre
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
            // The string is made only from the runtime type name, LongName and Identifier. For
            // example, LongName "Verwaltung" and id "3" give
            // "CompanyCostCentre;LongName=Verwaltung;ID=3". Two centres that share a long name and
            // an id print the same. InvariantCulture keeps the output independent of the thread
            // culture.
            return String.Format(CultureInfo.InvariantCulture,"{0};LongName={1};ID={2}", this.GetType().Name, this.LongName, this.Identifier);
        }
    }
}
