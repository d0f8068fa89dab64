/*
 * One row of the DebCred browse dialog (BrowseDebCred, or the blank row of EmptyBrowseDebCred): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseDebCred
    {
        string Id { get; }

        string DebCredNumber { get; }

        string DebCredName { get; }

        int? ClientNumber { get; }
    }
}
