/*
 * Registers two text tokens for the wizard, each resolved by a static callback: a product name
 * that is a fixed literal and a product version read from the configuration database.
 */
using System;
using Torderel.ConfigDB;
using PeldeRel.ExtensionTypes;
using Torderel.Framework.Diagnostics;
using PeldeRel.FeatureToggle;
using Torderel.Framework.Utility;

namespace PeldeRel.Migration.Wizard.Business
{
    /// <summary>
    /// Class that provide tokens for the Migration Wizard.
    /// </summary>
    public sealed class WizardTokenProvider : TokenProviderBase
    {
        /// <summary>
        /// Provides tokens that can be applied in texts for the Migration Wizard.
        /// </summary>
        public WizardTokenProvider()
            : base(typeof(WizardTokenProvider).FullName)
        {
            // Both tokens are registered as instantly resolvable; their callbacks ignore the
            // token, parameters and context arguments.
            AddToken("MigrationWizard.ProductName", ResolveProductName, isInstantResolvable: true);
            AddToken("MigrationWizard.ProductVersion", ResolveProductVersion, isInstantResolvable: true);
        }

        private static string ResolveProductVersion(string token, string parameters, object resolvecontext)
        {
            try
            {
                var configDb = (IConfigDBBase)Feature.WorkItem.Services.Get<IConfigDBManager>().ConfigDB;
                return ((IConfigProduct)configDb.GetComponent("K0000264")).ProductVersion;
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                // Any exception for which IsSystemException returns false gives an empty version
                // text; all other exceptions propagate to the caller.
                return String.Empty;
            }
        }

        private static string ResolveProductName(string token, string parameters, object resolvecontext)
        {
            return "TORDEREL DMS Vorbereitungs- und Umstellungsassistent";
        }
    }
}
