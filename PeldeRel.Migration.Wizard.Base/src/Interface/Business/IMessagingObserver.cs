/*
 * Observer of topic messages that raises each one again as a MessageReceived event for interested
 * code.
 */
using System;
using Torderel.Framework.EventModel;
using Torderel.Framework.RemoteServices.Messaging;

namespace PeldeRel.Migration.Wizard.Base.Interface.Business;
  public interface IMessagingObserver : IObserver<ITopicMessage>
  {
    event EventHandler<DataEventArgs<ITopicMessage>> MessageReceived;
  }
