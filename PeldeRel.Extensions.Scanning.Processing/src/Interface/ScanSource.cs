/*
 * Describes one scanner as an id, a display name and a driver type; ScanGdPicture lists it, hands
 * it to the selector dialog and opens it. Two instances are equal when all three fields match, and
 * the hash code is built from the same three values, so sources from separate GetSources calls
 * compare equal. ToString gives the name alone for display and tracing.
 */
using System.Globalization;

namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    /// <summary>
    /// Scan source class.
    /// scan source settings
    /// </summary>
    public class ScanSource
    {
        /// <summary>
        /// The id.
        /// </summary>
        private string id;

        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        /// <summary>
        /// The drivertyp.
        /// </summary>
        private ScanSourceDrivertyp drivertyp;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanSource"/> class.
        /// Create the new scan source object
        /// </summary>
        /// <param name="id">the id</param>
        /// <param name="name">the name</param>
        /// <param name="drivertyp">the drivertyp</param>
        public ScanSource(string id, string name, ScanSourceDrivertyp drivertyp)
        {
            this.Id = id;
            this.Name = name;
            this.Drivertyp = drivertyp;
        }


        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the drivertyp.
        /// </summary>
        /// <value>
        /// The drivertyp.
        /// </value>
        public ScanSourceDrivertyp Drivertyp
        {
            get
            {
                return this.drivertyp;
            }

            set
            {
                this.drivertyp = value;
            }
        }
        #region generated stuff


        ///  <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            ScanSource other = obj as ScanSource;
            if (other != null)
            {
#pragma warning disable IDE0070 // Use 'System.HashCode.Combine'
                // Id and Name compare case-sensitively through string equality, so 'Scanner' and
                // 'scanner' count as different sources, unlike the case-insensitive name lookup in
                // ScanGdPicture.Open(string).
                return object.Equals(other.Id, this.Id)
                    && object.Equals(this.Drivertyp, other.Drivertyp)
                    && object.Equals(this.Name, other.Name);
#pragma warning restore IDE0070 // Use 'System.HashCode.Combine'
            }
            else
            {
                // Reached only for null or an object that is not a ScanSource, neither of which
                // can be this reference, so the result is false.
                return ReferenceEquals(this, obj);
            }
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
             // Joins the three fields as id_name_driver and hashes that string, so equal sources
             // give equal text and the same hash, in line with Equals. The properties are
             // settable, so changing one while the source is a dictionary key or set member
             // strands it under its old hash.
             return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", this.Id, this.Name, this.Drivertyp).GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Returns the name alone, which is what the trace lines in ScanGdPicture.Open print; a
            // null Name gives null.
            return this.Name;
        }
        #endregion




    }
}
