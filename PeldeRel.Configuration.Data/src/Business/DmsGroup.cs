/*
 * Holds one group as a plain data object: display name, full name, description and a numeric id.
 * Nothing is checked, so an unset group reads as id 0 with null strings.
 */
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    public sealed class DmsGroup : IDmsGroup
    {
        #region IDmsGroup Members

        /// <summary>
        /// GRUP_DISNAME
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// GRUP_FULLNAME
        /// </summary>
        public string Fullname { get; set; }

        /// <summary>
        /// GRUP_DESC
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// GRUP_ID
        /// </summary>
        public int Id { get; set; }

        #endregion
    }
}
