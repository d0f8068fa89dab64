/*
 * Looks up person records for the browse dialog. A text filter is matched against the name or
 * number, and the row count and the display rows are built from the same predicate. A row the user
 * picks is turned back into the full person through its identifier. Every path gets its data
 * access from the service cached in DmsDataModelAccessSerice. Read failures are recorded under an
 * operation code and then rethrown. If the predicate changes, change it in both GetPersonCount and
 * ReadPersonsByFilter, or the count shown will no longer match the rows returned.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using Torderel.Framework.PlugInModel;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    [Service(typeof(IDataBrowsePersonReader))]
    public class DataBrowsePersonReader : IDataBrowsePersonReader
    {
        /// <summary>
        /// Cached service instance; it stays null until DmsDataModelAccessSerice first resolves it.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        public IList<IBrowsePerson> ReadBrowsePersons(string filter)
        {
            return PersonDtoToBrowsePersons(filter);
        }

        public int GetPersonCount(string filter)
        {
            int result = 0;

            // string.Copy below throws on null, so a missing filter becomes an empty one, and an
            // empty filter matches every person whose Name or Number is present.
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IPerson>(null);
                if (DmsDataModelAccess != null)
                {
                    string localFilter = string.Copy(filter);
                    // Example: filter "12" counts a person with Number "A-123" whose SysIndexState
                    // is below 65000; the name is not needed to match.
                    result = DmsDataModelAccess.AsExtendedAccess().QueryOperator(
                        c => (c.Name.Contains(localFilter) || c.Number.Contains(localFilter))
                            && c.SysIndexState < 65000).Count();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.GetPersonCount, ex);
                // A bare throw rethrows the original exception with its stack trace once it has
                // been recorded.
                throw;
            }

            return result;
        }

        public IPerson ReadPersonByBrowsePerson(IBrowsePerson browsePerson)
        {
            var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IPerson>(null);

            IPerson result = null;
            if (browsePerson != null && DmsDataModelAccess != null)
            {
                // A null row or missing data access just yields null, but a row without an Id
                // stops here before any query is run.
                if (string.IsNullOrEmpty(browsePerson.Id))
                {
                    throw new DmsAppComponentsBusinessException(
                        "Kein eindeutiger Schlüssel für die ausgewählte Person vorhanden (PERSON_ID ist <NULL>)");
                }

                // Id was filled from Identifier in TransformPerson, so this lookup reverses that
                // mapping.
                result = DmsDataModelAccess.ReadSingle(c => c.Identifier == browsePerson.Id);
            }

            return result;
        }

        public IList<IBrowsePerson> GetEmptyList()
        {
            IList<IBrowsePerson> result = new List<IBrowsePerson>();
            // The list holds exactly one placeholder row, never zero.
            result.Add(new EmptyBrowsePerson());
            return result;
        }


        private IDmsDataModelAccessService DmsDataModelAccessSerice
        {
            get
            {
                var returnValue = _dmsDataModelAccessService;
                // The service is resolved once and then reused; if the provider returns null, the
                // field stays null and the lookup is tried again on the next access.
                if (returnValue == null)
                {
                    returnValue = _dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null);
                }
                return returnValue;
            }
        }

        private IList<IPerson> ReadPersonsByFilter(string filter)
        {
            IList<IPerson> result = new List<IPerson>();

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<IPerson>(null);
                if (DmsDataModelAccess != null)
                {
                    var localFilter = string.Copy(filter);
                    result = DmsDataModelAccess.Read(c => (c.Name.Contains(localFilter) || c.Number.Contains(localFilter))
                          && c.SysIndexState < 65000).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadPersonsByFilter, ex);
                throw;
            }

            return result;
        }

        private IList<IBrowsePerson> PersonDtoToBrowsePersons(string filter)
        {
            if (filter == null)
            {
                filter = string.Empty;
            }

            // filter is non-null at this point, which ReadPersonsByFilter needs for its
            // string.Copy.
            IList<IPerson> _PersonDtoList = ReadPersonsByFilter(filter);
            IList<IBrowsePerson> result = new List<IBrowsePerson>();
            foreach (var _PersonDto in _PersonDtoList)
            {
                var person = TransformPerson(_PersonDto);
                if (person != null)
                {
                    result.Add(person);
                }
            }

            return result;
        }

        private IBrowsePerson TransformPerson(IPerson Person)
        {
            return new BrowsePerson
            {
                Id = Person.Identifier,
                Name = Person.Name,
                Number = Person.Number
            };
        }
    }
}
