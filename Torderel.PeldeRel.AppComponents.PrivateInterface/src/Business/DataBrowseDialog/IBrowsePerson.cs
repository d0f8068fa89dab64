/*
 * One row of the Person browse dialog (BrowsePerson, or the blank row of EmptyBrowsePerson): the values the grid shows.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowsePerson
    {
        string Id { get; }

        string Number { get; }

        string Name { get; }
    }
}
