/*
 * One row of the Seminar browse dialog (BrowseSeminar, or the blank row of EmptyBrowseSeminar): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseSeminar
    {
        string Id { get; }

        string Number { get; }

        string Name { get; }

        string Year { get; }
    }
}
