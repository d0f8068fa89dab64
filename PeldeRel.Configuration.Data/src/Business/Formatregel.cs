/*
 * Holds one formatting rule: its name, the rule text and a row id, all unchecked strings that
 * start out null.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für Formatregel
    /// </summary>
    public sealed class Formatregel : IFormatregel
    {
        #region IFormatregel Members

        /// <summary>
        /// FORMATREGEL_NAME
        /// </summary>
        public string FormatregelName
        {
            get;
            set;
        }

        /// <summary>
        /// SYSROWID
        /// </summary>
        public string SysRowId
        {
            get;
            set;
        }

        /// <summary>
        /// REGEL
        /// </summary>
        public string Regel
        {
            // Kept as raw text; nothing here parses or validates the rule.
            get;
            set;
        }

        #endregion
    }
}
