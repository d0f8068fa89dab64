/*
 * Holds one priority entry with its id and description, plus the system columns for row id,
 * modifying user, index state and timestamp, all freely settable and unchecked.
 */
using System;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    public sealed class BoPrioritaet : IBoPrioritaet
    {
        /// <summary>
        /// SYSTIMESTAMP
        /// </summary>
        public DateTime Systimestamp
        {
            // DateTime is a value type, so an entry never given a timestamp reads as
            // DateTime.MinValue, not null.
            get;
            set;
        }

        /// <summary>
        /// SYSROWID
        /// </summary>
        public string Sysrowid
        {
            get;
            set;
        }

        /// <summary>
        /// PRIO_BEZ
        /// </summary>
        public string PrioBez
        {
            get;
            set;
        }

        /// <summary>
        /// PRIO_ID
        /// </summary>
        public int PrioId
        {
            // Like Sysindexstate, this reads 0 when unset, so 0 cannot be told apart from no
            // value.
            get;
            set;
        }

        /// <summary>
        /// SYSMODIFYUSER
        /// </summary>
        public string Sysmodifyuser
        {
            get;
            set;
        }

        /// <summary>
        /// SysINDEXSTATE
        /// </summary>
        public int Sysindexstate
        {
            get;
            set;
        }
    }
}
