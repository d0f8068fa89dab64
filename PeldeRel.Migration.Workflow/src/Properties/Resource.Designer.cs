/*
 * The work item's and the admin view's texts (Resource.resx beside it): the receipts' filing plan written to
 * AblagerahmenDmsBelege.xml and the knigge import's messages.
 */
using System.Globalization;
using System.Resources;

namespace PeldeRel.Migration.Workflow.Properties
{
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("PeldeRel.Migration.Workflow.Properties.Resource", typeof(Resource).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string AblagerahmenDMSBelege => ResourceManager.GetString("AblagerahmenDMSBelege", Culture);

        internal static string MigrationView_buttonImportKnigge_Click_Der_Import_wurde_erfolgreich_abgeschlossen => ResourceManager.GetString("MigrationView_buttonImportKnigge_Click_Der_Import_wurde_erfolgreich_abgeschlossen", Culture);

        internal static string MigrationView_buttonImportKnigge_Click_Knigge_Import => ResourceManager.GetString("MigrationView_buttonImportKnigge_Click_Knigge_Import", Culture);

        internal static string MigrationView_buttonImportKnigge_Click_Fehler_beim_Import_der_Knigge_Einträge => ResourceManager.GetString("MigrationView_buttonImportKnigge_Click_Fehler_beim_Import_der_Knigge_Einträge", Culture);
    }
}
