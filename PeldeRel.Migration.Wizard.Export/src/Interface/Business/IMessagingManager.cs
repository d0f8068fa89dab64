/*
 * Exposes incoming migration and export topic messages to the wizard as a single event.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Business
{
    using Torderel.Framework.EventModel;
    using Torderel.Framework.RemoteServices.Messaging;
    using System;

    public interface IMessagingManager
    {
        /// <summary>
        /// Occurs when a message is received.
        /// </summary>
        event EventHandler<DataEventArgs<ITopicMessage>> MessageReceived;
    }
}
