/*
 * Holds a case file number, its location number and a tax client GUID as internal settable
 * properties, with no logic.
 */
using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy
{
    internal sealed class BusinessTaxClient
    {
        internal string LawfileNumber { get; set; }

        internal int LawfileLocation { get; set; }

        internal Guid TaxClientGuid { get; set; }
    }
}
