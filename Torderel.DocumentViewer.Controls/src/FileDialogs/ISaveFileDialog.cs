/*
 * Describes a save-file dialog: callers set the extension, filter and file name, show the dialog,
 * then write through the stream from OpenFile.
 */
using System.IO;

namespace Torderel.DocumentViewer.Controls.FileDialogs
{
    public interface ISaveFileDialog
    {
        bool AddExtension
        {
            get;
            set;
        }

        string DefaultExt
        {
            get;
            set;
        }

        string Filter
        {
            get;
            set;
        }

        string FileName
        {
            get;
            set;
        }

        bool? ShowDialog();

        Stream OpenFile();
    }
}
