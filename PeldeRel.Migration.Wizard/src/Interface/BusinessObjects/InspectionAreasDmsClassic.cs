/*
 * Extends InspectionState with two lists of classic areas, one with all areas and one with the
 * invalid areas. Both lists are created empty on first read, and after null is assigned the next
 * read creates a new empty list.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionAreasDmsClassic : InspectionState
    {
        public IList<AreaClassic> AreasClassic
        {
            get => _areasClassic ?? (_areasClassic = new List<AreaClassic>());
            set => _areasClassic = value;
        }

        public IList<AreaClassic> InvalidAreasClassic
        {
            get => _invalidAreasClassic ?? (_invalidAreasClassic = new List<AreaClassic>());
            set => _invalidAreasClassic = value;
        }

        private IList<AreaClassic> _areasClassic;

        private IList<AreaClassic> _invalidAreasClassic;
    }
}
