/*
 * Item FieldHandler of the multi-index partner configuration's FieldHandlers array: the field and its handler's
 * type-catalog key.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System.Xml.Serialization;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    [System.Serializable]
    public sealed class FieldHandler : IFieldHandler
    {
        [XmlAttribute(@"PhysicalName")]
        public string PhysicalName { get; set; }

        [XmlAttribute(@"TypeKeyRef")]
        public string TypeKeyRef { get; set; }
    }
}
