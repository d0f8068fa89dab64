/*
 * Holds an Id and Guid pair as plain strings, marked for a pregenerated XmlSerializer assembly,
 * with a ToString that lists both values.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using System;
    using System.Xml.Serialization;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    /// <summary>
    /// Entity holding Id/Guid mapping.
    /// </summary>
    [XmlSerializerAssembly]
    public class GuidIdMapping : IGuidIdMapping
    {
        /// <summary>
        /// Gets or sets mapping identify.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets mapping guid.
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// Returns the <see cref="string"/> that represents the current <see cref="GuidIdMapping"/> object.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Uses the runtime type name and the invariant culture. Id "7" and Guid "ab" give
            // "GuidIdMapping;Id=7;Guid=ab", and a null property prints as empty.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};Id={1};Guid={2}", GetType().Name, Id, Guid);
        }
    }
}
