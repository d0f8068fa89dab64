/*
 * Builds typed text objects for the wizard pages from XML strings stored in the resource set. Each
 * public getter names one resource key and its target type. GetTextContent loads that string,
 * encodes it as UTF-8 and runs it through an XmlSerializer for the type, so the XML root and
 * element names must match the serialization attributes of the target class.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Business
{
    /// <summary>
    /// Provides the capability to fetch texts.
    /// </summary>
    [Service(typeof(ITextsManager))]
    public class TextsManager : ITextsManager
    {
        #region Private properties

        private readonly IResourceDataManager _resourceDataManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Injecting constructor.
        /// </summary>
        /// <param name="resourceDataManager">A resource data manager.</param>
        [InjectionConstructor]
        public TextsManager([ServiceDependency] IResourceDataManager resourceDataManager)
        {
            _resourceDataManager = resourceDataManager;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the HintsContent.
        /// </summary>
        /// <returns>A HintsContent.</returns>
        public Interface.BusinessObjects.HintsContent GetHintsContent()
        {
            // Each call loads and deserializes the text again; nothing is cached, so callers get a
            // new object every time.
            return GetTextContent<Interface.BusinessObjects.HintsContent>("PeldeRel_Migration_Hints_Texts");
        }

        /// <summary>
        /// Gets the InspectionsContent.
        /// </summary>
        /// <returns>A InspectionsContent.</returns>
        public Interface.BusinessObjects.InspectionsContent GetInspectionsContent()
        {
            return GetTextContent<Interface.BusinessObjects.InspectionsContent>("PeldeRel_Migration_Inspections_Texts");
        }

        /// <summary>
        /// Gets the MigrationErrorsContent.
        /// </summary>
        /// <returns>A MigrationErrorsContent.</returns>
        public Interface.BusinessObjects.MigrationErrorsContent GetMigrationErrorsContent()
        {
            return GetTextContent<Interface.BusinessObjects.MigrationErrorsContent>("PeldeRel_Migration_Errors_Texts");
        }

        /// <summary>
        /// Gets the RequiredPostMigrationWorkContent.
        /// </summary>
        /// <returns>A RequiredPostMigrationWorkContent.</returns>
        public Interface.BusinessObjects.RequiredPostMigrationWorkContent GetRequiredPostMigrationWorkContent()
        {
            return GetTextContent<Interface.BusinessObjects.RequiredPostMigrationWorkContent>("PeldeRel_Migration_RequiredPostWork_Texts");
        }

        /// <summary>
        /// Gets the OptionalPostMigrationWorkContent.
        /// </summary>
        /// <returns>A OptionalPostMigrationWorkContent.</returns>
        public Interface.BusinessObjects.OptionalPostMigrationWorkContent GetOptionalPostMigrationWorkContent()
        {
            return GetTextContent<Interface.BusinessObjects.OptionalPostMigrationWorkContent>("PeldeRel_Migration_OptionalPostMigrationWorks_Texts");
        }
        #endregion

        #region Private methods

        private T GetTextContent<T>(string resourceKey) where T : class
        {
            // Strings come from the same resource set that MigrationWizardResourceManager uses; a
            // null string makes Encoding.GetBytes throw ArgumentNullException before
            // deserialization starts.
            var xml = _resourceDataManager.Get<string>(resourceKey, "PeldeRel.Migration.Wizard.Resources");
            // A new serializer for T is created on each call; XML that does not match T's mapping
            // makes Deserialize throw InvalidOperationException.
            var serializer = new XmlSerializer(typeof(T));

            // The string is turned into UTF-8 bytes and read from memory; the stream is disposed
            // even if deserialization throws.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                // The as cast yields null instead of throwing if the result is not a T.
                return serializer.Deserialize(ms) as T;
            }
        }
        #endregion
    }
}
