/*
 * Kinds of input control a multi-index field can use; None comes first, so it is the default value
 * 0. The dialog's view names them NotDefined, ValueInputBox, ValueInputComboBox, ValueInputHierarchicalTreeView and
 * ValueInputBrowsingInformation (same values).
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public enum MultiIndexControlType
    {
        None,
        TextBox,
        DropDownComboBox,
        DropDownTree,
        DropDownBrowsable,
        NotDefined = None,
        ValueInputBox = TextBox,
        ValueInputComboBox = DropDownComboBox,
        ValueInputHierarchicalTreeView = DropDownTree,
        ValueInputBrowsingInformation = DropDownBrowsable
    }
}
