/*
 * Keeps the attachment list for display together with an extraction error state. The list is shown
 * through its default collection view, filtered to attachments whose Visibility isn't Collapsed.
 * IsSet reports whether there is anything to show: an error message or at least one visible
 * attachment. Items enter through the insert methods, which refresh the view after each change,
 * and Clear resets the errors and the items together.
 */
using Torderel.DocumentViewer.IConverterService;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Model
{
    public class AttachmentsModel : ModelBase
    {
        #region Private Fields

        private const string SingelErrorMessage = "Insgesamt ein Anhang konnte nicht extrahiert werden.";
        private const string MultipleErrorsMessage = "Insgesamt {0} Anhänge konnten nicht extrahiert werden.";
        private const string GeneralErrorMessage = "Fehler beim Extrahieren der Anhänge";
        private ObservableCollection<AttachmentBase> _attachments;
        private ICollectionView _attachmentsView;
        private int _errorCount;
        private bool _generalError;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Replacing the collection also rebuilds the view and reattaches the filter, so the list
        /// and the view always refer to the same collection.
        /// </summary>
        public ObservableCollection<AttachmentBase> Attachments
        {
            get => _attachments;
            set
            {
                _attachments = value;
                AttachmentsView = CollectionViewSource.GetDefaultView(_attachments);
                AttachmentsView.Filter = Filter;
                RaisePropertyChanged(() => Attachments);
                RaisePropertyChanged(() => IsSet);
            }
        }

        public ICollectionView AttachmentsView
        {
            get => _attachmentsView;
            set
            {
                _attachmentsView = value;
                RaisePropertyChanged(() => AttachmentsView);
            }
        }

        public int ErrorCount
        {
            get => _errorCount;
            set
            {
                // ErrorMessage, HasError and IsSet are all computed from this value, so each of
                // them is announced here.
                _errorCount = value;
                RaisePropertyChanged(() => ErrorMessage);
                RaisePropertyChanged(() => HasError);
                RaisePropertyChanged(() => IsSet);
            }
        }

        public bool GeneralError
        {
            get => _generalError;
            set
            {
                _generalError = value;
                RaisePropertyChanged(() => ErrorMessage);
                RaisePropertyChanged(() => HasError);
                RaisePropertyChanged(() => IsSet);
            }
        }

        /// <summary>
        /// GeneralError takes precedence over the count. Otherwise a count of 0 or less gives null,
        /// 1 gives the single message, and 3 is formatted into the plural message as 3.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (GeneralError)
                    return GeneralErrorMessage;

                if (ErrorCount <= 0)
                    return null;

                if (ErrorCount <= 1)
                    return SingelErrorMessage;

                return string.Format(MultipleErrorsMessage, ErrorCount);
            }
        }

        public bool HasError => ErrorMessage != null;

        /// <summary>
        /// Reads AttachmentsView, so the view must exist. The constructor ensures this by assigning
        /// Attachments.
        /// </summary>
        public bool IsSet => ErrorMessage != null || !AttachmentsView.IsEmpty;

        #endregion Public Properties

        #region Public Constructors

        public AttachmentsModel()
        {
            Attachments = new ObservableCollection<AttachmentBase>();
        }

        #endregion Public Constructors

        #region Internal Methods

        internal void AddHeftungBase(AttachmentBase attachmentBase)
        {
            InsertHeftungBase(Attachments.Count, attachmentBase);
        }

        internal void InsertHeftungBase(int index, AttachmentBase attachmentBase)
        {
            // Records whether IsSet was false before the insert. Only then can adding an item
            // change it, so only then is IsSet announced.
            var wasSet = !IsSet;
            Attachments.Insert(index, attachmentBase);
            // Refreshing reapplies the filter, so the new item is shown or hidden by its
            // Visibility and the view's IsEmpty includes it.
            AttachmentsView.Refresh();
            if (wasSet)
                RaisePropertyChanged(() => IsSet);
        }

        public void Clear()
        {
            // The error flags are reset first, each raising ErrorMessage, HasError and IsSet. The
            // list is cleared and the view refreshed afterwards.
            ErrorCount = 0;
            GeneralError = false;
            Attachments.Clear();
            AttachmentsView.Refresh();
            RaisePropertyChanged(() => IsSet);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Every item must be an AttachmentBase. Visible and Hidden items both pass, and only
        /// Collapsed ones are left out.
        /// </summary>
        private static bool Filter(object o)
        {
            return ((AttachmentBase)o).Visibility != System.Windows.Visibility.Collapsed;
        }

        #endregion Private Methods
    }
}
