/*
 * Holds one PeDokuArt entry: description, GUID and number. The GUID is stored as a string, not
 * System.Guid, so no format is enforced, and the nullable number keeps a missing value as null
 * rather than 0.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die DA_PE_DOKUART
    /// </summary>
    public sealed class PeDokuArt : IPeDokuArt
    {
        #region IPeDokuArt Members

        /// <summary>
        /// PE_DOKUART_BEZ
        /// </summary>
        public string PeDokuartBez
        {
            get;
            set;
        }

        /// <summary>
        /// PE_DOKUART_GUID
        /// </summary>
        public string PeDokuartGuid
        {
            get;
            set;
        }

        /// <summary>
        /// PE_DOKUART_NR
        /// </summary>
        public int? PeDokuartNr
        {
            get;
            set;
        }

        #endregion
    }
}
