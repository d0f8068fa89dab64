// Stand-in for the vendor framework: a configuration section listing plug-ins of a category,
// <DdmaMigrationPlugIn><PlugIn Key="..."><Parameter Key="RegistrationKey" Value="..." /></PlugIn></DdmaMigrationPlugIn>.
namespace Torderel.Framework.PlugInModel
{
    using System.Collections.Generic;

    public class PlugInCategoryInfoCollection : List<PlugInCategoryInfo>
    {
    }
}
