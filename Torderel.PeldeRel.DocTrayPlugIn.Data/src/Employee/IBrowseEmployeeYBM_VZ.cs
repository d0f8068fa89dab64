/*
 * Declares the employee record shown in pick lists and the contract that reads, browses and finds
 * employees. IEmployeeDataAccess returns IBrowseEmployee instances looked up by number, GUID or
 * name, or all of them in a BindingList. The record can be cloned, and Cloned reports whether an
 * instance is such a copy.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Employee
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IBrowseEmployee : ICloneable
    {
        Guid Id { get; }

        /// <summary>
        /// Hidden first sort key with a setter, so its assigned value orders rows before Number is
        /// consulted.
        /// </summary>
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, Sort = true, SortPosition = 1)]
        int SortPosition { get; set; }

        [DisplayName("Nummer")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, SortPosition = 2, Position = 2, WidthPercent = 15,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.StartsWith)]
        UInt32? Number { get; }

        string Vorname { get; }

        string Nachname { get; }

        [DisplayName("Bezeichnung")]
        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, SortPosition = 3, Position = 3, WidthPercent = 45,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        string Name { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = false, SearchStrategy = Presentation.DmsDropDownSearchStrategy.Identical)]
        string DisplayName { get; }

        [Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsListDropDownInfo(Visible = true, Sort = true, SortPosition = 4, Position = 4, WidthPercent = 40,
                                                                       SearchStrategy = Presentation.DmsDropDownSearchStrategy.Contains)]
        [DisplayName("Zuständigkeit")]
        string Responsibility { get; set; }

        bool Cloned { get; }
    }

    public interface IEmployeeDataAccess
    {
        System.ComponentModel.BindingList<IBrowseEmployee> ReadAllEmployees();

        /// <summary>
        /// Returns a single employee Guid, matching Id, while BrowseMultiple works with UInt32
        /// numbers.
        /// </summary>
        Guid Browse();

        IList<UInt32> BrowseMultiple(Framework.PresentationModel.UIWorkItem workItem, IList<UInt32> currentSelection);

        IBrowseEmployee FindEmployee(UInt32 number);

        IBrowseEmployee FindEmployee(Guid id);

        /// <summary>
        /// A name can match several employees, so this overload returns a list instead of one
        /// record.
        /// </summary>
        IList<IBrowseEmployee> FindEmployee(string name);

        /// <summary>
        /// Keys are int and each maps to a list of strings for the given client.
        /// </summary>
        IDictionary<int, IList<string>> GetResponsibilitiesForClient(Guid clientId);
    }
}
