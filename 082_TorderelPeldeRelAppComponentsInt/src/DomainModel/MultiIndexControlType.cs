/*
 * Kinds of input control a multi-index field can use; None comes first, so it is the default value
 * 0.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public enum MultiIndexControlType
    {
        None,
        TextBox,
        DropDownComboBox,
        DropDownTree,
        DropDownBrowsable
    }
}
