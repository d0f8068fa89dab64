/*
 * Shows one follow-up task as a vertical stack: caption, description, hint with icon, instruction,
 * action button and confirmation checkbox. It turns user actions into events that carry Key. The
 * text setters also switch visibility: a null or empty value hides the matching row, so a task
 * shows only the parts it sets. The checkbox state lives in a private field that both the
 * CheckBoxChecked setter and the checkbox handler go through, so code-driven and user changes
 * raise the same confirmation event. Link clicks in the description and clicks on the button are
 * forwarded as events, and the designer part's Dispose detaches these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.Hints;

namespace PeldeRel.Migration.Wizard.Export.Presentation.RequiredPostMigrationWork
{
    /// <summary>
    /// The view of a required post migration work.
    /// </summary>
    public partial class RequiredPostMigrationWorkControl
        : UserControl
    {
        #region Members

        /// <summary>
        /// Mirrors the checkbox and is the value the confirmation event reports; it starts false
        /// like the designer-set checkbox, so the first change to true raises an event.
        /// </summary>
        private bool _checkBoxChecked;

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the task in ConfirmationEventArgs and ActionClickedEventArgs; it is null
        /// until set, and the events then carry a null key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the caption text.
        /// </summary>
        /// <value>The caption text.</value>
        public string Caption
        {
            get => _xmlLabelCaption.Text;
            set => _xmlLabelCaption.Text = value;
        }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        /// <value>The description text.</value>
        public string Description
        {
            get => _xmlLabelDescriptionText.Text;
            set => _xmlLabelDescriptionText.Text = value;
        }

        /// <summary>
        /// Gets or sets the hint image.
        /// </summary>
        /// <value>
        /// The hint image.
        /// </value>
        public Image HintImage
        {
            get => _pictureBox.Image;
            set
            {
                // A null image hides only the icon; the label and the hint row keep whatever
                // HintText last set.
                if (value == null)
                {
                    _pictureBox.Visible = false;
                }
                else
                {
                    _pictureBox.Visible = true;
                    _pictureBox.Image = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hint text.
        /// </summary>
        /// <value>The hint text.</value>
        public string HintText
        {
            get => _xmlLabelHintText.Text;
            set
            {
                // An empty hint collapses the whole hint row, icon included. A non-empty hint
                // shows the row and label again but leaves the icon's visibility to HintImage, so
                // setting an image and then an empty hint hides both.
                if (string.IsNullOrEmpty(value))
                {
                    _xmlLabelHintText.Visible = false;
                    _pictureBox.Visible = false;
                    _tableLayoutPanelHintText.Visible = false;
                }
                else
                {
                    _xmlLabelHintText.Visible = true;
                    _tableLayoutPanelHintText.Visible = true;
                    _xmlLabelHintText.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the instruction text.
        /// </summary>
        /// <value>The instruction text.</value>
        public string Instruction
        {
            get => _xmlLabelInstructionText.Text;
            set
            {
                // Returns before Text is touched, so after hiding, the getter still reports the
                // last non-empty instruction.
                if (string.IsNullOrEmpty(value))
                {
                    _xmlLabelInstructionText.Visible = false;
                    return;
                }
                _xmlLabelInstructionText.Visible = true;
                _xmlLabelInstructionText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        /// <value>
        /// The button text.
        /// </value>
        public string ButtonText
        {
            get => _roundedButton.Text;
            set
            {
                // With no text the button is hidden and can't be clicked, so ButtonClicked is only
                // raised for tasks that set a button text.
                if (string.IsNullOrEmpty(value))
                {
                    _roundedButton.Visible = false;
                    return;
                }
                _roundedButton.Visible = true;
                _roundedButton.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the check box text.
        /// </summary>
        /// <value>
        /// The check box text.
        /// </value>
        public string CheckBoxText
        {
            get => _checkBoxControl.Text;
            set
            {
                // Hiding leaves the control's Checked value and the mirror field unchanged; a
                // hidden checkbox can still be changed through CheckBoxChecked.
                if (string.IsNullOrEmpty(value))
                {
                    _checkBoxControl.Visible = false;
                    return;
                }
                _checkBoxControl.Visible = true;
                _checkBoxControl.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [task checked].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [task checked]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckBoxChecked
        {
            get => _checkBoxChecked;

            set
            {
                // The equality guard stops a feedback loop: setting true assigns
                // _checkBoxControl.Checked, and if that raises CheckedChanged, the handler sets
                // CheckBoxChecked to true again, which returns here without a second event.
                if (_checkBoxChecked == value)
                    return;

                _checkBoxChecked = value;
                _checkBoxControl.Checked = _checkBoxChecked;
                // Raised after both the field and the control hold the new value, so handlers that
                // read CheckBoxChecked see it; it fires for code-driven and user changes alike.
                FireRequiredMigrationWorkCheckedChanged(Key, _checkBoxChecked);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the checkbox control can be modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the checkbox control is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool CheckBoxEnabled
        {
            get => _checkBoxControl.Enabled;
            // Disabling only blocks user input; CheckBoxChecked can still be set in code and still
            // raises the event.
            set => _checkBoxControl.Enabled = value;
        }

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredPostMigrationWorkControl"/> class.
        /// </summary>
        public RequiredPostMigrationWorkControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so GuiHelper's font sizes replace the designer fonts
            // of the description, hint and instruction labels; the bold caption font is left as
            // designed.
            SetFontSize();
            SetColors();

            // Only the description label gets link handling and the shared image set, so links in
            // the hint or instruction text raise no LinkClicked.
            AddLexInformHandling(_xmlLabelDescriptionText);

            // Handlers are attached after InitializeComponent, so the designer's Checked = false
            // never reaches CheckBoxChecked or raises an event.
            _roundedButton.Click += OnButtonClicked;
            _checkBoxControl.CheckedChanged += OnCheckBoxCheckedChanged;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [postmigration task checked changed].
        /// </summary>
        public event EventHandler<ConfirmationEventArgs> RequiredMigrationWorkCheckedChanged;

        private void FireRequiredMigrationWorkCheckedChanged(string key, bool isChecked)
            => RequiredMigrationWorkCheckedChanged?.Invoke(this, new ConfirmationEventArgs(key, isChecked));

        /// <summary>
        /// Occurs the Link is clicked
        /// </summary>
        public event EventHandler<LinkClickedEventArgs> LinkClicked;

        private void FireLinkClicked(string linkText)
            => LinkClicked?.Invoke(this, new LinkClickedEventArgs(linkText));

        /// <summary>
        /// Occurs the Action Button is clicked
        /// </summary>
        public event EventHandler<ActionClickedEventArgs> ButtonClicked;

        private void FireButtonClicked()
            => ButtonClicked?.Invoke(this, new ActionClickedEventArgs(Key));

        #endregion

        #region Event Handling

        /// <summary>
        /// Sends user toggles through the property so that the guard and the single event apply to
        /// them too.
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
            => CheckBoxChecked = _checkBoxControl.Checked;

        /// <summary>
        /// Raises the event again with this control as sender, passing on only the link text.
        /// </summary>
        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
            => FireLinkClicked(e.LinkText);

        private void OnButtonClicked(object sender, EventArgs e)
            => FireButtonClicked();

        #endregion

        #region Helpers

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_xmlLabelDescriptionText);
            GuiHelper.SetFontSize(_xmlLabelHintText);
            GuiHelper.SetFontSize(_xmlLabelInstructionText);
        }

        private void SetColors()
        {
            _xmlLabelInstructionText.BackColor = GuiHelper.LabelInstructionTextBackColor;
        }

        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += OnLinkClicked;
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        #endregion
    }
}
