/*
 * Maps one row of N_DEBKRED, a debtor or creditor, to its id, name, client number, number, address
 * fields, responsibility, a number of differing length and its record type. It also maps the
 * shared system columns for last change time, modifying user and index state. CheckRelation links
 * the row to an IDebCredCheck through DEBKRED_SATZART, which is declared as both the mapped column
 * and the foreign key. That is the same column RecordType reads, so the record type is also the
 * key of the related check row. The related object is created lazily on first read and is then
 * kept in _checkRelation.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto der N_DEBKRED.
    /// </summary>
    [DmsDto(typeof(IDebCred))]
    [DmsDataModelTableName("N_DEBKRED")]
    public sealed class DebCred : DmsBaseDto, IDebCred
    {
        /// <summary>
        /// Export-Nummer.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_ID")]
        public String Identifier { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_BEZ")]
        public String Name { get; set; }

        /// <summary>
        /// Mandantennummer.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_MANDANTNR")]
        public String ClientNumber { get; set; }

        /// <summary>
        /// Debitoren-/Kreditorennummer.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_NR")]
        public String Number { get; set; }

        /// <summary>
        /// Ort.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_ORT")]
        public String City { get; set; }

        /// <summary>
        /// Postleitzahl.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_PLZ")]
        public String ZipCode { get; set; }

        /// <summary>
        /// Strasse.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_STR")]
        public String Street { get; set; }

        /// <summary>
        /// Verantwortung.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_VERANTW")]
        public String Responsibility { get; set; }

        /// <summary>
        /// Debitoren-/Kreditorennummer mit abweichender Länge.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_ABW_NR")]
        public String DifferingNumber { get; set; }

        /// <summary>
        /// Satzart.
        /// </summary>
        [DmsDataModelMapping("DEBKRED_SATZART")]
        public String RecordType { get; set; }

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
        /// Interessenten.
        /// </summary>
        [DmsDataModelMappings(new String[]{"DEBKRED_SATZART"}, ForeignKeys = new String[]{"DEBKRED_SATZART"})]
        public IDebCredCheck CheckRelation
        {
            // On the first read, while _checkRelation is null, the getter asks
            // DmsServiceProvider.GetDto for an IDebCredCheck and stores the result with the
            // assignment inside ??. Later reads return that same stored instance and make no
            // further call. The lookup is not locked, so two threads reading at the same moment
            // could each run it.
            get { return this._checkRelation ?? (this._checkRelation = DmsServiceProvider.GetDto<IDebCredCheck>(null)); }
            // The value is stored as given. Setting null clears the cache, so the next read builds
            // a fresh instance through the getter again.
            set { this._checkRelation = value; }
        }

        /// <summary>
        /// _checkRelation
        /// </summary>
        private IDebCredCheck _checkRelation;
    }
}
