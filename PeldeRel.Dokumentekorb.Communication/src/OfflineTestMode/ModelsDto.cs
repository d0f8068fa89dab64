/*
 * Defines the shape of the metadata read from each offline sample folder's JSON file.
 * Newtonsoft.Json maps the hyphenated JSON names to the properties and reads dates in a day-only
 * format. Because the class carries DataContract, only members marked DataMember take part in
 * serialization. EmitDefaultValue set to false leaves unset values out when writing.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.OfflineTestMode
{
    /// <summary>
    /// Class SwaggerDateConverter - Test only!!!
    /// </summary>
    public class SwaggerDateConverter : IsoDateTimeConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwaggerDateConverter"/> class.
        /// </summary>
        public SwaggerDateConverter()
        {
            // Dates are written and parsed as a four-digit year, a two-digit month and a two-digit
            // day joined by hyphens, with no time part.
            base.DateTimeFormat = "yyyy-MM-dd";
        }
    }
    
    /// <summary>
    /// DocumentMetaData.
    /// </summary>
    [DataContract]
    public class Diva2DocumentMetaData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Diva2DocumentMetaData" /> class.
        /// </summary>
        /// <param name="type">Documenttype.</param>
        /// <param name="taxType">TaxType.</param>
        /// <param name="year">Year.</param>
        /// <param name="masterClientNumber">MasterClientNumber.</param>
        /// <param name="date">date (required).</param>
        /// <param name="fileName">Name of the file including extension.</param>
        public Diva2DocumentMetaData(string type = null, string taxType = null, int? year = null, string masterClientNumber = null, DateTime date = default, string fileName = null)
        {
            // Every parameter is optional, so an instance can be created with all fields left
            // empty and filled in later through the public setters.
            FileName = fileName;
            Type = type;
            TaxType = taxType;
            // Year stays nullable, so a missing year remains distinguishable from zero.
            Year = year;
            MasterClientNumber = masterClientNumber;
            // An omitted date argument leaves Date at DateTime's default value, since the property
            // is not nullable.
            Date = date;
        }
        
        /// <summary>
        /// Gets or Sets TaxType.
        /// </summary>
        [DataMember(Name = "tax-type", EmitDefaultValue = false)]
        public string TaxType { get; set; }
        
        /// <summary>
        /// Gets or Sets Type.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }
        
        /// <summary>
        /// Gets or Sets Year.
        /// </summary>
        [DataMember(Name = "year", EmitDefaultValue = false)]
        public int? Year { get; set; }

        /// <summary>
        /// Gets or Sets MasterClientNumber.
        /// </summary>
        [DataMember(Name = "master-client-number", EmitDefaultValue = false)]
        public string MasterClientNumber { get; set; }

        /// <summary>
        /// Gets or Sets Date.
        /// </summary>
        [DataMember(Name = "date", EmitDefaultValue = false)]
        [JsonConverter(typeof(SwaggerDateConverter))]
        public DateTime Date { get; set; }
        
        /// <summary>
        /// Gets or Sets FileName.
        /// </summary>
        [DataMember(Name = "filename", EmitDefaultValue = false)]
        public string FileName { get; set; }
    }
}
