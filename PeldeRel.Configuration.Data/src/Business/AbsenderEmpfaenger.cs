/*
 * Holds one sender or recipient entry as a plain data object with a description and a number,
 * neither checked, so either may be null or empty.
 */
using Torderel.ConfigDB.Interfaces;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die DA_ABSENDER_EMPFAENGER
    /// </summary>
    public sealed class AbsenderEmpfaenger : IAbsenderEmpfaenger
    {
        #region IAbsenderEmpfaenger Members

        /// <summary>
        /// ABS_EMPF_BEZ
        /// </summary>
        public string AbsEmpfBez
        {
            get;
            set;
        }

        /// <summary>
        /// ABS_EMPF_NR
        /// </summary>
        public string AbsEmpfNr
        {
            // The number is kept as a string, so leading zeros or non-digit text pass through
            // unchanged.
            get;
            set;
        }

        #endregion
    }
}
