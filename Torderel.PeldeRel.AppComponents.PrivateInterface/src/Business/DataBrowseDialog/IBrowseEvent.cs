/*
 * One row of the Event browse dialog (BrowseEvent, or the blank row of EmptyBrowseEvent): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseEvent
    {
        string Year { get; }

        string Id { get; }

        string Number { get; }

        string Name { get; }
    }
}
