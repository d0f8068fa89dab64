/*
 * Checks a multi-index date value as a full date (day, month and year, in the current culture or as dd.MM.yyyy /
 * ddMMyyyy); where dates in the future are not allowed, a date after today fails. A failed check is recorded with the
 * field's name.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.Validators
{
    using System;
    using System.Globalization;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public sealed class DmsFullDateValidator
    {
        private static readonly string[] FullDateFormats = { "dd.MM.yyyy", "d.M.yyyy", "ddMMyyyy" };

        public DmsFullDateValidator(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        public WorkItem WorkItem { get; }

        public bool ValidateFieldValue(MultiIndexField field, string fieldValue, string dateFieldName, bool inFuture)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            DateTime date;
            var value = (fieldValue ?? string.Empty).Trim();
            var parsed = DateTime.TryParseExact(value, FullDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                         || (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) && date.TimeOfDay == TimeSpan.Zero
                             && value.IndexOf(date.Year.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal) >= 0);
            var result = parsed && (inFuture || date.Date <= DateTime.Today);
            if (!result)
            {
                DmsRecorder.RecordInformation(Reasons.Application, MultiIndexDialogModule.FullDateValidatorValidateFieldValue,
                    "'{0}' is no valid full date for {1}", fieldValue, dateFieldName);
            }

            return result;
        }
    }
}
