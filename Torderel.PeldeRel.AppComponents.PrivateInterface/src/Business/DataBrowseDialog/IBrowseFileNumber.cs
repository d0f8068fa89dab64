/*
 * One row of the FileNumber browse dialog (BrowseFileNumber, or the blank row of EmptyBrowseFileNumber): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseFileNumber
    {
        string FileNumber { get; }

        string Area { get; }

        int Number { get; }

        string Year { get; }

        string Addition { get; }

        string Description { get; }
    }
}
