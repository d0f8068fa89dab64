/*
 * Declares the checks for the Asp scenario: whether the global migration service and the broker
 * service are installed, whether the service runs under a given domain user, whether a user's
 * password changed, and whether forced time-schedule use is on. Every check returns a
 * CheckAspScenarioResult, so callers handle all outcomes through one type, and the interface fixes
 * no order between the calls.
 */
using PeldeRel.Migration.Wizard.Configure.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Configure.Interface.Business
{
  /// <summary>
  /// Domain and user arrive as separate strings, and the interface sets no rule for null or empty
  /// values.
  /// </summary>
  public interface ICheckAspScenarioManager
  {
    /// <summary>
    /// Checks if the global migration service is installed.
    /// Migration Service does the auto detection and main coordination
    /// </summary>
    /// <returns>Result of check</returns>
    CheckAspScenarioResult CheckIfWindowsServiceIsInstalled();


    /// <summary>
    /// Checks if the windows service uses the correct domain user
    /// </summary>
    /// <param name="domain">Domain of user</param>
    /// <param name="user">User name</param>
    /// <returns>Result of check</returns>
    CheckAspScenarioResult CheckIfWindowsServiceUserIsCorrect(string domain, string user);


    /// <summary>
    /// Checks if the password of the user has changed
    /// </summary>
    /// <param name="user">User name</param>
    /// <returns>Result</returns>
    CheckAspScenarioResult CheckIfUserPasswordChanged(string user);


    /// <summary>
    /// Checks if the "force use time schedule" is turned on
    /// </summary>
    /// <returns>result</returns>
    CheckAspScenarioResult CheckIsForceUseTimeConfigurationSet();


    /// <summary>
    /// Checks if the broker service is installed
    /// </summary>
    /// <returns>result</returns>
    CheckAspScenarioResult CheckIfWindowsBrokerServiceInstalled();
  }
}
