namespace PeldeRel.Indi.Interface.Business
{
    using PeldeRel.Indi.Interface.BusinessObjects;

    /// <summary>
    /// Reads and writes the field mapping of the INDI import (INDI field name to analyser item key).
    /// </summary>
    public interface IMappingManager
    {
        MappingConfiguration ReadMappingConfiguration();

        void WriteMappingConfiguraiton(MappingConfiguration configuration);
    }
}
