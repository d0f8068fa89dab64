namespace PeldeRel.Migration.ServiceContracts.Interface
{
    /// <summary>
    /// Support for cloning, which creates a new instance of a class with the same value as an existing instance.
    /// </summary>
    /// <typeparam name="T">Support for cloning.</typeparam>
    public interface ICloneable<out T>
    {
        /// <summary>
        /// Creates a new instance of a class with the same value as an existing instance.
        /// </summary>
        /// <returns>A clone of the instance.</returns>
        T Clone();
    }
}
