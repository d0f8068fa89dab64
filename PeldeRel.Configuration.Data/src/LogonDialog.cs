// The archive logon dialog the configuration tool shows when the archive refuses the Windows login: a user name and a
// password, OK or Cancel.
using System.Windows.Forms;

namespace PeldeRel.Configuration.Data
{
    public class LogonDialog : Form
    {
        private readonly TextBox userNameBox = new TextBox { Left = 100, Top = 12, Width = 180 };

        /// <summary>
        /// Typed characters are shown masked.
        /// </summary>
        private readonly TextBox passWordBox = new TextBox { Left = 100, Top = 42, Width = 180, UseSystemPasswordChar = true };

        public LogonDialog()
        {
            Text = "Anmeldung";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 110);
            // A button's DialogResult closes the dialog and becomes the value ShowDialog returns.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 124, Top = 76 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 205, Top = 76 };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Benutzer", Left = 12, Top = 15, Width = 85 }, userNameBox,
                new Label { Text = "Kennwort", Left = 12, Top = 45, Width = 85 }, passWordBox, ok, cancel,
            });
            // Enter triggers OK and Escape triggers Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Both properties return the text exactly as typed, without trimming, and are meant to be
        /// read after ShowDialog returns.
        /// </summary>
        public string UserName => userNameBox.Text;

        public string PassWord => passWordBox.Text;
    }
}
