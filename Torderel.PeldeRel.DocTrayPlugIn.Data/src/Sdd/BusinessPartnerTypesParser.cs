// The document tray plug-in's own (project's own), written from its caller (002's BrowseBusinessPartnerWorkItem, which
// turns the company mask's selected business-partner type into the kind of partners to browse).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    public static class BusinessPartnerTypesParser
    {
        /// <summary>
        /// The kind of a partner type as the DMS keeps it (N_DEBKRED_CHECK: "D" debtors, "K" creditors) or as the kind's
        /// name; Select (no kind) for anything else, an empty choice too.
        /// </summary>
        public static BusinessPartnerTypes Parse(string businessPartnerType)
        {
            var value = businessPartnerType?.Trim() ?? string.Empty;
            if (string.Equals(value, "D", StringComparison.OrdinalIgnoreCase))
            {
                return BusinessPartnerTypes.Debitoren;
            }

            if (string.Equals(value, "K", StringComparison.OrdinalIgnoreCase))
            {
                return BusinessPartnerTypes.Kreditoren;
            }

            return Enum.TryParse(value, true, out BusinessPartnerTypes kind) && !int.TryParse(value, out _) ? kind : BusinessPartnerTypes.Select;
        }
    }
}
