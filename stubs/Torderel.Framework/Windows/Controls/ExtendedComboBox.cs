// Stand-in for the vendor framework's extended combo box: a WinForms ComboBox whose drop-down style is given in the
// framework's own enum, with a caption alignment.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedComboBox : ComboBox
    {
        public enum ExtendedComboBoxStyle
        {
            DropDown,
            DropDownList,
        }

        public CaptionAlignment CaptionAlign { get; set; }

        public new ExtendedComboBoxStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? ExtendedComboBoxStyle.DropDownList : ExtendedComboBoxStyle.DropDown;
            set => base.DropDownStyle = value == ExtendedComboBoxStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }
}
