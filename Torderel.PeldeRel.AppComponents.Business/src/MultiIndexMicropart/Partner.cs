/*
 * Element Partner of the multi-index partner configuration (MultiIndexPartner).
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System.Xml.Serialization;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    [System.Serializable]
    public sealed class Partner : IPartner
    {
        [XmlAttribute(@"Name")]
        public string Name { get; set; }
    }
}
