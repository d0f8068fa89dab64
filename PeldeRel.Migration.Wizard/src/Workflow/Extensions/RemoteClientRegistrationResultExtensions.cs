/*
 * Maps the service's client registration result to the wizard's type, copying the success flag,
 * the system and the user name.
 */
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteClientRegistrationResultExtensions
  {
    public static ClientRegistrationResult ConvertToClientRegistrationResult(this RemoteClientRegistrationResult remoteClientRegistrationResult)
    {
      // A null result is returned as null instead of throwing, so callers must check the result
      // before reading it.
      if (remoteClientRegistrationResult == null)
      {
        return null;
      }

      return new ClientRegistrationResult
      {
        Successful = remoteClientRegistrationResult.Successful,
        System = remoteClientRegistrationResult.System,
        TorderelUserName = remoteClientRegistrationResult.TorderelUserName
      };
    }
  }
}
