/*
 * Holds one PaDokuArt entry: description, GUID and number. The GUID is a string rather than
 * System.Guid, so its format is not checked here, and the nullable number lets a missing value
 * stay null instead of 0.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die DA_PA_DOKUART
    /// </summary>
    public sealed class PaDokuArt : IPaDokuArt
    {
        #region IPaDokuArt Members

        /// <summary>
        /// PA_DOKUART_BEZ
        /// </summary>
        public string PaDokuartBez
        {
            get;
            set;
        }

        /// <summary>
        /// PA_DOKUART_GUID
        /// </summary>
        public string PaDokuartGuid
        {
            get;
            set;
        }

        /// <summary>
        /// PA_DOKUART_NR
        /// </summary>
        public int? PaDokuartNr
        {
            get;
            set;
        }

        #endregion
    }
}
