/*
 * Copies one COM document into link data when it is constructed. The unique ID becomes the
 * identification, and the description, or the path when there is none, becomes the display name.
 * Six string parameters are copied as well, so later changes to the COM object are not seen.
 */
using System.Collections.Generic;
using System.Globalization;
using TORDEREL.DMS.Interop.DVBSTDDDMA001;
using Torderel.EO.TimeObjectLinks.Contracts;
using Torderel.Framework.Diagnostics;

namespace Torderel.Ddma.Links.Interface
{
    public sealed class DocumentLinkData : ILinkData
    {
        private readonly string displayName;
        private readonly string identification;
        private readonly IDictionary<string, string> parameters;

        public DocumentLinkData(DvDMSDokument dokument)
        {
            Guard.ArgumentNotNull(dokument, "dokument");
            identification = dokument.UniqueDokID;

            // A null or empty description falls back to the path, which is used as it is even when
            // empty.
            displayName = !string.IsNullOrEmpty(dokument.Dokumentbeschreibung)
                ? dokument.Dokumentbeschreibung
                : dokument.Pfad;

            // The document ID is formatted with the invariant culture and the area as its enum
            // member name, so these strings do not depend on the user's locale.
            parameters = new Dictionary<string, string>
            {
                { "ObjectNummer", dokument.ObjektNummer },
                { "DocumentId", dokument.lDokumentId.ToString(CultureInfo.InvariantCulture) },
                { "Bereich", dokument.DMSBereichParam.NeutralerBereich.ToString() },
                { "UniqueID", identification },
                { "Pfad", dokument.Pfad },
                { "DisplayName", displayName }
            };
        }

        public string ContractType { get { return "Document"; } }

        public string DisplayName { get { return displayName; } }

        public string Identification { get { return identification; } }

        public IDictionary<string, string> Parameters { get { return parameters; } }
    }
}
