/*
 * Turns a stream of topic messages into a .NET event: each OnNext value, and a null on completion,
 * is raised through MessageReceived to whoever subscribed.
 */
using System;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;

namespace PeldeRel.Migration.Wizard.Base.Business;
[Service(typeof (IMessagingObserver))]
public class MessagingObserver : IMessagingObserver, IObserver<ITopicMessage>
{
  public event EventHandler<DataEventArgs<ITopicMessage>>? MessageReceived;
  /// <summary>
  /// Completion is signalled as a null message, so handlers must accept null.
  /// </summary>
  public void OnCompleted() => FireMessageReceived(null);
  public void OnError(Exception error)
  {
  }
  public void OnNext(ITopicMessage value) => FireMessageReceived(value);
  private void FireMessageReceived(ITopicMessage topicMessage)
  {
    EventHandler<DataEventArgs<ITopicMessage>> messageReceived = MessageReceived;
    if (messageReceived == null)
      return;
    messageReceived(this, new DataEventArgs<ITopicMessage>(topicMessage));
  }
}
