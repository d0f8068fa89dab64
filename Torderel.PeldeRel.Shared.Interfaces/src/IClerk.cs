using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// An interface for IClerk
    /// </summary>
    public interface IClerk
    {
        /// <summary>
        /// Gets or sets Number
        /// </summary>
        int Number { get; set; }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets Guid
        /// </summary>
        string Guid { get; set; }
    }
}
