/*
 * Pairs a document status id with its description. The id is a non-nullable int, so an object that
 * was never filled reads as id 0 with a null description.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Businessobjekt für die BO_STATUS
    /// </summary>
    public sealed class BoDokumentstatus : IBoDokumentstatus
    {
        #region IBoDokumentstatus Members

        /// <summary>
        /// BO_STATUS_ID
        /// </summary>
        public int DokuStatusId
        {
            get;
            set;
        }

        /// <summary>
        /// BO_STATUS_BEZ
        /// </summary>
        public string DokuStatusBez
        {
            get;
            set;
        }

        #endregion
    }
}
