/*
 * One row of the Order browse dialog (BrowseOrder, or the blank row of EmptyBrowseOrder): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseOrder
    {
        string Id { get; }

        string Number { get; }

        string Name { get; }

        int? ClientNumber { get; }
    }
}
