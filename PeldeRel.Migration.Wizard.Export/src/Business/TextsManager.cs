/*
 * Loads the wizard's structured texts for hints, inspections, migration errors and post-migration
 * work. Each is read as an XML string from the export wizard resources and deserialized into the
 * matching content class. Each public getter only picks the resource key and target type, and
 * GetTextContent does the work. A new object is built on every call, with no caching.
 */
namespace PeldeRel.Migration.Wizard.Export.Business
{
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;
    using System.IO;

    [Service(typeof(ITextsManager))]
    public class TextsManager : ITextsManager
    {
        private readonly IResourceDataManager _resourceDataManager;

        [InjectionConstructor]
        public TextsManager([ServiceDependency] IResourceDataManager resourceDataManager)
        {
            this._resourceDataManager = resourceDataManager;
        }

        public HintsContent GetHintsContent()
        {
            return GetTextContent<HintsContent>("PeldeRel_Migration_Hints_Texts");
        }

        public InspectionsContent GetInspectionsContent()
        {
            return GetTextContent<InspectionsContent>("PeldeRel_Migration_Inspections_Texts");
        }

        public MigrationErrorsContent GetMigrationErrorsContent()
        {
            return GetTextContent<MigrationErrorsContent>("PeldeRel_Migration_Errors_Texts");
        }

        public RequiredPostMigrationWorkContent GetRequiredPostMigrationWorkContent()
        {
            return GetTextContent<RequiredPostMigrationWorkContent>("PeldeRel_Migration_RequiredPostWork_Texts");
        }

        public OptionalPostMigrationWorkContent GetOptionalPostMigrationWorkContent()
        {
            return GetTextContent<OptionalPostMigrationWorkContent>("PeldeRel_Migration_OptionalPostMigrationWorks_Texts");
        }

        private T GetTextContent<T>(string resourceKey) where T : class
        {
            // The resource must hold XML whose root matches what XmlSerializer expects for T;
            // malformed or mismatched XML makes Deserialize throw InvalidOperationException.
            var resourceContent = _resourceDataManager.Get<string>(resourceKey, "PeldeRel.Migration.Wizard.Export.Resources");

            XmlSerializer xmlSerizlizer = new XmlSerializer(typeof(T));
            // The string is turned into UTF-8 bytes for the serializer to read, and the using
            // block releases the stream once the object is built.
            using (MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(resourceContent)))
            {
                return xmlSerizlizer.Deserialize(xmlStream) as T;
            }
        }
    }
}
