/*
 * Maps the service's client registration result to the wizard's ClientRegistrationResult by
 * copying the success flag, the system and the user name.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteClientRegistrationResult"/>.
    /// </summary>
    public static class RemoteClientRegistrationResultExtensions
    {
        /// <summary>
        /// Konvertiert ein <see cref="RemoteClientRegistrationResult"/> in ein <see cref="ClientRegistrationResult"/>.
        /// </summary>
        /// <param name="remoteClientRegistrationResult"></param>
        /// <returns></returns>
        public static ClientRegistrationResult ConvertToClientRegistrationResult(this RemoteClientRegistrationResult remoteClientRegistrationResult)
        {
            // A null registration result gives null instead of an object with Successful set to
            // false, so a caller cannot treat a missing result as a failed one without its own
            // null check.
            if (remoteClientRegistrationResult == null)
            {
                return null;
            }

            var result = new ClientRegistrationResult()
            {
                Successful = remoteClientRegistrationResult.Successful,
                System = remoteClientRegistrationResult.System,
                TorderelUserName = remoteClientRegistrationResult.TorderelUserName
            };

            return result;
        }
    }
}
