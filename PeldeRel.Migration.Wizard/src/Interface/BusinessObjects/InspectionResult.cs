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
        None,
        // The service's names of the same value (its enum holds them as aliases of Success, and its ToString may give any of them).
        Ok = Success,
        Succeded = Success,
        Successful = Success,
        NotEnough = Error, NotExecuted = None, NotExecutable = Exception, InspectionDataFound = Warning
    }
}
