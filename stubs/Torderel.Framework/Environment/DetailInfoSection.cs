// Stand-in for the vendor framework: the section of a component's detail information.
namespace Torderel.Framework.Environment
{
    public enum DetailInfoSection
    {
        General,
        AdditionalInfo,
        Custom
    }
}
