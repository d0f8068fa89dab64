/*
 * Describes one company and location pairing for a record through six string properties, and lets
 * it be compared by value and copied. Each getter replaces a stored null with an empty string, so
 * readers never see null. Clone copies all six strings into a new instance; strings cannot be
 * changed in place, so the copy is fully independent of its source. Equals compares the same six
 * fields by value and returns false at the first difference.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// Enthält alle Struktur-Informationen einer Mandanten bzw. Personen
    /// </summary>
    public class CompanyStructure : ICompanyStructure
    {
        #region Members of interface ICompanyStructure

        /// <summary>
        /// Stays null until it is first read or set. The getter stores an empty string in place of
        /// null, and the other five fields below work the same way.
        /// </summary>
        private string locationName = null;
        /// <summary>
        /// Gets or sets the LocationName.
        /// </summary>
        public string LocationName
        {
            get
            {
                if (locationName == null)
                {
                    locationName = string.Empty;
                }

                return locationName;
            }

            // Null is accepted and stored here, and becomes an empty string on the next read.
            set
            {
                locationName = value;
            }
        }

        private string locationId = null;
        /// <summary>
        /// Gets or sets the LocationId.
        /// </summary>
        public string LocationId
        {
            get
            {
                if (locationId == null)
                {
                    locationId = string.Empty;
                }

                return locationId;
            }

            set
            {
                locationId = value;
            }
        }

        private string locationNumber = null;
        /// <summary>
        /// Gets or sets the LocationNumber.
        /// </summary>
        public string LocationNumber
        {
            get
            {
                if (locationNumber == null)
                {
                    locationNumber = string.Empty;
                }

                return locationNumber;
            }

            set
            {
                locationNumber = value;
            }
        }

        private string companyName = null;
        /// <summary>
        /// Gets or sets the CompanyName.
        /// </summary>
        public string CompanyName
        {
            get
            {
                if (companyName == null)
                {
                    companyName = string.Empty;
                }

                return companyName;
            }

            set
            {
                companyName = value;
            }
        }

        private string companyId = null;
        /// <summary>
        /// Gets or sets the CompanyId.
        /// </summary>
        public string CompanyId
        {
            get
            {
                if (companyId == null)
                {
                    companyId = string.Empty;
                }

                return companyId;
            }

            set
            {
                companyId = value;
            }
        }

        private string companyNumber = null;
        /// <summary>
        /// Gets or sets the CompanyNumber.
        /// </summary>
        public string CompanyNumber
        {
            get
            {
                if (companyNumber == null)
                {
                    companyNumber = string.Empty;
                }

                return companyNumber;
            }

            set
            {
                companyNumber = value;
            }
        }

        ///<inheritdoc />
        public object Clone()
        {
            // Values are read through the getters, so a null field on the source arrives as an
            // empty string on the copy. Source and copy therefore always compare equal right after
            // cloning.
            var companyStructureClone = new CompanyStructure();

            companyStructureClone.CompanyId = this.CompanyId;
            companyStructureClone.CompanyName = this.CompanyName;
            companyStructureClone.CompanyNumber = this.CompanyNumber;
            companyStructureClone.LocationId = this.LocationId;
            companyStructureClone.LocationName = this.LocationName;
            companyStructureClone.LocationNumber = this.LocationNumber;
            return companyStructureClone;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current CompanyStructure.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="companyStructure">The object to compare with the current object. </param>
        public bool Equals(ICompanyStructure companyStructure)
        {
            // A null argument is never equal to an existing structure.
            if (companyStructure == null)
            {
                return false;
            }

            // Comparisons are ordinal and case-sensitive and use the getters on both sides. So a
            // company id of null matches an empty one, while "a" and "A" do not. The order of the
            // checks changes only how early the method stops, not its result.
            if (this.CompanyId != companyStructure.CompanyId)
            {
                return false;
            }

            if (this.CompanyName != companyStructure.CompanyName)
            {
                return false;
            }

            if (this.CompanyNumber != companyStructure.CompanyNumber)
            {
                return false;
            }

            if (this.LocationId != companyStructure.LocationId)
            {
                return false;
            }

            if (this.LocationName != companyStructure.LocationName)
            {
                return false;
            }

            if (this.LocationNumber != companyStructure.LocationNumber)
            {
                return false;
            }

            // Reached only when all six fields match.
            return true;
        }

        #endregion
    }
}
