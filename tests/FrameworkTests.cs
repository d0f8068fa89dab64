using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Suite.Tests {
    /// <summary>Jobs that run through the framework stand-in (stubs/Torderel.Framework).</summary>
    [TestClass]
    public class FrameworkTests {
        /// <summary>A subscriber of the client helper's global event, built in the host's work-item tree.</summary>
        public class NewInformationSubscriber {
            public List<ITopicMessage> Received { get; } = new List<ITopicMessage>();

            [EventSubscription(EventTopics.NewInformationReceived)]
            public void OnNewInformationReceived(object sender, DataEventArgs<ITopicMessage> e) => Received.Add(e.Data);
        }

        private static void Publish(IMessagingService bus, string topic, string user) =>
            bus.PublishMessage(MessagingServiceFactory.CreateTableTopicMessage(MessageType.System, topic,
                new Dictionary<string, string> { { MessageTableKeys.DocumentGuid, Guid.NewGuid().ToString() }, { MessageTableKeys.UserId, user } }));

        [TestMethod]
        public void RecognitionMessages_ReachNewInformationSubscribers_OnlyForTheInitializedUser_UntilDisposed() {
            // A bus folder of this test alone, so that no other program's messages come in.
            Environment.SetEnvironmentVariable("Torderel.Framework.MessagingFolder", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

            // The host's part: load the plug-in, take the messaging manager, initialize it for the user.
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
            var messagingManager = root.Services.Get<IMessagingManager>(true);
            var subscriber = root.Items.AddNew<NewInformationSubscriber>();
            messagingManager.Initialize("u1");

            var bus = root.Services.Get<IMessagingService>(true);
            Publish(bus, RecognitionMessageTopics.DocumentPreprocessed, "u1");
            Publish(bus, RecognitionMessageTopics.AnalyseErrorOccurred, "u2");
            Publish(bus, RecognitionMessageTopics.InitializationFinished, "u1");
            Publish(bus, RecognitionMessageTopics.DocumentAnalysed, "u1");

            CollectionAssert.AreEqual(new[] { RecognitionMessageTopics.DocumentPreprocessed, RecognitionMessageTopics.DocumentAnalysed },
                subscriber.Received.ConvertAll(m => m.TopicName));

            messagingManager.DisposeMessaging("u1");
            Publish(bus, RecognitionMessageTopics.AnalyseErrorOccurred, "u1");
            Assert.AreEqual(2, subscriber.Received.Count);
        }

        /// <summary>A second Initialize for the user (the tray's extensions start messaging again) leaves one
        /// subscription per topic: a message reaches the subscribers once.</summary>
        [TestMethod]
        public void RecognitionMessages_ReachNewInformationSubscribersOnce_AfterASecondInitialize() {
            Environment.SetEnvironmentVariable("Torderel.Framework.MessagingFolder", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
            var messagingManager = root.Services.Get<IMessagingManager>(true);
            var subscriber = root.Items.AddNew<NewInformationSubscriber>();
            messagingManager.Initialize("u1");
            messagingManager.Initialize("u1");

            Publish(root.Services.Get<IMessagingService>(true), RecognitionMessageTopics.DocumentAnalysed, "u1");

            Assert.AreEqual(1, subscriber.Received.Count);
            messagingManager.DisposeMessaging("u1");
        }
    }
}
