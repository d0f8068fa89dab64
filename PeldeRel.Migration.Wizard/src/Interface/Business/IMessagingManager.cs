/*
 * Raises MessageReceived with a topic message wrapped in DataEventArgs. Subscribers stay
 * referenced by the publisher until they unsubscribe.
 */
using Torderel.Framework.EventModel;
using Torderel.Framework.RemoteServices.Messaging;

namespace PeldeRel.Migration.Wizard.Interface.Business
{
    public interface IMessagingManager
    {
        event System.EventHandler<DataEventArgs<ITopicMessage>> MessageReceived;
    }
}
