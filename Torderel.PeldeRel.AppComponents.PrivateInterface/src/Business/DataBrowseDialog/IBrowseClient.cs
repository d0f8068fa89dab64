/*
 * One row of the Client browse dialog (BrowseClient, or the blank row of EmptyBrowseClient): the values the grid shows.
 */
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseClient
    {
        string Id { get; }

        int? Number { get; }

        string Name { get; }

        string TaxNumber { get; }
    }
}
