/*
 * Names the wizard's token provider with a key under "PeldeRel.Migration.Wizard.", without the
 * Export segment that the smart part keys carry.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// TokenProviders used in Presentation Layer
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class TokenProviders
    {
        public const string WizardTokenProvider = "PeldeRel.Migration.Wizard.TokenProvider";
    }
}
