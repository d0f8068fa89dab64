/*
 * Holds the e-invoice verification status of a document, together with the verification-report and
 * signature links, a description and the signature type, and raises property changes for binding.
 * The display code and texts are not stored; they are derived from the status through
 * EInvoiceUtils on each read. The invoice type is derived from the status as well, so setting the
 * status raises changes for those derived properties.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Model
{
    public class ERechnungInfo : ModelBase, IERechnungInfo
    {
        private ERechnungStatus _eRechnungStatus;
        private string _pruefProtokollUrl;
        private string _signaturUrl;
        private string _description;
        private ERechnungSignaturType _eRechnungSignaturType;

        /// <summary>
        /// Prefixes the code from EInvoiceUtils with '#'; for example, a code "X" is shown as "#X".
        /// </summary>
        public string StatusCode
        {
            get { return $"#{EInvoiceUtils.StatusCode(ERechnungStatus)}"; }
        }

        public string StatusInfo
        {
            get { return EInvoiceUtils.StatusInfo(ERechnungStatus); }
        }

        public string StatusInfoDescription
        {
            get { return EInvoiceUtils.StatusInfoDescription(ERechnungStatus); }
        }

        public ERechnungStatus ERechnungStatus
        {
            get => _eRechnungStatus;
            set
            {
                _eRechnungStatus = value;
                RaisePropertyChanged(() => ERechnungStatus);
                RaisePropertyChanged(() => ERechnungType);
                RaisePropertyChanged(() => StatusInfo);
                RaisePropertyChanged(() => StatusInfoDescription);
                RaisePropertyChanged(() => StatusCode);
            }
        }

        /// <summary>
        /// Maps the status onto three types: MachineReadable stays MachineReadable,
        /// SigniertAngezeigt or SigniertZugestellt become Signiert, and every other status falls to
        /// Unsigniert.
        /// </summary>
        public ERechnungType ERechnungType
        {
            get
            {
                if (ERechnungStatus.Equals(ERechnungStatus.MachineReadable))
                {
                    return ERechnungType.MachineReadable;
                }
                if (ERechnungStatus.Equals(ERechnungStatus.SigniertAngezeigt)
                    || ERechnungStatus.Equals(ERechnungStatus.SigniertZugestellt))
                {
                    return ERechnungType.Signiert;
                }

                return ERechnungType.Unsigniert;
            }
        }

        public string PruefProtokollUrl
        {
            get => _pruefProtokollUrl;
            set
            {
                _pruefProtokollUrl = value;
                RaisePropertyChanged(() => PruefProtokollUrl);
            }
        }
        public string SignaturUrl
        {
            get => _signaturUrl;
            set
            {
                _signaturUrl = value;
                RaisePropertyChanged(() => SignaturUrl);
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

        public ERechnungSignaturType ERechnungSignaturType
        {
            get => _eRechnungSignaturType;
            set
            {
                _eRechnungSignaturType = value;
                RaisePropertyChanged(() => ERechnungSignaturType);
            }
        }
    }
}
