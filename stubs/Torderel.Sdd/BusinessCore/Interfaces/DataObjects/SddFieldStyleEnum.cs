// Stand-in for the Sdd business core's field styles that generated data classes mark their fields with.
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public enum SddFieldStyleEnum
    {
        Accepted,
        AlphaNumeric,
        AlwaysTranslate,
        Attribute,
        Content,
        Dataelement,
        Default,
        Element,
        ElementStyle,
        ElementValue,
        Guid,
        HashValue,
        Normal,
        NoTerm,
        NotNull,
        Primary,
        Property,
        Public,
        Required,
        SingleValue,
        SubData,
        Tag,
        TEXT,
        Viewer,
        WriteAndAccepted,
    }
}
