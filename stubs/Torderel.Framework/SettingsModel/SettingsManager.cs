// Stand-in for the vendor framework's settings manager. The settings of context C and key K are the file
// "<settings folder>\C\K.xml" (XmlSerializer); the folder is the appSetting or environment variable
// "Torderel.Framework.SettingsFolder" (default: "Torderel\Settings" in the user's application data). Settings read
// are kept in memory until written or removed. Where none are kept, NotPresentBehavior.CreateNew (and its aliases
// Create, Standard, ...) gives a new T, ReturnNull (Empty, ...) null, Throw an exception (a mandatory read only).
namespace Torderel.Framework.SettingsModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ObjectBuilder;

    internal sealed class SettingsManager : ISettingsManager
    {
        private readonly Dictionary<string, object> kept = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public string ActiveSettingsContextKey { get; set; }

        internal static string Folder
        {
            get
            {
                var folder = Tracer.Setting("Torderel.Framework.SettingsFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Torderel", "Settings") : folder;
            }
        }

        public ISettingsContext GetSettingsContext(string contextKey) => new SettingsContext(this, contextKey);

        public T ReadSettings<T>(string contextKey, string settingsKey) where T : class => this.ReadSettings<T>(contextKey, settingsKey, false, NotPresentBehavior.CreateNew, true);

        public T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk) where T : class => this.ReadSettings<T>(contextKey, settingsKey, onDisk, NotPresentBehavior.CreateNew, true);

        public T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk, NotPresentBehavior notPresentBehavior) where T : class
            => this.ReadSettings<T>(contextKey, settingsKey, onDisk, notPresentBehavior, true);

        public T ReadSettings<T>(string contextKey, string settingsKey, bool onDisk, NotPresentBehavior notPresentBehavior, bool isMandatory) where T : class
        {
            var id = Id(contextKey, settingsKey);
            lock (this.kept)
            {
                if (!onDisk && this.kept.TryGetValue(id, out var inMemory) && inMemory is T typed)
                {
                    return typed;
                }
            }

            var file = FileOf(contextKey, settingsKey);
            if (File.Exists(file))
            {
                T settings;
                using (var stream = File.OpenRead(file))
                {
                    settings = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }

                this.Keep(id, settings);
                return settings;
            }

            switch (notPresentBehavior)
            {
                case NotPresentBehavior.CreateNew:
                    var created = (T)Activator.CreateInstance(typeof(T));
                    this.Keep(id, created);
                    return created;
                case NotPresentBehavior.Throw when isMandatory:
                    throw new FrameworkException("No settings " + settingsKey + " are kept in the context " + contextKey + ".");
                default:
                    return null;
            }
        }

        public void WriteSettings(string contextKey, object settings, string settingsKey)
        {
            Guard.ArgumentNotNull(settings, nameof(settings));
            (settings as ISettings)?.PrepareSaving();
            var file = FileOf(contextKey, settingsKey);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var stream = File.Create(file))
            {
                new XmlSerializer(settings.GetType()).Serialize(stream, settings);
            }

            if (settings is ISettings written)
            {
                written.IsDirty = false;
            }

            this.Keep(Id(contextKey, settingsKey), settings);
        }

        public void WriteAllSettings()
        {
            KeyValuePair<string, object>[] all;
            lock (this.kept)
            {
                all = new List<KeyValuePair<string, object>>(this.kept).ToArray();
            }

            foreach (var entry in all)
            {
                var names = entry.Key.Split(new[] { '|' }, 2);
                this.WriteSettings(names[0], entry.Value, names[1]);
            }
        }

        public void RemoveSettings(string contextKey, string settingsKey, Type settingsType, bool onDisk)
        {
            lock (this.kept)
            {
                this.kept.Remove(Id(contextKey, settingsKey));
            }

            var file = FileOf(contextKey, settingsKey);
            if (onDisk && File.Exists(file))
            {
                File.Delete(file);
            }
        }

        private static string Id(string contextKey, string settingsKey) => contextKey + "|" + settingsKey;

        private static string FileOf(string contextKey, string settingsKey)
        {
            Guard.ArgumentNotNullOrEmptyString(contextKey, nameof(contextKey));
            Guard.ArgumentNotNullOrEmptyString(settingsKey, nameof(settingsKey));
            return Path.Combine(Folder, contextKey, settingsKey + ".xml");
        }

        private void Keep(string id, object settings)
        {
            lock (this.kept)
            {
                this.kept[id] = settings;
            }
        }

        private sealed class SettingsContext : ISettingsContext
        {
            private readonly SettingsManager manager;

            public SettingsContext(SettingsManager manager, string key)
            {
                this.manager = manager;
                this.Key = key;
            }

            public string Key { get; }

            public void WriteSettings(string settingsKey, object settings) => this.manager.WriteSettings(this.Key, settings, settingsKey);
        }
    }
}
