/*
 * Static string helpers that turn raw identifiers and name parts into fixed display and key
 * formats. Client IDs are left-padded to nine digits. Order numbers are padded to six digits and
 * joined to their year with " - ", and FormatOrderYearForKis can strip the spaces from that joined
 * form again. Two name helpers build a person's name in the order chosen by
 * FormatTypeResponsibleEmployeeOrPartner: one reshapes an existing "Last, First" string, the other
 * builds the name from separate first and last names. No method keeps state, so they can be called
 * in any order.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System.Globalization;
using System.Text;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Shared funtionality that handles data formating
    /// </summary>
    public static class DmsDataFormater
    {
        /// <summary>
        /// Formats the Mandant ID (Account ID or Client ID) by padding it with leading zeros
        /// to a 9 digit number.
        /// </summary>
        /// <param name="id">The id to format.</param>
        /// <returns>The formatted ID.</returns>
        public static string FormatMandantIdFromKisZmsd(string id)
        {
            // A null or empty ID is treated as "0", so the result then becomes "000000000".
            if (string.IsNullOrEmpty(id))
            {
                id = "0";
            }
            // Trimming happens before the length is measured, so surrounding blanks do not count
            // toward the nine digits; a blank-only ID trims to empty and also becomes nine zeros.
            id = id.Trim();

            var bld = new StringBuilder();
            // Adds 9 minus the length zeros, so "123" gets six and becomes "000000123"; an ID of
            // nine or more characters gets none and comes back unchanged apart from trimming.
            for (int i = 0; i < 9 - id.Length; i++)
            {
                bld.Append("0");
            }

            bld.Append(id);
            id = bld.ToString();

            return id;
        }

        /// <summary>
        /// Formats the OrderNumber (OrderNumber) from the cache table or masterdata.
        /// </summary>
        /// <param name="anlageJahr">The order year to format.</param>
        /// <param name="orderNumber">The order number to format.</param>
        /// <returns>The formatted OrderNumber.</returns>
        public static string FormatOrderYearAndNumber(string anlageJahr, string orderNumber)
        {
            // A missing year or number each falls back to "0", so the output always keeps its
            // "year - number" shape.
            if (string.IsNullOrEmpty(anlageJahr))
            {
                anlageJahr = "0";
            }
            if (string.IsNullOrEmpty(orderNumber))
            {
                orderNumber = "0";
            }

            var bld = new StringBuilder();
            // Pads the number to six characters without trimming it first, so "42" becomes
            // "000042"; longer numbers are not shortened.
            for (int i = 0; i < 6 - orderNumber.Length; i++)
            {
                bld.Append("0");
            }

            bld.Append(orderNumber);

            // The separator is space, hyphen, space, so with both parts missing the result is "0 -
            // 000000"; FormatOrderYearForKis removes these spaces again.
            return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", anlageJahr, bld);
        }

        /// <summary>
        /// Formats the YearNumber (OrderYearNumber) from the cache table for KIS.
        /// </summary>
        /// <param name="yearNumber">The formatted order year and number.</param>
        /// <returns>The formatted OrderYearNumber for KIS.</returns>
        public static string FormatOrderYearForKis(string yearNumber)
        {
            // Null or empty input gives an empty string, never null.
            if (string.IsNullOrEmpty(yearNumber))
            {
                return string.Empty;
            }

            // Removes every space, not only the ones around the hyphen, so "0 - 000042" becomes
            // "0-000042".
            yearNumber = yearNumber.Replace(" ", "");

            return yearNumber;
        }

        /// <summary>
        /// Formats the partner or responsible employee name based upon the FormatTypeResponsibleEmployeeOfPartner.
        /// </summary>
        /// <param name="formatResponsibleEmployeeOrPartner">The format type.</param>
        /// <param name="name">The name to format.</param>
        /// <returns>The formated name.</returns>
        public static string FormatPartnerOrResponsibleEmployeeName(FormatTypeResponsibleEmployeeOrPartner formatResponsibleEmployeeOrPartner, string name)
        {
            // Blank names, including whitespace-only ones, return an empty string before any comma
            // is searched.
            if (string.IsNullOrWhiteSpace(name))
            {
                return string.Empty;
            }
            // Only trailing blanks are removed, so a trailing ", " shrinks to "," and the checks
            // below see the comma as the last character.
            name = name.TrimEnd(' ');
            string res;
            if (formatResponsibleEmployeeOrPartner == FormatTypeResponsibleEmployeeOrPartner.LastnameFirstName)
            {
                int commaPosition = name.IndexOf(',');
                // Without a comma the position is -1, so the test compares 0 with a non-zero
                // length and keeps the name; only a comma in the last position is cut off, so
                // "Last," becomes "Last".
                if (commaPosition + 1 != name.Length)
                {
                    res = name;
                }
                else
                {
                    res = name.Substring(0, commaPosition);
                }
            }
            else if (formatResponsibleEmployeeOrPartner == FormatTypeResponsibleEmployeeOrPartner.FirstNameLastName)
            {
                int commaPosition = name.IndexOf(',');
                // The input is read as "Last, First"; a name without a comma is taken to be in the
                // right order already.
                if (commaPosition == -1)
                {
                    res = name;
                }
                else
                {
                    string firstName;
                    // The first name starts two characters after the comma, which skips the comma
                    // and the blank after it; if nothing follows there, the first name is empty
                    // and only the last name is returned.
                    if (name.Length <= commaPosition + 2)
                    {
                        firstName = string.Empty;
                    }
                    else
                    {
                        // "Last, First" gives the first name "First" and the last name "Last", so
                        // the output is "First Last".
                        firstName = name.Substring(commaPosition + 2);
                    }

                    var lastName = name.Substring(0, commaPosition);

                    if (string.IsNullOrEmpty(firstName))
                    {
                        res = lastName;
                    }
                    else
                    {
                        // A leading comma, as in ", First", leaves a blank last name, and then
                        // only the first name is returned.
                        if (!string.IsNullOrWhiteSpace(lastName))
                        {
                            res = string.Format("{0} {1}", firstName, lastName);
                        }
                        else
                        {
                            res = firstName;
                        }
                    }
                }
            }
            else
            {
                // Any other format value returns the name unchanged apart from the trailing blanks
                // removed above.
                res = name;
            }

            return res;
        }

        /// <summary>
        /// Formats the partner or responsible employee name based upon the FormatTypeResponsibleEmployeeOfPartner.
        /// </summary>
        /// <param name="firstName">The first name to format.</param>
        /// <param name="formatResponsibleEmployeeOrPartner">The format type.</param>
        /// <returns>The formated name.</returns>
        public static string FormatName(FormatTypeResponsibleEmployeeOrPartner formatResponsibleEmployeeOrPartner, string firstName, string lastName)
        {
            // Both parts are trimmed and null becomes empty, so the length checks below test real
            // content.
            if (string.IsNullOrEmpty(firstName))
            {
                firstName = string.Empty;
            }
            else
            {
                firstName = firstName.Trim();
            }

            if (string.IsNullOrEmpty(lastName))
            {
                lastName = string.Empty;
            }
            else
            {
                lastName = lastName.Trim();
            }

            if (string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(lastName))
            {
                return string.Empty;
            }

            // Starts empty, so a format value other than the two handled ones returns an empty
            // string.
            string res = string.Empty;
            if (formatResponsibleEmployeeOrPartner == FormatTypeResponsibleEmployeeOrPartner.LastnameFirstName)
            {
                if (firstName.Length > 0 && lastName.Length > 0)
                {
                    // "First" and "Last" give "Last, First", the shape that
                    // FormatPartnerOrResponsibleEmployeeName reads.
                    res = string.Format("{0}, {1}", lastName, firstName);
                }
                else if (firstName.Length > 0)
                {
                    res = firstName;
                }
                else
                {
                    res = lastName;
                }
            }
            else if (formatResponsibleEmployeeOrPartner == FormatTypeResponsibleEmployeeOrPartner.FirstNameLastName)
            {
                // When only one part is set, that part is returned alone without comma or blank,
                // in both formats.
                if (firstName.Length > 0 && lastName.Length > 0)
                {
                    res = string.Format("{0} {1}", firstName, lastName);
                }
                else if (firstName.Length > 0)
                {
                    res = firstName;
                }
                else
                {
                    res = lastName;
                }
            }

            return res;
        }
    }
}
