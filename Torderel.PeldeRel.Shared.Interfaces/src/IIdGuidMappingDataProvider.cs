/*
 * Declares lookup of id-to-guid mappings for Zmsd and Sdv clients, each cancellable through a
 * CancellationToken, and conversion of a mapping list to XML. It also declares a factory for new
 * mappings, assignment of mappings to the clients passed in, and a list of companies.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Threading;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IGuidIdMapping
    {
        string Id { get; set; }

        string Guid { get; set; }
    }

    public interface IIdGuidMappingDataProvider
    {
        IEnumerable<IGuidIdMapping> GetGuidIdMappingsforZmsdClients(CancellationToken cancellationToken);

        IEnumerable<IGuidIdMapping> GetGuidIdMappingsforSdvClients(CancellationToken cancellationToken);

        string ToXml(IEnumerable<IGuidIdMapping> mapping);

        IGuidIdMapping NewGuidIdMapping();

        void AssignGuidMappingforZmsdClients(IEnumerable<IClient> nonExistingGuids);

        void AssignGuidMappingforSdvClients(IEnumerable<IClient> nonExistingGuids);

        IEnumerable<ICompany> GetCompanies();
    }
}
