/*
 * Shows one row made of an icon, a text and an optional button. Image and Text pass straight
 * through to the picture box and the XmlLabel. The button is visible only while ButtonText is
 * non-empty. A click on it is raised again as ButtonClicked carrying the caller-supplied
 * ButtonEventArgs, so each row reports its own preset data rather than anything taken from the
 * click itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
    /// <summary>
    /// Stellt ein Steuerelement mit Bild, XmlLabel und einem halb transparenten Button,
    /// der nur als Text dargestellt wird bereit.
    /// </summary>
    public partial class MachineEntryControl : UserControl
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MachineEntryControl"/>-Klasse.
        /// </summary>
        public MachineEntryControl()
        {
            InitializeComponent();

            // The designer gives the button the text "Ignorieren". Clearing it and updating
            // visibility here means every new row starts with its button hidden until ButtonText
            // is set.
            _roundedButtonIgnore.Text = string.Empty;
            UpdateButtonVisibleState();

            _roundedButtonIgnore.Click += OnButtonIgnoreClick;
        }

        /// <summary>
        /// Stellt das Bild bereit.
        /// </summary>
        public Image Image
        {
            get => _pictureBoxState.Image;
            set => _pictureBoxState.Image = value;
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => _xmlLabelState.Text;
            set => _xmlLabelState.Text = value;
        }

        /// <summary>
        /// Stellt den Text für den Button bereit.
        /// </summary>
        public string ButtonText
        {
            get => _roundedButtonIgnore.Text;
            set
            {
                _roundedButtonIgnore.Text = value;
                // Visibility is recomputed on every text change. Null or "" hides the button; any
                // other text, even whitespace, shows it.
                UpdateButtonVisibleState();
            }
        }

        /// <summary>
        /// Stellt die Daten bereit, die beim Button klick gesendet werden sollen.
        /// </summary>
        public ActionClickedEventArgs ButtonEventArgs { get;set; }

        /// <summary>
        /// Löst das Button-Click-Ereigneis aus.
        /// </summary>
        public event EventHandler<ActionClickedEventArgs> ButtonClicked;

        /// <summary>
        /// Löst das Event <see cref="ButtonClicked"/> aus.
        /// </summary>
        private void FireButtonClicked()
        {
            // ButtonEventArgs is sent as stored and is null if it was never set. Without
            // subscribers nothing happens.
            ButtonClicked?.Invoke(this, ButtonEventArgs);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The Click handler is detached only on managed disposal, before base.Dispose
                // disposes the child controls.
                _roundedButtonIgnore.Click -= OnButtonIgnoreClick;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Aktualisiert den Zustand des Buttons.
        /// </summary>
        private void UpdateButtonVisibleState()
        {
            // The button's own Text is read back through the ButtonText property, so this check
            // and the ButtonText setter always agree.
            _roundedButtonIgnore.Visible = !string.IsNullOrEmpty(ButtonText);
        }

        /// <summary>
        /// Verarbeitet den Klick auf den Button.
        /// </summary>
        /// <param name="sender">Der Auslöser</param>
        /// <param name="e">Die Daten zum Klick beim Button</param>
        private void OnButtonIgnoreClick(object sender, EventArgs e)
        {
            FireButtonClicked();
        }
    }
}
