/*
 * Wraps one attachment's bytes, name, date and description for binding, and offers an open command
 * and a save command. FromAttachment builds instances from the converter service's attachment, and
 * every notifying setter goes through ModelBase. Opening writes the bytes to a path from a
 * directory path generator, marks that file read-only and passes the path to ProcessWrapper.
 * Saving writes the bytes wherever the user picks in a save dialog.
 */
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.Utils.FileSystem;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Model
{
    public class AttachmentBase : ModelBase
    {
        #region Private Fields

        private string _filename;
        private DateTime _modificationDate;
        private byte[] _fileContent;
        private string _description;
        private ICommand _anlageOeffnenCommand;
        private Visibility _visibility;
        private ICommand _anlageSpeichernCommand;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Copies the converter service fields one to one, and FilePath comes from the argument.
        /// Visibility keeps its default, Visible, so the attachment passes the AttachmentsModel
        /// filter.
        /// </summary>
        public static AttachmentBase FromAttachment(IConverterService.Attachment attachment, string filepath) => new AttachmentBase
        {
            Description = attachment.Description,
            FileContent = attachment.FileContent,
            ModificationDate = attachment.ModificationDate,
            Filename = attachment.Filename,
            FilePath = filepath
        };

        #endregion Public Methods

        #region Protected Properties

        /// <summary>
        /// Returns the generator created with the instance, and nothing in the class replaces it,
        /// so every open uses the same one.
        /// </summary>
        private DirectoryFilepathGenerator FilepathGenerator
        {
            get => _filepathGenerator;
            set => _filepathGenerator = value;
        }

        #endregion Protected Properties

        #region Public Properties

        /// <summary>
        /// Only FromAttachment sets this here, and it raises no change notification.
        /// </summary>
        public string FilePath { get; set; }

        public string Filename
        {
            get => _filename;
            set
            {
                _filename = value;
                RaisePropertyChanged(() => Filename);
            }
        }

        public DateTime ModificationDate
        {
            get => _modificationDate;
            set
            {
                _modificationDate = value;
                RaisePropertyChanged(() => ModificationDate);
            }
        }

        public byte[] FileContent
        {
            get => _fileContent;
            set
            {
                _fileContent = value;
                RaisePropertyChanged(() => FileContent);
                // FileSizeInKb is derived from the content, so it is announced as well whenever
                // the bytes change.
                RaisePropertyChanged(() => FileSizeInKb);
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Rounds up to whole kilobytes: 1500 bytes gives 1500/1024 ≈ 1.46, shown as 2, and an
        /// empty array gives 0.
        /// </summary>
        public int FileSizeInKb => (int)Math.Ceiling(FileContent.Length / 1024.0);

        /// <summary>
        /// The command is created on first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand AnlageOeffnenCommand => _anlageOeffnenCommand ?? (_anlageOeffnenCommand = new SimpleRelayCommand(OpenInDefaultApplication));

        public Visibility Visibility
        {
            get => _visibility;
            set
            {
                _visibility = value;
                RaisePropertyChanged(() => Visibility);
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void OpenInDefaultApplication()
        {
            var filepath = FilepathGenerator.Generate(GetFilename());

            // A file already at the generated path is reused as it is, so repeated opens don't
            // rewrite it. A new file is made read-only right after it is written.
            if (!File.Exists(filepath))
            {
                File.WriteAllBytes(filepath, FileContent);
                File.SetAttributes(filepath, FileAttributes.ReadOnly);
            }

            ProcessWrapper.OpenInDefaultApplicationWithExecutableCheck(filepath);
        }

        /// <summary>
        /// A null or empty name falls back to a generated one ending in .unknown.
        /// </summary>
        private string GetFilename() => !string.IsNullOrEmpty(Filename)
                ? Filename
                : CreateFilename();

        private static string CreateFilename()
        {
            var filepath = PrefixFilepathGenerator
                .FromEmptyPrefix()
                .Generate(".unknown");

            // Only the name part is kept, because the directory generator supplies the folder when
            // the file is opened.
            return Path.GetFileName(filepath);
        }

        public ICommand AnlageSpeichernCommand => _anlageSpeichernCommand ?? (_anlageSpeichernCommand = new SimpleRelayCommand(SaveWithDialog));

        private void SaveWithDialog()
        {
            var saveFileDialog = new SaveFileDialog()
            {
                FileName = Filename
            };

            // ShowDialog returns a nullable bool. Only true, a confirmed choice, writes the file,
            // so cancelling leaves nothing on disk.
            if (saveFileDialog.ShowDialog() == true)
            {
                File.WriteAllBytes(saveFileDialog.FileName, FileContent);
            }
        }

        #endregion Private Methods

        private DirectoryFilepathGenerator _filepathGenerator = new DirectoryFilepathGenerator();
    }
}
