/*
 * Kinds of rule that decide which attachments apply; None comes first and is the default value 0.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public enum
        AttachmentsRuleType
    {
        None,
        All,
        PositiveList,
        NegativeList,
        /// <summary>The name 108 gives the positive list.</summary>
        IncludeList = PositiveList
    }
}
