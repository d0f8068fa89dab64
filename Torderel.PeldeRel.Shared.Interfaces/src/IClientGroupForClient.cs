using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the client group. 
    /// </summary>
    public interface IClientGroupForClient
    {
        /// <summary>
        /// The client group GUID
        /// </summary>
        string Guid { get; set; }

        /// <summary>
        /// The client group name
        /// </summary>
        string Name { get; set; }
    }
}
