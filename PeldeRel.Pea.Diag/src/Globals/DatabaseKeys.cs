/*
 * Names the connection keys, database users, component ids and file names for the DMS database and
 * the PEA database, plus a connection used only for reading queue data.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class DatabaseKeys
    {
        #region DmsDb
        public const String DataCategory = "DATA";
        public const String DmsDbConnectionKey = "PeldeRel.Pea.Diag.DmsDbConnection";
        public const String DmsDbUser = "D_A_DMSDB";
        public const String DmsDbComponentId = "K0000128"; // siehe Microparts
        public const String DmsDbFilename = "DMSDB.mdf"; // siehe Microparts
        #endregion

        #region PeaDb
        public const String PeaDbConnectionKey = "PeldeRel.Pea.Diag.PeaDbConnection";
        public const String PeaDbUser = "smartfix";
        /// <summary>
        /// This holds the same text as ComponentIds.PeaData but is written out again, so a change
        /// to one must be copied to the other.
        /// </summary>
        public const String PeaDbComponentId = "K0008031"; // siehe Microparts
        public const String PeaDbFilename = "PEA.mdf"; // siehe Microparts
        #endregion

        #region connection to local pea table db to read queue data only
        /// <summary>
        /// Unlike the two connection keys above, this key lies under
        /// PeldeRel.Pea.Data.Connections rather than Diag.
        /// </summary>
        public const String ConnectionToReadQueue = "PeldeRel.Pea.Data.Connections.ReadFromQueue";
        #endregion
    }
}
