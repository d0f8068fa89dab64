/*
 * The WPF save-file dialog behind ISaveFileDialog.
 */
using System.IO;
using Microsoft.Win32;

namespace Torderel.DocumentViewer.Controls.FileDialogs
{
    /// <summary>
    /// Every property reads and writes straight through to the one WPF SaveFileDialog kept for the
    /// wrapper's lifetime. Values set before ShowDialog shape the dialog, and FileName afterwards
    /// holds the user's choice.
    /// </summary>
    public class SaveFileDialogWrapper : ISaveFileDialog
    {
        private readonly SaveFileDialog _dialog = new SaveFileDialog();

        public bool AddExtension
        {
            get => _dialog.AddExtension;
            set => _dialog.AddExtension = value;
        }

        public string DefaultExt
        {
            get => _dialog.DefaultExt;
            set => _dialog.DefaultExt = value;
        }

        public string Filter
        {
            get => _dialog.Filter;
            set => _dialog.Filter = value;
        }

        public string FileName
        {
            get => _dialog.FileName;
            set => _dialog.FileName = value;
        }

        /// <summary>
        /// True when the user confirms a name, false when they cancel; OpenFile works on the chosen
        /// FileName, so call it only after a true result.
        /// </summary>
        public bool? ShowDialog() => _dialog.ShowDialog();

        public Stream OpenFile() => _dialog.OpenFile();
    }
}
