/*
 * Loads Ddma index mappings from an XML file path; IndexMappingsFilename exposes a file name.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Ddma.Interfaces;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IIndexMappingsManager
    {
        string IndexMappingsFilename { get; }

        IList<DdmaMigrationMapping> LoadMappingsFromFile(string mappingXmlPath);
    }
}
