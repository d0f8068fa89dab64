/*
 * Maps one row of N_KONTO_SKIL, a nominal account, to an id, an account number, a description, a
 * type and the client number. It also maps the shared system columns for last change time,
 * modifying user and index state. All values are plain auto-properties filled through their
 * DmsDataModelMapping columns. ToString returns a debug line that names the account by its
 * description and id.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Dto repräseniert N_KONTO_SKIL.
    /// </summary>
    [DmsDto(typeof(ICompanyNominalAccount))]
    [DmsDataModelTableName("N_KONTO_SKIL")]
    public class CompanyNominalAccount : DmsBaseDto, ICompanyNominalAccount
    {
        /// <summary>
        /// Property für Sachkonto ID.
        /// </summary>
        [DmsDataModelMapping("KONTO_ID")]
        public String Identifier { get; set; }

        /// <summary>
        /// Property für Kontonummer.
        /// </summary>
        [DmsDataModelMapping("KONTO_NR")]
        public String AccountNumber { get; set; }

        /// <summary>
        /// Property für Kontobezeichnung.
        /// </summary>
        [DmsDataModelMapping("KONTO_BEZ")]
        public String AccountDescription { get; set; }

        /// <summary>
        /// Property für Typ (Erlös/Aufwand).
        /// </summary>
        [DmsDataModelMapping("KONTO_ART")]
        public String Type { get; set; }

        /// <summary>
        /// Property für Mandantennummer.
        /// </summary>
        [DmsDataModelMapping("KONTO_MANDANT_NR")]
        public String ClientNumber { get; set; }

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
        /// <returns>Debug message.</returns>
        public override string ToString()
        {
            // Only AccountDescription and Identifier appear in the output; AccountNumber and
            // ClientNumber are left out. With description "Rent" and id "A1" the result is
            // "CompanyNominalAccount;Description=Rent;ID=A1". Null values are written as empty,
            // and InvariantCulture fixes the formatting.
            return String.Format(CultureInfo.InvariantCulture, "{0};Description={1};ID={2}", this.GetType().Name, this.AccountDescription, this.Identifier);
        }
    }
}
