/*
 * Looks up case file references for the browse dialog. A filter is matched against each
 * reference's Identifier or Description, and only entries with SysIndexState below 65000 are kept.
 * GetFileNumberCount and ReadBrowseFileNumbers run the same predicate, the first as a count and
 * the second as a full read that is mapped into display rows. ReadFileNumberByBrowseFileNumber
 * takes a chosen display row back to the full record, using the FileNumber value that
 * TransformFileNumber copied from Identifier. All data access goes through the lazily cached
 * service property, and errors are recorded with an operation code before they propagate.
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
    [Service(typeof(IDataBrowseFileNumberReader))]
    public class DataBrowseFileNumberReader : IDataBrowseFileNumberReader
    {
        /// <summary>
        /// Backing field for the DmsDataModelAccessService property; it is filled on first use.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        public IList<IBrowseFileNumber> ReadBrowseFileNumbers(string filter)
        {
            return FileNumberDtoToBrowseFileNumbers(filter);
        }

        public int GetFileNumberCount(string filter)
        {
            int result = 0;

            // The filter is normalised before string.Copy, which throws on null; an empty filter
            // counts every reference with an Identifier or Description and a low enough
            // SysIndexState.
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessService.AsDataModelAccess<IFileNumber>(null);
                if (DmsDataModelAccess != null)
                {
                    string localFilter = string.Copy(filter);
                    // Example: filter "2023" counts a reference with Identifier "Az 4/2023" even
                    // when its Description has no match, because the two tests are joined by OR.
                    result = DmsDataModelAccess.AsExtendedAccess().QueryOperator(
                        fileNumber => (fileNumber.Identifier.Contains(localFilter) || fileNumber.Description.Contains(localFilter))
                            && fileNumber.SysIndexState < 65000).Count();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.GetFileNumberCount, ex);
                // The error is recorded first, then rethrown unchanged so the caller still sees
                // the failure.
                throw;
            }

            return result;
        }

        public IFileNumber ReadFileNumberByBrowseFileNumber(IBrowseFileNumber browseFileNumber)
        {
            var DmsDataModelAccess = DmsDataModelAccessService.AsDataModelAccess<IFileNumber>(null);

            IFileNumber result = null;
            if (browseFileNumber != null && DmsDataModelAccess != null)
            {
                // The display row's FileNumber holds the record Identifier, so an empty value
                // leaves nothing to look up and a business exception is raised instead.
                if (string.IsNullOrEmpty(browseFileNumber.FileNumber))
                {
                    throw new DmsAppComponentsBusinessException(
                        "Kein eindeutiges Aktenzeichen für das ausgewählte Aktenzeichen vorhanden (AKTENZEICHEN ist <NULL>)");
                }

                // The match is on Identifier, the field TransformFileNumber copied into
                // FileNumber.
                result = DmsDataModelAccess.ReadSingle(fn => fn.Identifier == browseFileNumber.FileNumber);
            }

            return result;
        }

        public IList<IBrowseFileNumber> GetEmptyList()
        {
            IList<IBrowseFileNumber> result = new List<IBrowseFileNumber>();
            // Callers get one placeholder row rather than an empty list.
            result.Add(new EmptyBrowseFileNumber());
            return result;
        }

        private IDmsDataModelAccessService DmsDataModelAccessService
        {
            get
            {
                // The ?? assigns and returns the resolved service in one step; a null result from
                // the provider is not cached, so it is requested again next time.
                return
                    _dmsDataModelAccessService ?? (_dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null));
            }
        }

        private IList<IFileNumber> ReadFileNumbersByFilter(string filter)
        {
            IList<IFileNumber> result = new List<IFileNumber>();

            try
            {
                var DmsDataModelAccess = DmsDataModelAccessService.AsDataModelAccess<IFileNumber>(null);
                if (DmsDataModelAccess != null)
                {
                    var localFilter = string.Copy(filter);
                    // This must stay identical to the predicate in GetFileNumberCount, or the
                    // count and the rows will differ.
                    result = DmsDataModelAccess.Read(fileNumber => (fileNumber.Identifier.Contains(localFilter) || fileNumber.Description.Contains(localFilter))
                          && fileNumber.SysIndexState < 65000).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadFileNumbersByFilter, ex);
                throw;
            }

            return result;
        }

        private IList<IBrowseFileNumber> FileNumberDtoToBrowseFileNumbers(string filter)
        {
            // A null filter would make string.Copy in ReadFileNumbersByFilter throw, so it is
            // replaced here.
            if (filter == null)
            {
                filter = string.Empty;
            }

            IList<IFileNumber> _FileNumberDtoList = ReadFileNumbersByFilter(filter);
            IList<IBrowseFileNumber> result = new List<IBrowseFileNumber>();
            foreach (var _FileNumberDto in _FileNumberDtoList)
            {
                var fileNumber = TransformFileNumber(_FileNumberDto);
                if (fileNumber != null)
                {
                    result.Add(fileNumber);
                }
            }

            return result;
        }

        private IBrowseFileNumber TransformFileNumber(IFileNumber fileNumber)
        {
            // The six fields are copied one to one; Identifier becomes FileNumber, which
            // ReadFileNumberByBrowseFileNumber later uses as its key.
            return new BrowseFileNumber
                {
                    FileNumber = fileNumber.Identifier,
                    Description = fileNumber.Description,
                    Addition = fileNumber.Addition,
                    Area = fileNumber.Area,
                    Number = fileNumber.Number,
                    Year = fileNumber.Year
                };
        }
    }
}
