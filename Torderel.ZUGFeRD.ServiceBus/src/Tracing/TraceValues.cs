/*
 * Records process resource figures when a trace point starts and again at Stop, so that each trace
 * point reports current totals and how much they changed in between. The constructor records the
 * start time, the plug-in count, private bytes, the managed heap size and a combined count of
 * native modules and loaded assemblies. When traceModules is set, it also keeps the starting lists
 * of plug-ins, assemblies and modules. Stop must run before the delta properties and delta lists
 * are filled: it reads each figure again, stores the difference and collects items missing from
 * the starting lists. ValuesToString, ValuesToSnapShotString and ModulesToString turn the stored
 * figures into trace text.
 */
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Torderel.ZUGFeRD.ServiceBus.Tracing
{
    /// <summary>
    /// Helperclass holds smart client trace point data. Traces also previous and delta values.
    /// </summary>
    internal class TraceValues
    {
        /// <summary>
        /// Reads as: duration in seconds with seven decimals, then private bytes and managed heap
        /// in MB, then module and plug-in counts, each followed by its delta in parentheses. The
        /// left-aligned field widths keep the columns lined up across successive trace lines.
        /// </summary>
        private const string TraceLineFormat = "{0:F7}s pb:{1,-4:d}({2,-3:d}) mh:{3,-3:d}({4,-3:d}) dll:{5,-3:d}({6,-2:d}) plugIns:{7,-3:d}({8,-2:d})";
        private const string SnapShotTraceLineFormat = "Private bytes: {0} MB\r\nManaged heap: {1} MB\r\nDLLs: {2}\r\nThreads: {3}\r\nPlugIns (local): {4}";

        private const string ModulesTraceHeaderFormat = "Unmanaged ({0}):";
        private const string AssembliesTraceHeaderFormat = "Assemblies ({0}):";
        private const string AssemblyPlugInsTraceHeaderFormat = "AssemblyPlugIns ({0}):";
        private const string ComponentPlugInsTraceHeaderFormat = "ComponentPlugIns ({0}):";

        private const string ModuleTraceLineFormat = "{0,-5:d} KB  {1}";
        private const string ModuleTraceSumFormat = "{0} KB totally";

        private const string AssemblyPlugInTraceLineFormat = "{0,-5:d} KB  {1}, Location: {2}";
        private const string AssemblyPlugInTraceSumFormat = "{0} KB totally";

        private const string AssemblyTraceLineFormat = "{0,-5:d} KB  {1}, Location: {2}";
        private const string AssemblyTraceSumFormat = "{0} KB totally";

        private const string ComponentPlugInTraceLineFormat = "{0}, Location: {1}";

        /// <summary>
        /// Shown for a component plug-in when no ConfigurationContext has a Key equal to the
        /// plug-in's name.
        /// </summary>
        private const string UnknownPlugInPath = "<unknown> (not activated)";

       
#region Member

        /// <summary>
        /// The starting lists are filled only when traceModules is true. While a starting list is
        /// null, Stop builds no delta list for it and ModulesToString leaves out its section. A
        /// delta list holds the items present at Stop that were not in the starting list.
        /// </summary>
        private List<ProcessModule> modules;
        private List<ProcessModule> modulesDelta;
        private List<Assembly> assemblies;
        private List<Assembly> assembliesDelta;
        private List<IPlugInInfo> plugins;
        private List<IPlugInInfo> pluginsDelta;
        private IPlugInManager plugInManager;
        private IConfigurationManager configManager;

#endregion

#region Properties
        
        /// <summary>
        /// Helper method: Get the start time of the smart client host.
        /// </summary>
        public DateTime StartTime
        {
            // Set once in the constructor; Stop measures Duration from it.
            get; private set;
        }

        /// <summary>
        /// Helper method: Get the current runtime of the smart client host.
        /// </summary>
        public TimeSpan Duration
        {
            // Stays zero until Stop is called.
            get; private set;
        }

        /// <summary>
        /// Helper method: Get the count of all modules which are currently loaded.
        /// </summary>
        public int ModuleCount
        {
            // Sum of native process modules and AppDomain assemblies; it stays 0 if reading them
            // failed in the constructor.
            get;
            private set;
        }


        /// <summary>
        /// Helper method: Get the count of modules which are added since previous trace point.
        /// </summary>
        public int ModuleCountDelta
        {
            get;
            private set;
        }


        /// <summary>
        /// Helper method: Get the count of all PlugIns which are currently loaded.
        /// </summary>
        public int PlugInCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Helper method: Get the count of PlugIns which are added since previous trace point.
        /// </summary>
        public int PlugInCountDelta
        {
            get;
            private set;
        }

        /// <summary>
        /// Helper method: Get the total count of private bytes which are currently allocated.
        /// </summary>
        public long PrivateBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// Helper method: Get the count of private bytes which are added since previous trace point.
        /// </summary>
        public long PrivateBytesDelta
        {
            get;
            private set;
        }


        /// <summary>
        /// Helper method: Get the total count of heap bytes which are currently allocated.
        /// </summary>
        public long ManagedHeapBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// Helper method: Get the count of heap bytes which are added since previous trace point.
        /// </summary>
        public long ManagedHeapBytesDelta
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of TraceValues. Should be created with start of a trace point.
        /// </summary>
        /// <param name="traceModules">Flag indicates should we try do get also list of all loaded modules and plugins.</param>
        /// <param name="plugInMng">Current PlugIn manager in use.</param>
        public TraceValues(bool traceModules, IPlugInManager plugInMng, IConfigurationManager configMng)
        {
            // Each measurement sits in its own try block, so one failure leaves only that value at
            // its default of zero and the other values are still recorded. The plug-in count is
            // read outside any try.
            this.plugInManager = plugInMng;
            this.configManager = configMng;

            this.StartTime = DateTime.Now;

            Process currentProcess = CurrentProcessInfo.Process;
            Assembly[] assembliesRuntime = null;

            this.PlugInCount = this.plugInManager.PlugIns.Count;
            try
            {
                PrivateBytes = currentProcess.PrivateMemorySize64;
            }
            catch { }
            try
            {
                ManagedHeapBytes = System.GC.GetTotalMemory(false);
            }
            catch { }
            try
            {
                assembliesRuntime = AppDomain.CurrentDomain.GetAssemblies();
                // If this throws, ModuleCount stays 0, and Stop then treats the module count as
                // having no baseline and computes no module delta.
                this.ModuleCount = currentProcess.Modules.Count + assembliesRuntime.Length;
            }
            catch { }

            if (traceModules)
            {
                // ToList copies the manager's list at this moment, so plug-ins added later show up
                // only in the Stop comparison.
                plugins = plugInManager.PlugIns.ToList<IPlugInInfo>();
                try
                {
                    if (assembliesRuntime != null)
                    {
                        assemblies = assembliesRuntime.ToList<Assembly>();
                    }
                }
                catch
                { }
                try
                {
                    // Copies the modules loaded now, so that Stop can compare by FileName against
                    // this fixed set.
                    modules = new List<ProcessModule>(currentProcess.Modules.Cast<ProcessModule>().ToList());
                }
                catch
                { }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops the trace point. All member values would be updated once.
        /// </summary>
        public void Stop()
        {
            // Each delta is computed from the old total before the total is overwritten. Example:
            // 100 MB private bytes at start and 130 MB at Stop give PrivateBytesDelta 30 MB and
            // PrivateBytes 130 MB. A second Stop measures its deltas against the first Stop, while
            // Duration is still measured from StartTime.
            this.Duration = DateTime.Now - StartTime;

            int plugInCount = plugInManager.PlugIns.Count;
            PlugInCountDelta = plugInCount - this.PlugInCount;
            this.PlugInCount = plugInCount;

            Process currentProcess = CurrentProcessInfo.Process;
            Assembly[] assembliesRuntime = null;

        
            try
            {
                long heapBytes = System.GC.GetTotalMemory(false);
                ManagedHeapBytesDelta = heapBytes - ManagedHeapBytes;
                ManagedHeapBytes = heapBytes;
            }
            catch
            { }
            try
            {
                long privBytes = currentProcess.PrivateMemorySize64;
                PrivateBytesDelta = privBytes - PrivateBytes;
                PrivateBytes = privBytes;
            }
            catch { }
            try
            {
                assembliesRuntime = AppDomain.CurrentDomain.GetAssemblies();
                // A zero ModuleCount means the constructor could not read modules, so the delta
                // would be meaningless and the total is not updated either.
                if (ModuleCount != 0)
                {
                    int moduleCount =
                        currentProcess.Modules.Count + assembliesRuntime.Length;
                    ModuleCountDelta = moduleCount - ModuleCount;
                    this.ModuleCount = moduleCount;
                }
            }
            catch { }
            if (plugins != null)
            {
                // A plug-in counts as new when its PlugInName does not occur in the starting list.
                // Removed plug-ins never appear here, although PlugInCountDelta can be negative.
                pluginsDelta = plugInManager.PlugIns.Where(item => plugins.FirstOrDefault(i => i.PlugInName == item.PlugInName) == null).ToList();
            }
            try
            {
                if (assemblies != null && assembliesRuntime != null)
                {
                    // Assemblies are matched by FullName, so a second load of the same identity
                    // does not count as new.
                    assembliesDelta = assembliesRuntime.Where(item => assemblies.FirstOrDefault(i => i.FullName == item.FullName) == null).ToList();
                }
            }
            catch
            { }
            try
            {
                if (modules != null)
                {
                    // Modules are matched by FileName against the starting copy.
                    modulesDelta =
                        currentProcess.Modules.Cast<ProcessModule>().Where(
                            item => modules.FirstOrDefault(i => i.FileName == item.FileName) == null).ToList();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Helper method: Constructs a trace line from all member values.
        /// </summary>
        /// <returns>String value with all values displayed in a tabular line of values.</returns>
        public string ValuesToString()
        {
            StringBuilder bld = new StringBuilder();

            // Byte values are divided by 1024 twice with integer division, which truncates toward
            // zero. Example: a delta of 1,500,000 bytes gives 1464, then 1, so "(1  )" is shown; a
            // delta of -1,500,000 gives -1.
            bld.AppendFormat(TraceLineFormat,
                this.Duration.TotalSeconds,
                this.PrivateBytes / 1024 / 1024,
                this.PrivateBytesDelta / 1024 /1024,
                this.ManagedHeapBytes / 1024 / 1024,
                this.ManagedHeapBytesDelta / 1024 /1024,
                this.ModuleCount,
                this.ModuleCountDelta,
                this.PlugInCount,
                this.PlugInCountDelta
                );

            return bld.ToString();
        }

        /// <summary>
        /// Helper method: Constructs a snapshot string from all member values.
        /// </summary>
        /// <returns>String value with all values displayed in a tabular line of values.</returns>
        public string ValuesToSnapShotString()
        {
            StringBuilder bld = new StringBuilder();

            bld.AppendFormat(SnapShotTraceLineFormat,
                this.PrivateBytes / 1024 / 1024,
                this.ManagedHeapBytes / 1024 / 1024,
                this.ModuleCount,
                Torderel.Framework.ApplicationModel.CurrentProcessInfo.Process.Threads.Count,
                this.PlugInCount
                );

            return bld.ToString();
        }

        /// <summary>
        /// Lists either the starting sets or the delta sets (deltaValues true, available only after
        /// Stop). Full sets are sorted by name, and delta sets keep the order found. Each section
        /// is written only when its set is non-empty, with a header carrying the count, one line
        /// per item and a KB total.
        /// </summary>
        public string ModulesToString(bool deltaValues)
        {
            StringBuilder bld = new StringBuilder();
            int totalCount;
            long totalBytes;

            // add modules
            IEnumerable<ProcessModule> pmodules = deltaValues ? this.modulesDelta : this.modules;
            if (pmodules != null && pmodules.Count() > 0)
            {
                if (!deltaValues)
                {
                    pmodules = pmodules.OrderBy( i => i.FileName);
                }
                bld.AppendLine();
                bld.AppendFormat(ModulesTraceHeaderFormat, pmodules.Count());
                bld.AppendLine();
                totalCount = 0;
                try
                {
                   foreach( var i in pmodules) {
                        // The total adds raw bytes and is divided once at the end, while each line
                        // is truncated to KB on its own. Example: three modules of 1,500 bytes
                        // print 1 KB each but give a total of 4500/1024 = 4 KB.
                        totalCount += i.ModuleMemorySize;
                        bld.AppendFormat(ModuleTraceLineFormat, ( i.ModuleMemorySize / 1024), i.FileName);
                        bld.AppendLine();
                    }
                }
                catch { }
                bld.AppendFormat(ModuleTraceSumFormat, totalCount / 1024);
                bld.AppendLine();
            }

            // add assemblies
            IEnumerable<Assembly> passemblies = deltaValues ? this.assembliesDelta : this.assemblies;
            if (passemblies != null && passemblies.Count() > 0)
            {
                if (!deltaValues)
                {
                    passemblies = passemblies.OrderBy(i => i.ManifestModule.Name);
                }

                bld.AppendLine();
                bld.AppendFormat(AssembliesTraceHeaderFormat, passemblies.Count());
                bld.AppendLine();
                totalBytes = 0;
                try
                {
                    foreach (var i in passemblies) {
                        // Dynamic assemblies and assemblies without a file path have no file to
                        // measure. They print "?" with FullName in the location column and add
                        // nothing to the total.
                        if (i.IsDynamic || string.IsNullOrEmpty(i.Location))
                        {
                            bld.AppendFormat(AssemblyTraceLineFormat, "?", i.ManifestModule.Name, i.FullName);
                        }
                        else
                        {
                            // Size is the on-disk file length, not the memory the assembly uses.
                            var fi = new FileInfo(i.Location);
                            totalBytes += fi.Length;
                            bld.AppendFormat(AssemblyTraceLineFormat, fi.Length / 1024, i.ManifestModule.Name, i.Location);
                        }
                        bld.AppendLine();
                    }
                }
                catch { }
                bld.AppendFormat(AssemblyTraceSumFormat, totalBytes / 1024);
                bld.AppendLine();
            }

            //plugins
            IEnumerable<IPlugInInfo> pplugIns = deltaValues ? this.pluginsDelta : this.plugins;
            if (pplugIns != null && pplugIns.Count() > 0)
            {
                if (!deltaValues)
                {
                    pplugIns = pplugIns.OrderBy(i => i.PlugInName);
                }
                // Plug-ins that have an assembly are listed with file sizes. Those without one are
                // component plug-ins, and their location is looked up in configuration below.
                var assemblyPlugins = pplugIns.Where(i => i.PlugInAssembly != null).ToList();
                if (assemblyPlugins.Count > 0)
                {
                    bld.AppendLine();
                    bld.AppendFormat(AssemblyPlugInsTraceHeaderFormat, assemblyPlugins.Count);
                    bld.AppendLine();
                    totalBytes = 0;
                    try
                    {
                        assemblyPlugins.ForEach(plugIn =>
                        {
                            if (plugIn.PlugInAssembly.IsDynamic || string.IsNullOrEmpty(plugIn.PlugInAssembly.Location))
                            {
                                bld.AppendFormat(AssemblyPlugInTraceLineFormat, "?", plugIn.PlugInName, plugIn.PlugInAssembly.FullName);
                                bld.AppendLine();
                                return;
                            }
                            var fi = new FileInfo(plugIn.PlugInAssembly.Location);
                            bld.AppendFormat(AssemblyPlugInTraceLineFormat, fi.Length / 1024, plugIn.PlugInName, plugIn.PlugInAssembly.Location);
                            bld.AppendLine();
                            totalBytes += fi.Length;
                        }
                        );
                    }
                    catch { }
                    bld.AppendFormat(AssemblyPlugInTraceSumFormat, totalBytes / 1024);
                    bld.AppendLine();
                }
                var componentPlugIns = pplugIns.Where(i => i.PlugInAssembly == null).ToList();
                if (componentPlugIns.Count > 0)
                {
                    bld.AppendLine();
                    bld.AppendFormat(ComponentPlugInsTraceHeaderFormat, componentPlugIns.Count);
                    bld.AppendLine();
                    try
                    {
                        componentPlugIns.ForEach(plugIn =>
                        { 
                            // Takes the Location of the first configuration context that is a
                            // ConfigurationContext whose Key equals the plug-in name; contexts of
                            // other types are ignored.
                            var loaction = this.configManager.ConfigurationContexts.Select(item => new { item, cntx = item as ConfigurationContext }).Where(e => e.cntx != null && e.cntx.Key == plugIn.PlugInName).Select(e => e.item.Location).FirstOrDefault();

                            bld.AppendFormat(ComponentPlugInTraceLineFormat, plugIn.PlugInName, (loaction) ?? UnknownPlugInPath);
                            bld.AppendLine();
                        });
                    }
                    catch { }
                    bld.AppendLine();
                }
            }
            bld.AppendLine();
            return bld.ToString();
        }

        #endregion
    }
}
