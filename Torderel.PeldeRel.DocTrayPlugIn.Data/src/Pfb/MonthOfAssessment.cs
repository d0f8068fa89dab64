/*
 * Holds an assessment month's number and name. NullableNumber maps zero or negative numbers to
 * null, e.g. 0 gives null and 3 gives 3, and DisplayName returns Name unchanged.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Pfb;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb
{
    internal sealed class MonthOfAssessment : IMonthOfAssessment
    {
        #region Public Properties

        public short Number { get; set; }

        public short? NullableNumber
        {
            get
            {
                if (this.Number <= 0)
                {
                    return null;
                }

                return this.Number;
            }
        }

        public string Name { get; set; }

        public string DisplayName => this.Name;

        #endregion Public Properties
    }
}
