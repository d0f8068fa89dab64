namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Mask control configuration that can be copied by serialization.
    /// </summary>
    public interface IMaskControlConfigurationSerializable
    {
        /// <summary>
        /// Creates a copy of the configuration by serialization.
        /// </summary>
        /// <returns>The copied configuration.</returns>
        IMaskControlConfiguration SerializeCopy();
    }
}
