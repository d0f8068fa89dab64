// Stand-in for the vendor framework's message transport. Messages reach the subscribers of their topic in this
// process at once (on the publisher's thread), and the subscribers in the other programs of this machine through a
// spool folder: each message is written as a file there, and every process with subscriptions watches the folder
// and delivers the files of other processes. The folder is the appSetting or environment variable
// "Torderel.Framework.MessagingFolder" (default: "Torderel.Framework.Messaging" in the temp folder).
namespace Torderel.Framework.RemoteServices.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using Torderel.Framework.Diagnostics;

    internal static class MessageBus
    {
        private static readonly object Sync = new object();
        private static readonly List<Subscription> Subscriptions = new List<Subscription>();
        private static readonly string ProcessTag = Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N");
        private static Timer spoolTimer;
        private static DateTime spoolStart;
        private static readonly HashSet<string> SeenFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal static string SpoolFolder
        {
            get
            {
                var folder = Tracer.Setting("Torderel.Framework.MessagingFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "Torderel.Framework.Messaging") : folder;
            }
        }

        public static IDisposable Subscribe(string topicName, IObserver<ITopicMessage> observer)
        {
            var subscription = new Subscription(topicName, observer);
            lock (Sync)
            {
                Subscriptions.Add(subscription);
                StartSpoolWatch();
            }

            return subscription;
        }

        public static void Publish(ITopicMessage message)
        {
            Deliver(message);
            WriteToSpool(message);
        }

        private static void Deliver(ITopicMessage message)
        {
            List<Subscription> targets;
            lock (Sync)
            {
                targets = Subscriptions.Where(s => string.Equals(s.TopicName, message.TopicName, StringComparison.OrdinalIgnoreCase)).ToList();
            }

            foreach (var subscription in targets)
            {
                subscription.Deliver(message);
            }
        }

        private static void WriteToSpool(ITopicMessage message)
        {
            try
            {
                Directory.CreateDirectory(SpoolFolder);
                var document = new XElement(
                    "message",
                    new XAttribute("topic", message.TopicName),
                    new XAttribute("type", message.MessageType),
                    new XAttribute("process", ProcessTag),
                    (message.GetTableContent() ?? new Dictionary<string, string>()).Select(pair => new XElement("value", new XAttribute("key", pair.Key), pair.Value ?? string.Empty)));
                var name = DateTime.UtcNow.Ticks.ToString("D20") + "-" + Guid.NewGuid().ToString("N");
                var temp = Path.Combine(SpoolFolder, name + ".tmp");
                File.WriteAllText(temp, document.ToString(), Encoding.UTF8);
                File.Move(temp, Path.Combine(SpoolFolder, name + ".msg"));
                lock (Sync)
                {
                    SeenFiles.Add(name + ".msg");
                }
            }
            catch (IOException ex)
            {
                Tracer.Warning("Torderel.Framework.Messaging", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Tracer.Warning("Torderel.Framework.Messaging", ex);
            }
        }

        private static void StartSpoolWatch()
        {
            if (spoolTimer != null)
            {
                return;
            }

            spoolStart = DateTime.UtcNow;
            spoolTimer = new Timer(_ => ReadSpool(), null, 200, 200);
        }

        /// <summary>Delivers the messages other processes wrote since this process began to listen; removes files
        /// older than a minute.</summary>
        private static int reading;

        private static void ReadSpool()
        {
            if (Interlocked.Exchange(ref reading, 1) == 1)
            {
                return;
            }

            try
            {
                ReadSpoolFiles();
            }
            finally
            {
                Interlocked.Exchange(ref reading, 0);
            }
        }

        private static void ReadSpoolFiles()
        {
            string[] files;
            try
            {
                if (!Directory.Exists(SpoolFolder))
                {
                    return;
                }

                files = Directory.GetFiles(SpoolFolder, "*.msg");
            }
            catch (IOException)
            {
                return;
            }

            Array.Sort(files, StringComparer.Ordinal);
            foreach (var file in files)
            {
                var name = Path.GetFileName(file);
                lock (Sync)
                {
                    if (!SeenFiles.Add(name))
                    {
                        continue;
                    }
                }

                if (!long.TryParse(name.Split('-')[0], out var ticks))
                {
                    continue;
                }

                var written = new DateTime(ticks, DateTimeKind.Utc);
                try
                {
                    if (written < DateTime.UtcNow.AddMinutes(-1))
                    {
                        File.Delete(file);
                        continue;
                    }

                    if (written < spoolStart)
                    {
                        continue;
                    }

                    var document = XElement.Parse(File.ReadAllText(file, Encoding.UTF8));
                    if ((string)document.Attribute("process") == ProcessTag)
                    {
                        continue;
                    }

                    var content = document.Elements("value").ToDictionary(e => (string)e.Attribute("key"), e => e.Value);
                    Enum.TryParse((string)document.Attribute("type"), out MessageType type);
                    Deliver(new TableTopicMessage(type, (string)document.Attribute("topic"), content));
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    Tracer.Warning("Torderel.Framework.Messaging", ex);
                }
            }
        }

        private sealed class Subscription : IDisposable
        {
            private IObserver<ITopicMessage> observer;

            public Subscription(string topicName, IObserver<ITopicMessage> observer)
            {
                this.TopicName = topicName;
                this.observer = observer;
            }

            public string TopicName { get; }

            public void Deliver(ITopicMessage message)
            {
                var target = this.observer;
                if (target == null)
                {
                    return;
                }

                try
                {
                    target.OnNext(message);
                }
                catch (Exception ex) when (ex.IsCatchingAllowed())
                {
                    target.OnError(ex);
                }
            }

            public void Dispose()
            {
                lock (Sync)
                {
                    Subscriptions.Remove(this);
                }

                this.observer = null;
            }
        }
    }
}
