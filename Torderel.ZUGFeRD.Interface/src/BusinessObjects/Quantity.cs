/*
 * Holds a decimal amount with a unit code and renders the pair as text independent of culture.
 */
using System.ComponentModel;
using System.Globalization;

namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// Holds quantity information.
    /// </summary>
    public class Quantity
    {
        /// <summary>
        /// Gets access to the value of the fixed-point number (+128 bits).
        /// </summary>
        [DisplayName("Content")]
        public decimal Content { get; set; }

        /// <summary>
        /// Gets the initialized code.
        /// </summary>
        [DisplayName("Code")]
        public string Code { get; set; }

        /// <summary>
        /// The presentation of the quantity information.
        /// </summary>
        public override string ToString()
        {
            // A null Code falls back to the default object text; a zero Content still prints, such
            // as "0 kg".
            if (Code != null)
            {
                // The invariant culture keeps the decimal point: Content 2.5 with Code "kg" gives
                // "2.5 kg", where a German culture would write "2,5".
                return Content.ToString(CultureInfo.InvariantCulture) + " " + Code.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Yields the full type name from object.ToString, not Content.
                return base.ToString();
            }
        }
    }
}
