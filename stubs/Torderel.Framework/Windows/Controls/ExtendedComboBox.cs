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

        public ExtendedComboBox()
        {
            this.SelectedIndexChanged += (sender, e) => this.SelectedItemChanged?.Invoke(this, e);
        }

        /// <summary>Raised when the selected entry changed.</summary>
        public event System.EventHandler SelectedItemChanged;

        public CaptionAlignment CaptionAlign { get; set; }

        public int CaptionWidth { get; set; }

        public bool AutoSetCaption { get; set; }

        public int CaptionPaddingY { get; set; }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Torderel.Framework.WorkItemModel.WorkItem OwnerWorkItem { get; set; }

        public new ExtendedComboBoxStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? ExtendedComboBoxStyle.DropDownList : ExtendedComboBoxStyle.DropDown;
            set => base.DropDownStyle = value == ExtendedComboBoxStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        /// <summary>The caption shown before the box (kept; the stand-in box draws no caption of its own).</summary>
        public string Caption { get; set; }

        /// <summary>What an empty box's value is (kept; the stand-in box gives its text).</summary>
        public NullConversionType NullConversion { get; set; }
    }
}
