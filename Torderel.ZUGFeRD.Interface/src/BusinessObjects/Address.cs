using System;
using System.ComponentModel;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Holds the street, zip code, city and country.
    /// </summary>
    [Serializable]
    public class Address
    {
        /// <summary>
        /// Address part: Street.
        /// </summary>
        [DisplayName("Straße")]
        public string Street { get; set; }

        /// <summary>
        /// Address part: Zip-Code.
        /// </summary>
        [DisplayName("PLZ")]
        public string Postcode { get; set; }

        /// <summary>
        /// Address part: City.
        /// </summary>
        [DisplayName("Ort")]
        public string City { get; set; }

        /// <summary>
        /// Address part: Country.
        /// </summary>
        [DisplayName("Land")]
        public string CountryId { get; set; }
    }
}
