// Stand-in for the Sdd business core's field styles that generated data classes mark their fields with.
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public enum SddFieldStyleEnum
    {
        Accepted,
        AlwaysTranslate,
        Attribute,
        Content,
        Default,
        Element,
        ElementValue,
        Guid,
        NoTerm,
        Primary,
        Property,
        Required,
        SubData,
        TEXT,
        Tag,
        Viewer,
        WriteAndAccepted,
    }
}
