/*
 * One row of the Casefile browse dialog (BrowseCasefile, or the blank row of EmptyBrowseCasefile): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseCasefile
    {
        string Id { get; }

        string Number { get; }

        string Name { get; }

        int? ClientNumber { get; }

        string OrderNumber { get; }
    }
}
