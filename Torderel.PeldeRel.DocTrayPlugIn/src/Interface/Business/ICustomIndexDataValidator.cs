// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business
{
    using Torderel.Framework.Validation;

    /// <summary>The filing masks' custom field checks: each hands the field to the first matching validator extender.</summary>
    public interface ICustomIndexDataValidator
    {
        void CheckTopic(object sender, CustomValidationEventArgs e);

        void CheckYearOfAssessmentList(object sender, CustomValidationEventArgs e);

        void CheckClientBasicData(object sender, CustomValidationEventArgs e);

        void CheckAnalysedDocumentType(object sender, CustomValidationEventArgs e);

        void CheckContractStartDate(object sender, CustomValidationEventArgs e);

        void CheckContractEndDate(object sender, CustomValidationEventArgs e);

        void CheckFutureDateNotValid(object sender, CustomValidationEventArgs e);

        void CheckPastDateNotValid(object sender, CustomValidationEventArgs e);

        void CheckInvocieNumberValid(object sender, CustomValidationEventArgs e);
    }
}
