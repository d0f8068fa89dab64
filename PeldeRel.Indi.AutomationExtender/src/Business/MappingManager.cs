/*
 * Reads and writes the field mapping configuration through the injected settings manager. It uses
 * the settings context "PeldeRel.Indi.AutomationExtender.SettingsContext" and the key
 * "MappingConfiguration". Both methods repeat the same context name and key as literals, so
 * changing one requires changing the other.
 */
using PeldeRel.Indi.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.SettingsModel;


namespace PeldeRel.Indi.AutomationExtender.Business
{
    [Service(typeof(PeldeRel.Indi.Interface.Business.IMappingManager))]
    public class MappingManager : PeldeRel.Indi.Interface.Business.IMappingManager
    {
        #region Constructor

        [InjectionConstructor]
        public MappingManager([Torderel.Framework.ServiceModel.ServiceDependency]ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        #endregion

        #region Variables
        
        private readonly ISettingsManager settingsManager;

        #endregion

        #region Public

        public MappingConfiguration ReadMappingConfiguration()
        {
            // Reading goes straight through ReadSettings, while writing first fetches the context
            // and writes to it.
            var settings = this.settingsManager.ReadSettings<MappingConfiguration>("PeldeRel.Indi.AutomationExtender.SettingsContext", "MappingConfiguration");

            return settings;
        }


        public void WriteMappingConfiguraiton(MappingConfiguration configuration)
        {
            this.settingsManager.GetSettingsContext("PeldeRel.Indi.AutomationExtender.SettingsContext").WriteSettings("MappingConfiguration", configuration);
        }

        #endregion
    }
}
