// Stand-in for the new DMS: its text recognition's switch. Setting the OCR state (as the migration does when the classic
// archive's OCR is switched off) turns the new DMS's recognition on, kept as its database property "OcrAktiv".
namespace PeldeRel.Business
{
    using PeldeRel.Base.Interface.Data.DatabaseProperties;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IOcrManager))]
    public class OcrManager : IOcrManager
    {
        private readonly IDatabasePropertiesController properties;

        public OcrManager([ServiceDependency] IDatabasePropertiesController properties)
        {
            this.properties = properties;
        }

        public void SetOcrState() => this.properties.SetPropertyValue("OcrAktiv", "1");
    }
}
