/*
 * Pairs a client id with its description. Unlike the numeric ids elsewhere, MandantId is a string,
 * so the id is kept as text exactly as given and may be null.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für den Mandanten
    /// </summary>
    public sealed class BoMandant : IBoMandant
    {
        #region IBoMandant Members

        /// <summary>
        /// MANDANT_ID
        /// </summary>
        public string MandantId
        {
            get;
            set;
        }

        /// <summary>
        /// MANDANT_BEZ
        /// </summary>
        public string MandantBez
        {
            get;
            set;
        }

        #endregion
    }
}
