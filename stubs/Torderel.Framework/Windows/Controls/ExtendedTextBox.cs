// Stand-in for the vendor framework's extended text box: a text box that, for the number formats, accepts only the
// characters of a number (digits; a sign and a decimal separator where the format allows them) and shows its value
// with FormatString when it loses the focus. A value its text binding takes from it is not written back into it while
// it is being typed, as under .NET.
namespace Torderel.Framework.Windows.Controls
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    public class ExtendedTextBox : TextBox
    {
        public enum TextBoxTypes
        {
            Normal,
            Password,
            MultiLine,
            Date,
            STRING = Normal,
        }

        public TextBoxTypes TextBoxType
        {
            get => this.UseSystemPasswordChar ? TextBoxTypes.Password : this.Multiline ? TextBoxTypes.MultiLine : TextBoxTypes.Normal;
            set
            {
                this.UseSystemPasswordChar = value == TextBoxTypes.Password;
                this.Multiline = value == TextBoxTypes.MultiLine;
            }
        }

        public CaptionAlignment CaptionAlign { get; set; }

        public bool AutoSetCaption { get; set; }

        public int CaptionPaddingX { get; set; }

        public int CaptionPaddingY { get; set; }

        public string InputMask { get; set; }

        /// <summary>The characters the box accepts (all where empty).</summary>
        public string InputChars { get; set; }

        /// <summary>When a bound value is taken over (kept; the stand-in box takes it on each change).</summary>
        public RefreshModeConverterContextType RefreshModeConverterContext { get; set; }

        public string FormatString { get; set; }

        public FormatType TorderelFormatType { get; set; }

        /// <summary>Shows the password character instead of the text.</summary>
        public bool UsePasswordChar
        {
            get => this.UseSystemPasswordChar;
            set => this.UseSystemPasswordChar = value;
        }

        /// <summary>The work item the box belongs to.</summary>
        public Torderel.Framework.WorkItemModel.WorkItem OwnerWorkItem { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar) && !string.IsNullOrEmpty(this.InputChars) && this.InputChars.IndexOf(e.KeyChar) < 0)
            {
                e.Handled = true;
                return;
            }

            if (char.IsControl(e.KeyChar) || this.TorderelFormatType == FormatType.AlphaNumeric)
            {
                return;
            }

            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var allowed = char.IsDigit(e.KeyChar) || e.KeyChar == '-'
                || (this.TorderelFormatType != FormatType.Integer && separator.IndexOf(e.KeyChar) >= 0);
            e.Handled = !allowed;
        }

        /// <summary>
        /// .NET's binding does not write the value it is taking from the box back into it; Mono's does, where the value's
        /// owner is an IEditableObject (the tray's masks): a date typed key by key became "21.01.2026 00:00:00" at "21.1".
        /// While the box hands its text change on, the bindings of its text leave it be.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            var bindings = this.DataBindings.Cast<Binding>().Where(b => b.PropertyName == nameof(this.Text) && b.ControlUpdateMode == ControlUpdateMode.OnPropertyChanged).ToList();
            bindings.ForEach(b => b.ControlUpdateMode = ControlUpdateMode.Never);
            try
            {
                base.OnTextChanged(e);
            }
            finally
            {
                bindings.ForEach(b => b.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (this.TorderelFormatType != FormatType.AlphaNumeric && !string.IsNullOrEmpty(this.FormatString)
                && decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var value))
            {
                this.Text = value.ToString(this.FormatString, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The caption shown before the box (kept; the stand-in box draws no caption of its own).</summary>
        public string Caption { get; set; }

        public NullTextStyleType NullTextStyle { get; set; }

        /// <summary>The text an empty box stands for (its watermark).</summary>
        public string NullValueText { get; set; }

        public int CaptionWidth { get; set; }

        /// <summary>A label of the view that stands as the box's caption (kept; its text is the view's).</summary>
        public Label SeparateCaptionLabel { get; set; }

        /// <summary>What the value of an empty box is (kept; the stand-in box's value is its text).</summary>
        public NullConversionType NullConversion { get; set; }

        /// <summary>Whether the text alignment follows the box type (kept; the stand-in box keeps the alignment set).</summary>
        public bool AutoSetTextAlign { get; set; }

        /// <summary>The tool tip shown over the box.</summary>
        public string ToolTip
        {
            get => this.toolTip?.GetToolTip(this);
            set => (this.toolTip ?? (this.toolTip = new System.Windows.Forms.ToolTip())).SetToolTip(this, value);
        }

        private System.Windows.Forms.ToolTip toolTip;

        public new Alignment TextAlign
        {
            get => base.TextAlign == HorizontalAlignment.Right ? Alignment.Right : base.TextAlign == HorizontalAlignment.Center ? Alignment.Middle : Alignment.Left;
            set => base.TextAlign = value == Alignment.Right ? HorizontalAlignment.Right : value == Alignment.Middle ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }
}
