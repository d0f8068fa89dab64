/*
 * Holds one const string, so its value is compiled into every assembly that registers or looks up
 * with it.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class TokenProviders
    {
        /// <summary>
        /// TokenProvider für die Registrierung des Wizards.
        /// </summary>
        public const string WizardTokenProvider = "PeldeRel.Migration.Wizard.TokenProvider";
    }
}
