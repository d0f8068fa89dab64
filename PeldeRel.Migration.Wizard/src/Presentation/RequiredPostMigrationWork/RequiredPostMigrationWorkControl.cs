/*
 * Shows one follow-up task as a panel (caption, description, optional hint icon and text,
 * instruction, action button and confirmation checkbox) and passes the user's actions on as events
 * that carry the task's Key. Setting an optional text to null or empty hides its control instead
 * of showing it blank, so a parent can fill one panel per task with only the parts that task
 * needs. Both user clicks and code assignments of the checkbox go through CheckBoxChecked, which
 * keeps a private field, the control and the event in step. The handlers attached in the
 * constructor are detached again in Dispose in the designer part of the class.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.Hints;

#endregion

namespace PeldeRel.Migration.Wizard.Presentation.RequiredPostMigrationWork
{
    public partial class RequiredPostMigrationWorkControl : UserControl
    {
        /// <summary>
        /// Identifies the task. It is read each time the checkbox or button event is raised, so it
        /// must be set before the user can interact with the panel.
        /// </summary>
        public string Key { get; set; }

        public string Caption
        {
            get => _xmlLabelCaption.Text;
            set => _xmlLabelCaption.Text = value;
        }

        public string Description
        {
            get => _xmlLabelDescriptionText.Text;
            set => _xmlLabelDescriptionText.Text = value;
        }

        public Image HintImage
        {
            get => _pictureBox.Image;
            // A null image only hides the picture box and leaves the previous image assigned; a
            // non-null image shows it again.
            set
            {
                if (value == null)
                {
                    _pictureBox.Visible = false;
                    return;
                }

                _pictureBox.Visible = true;
                _pictureBox.Image = value;
            }
        }

        public string HintText
        {
            get => _xmlLabelHintText.Text;
            set
            {
                // Null or empty text hides the whole hint row, icon included, so the row takes no
                // space. A later non-empty text shows the label and row but not the picture box,
                // so HintImage has to be set again after HintText for the icon to reappear.
                if (string.IsNullOrEmpty(value))
                {
                    _xmlLabelHintText.Visible = false;
                    _pictureBox.Visible = false;
                    _tableLayoutPanelHintText.Visible = false;
                    return;
                }

                _xmlLabelHintText.Visible = true;
                _tableLayoutPanelHintText.Visible = true;
                _xmlLabelHintText.Text = value;
            }
        }

        public string Instruction
        {
            get => _xmlLabelInstructionText.Text;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _xmlLabelInstructionText.Visible = false;
                    return;
                }

                _xmlLabelInstructionText.Visible = true;
                _xmlLabelInstructionText.Text = value;
            }
        }

        public string ButtonText
        {
            get => _roundedButton.Text;
            set
            {
                // Hiding keeps the previous text, so the getter still returns it while the button
                // is invisible.
                if (string.IsNullOrEmpty(value))
                {
                    _roundedButton.Visible = false;
                    return;
                }

                _roundedButton.Visible = true;
                _roundedButton.Text = value;
            }
        }

        public string CheckBoxText
        {
            get => _checkBoxControl.Text;
            set
            {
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
        /// Backing field of CheckBoxChecked and the value the event reports; it is kept equal to
        /// _checkBoxControl.Checked.
        /// </summary>
        private bool _checkBoxChecked;

        public bool CheckBoxChecked
        {
            get => _checkBoxChecked;
            set
            {
                // Returning on an unchanged value means a repeated assignment raises no second
                // event. This includes the re-entry when OnCheckBoxCheckedChanged feeds the
                // control's value back into this property.
                if (_checkBoxChecked == value)
                    return;

                _checkBoxChecked = value;
                _checkBoxControl.Checked = _checkBoxChecked;
                // Raised for user clicks and for assignments from code alike, after the field and
                // control already hold the new value.
                FireRequiredMigrationWorkCheckedChanged(Key, _checkBoxChecked);
            }
        }

        public bool CheckBoxEnabled
        {
            get => _checkBoxControl.Enabled;
            set => _checkBoxControl.Enabled = value;
        }

        public event EventHandler<ConfirmationEventArgs> RequiredMigrationWorkCheckedChanged;

        private void FireRequiredMigrationWorkCheckedChanged(string key, bool isChecked)
        {
            RequiredMigrationWorkCheckedChanged?.Invoke(this, new ConfirmationEventArgs(key, isChecked));
        }

        public event EventHandler<LinkClickedEventArgs> LinkClicked;

        private void FireLinkClicked(string linkText)
        {
            LinkClicked?.Invoke(this, new LinkClickedEventArgs(linkText));
        }

        public event EventHandler<ActionClickedEventArgs> ButtonClicked;

        private void FireButtonClicked()
        {
            ButtonClicked?.Invoke(this, new ActionClickedEventArgs(Key));
        }

        /// <summary>
        /// InitializeComponent must run first because every following step uses the controls it
        /// creates. Dispose detaches exactly these three handlers: link, button and checkbox.
        /// </summary>
        public RequiredPostMigrationWorkControl()
        {
            InitializeComponent();
            SetFontSize();
            SetColors();
            AddLexInformHandling(_xmlLabelDescriptionText);
            _roundedButton.Click += OnButtonClicked;
            _checkBoxControl.CheckedChanged += OnCheckBoxCheckedChanged;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Sends the user's click through the property, so the field is updated and the event
            // is raised only when the value really changed.
            CheckBoxChecked = _checkBoxControl.Checked;
        }

        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            FireLinkClicked(e.LinkText);
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {
            FireButtonClicked();
        }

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

        /// <summary>
        /// Only the description label is wired here, so links inside hint or instruction text never
        /// raise this control's LinkClicked.
        /// </summary>
        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += OnLinkClicked;
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }
    }
}
