/*
 * Orders MigrationErrorChangeReason values by a fixed rank held in a dictionary rather than by
 * their underlying enum values, so a sort that uses this comparer follows that rank.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Comparer für den Vergleich von <see cref="MigrationErrorChangeReason"/> Objekten.
    /// </summary>
    public class MigrationErrorChangeReasonComparer : IComparer<MigrationErrorChangeReason>
    {
        /// <summary>
        /// Ranks 1 to 6 set the sort order, and a reason missing from this table ranks after all of
        /// them.
        /// </summary>
        private readonly Dictionary<MigrationErrorChangeReason, int> _order = new Dictionary<MigrationErrorChangeReason, int>
        {
            { MigrationErrorChangeReason.StrukturElementNichtExportiert, 1 },
            { MigrationErrorChangeReason.RevisionNichtUebernommen, 2 },
            { MigrationErrorChangeReason.OrdnerNichtUebernommen, 3 },
            { MigrationErrorChangeReason.RegisterNichtUebernommen, 4 },
            { MigrationErrorChangeReason.WiedervorlageNichtUebernommen, 5 },
            { MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen, 6 }
        };

        /// <summary>
        /// Vergleicht zwei <see cref="MigrationErrorChangeReason"/> Objekte basierend auf der vordefinierten Sortierreihenfolge.
        /// </summary>
        /// <param name="x">Das erste zu vergleichende <see cref="MigrationErrorChangeReason"/> Objekt.</param>
        /// <param name="y">Das zweite zu vergleichende <see cref="MigrationErrorChangeReason"/> Objekt.</param>
        /// <returns>Ein Wert, der angibt, welcher Wert größer ist.</returns>
        public int Compare(MigrationErrorChangeReason x, MigrationErrorChangeReason y)
        {
            // Both ranks start at int.MaxValue so an unlisted reason sorts last, and two unlisted
            // reasons compare as equal whatever their enum values.
            var xOrderIndex = int.MaxValue;
            var yOrderIndex = int.MaxValue;

            if (_order.ContainsKey(x))
            {
                xOrderIndex = _order[x];
            }

            if (_order.ContainsKey(y))
            {
                yOrderIndex = _order[y];
            }

            // Only -1, 0 or 1 is returned. For example, RevisionNichtUebernommen (2) against
            // RegisterNichtUebernommen (4) gives -1, and an unlisted reason against
            // StrukturElementNichtExportiert (1) gives 1.
            if (xOrderIndex == yOrderIndex)
            {
                return 0;
            }
            else if (xOrderIndex < yOrderIndex)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
}
