using Torderel.Framework.Messages;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Interface für die Lizenzverwaltung der PEA 
    /// </summary>
    public interface IPeaLicenseManager
    {
        /// <summary>
        /// Returns true if this client is allowed to use the PEA.
        /// </summary>
        bool IsPeaAllowed { get; }

        /// <summary>
        /// Trys to allocate a PEA license.
        /// </summary>
        /// <param name="message">Returns a message object if no license is able to allocate.</param>
        /// <returns>
        /// Returns true if the client is already allocate a license or
        /// if the client gets a license, otherwise returns false.
        /// </returns>
        bool TryAllocatePeaLicense(out IMessageObject message);

        /// <summary>
        /// Frees the allocated PEA license.
        /// </summary>
        void FreeAllocatedPeaLicense();
    }
}
