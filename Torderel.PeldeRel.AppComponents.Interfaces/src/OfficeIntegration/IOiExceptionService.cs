/*
 * Shows an exception in a short or a full dialog; the overload with a yes/no question returns the
 * user's choice as an OiMessageResult.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOiExceptionService
    {
        void ShowSimpleExceptionDialog(Exception exception);
        void ShowFullExceptionDialog(Exception exception);
        OiMessageResult ShowFullExceptionDialog(Exception exception,
                                                string yesNoQuestion);
    }
}
