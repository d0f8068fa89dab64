using Torderel.ConfigDB.Interfaces;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für DMS User
    /// </summary>
    public sealed class DmsUser : IDmsUser
    {
        #region IDmsUser Members

        /// <summary>
        /// USER_ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// USER_DISNAME
        /// </summary>
        public string Langname { get; set; }

        /// <summary>
        /// USER_FULNAME
        /// </summary>
        public string Vollname { get; set; }

        /// <summary>
        /// USER_LOGNAME
        /// </summary>
        public string Anmeldename { get; set; }

        /// <summary>
        /// SYSROWID
        /// </summary>
        public string Sysrowid { get; set; }

        /// <summary>
        /// USER_STATUS
        /// </summary>
        public string UserStatus { get; set; }

        /// <summary>
        /// SYSINDEXSTATE
        /// </summary>
        public int Sysindexstate { get; set; }

        /// <summary>
        /// USER_PNR
        /// </summary>
        public string Pnr { get; set; }

        #endregion
    }
}
