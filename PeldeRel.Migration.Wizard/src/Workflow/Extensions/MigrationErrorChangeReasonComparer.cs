/*
 * Orders error change reasons by a fixed display rank instead of by their enum values. Compare
 * looks up each reason's rank in a private table and compares the two ranks.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public class MigrationErrorChangeReasonComparer : IComparer<MigrationErrorChangeReason>
  {
    /// <summary>
    /// Rank 1 sorts first. A reason that is absent from this table is given int.MaxValue, so it
    /// sorts after every listed reason.
    /// </summary>
    private readonly Dictionary<MigrationErrorChangeReason, int> _order = new Dictionary<MigrationErrorChangeReason, int>
    {
      {MigrationErrorChangeReason.DokumentInBereichMandantUebernommen, 1},
      {MigrationErrorChangeReason.DokumentInBereichAktenUebernommen, 2},
      {MigrationErrorChangeReason.StrukturElementNichtUebernommen, 3},
      {MigrationErrorChangeReason.StrukturElementNichtExportiert, 4},
      {MigrationErrorChangeReason.RevisionNichtUebernommen, 5},
      {MigrationErrorChangeReason.OrdnerNichtUebernommen, 6},
      {MigrationErrorChangeReason.RegisterNichtUebernommen, 7},
      {MigrationErrorChangeReason.WiedervorlageNichtUebernommen, 8},
      {MigrationErrorChangeReason.VorgangsmappenLinkNichtUebernommen, 9},
      {MigrationErrorChangeReason.PersonNichtUebernommen, 10},
      {MigrationErrorChangeReason.SeminarNichtUebernommen, 11},
      {MigrationErrorChangeReason.EreignisNichtUebernommen, 12},
      {MigrationErrorChangeReason.AktenzeichenNichtUebernommen, 13},
      {MigrationErrorChangeReason.FundstelleNichtUebernommen, 14},
    };

    public int Compare(MigrationErrorChangeReason x, MigrationErrorChangeReason y)
    {
      // Both ranks start at int.MaxValue, so unlisted reasons compare equal to each other and
      // greater than any listed one. For example, comparing PersonNichtUebernommen (10) with an
      // unlisted reason returns -1.
      var xOrder = int.MaxValue;
      var yOrder = int.MaxValue;

      if (_order.ContainsKey(x))
      {
        xOrder = _order[x];
      }

      if (_order.ContainsKey(y))
      {
        yOrder = _order[y];
      }

      // Equal ranks return 0, so two unlisted reasons are not ordered against each other.
      if (xOrder == yOrder)
      {
        return 0;
      }

      if (xOrder < yOrder)
      {
        return -1;
      }

      return 1;
    }
  }
}
