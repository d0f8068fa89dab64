// Stand-in for the new DMS: named properties kept in the DMS database.
namespace PeldeRel.Base.Interface.Data.DatabaseProperties
{
    public interface IDatabasePropertiesController
    {
        string ReadPropertyValue(string name);

        void SetPropertyValue(string name, string value);
    }
}
