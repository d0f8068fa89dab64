/*
 * Holds the application name as a fixed literal that is compiled into every caller.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Texts used in Presentation Layer
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class Texts
    {   
        public const string ApplicationName = "TORDEREL DMS classic Exportassistent";
    }
}
