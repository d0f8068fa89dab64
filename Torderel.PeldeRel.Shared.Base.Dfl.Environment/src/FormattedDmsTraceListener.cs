/*
 * Builds another listener, chosen by a registered type name in its configuration parameters, and
 * forwards writes, flushes and closing to it. The inner listener is created through the work
 * item's container with the same key, formatter reference and remaining parameters, so it is
 * configured as if declared directly. TraceData drops records whose text contains the
 * DflEnvironmentTracer.GetScopeObject name. When no inner type resolves, every forwarding member
 * does nothing.
 */
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Diagnostics;

namespace Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter
{
    [TraceListener(typeof(FormattedDmsTraceListener))]
    public class FormattedDmsTraceListener : FormattedTraceListenerBase
    {
        /// <summary>
        /// Null when the configured type name is not registered; every member checks for this.
        /// </summary>
        private TraceListener TraceListener { get; set; }

        private static string FilterCriteria
        {
            // Matched as a substring of the record's ToString, so any record mentioning the
            // scope-opening method is suppressed.
            get { return "Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter.DflEnvironmentTracer.GetScopeObject"; }
        }

        private static string CustomParameterKey
        {
            // Parameter holding the catalog name of the inner listener type; it must be present,
            // or the dictionary lookup throws.
            get { return "DflTraceListenerType"; }
        }

        [InjectionConstructor]
        public FormattedDmsTraceListener([Dependency(Name = "traceListenerKey")]string key, [Dependency(Name = "traceListenerFormatterRef")]string formatterRef, [Dependency(Name = "traceListenerParameters")]IDictionary<string, object> parameters, [ServiceDependency(Required = false)]ITraceManager traceManager, [ServiceDependency]WorkItem workItem)
            : base(key, formatterRef, traceManager)
        {
            Guard.ArgumentNotNullOrEmptyString(key, "key");
            Guard.ArgumentNotNull(parameters, "parameters");

            var traceListenerRef = (string)parameters[CustomParameterKey];
            // Removed so the inner listener receives only its own parameters; this also changes
            // the caller's dictionary.
            parameters.Remove(CustomParameterKey);
            
            var traceListenerType = workItem.Services.Get<ITypeCatalog>().GetRegisteredType(traceListenerRef);

            if (traceListenerType == null)
            {
                return;
            }

            // Registered under the same names this constructor takes, so AddNew can inject them
            // into the inner listener; all three are unregistered again right after the build.
            var keyDependencyKey = workItem.Items.RegisterDependency(typeof(string), "traceListenerKey", key);
            var formatterDependencyKey = workItem.Items.RegisterDependency(typeof(string), "traceListenerFormatterRef", formatterRef);
            var parameterDependencyKey = workItem.Items.RegisterDependency(typeof(IDictionary<string, object>), "traceListenerParameters", parameters);

            // A built object that is not a TraceListener leaves the property null.
            TraceListener = workItem.Items.AddNew(traceListenerType) as TraceListener;

            workItem.Items.UnregisterDependency(keyDependencyKey);
            workItem.Items.UnregisterDependency(formatterDependencyKey);
            workItem.Items.UnregisterDependency(parameterDependencyKey);
        }

        public override bool IsThreadSafe
        {
            get
            {
                // Reports false when there is no inner listener.
                return TraceListener != null && TraceListener.IsThreadSafe;
            }
        }

        public override string Name
        {
            get
            {
                return "DmsTraceListener";
            }
        }

        public override void Close()
        {
            if (TraceListener != null)
            {
                TraceListener.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (TraceListener != null)
                {
                    TraceListener.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public override void WriteLine(string message)
        {
            if (TraceListener != null)
            {
                TraceListener.WriteLine(message);
            }
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            if (TraceListener != null &&
                !data.ToString().Contains(FilterCriteria))
            {
                TraceListener.TraceData(eventCache, source, eventType, id, data);
            }
        }

        public override void Flush()
        {
            if (TraceListener != null)
            {
                TraceListener.Flush();
            }
        }
        public override void Write(string message)
        {
            if (TraceListener != null)
            {
                TraceListener.Write(message);
            }
        }

        public override int GetHashCode()
        {
            if (TraceListener == null)
            {
                // Hash follows the inner listener, matching Equals, which compares Name and inner
                // listener.
                return Name.GetHashCode();
            }
            return TraceListener.GetHashCode();
        }

        public override string ToString()
        {
            if (TraceListener == null)
            {
                return Name;
            }
            return string.Format("{0}, BaseListener: {1}", Name, TraceListener);
        }

        public override bool Equals(object obj)
        {
            var listener =
                obj as FormattedDmsTraceListener;
            if (listener == null)
            {
                return false;
            }
            // Name is constant, so two instances are equal when they wrap equal inner listeners or
            // both have none.
            return listener.Name == Name && object.Equals(listener.TraceListener, TraceListener);
        }
    }
}
