/*
 * One row of the Employee browse dialog (BrowseEmployee, or the blank row of EmptyBrowseEmployee): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseEmployee
    {
        string Id { get; }

        string Number { get; }

        string Name { get; }

        int? ClientNumber { get; }
    }
}
