/*
 * Looks up seminars for the browse dialog. A filter matches on Name or Number, and entries are
 * kept only while SysIndexState is below 65000. The count and the list come from one shared
 * predicate through the lazily cached data access service. The list's records are mapped into
 * display rows carrying Id, Name, Number and Year. A selected row's Id is used to read the full
 * seminar back. Read and count failures are recorded under their operation code and rethrown.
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
    [Service(typeof(IDataBrowseSeminarReader))]
    public class DataBrowseSeminarReader : IDataBrowseSeminarReader
    {
        /// <summary>
        /// Holds the resolved data access service after DmsDataModelAccessSerice first runs.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        public IList<IBrowseSeminar> ReadBrowseSeminars(string filter)
        {
            return SeminarDtoToBrowseSeminars(filter);
        }

        public int GetSeminarCount(string filter)
        {
            int result = 0;

            // Replaced with an empty string so string.Copy cannot throw; an empty filter then
            // matches every seminar with a Name or Number present.
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<ISeminar>(null);
                if (DmsDataModelAccess != null)
                {
                    string localFilter = string.Copy(filter);
                    // Example: filter "Web" counts a seminar named "Webinar 3" if its
                    // SysIndexState is below 65000, whatever its Number is.
                    result = DmsDataModelAccess.AsExtendedAccess().QueryOperator(
                        c => (c.Name.Contains(localFilter) || c.Number.Contains(localFilter))
                            && c.SysIndexState < 65000).Count();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.GetSeminarCount, ex);
                // The exception is logged under the count operation code and then rethrown with
                // its stack trace intact.
                throw;
            }

            return result;
        }

        public ISeminar ReadSeminarByBrowseSeminar(IBrowseSeminar browseSeminar)
        {
            var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<ISeminar>(null);

            ISeminar result = null;
            if (browseSeminar != null && DmsDataModelAccess != null)
            {
                // A null selection or missing access returns null, while a selection without an Id
                // throws before the store is queried.
                if (string.IsNullOrEmpty(browseSeminar.Id))
                {
                    throw new DmsAppComponentsBusinessException(
                        "Kein eindeutiger Schlüssel für die ausgewählte Seminar vorhanden (PERSON_ID ist <NULL>)");
                }

                // Id came from Identifier in TransformSeminar, so this reads back the same record.
                result = DmsDataModelAccess.ReadSingle(c => c.Identifier == browseSeminar.Id);
            }

            return result;
        }

        public IList<IBrowseSeminar> GetEmptyList()
        {
            IList<IBrowseSeminar> result = new List<IBrowseSeminar>();
            // One placeholder entry is returned, so the list is never empty.
            result.Add(new EmptyBrowseSeminar());
            return result;
        }


        private IDmsDataModelAccessService DmsDataModelAccessSerice
        {
            get
            {
                var returnValue = _dmsDataModelAccessService;
                // The service is looked up only while the field is null, and a null answer is
                // looked up again on the next call.
                if (returnValue == null)
                {
                    returnValue = _dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null);
                }
                return returnValue;
            }
        }

        private IList<ISeminar> ReadSeminarsByFilter(string filter)
        {
            IList<ISeminar> result = new List<ISeminar>();

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessSerice.AsDataModelAccess<ISeminar>(null);
                if (DmsDataModelAccess != null)
                {
                    var localFilter = string.Copy(filter);
                    // This must match the predicate in GetSeminarCount so the count and the rows
                    // agree.
                    result = DmsDataModelAccess.Read(c => (c.Name.Contains(localFilter) || c.Number.Contains(localFilter))
                          && c.SysIndexState < 65000).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadSeminarsByFilter, ex);
                throw;
            }

            return result;
        }

        private IList<IBrowseSeminar> SeminarDtoToBrowseSeminars(string filter)
        {
            if (filter == null)
            {
                filter = string.Empty;
            }

            // filter is guaranteed non-null here, as ReadSeminarsByFilter requires.
            IList<ISeminar> _SeminarDtoList = ReadSeminarsByFilter(filter);
            IList<IBrowseSeminar> result = new List<IBrowseSeminar>();
            foreach (var _SeminarDto in _SeminarDtoList)
            {
                var Seminar = TransformSeminar(_SeminarDto);
                if (Seminar != null)
                {
                    result.Add(Seminar);
                }
            }

            return result;
        }

        private IBrowseSeminar TransformSeminar(ISeminar Seminar)
        {
            // Year is carried along in addition to the fields the person rows use.
            return new BrowseSeminar()
            {
                Id = Seminar.Identifier,
                Name = Seminar.Name,
                Number = Seminar.Number,
                Year = Seminar.Year
            };
        }
    }
}
