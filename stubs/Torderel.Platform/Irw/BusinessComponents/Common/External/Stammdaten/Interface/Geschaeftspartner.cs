// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): one business partner as the business-partner service reads it.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface
{
    using System;

    public class Geschaeftspartner
    {
        public Guid CompanyGuid { get; set; }

        /// <summary>The account number as the accounting system keys it.</summary>
        public int Kontonummer { get; set; }

        /// <summary>The account number as shown to the user (the DMS keeps it as the partner's number).</summary>
        public long KontonummerFachlich { get; set; }

        public string Name { get; set; }

        /// <summary>"Kunde" (customer, debtor) or "Lieferant" (supplier, creditor).</summary>
        public string Art { get; set; }
    }
}
