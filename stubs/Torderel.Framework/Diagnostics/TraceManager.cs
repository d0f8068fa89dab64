// Stand-in for the framework's trace settings. They start from appSettings "Tracing.Enabled", "Tracing.Level" and
// "Tracing.Categories" (names separated by ';'); a category not named there is still traced, but TryGetTraceCategory
// reports only the named ones. Trace listeners added by key also receive every traced line (System.Diagnostics.Trace).
// The host's configured listeners: the setting (appSettings or environment) "Tracing.Listener.<key>" names the log file
// of a formatted text listener under that key (made when the key is first asked for).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Torderel.Framework.Diagnostics
{
    public class TraceManager : ITraceManager
    {
        private readonly HashSet<string> categories;
        private readonly Dictionary<string, System.Diagnostics.TraceListener> listeners = new Dictionary<string, System.Diagnostics.TraceListener>();

        public TraceManager()
        {
            var settings = ConfigurationManager.AppSettings;
            TracingEnabled = string.Equals(settings["Tracing.Enabled"], "true", StringComparison.OrdinalIgnoreCase);
            TraceLevel = Enum.TryParse(settings["Tracing.Level"], out Level level) ? level : Level.Information;
            categories = new HashSet<string>((settings["Tracing.Categories"] ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()));
        }

        public bool TracingEnabled { get; set; }

        public Level TraceLevel { get; set; }

        public bool TryGetTraceCategory(string name, out string category)
        {
            category = categories.Contains(name) ? name : null;
            return category != null;
        }

        public bool IsTraced(Level level)
        {
            return TracingEnabled && level != Level.None && level <= TraceLevel;
        }

        public void AddTraceListener(string key, System.Diagnostics.TraceListener listener)
        {
            lock (listeners)
            {
                RemoveTraceListener(key);
                listeners[key] = listener;
                System.Diagnostics.Trace.Listeners.Add(listener);
            }
        }

        public void RemoveTraceListener(string key)
        {
            lock (listeners)
            {
                if (listeners.TryGetValue(key, out var listener))
                {
                    listeners.Remove(key);
                    System.Diagnostics.Trace.Listeners.Remove(listener);
                }
            }
        }

        public bool TryGetTraceListener(string key, out System.Diagnostics.TraceListener listener)
        {
            lock (listeners)
            {
                if (!listeners.TryGetValue(key, out listener))
                {
                    var file = Tracer.Setting("Tracing.Listener." + key);
                    if (!string.IsNullOrEmpty(file))
                    {
                        var folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
                        System.IO.Directory.CreateDirectory(folder);
                        listener = new FormattedTextWriterTraceListener(key, System.IO.Path.GetFileName(file), folder, null, SessionFileMode.Append);
                        AddTraceListener(key, listener);
                    }
                }

                return listener != null;
            }
        }
    }
}
