/*
 * Stores each value in a backing field and exposes it through a property whose setter saves the
 * value and then raises change notifications through RaisePropertyChanged. HasHinweise and
 * HasStatusInfo have no fields of their own and are computed on every read from the other
 * properties. Because of that, every setter whose value feeds them announces them as well. The
 * e-invoice properties feed no derived flag.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model
{
    /// <inheritdoc cref="IDocumentInfo" />
    public class DocumentInfo : ModelBase, IDocumentInfo
    {
        #region private fields

        /// <summary>
        /// These fields are written only by the setters below, so each change is followed by its
        /// notifications.
        /// </summary>
        private bool _isZugeordnet;
        private bool _isGebucht;
        private bool _isGrosserBeleg;
        private HinweisType _hinweisType;
        private string _hinweisText;
        private bool _isEInvoice;
        private IERechnungInfo _rechnungInfo;
        private IEnumerable<IHinweis> _hinweise;

        #endregion private fields

        #region IDocumentInfo

        /// <inheritdoc cref="IDocumentInfo.IsZugeordnet" />
        public bool IsZugeordnet
        {
            get { return _isZugeordnet; }
            set
            {
                _isZugeordnet = value;
                RaisePropertyChanged(() => IsZugeordnet);
                // HasStatusInfo reads this flag, so it is raised too; without it a bound status
                // indicator would keep its old value.
                RaisePropertyChanged(() => HasStatusInfo);
            }
        }

        /// <summary>
        /// Liefert true, wenn der Beleg gebucht ist, sonst false
        /// </summary>
        public bool IsGebucht
        {
            get { return _isGebucht; }
            set
            {
                // The setter never compares with the old value, so assigning the same value still
                // raises both notifications.
                _isGebucht = value;
                RaisePropertyChanged(() => IsGebucht);
                RaisePropertyChanged(() => HasStatusInfo);
            }
        }

        /// <summary>
        /// Liefert true, wenn der Beleg ein großer Beleg ist, sonst false
        /// </summary>
        public bool IsGrosserBeleg
        {
            get { return _isGrosserBeleg; }
            set
            {
                _isGrosserBeleg = value;
                RaisePropertyChanged(() => IsGrosserBeleg);
                RaisePropertyChanged(() => HasStatusInfo);
            }
        }

        /// <inheritdoc cref="IDocumentInfo.Hinweise" />
        public IEnumerable<IHinweis> Hinweise
        {
            get { return _hinweise; }
            set
            {
                _hinweise = value;
                RaisePropertyChanged(() => Hinweise);
                // Both derived flags read this sequence, so both are announced; null and an empty
                // list both make HasHinweise false, which leaves HasStatusInfo false unless a flag
                // such as IsGebucht is set.
                RaisePropertyChanged(() => HasHinweise);
                RaisePropertyChanged(() => HasStatusInfo);
            }
        }

        /// <inheritdoc cref="IDocumentInfo.HasHinweise" />
        public bool HasHinweise => Hinweise != null && Hinweise.Any();

        /// <inheritdoc cref="IDocumentInfo.HasStatusInfo" />
        public bool HasStatusInfo => IsGebucht || IsGrosserBeleg || IsZugeordnet || HasHinweise;

        /// <summary>
        /// Liefert den HinweisType
        /// Mehrere Werte kodieren mit Binary Or
        /// </summary>
        [System.Obsolete("Use IDocumentInfo.Hinweise. This property will be deleted in future versions.")]
        public HinweisType HinweisType
        {
            get { return _hinweisType; }
            set
            {
                // Several values arrive combined with bitwise OR and are stored unchanged; this
                // value does not feed HasStatusInfo.
                _hinweisType = value;
                RaisePropertyChanged(() => HinweisType);
            }
        }

        /// <summary>
        /// Liefert den HinweisText
        /// </summary>
        [System.Obsolete("Use IDocumentInfo.Hinweise. This property will be deleted in future versions.")]
        public string HinweisText
        {
            get { return _hinweisText; }
            set
            {
                _hinweisText = value;
                RaisePropertyChanged(() => HinweisText);
                RaisePropertyChanged(() => HasHinweise);
            }
        }

        /// <inheritdoc cref="IDocumentInfo.IsEInvoice" />
        public bool IsEInvoice
        {
            get { return _isEInvoice; }
            set
            {
                // Neither IsEInvoice nor RechnungInfo is read by HasStatusInfo, so only the
                // property itself is announced.
                _isEInvoice = value;
                RaisePropertyChanged(() => IsEInvoice);
            }
        }

        /// <inheritdoc cref="IDocumentInfo.RechnungInfo" />
        public IERechnungInfo RechnungInfo
        {
            get { return _rechnungInfo; }
            set
            {
                // Only replacing the reference raises a notification here; this class does not
                // watch changes made inside the referenced object.
                _rechnungInfo = value;
                RaisePropertyChanged(() => RechnungInfo);
            }
        }

        #endregion IDocumentInfo
    }
}
