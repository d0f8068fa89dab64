/*
 * Base for pages whose file is not rendered here. It keeps the file definition and whether the
 * file comes from a stream, and both properties raise change notifications.
 */
using System.Runtime.CompilerServices;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Model.Pages
{
    public abstract class ExternalViewerPage : PageBase
    {
        private FileDefinition _originalFile;
        private bool _isStream;

        public FileDefinition OriginalFile
        {
            get { return _originalFile; }
            protected set
            {
                _originalFile = value;
                RaisePropertyChanged(() => OriginalFile);
            }
        }

        public bool IsStream
        {
            get { return _isStream; }
            set
            {
                _isStream = value;
                RaisePropertyChanged(() => IsStream);
            }
        }

        /// <summary>
        /// Passes no rotation callback and 0 dpi to PageBase. fileDefinition must not be null,
        /// because its FileSourceType is read immediately.
        /// </summary>
        protected ExternalViewerPage(FileDefinition fileDefinition)
            : base(null, 0)
        {
            OriginalFile = fileDefinition;
            IsStream = OriginalFile.FileSourceType == FileSourceType.Stream;
        }
    }
}
