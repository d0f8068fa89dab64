using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Contains the data describing a trading party.
    /// </summary>
    [Serializable]
    public class TradeParty
    {
        /// <summary>
        /// The name of the trading party.
        /// </summary>
        [DisplayName("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The address of the trading party.
        /// </summary>
        [DisplayName("Anschrift")]
        public Address Address { get; set; }

        /// <summary>
        /// The tax numbers of the trading party.
        /// </summary>
        [DisplayName("Steuerinformationen")]
        public IList<TaxRegistration> TaxRegistrations { get; set; }

        /// <summary>
        /// The IBAN of the trading party.
        /// </summary>
        [DisplayName("IBAN")]
        public string IBAN { get; set; }
    }
}
