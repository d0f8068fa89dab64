using System;
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface for links
    /// </summary>
    public interface ILink : ICloneable
    {
        #region Publik Properties

        /// <summary>
        /// Gets or sets the display name of the link.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the guid of the link(s).
        /// </summary>
        /// <value>The guid.</value>
        string Guid { get; set; }

        /// <summary>
        /// Gets or sets the link type.
        /// </summary>
        /// <value>The type of the link.</value>
        EnumLinkType LinkType { get; set; }
        
        #endregion
    }
}
