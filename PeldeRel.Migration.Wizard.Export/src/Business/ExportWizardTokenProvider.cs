/*
 * Supplies two runtime tokens for the export wizard: a constant product name and a product version
 * read from the configuration database when the token is resolved. Both are registered in the
 * constructor as resolver callbacks handed to the base class.
 */
namespace PeldeRel.Migration.Wizard.Export.Business
{
    using Torderel.ConfigDB;
    using PeldeRel.ExtensionTypes;
    using PeldeRel.FeatureToggle;
    using Torderel.Framework.Utility;
    using System;

    public sealed class ExportWizardTokenProvider : TokenProviderBase
    {
        /// <summary>
        /// Constructs an instance of the token provider and registers the wizard tokens.
        /// </summary>
        public ExportWizardTokenProvider()
            : base(typeof(ExportWizardTokenProvider).FullName)
        {
            base.AddToken("MigrationWizard.ProductName", ResolveProductName, true);
            base.AddToken("MigrationWizard.ProductVersion", ResolveProductVersion, true);
        }
        /// <summary>
        /// RuntimeToken for dms product version
        /// </summary>
        private static string ResolveProductVersion(string token, string parameters, object resolvecontext)
        {
            // Non-system exceptions from the lookup or the casts yield an empty version instead of
            // failing token resolution; exceptions that IsSystemException accepts still propagate.
            try
            {
                IConfigDBBase configDb = (IConfigDBBase)Feature.WorkItem.Services.Get<IConfigDBManager>().ConfigDB;
                IConfigProduct product = (IConfigProduct)configDb.GetComponent("K0000264");
                return product.ProductVersion;
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the product name for the Runtime
        /// </summary>
        private static string ResolveProductName(string token, string parameters, object resolvecontext)
        {
            return "TORDEREL DMS classic Exportassistent";
        }
    }
}
