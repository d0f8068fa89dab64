namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The AI data provider.
    /// </summary>
    public interface ILueDataProvider
    {
        /// <summary>
        /// Gets client Guids having performance lawyer.
        /// </summary>
        /// <returns>
        /// The Guids of clients, which own at least one person with AI property set.
        /// </returns>
        IEnumerable<Guid> GetClientGuidsHavingPerformanceLawyer();
    }
}
