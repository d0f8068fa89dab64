/*
 * Answers a message dialog can return; None comes first and is the default value 0.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public enum
        OiMessageResult
    {
        None,
        Yes,
        No,
        Cancel,
        Ok
    }
}
