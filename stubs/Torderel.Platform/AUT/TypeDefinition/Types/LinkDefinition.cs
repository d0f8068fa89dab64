// Stand-in for the task product's (AUT) link of a time object to another object (document, client, case file).
namespace Torderel.AUT.TypeDefinition.Types
{
    public class LinkDefinition
    {
        public LinkDefinition(LinkType linkType, string value)
        {
            this.LinkType = linkType;
            this.Value = value;
        }

        public LinkType LinkType { get; }

        /// <summary>The linked object's id.</summary>
        public string Value { get; }
    }
}
