namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Provides the base functionality of a dto (data transfer object).
    /// </summary>
    public interface IDmsBaseDto
    {
        /// <summary>
        /// Gets the information that the current instance has been modified since the last save operation.
        /// </summary>
        bool Modified { get; }

        /// <summary>
        /// Gets the value of the parameter for the given key.
        /// </summary>
        /// <param name="parameterKey">The key of the parameter to get its value.</param>
        /// <returns>The value of the parameter.</returns>
        string GetParameterValue(string parameterKey);
    }
}
