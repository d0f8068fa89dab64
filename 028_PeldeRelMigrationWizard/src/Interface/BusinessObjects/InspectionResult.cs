/*
 * Error comes first and so is 0, the default of an unset field; None is 4.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum InspectionResult
    {
        Error,
        Warning,
        Success,
        Exception,
        None
    }
}
