/*
 * Declares subscribe and unsubscribe calls and an event raised for each activation message.
 */
using System;

namespace PeldeRel.Migration.ActivateDmsService.Interface.Business
{
    public interface IMessagingObserver
    {
        void SubscribeToMessages();
        void UnsubscribeFromMessages();
        event EventHandler ActivateMessageReceived;
    }
}
