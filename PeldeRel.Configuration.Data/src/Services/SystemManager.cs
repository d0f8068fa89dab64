/*
 * Resolves where suite components are installed and their program, config and log folders, plus
 * temp, roaming, database and data paths, caching each answer in a private field on first read.
 * Component lookups take two routes: the environment manager from the injected WorkItem's
 * services, or a ConfigDB instance obtained once through ConfigDBApplication. Most ConfigDB-based
 * getters throw ArgumentException when a component is missing or not successfully installed, while
 * GetProgPath returns null in that case. The database path comes from a broker INI value read
 * through the access controller, and ActiveDataPath is derived from it. WorkItem must be injected
 * before any getter runs.
 */
using System;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using System.IO;
using Torderel.ConfigDB;

using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Configuration.Data.Services
{
         [Service(typeof(PeldeRel.Configuration.Interface.Services.ISystemManager))]
        public class SystemManager : ISystemManager, IDisposable
        {
            /// <summary>
            /// Every service getter below reads WorkItem.Services on first use, so this property
            /// must be set by injection before any path or flag is requested.
            /// </summary>
            [ServiceDependency]
            public WorkItem WorkItem { get; set; }

            /// <summary>
            /// Backing field for PeldeRelClientComponent; it stays null until a lookup returns a
            /// component.
            /// </summary>
            private Torderel.Framework.Environment.IComponent pelderelClientComponent;

            private Torderel.Framework.Environment.IComponent pelderelServerComponent;

            private Torderel.Framework.Environment.IEnvironmentManager environmentManager;
            public Torderel.Framework.Environment.IEnvironmentManager EnvironmentManager
            {
                // Resolved once from the WorkItem's service collection and then reused; if the
                // lookup yields null, the next read tries again.
                get { return this.environmentManager ?? (this.environmentManager = this.WorkItem.Services.Get<IEnvironmentManager>()); }
            }

            private PeldeRel.Configuration.Interface.Services.ISaperionAccessController saperionAccessController;
            public PeldeRel.Configuration.Interface.Services.ISaperionAccessController SaperionAccessController
            {
                get
                {
                    return this.saperionAccessController ?? (this.saperionAccessController = this.WorkItem.Services.Get<ISaperionAccessController>());
                }
            }

            private Torderel.Framework.PlugInModel.IPlugInManager pluginManager;

            /// <summary>
            /// ActiveDataPath is derived from ActiveDatabasePath, so resolving the data path also
            /// resolves and caches the database path.
            /// </summary>
            private string activeDataPath;
            private string activeDatabasePath;

            public string ViewerProgPath
            {
                get
                {
                    // The check is IsNullOrEmpty rather than a null check. GetProgPath returns
                    // null for an absent component, so the lookup repeats on every read until it
                    // succeeds.
                    if (string.IsNullOrEmpty(this.viewerProgPath))
                    {
                        this.viewerProgPath = GetProgPath("R0000091");
                    }
                    return this.viewerProgPath;
                }
            }

            /// <summary>
            /// Cache fields for the lazy getters below; each getter treats null as not yet
            /// resolved.
            /// </summary>
            private string logPath;
            private string pelderelTempPath;
            private string pelderelProgramDir;
            private IConfigDB configDb;
            private string k0005201KonfigPath;
            private string k0005161KonfigPath;
            private string k0005161LogPath;
            private string getLocalAppData;
            private string k204ProgPath;
            private string k203ProgPath;
            private string k5100ProgPath;
            private string viewerProgPath;
            private string pelderelRoamingPath;

            public Torderel.Framework.PlugInModel.IPlugInManager PlugInManager
            {
                get
                {
                    return this.pluginManager ?? (this.pluginManager = this.WorkItem.Services.Get<IPlugInManager>());
                }
            }

            public Torderel.Framework.Environment.IComponent PeldeRelClientComponent
            {
                get
                {
                    // Uses the same component ID that PeldeRelProgramDir tries first, but
                    // resolves it through the environment manager instead of ConfigDb.
                    return this.pelderelClientComponent ??
                        (this.pelderelClientComponent = this.EnvironmentManager.GetComponent("K0000150"));
                }
            }

            public Torderel.Framework.Environment.IComponent PeldeRelServerComponent
            {
                get
                {
                    return this.pelderelServerComponent ??
                        (this.pelderelServerComponent = this.EnvironmentManager.GetComponent("K0000128"));
                }
            }

            public string GetAppData
            {
                get
                {
                    // SpecialFolder.ApplicationData is the user's roaming application-data folder.
                    return getLocalAppData ?? (getLocalAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
                }
            }

            public string ActiveDataPath
            {
                get
                {
                    // Takes the directory part of the database path, so D:\Data\Db\DMSDB gives
                    // D:\Data\Db. It reads ActiveDatabasePath first and therefore throws whenever
                    // that getter throws.
                    return this.activeDataPath ?? (this.activeDataPath = Path.GetDirectoryName(this.ActiveDatabasePath));
                }
            }

            public string ActiveDatabasePath
            {
                get
                {
                    if (this.activeDatabasePath == null)
                    {
                        if (string.IsNullOrWhiteSpace(this.activeDatabasePath))
                        {
                            // A missing key falls back to the empty default, which the next check
                            // turns into an exception.
                            this.activeDatabasePath = this.ReadBrokerIniValue("TORDEREL Database", "Database", "");
                        }

                        if (string.IsNullOrWhiteSpace(this.activeDatabasePath))
                        {
                            // Any blank result, including the empty default, ends in
                            // ArgumentException here.
                            throw new ArgumentException("DMSDB Datenbankpfad konnte nicht ermittelt werden");
                        }
                    }
                    return this.activeDatabasePath;
                }
            }

            public string PeldeRelProgramDir
            {
                get
                {
                    if (this.pelderelProgramDir == null)
                    {
                        // Both lookups run even when the first one succeeds. K0000150 is
                        // preferred, and K0000128 is used only when the first is absent or not
                        // successfully installed.
                        var clientComponent = this.ConfigDb.GetComponent("K0000150");
                        var serverComponent = this.ConfigDb.GetComponent("K0000128");
                        if (clientComponent != null && clientComponent.IsSuccessfullyInstalled())
                        {
                            this.pelderelProgramDir = clientComponent.ProgPath;
                        }
                        else if (serverComponent != null && serverComponent.IsSuccessfullyInstalled())
                        {
                            this.pelderelProgramDir = serverComponent.ProgPath;
                        }
                    }
                    // If neither component is installed, null is returned without an exception and
                    // the field stays null, so every later read repeats both lookups.
                    return this.pelderelProgramDir;
                }
            }

            public string GetK0005201KonfigPath
            {
                get
                {
                    // The component getters share one pattern: on first read they look up the ID
                    // in ConfigDb and cache the chosen path. A null or not successfully installed
                    // component throws ArgumentException and caches nothing, so the next call
                    // retries.
                    if (this.k0005201KonfigPath == null)
                    {
                        var component = this.ConfigDb.GetComponent("K0005201");

                        if (component != null && component.IsSuccessfullyInstalled())
                        {
                            this.k0005201KonfigPath = component.ConfigPath;
                        }
                        else
                            throw new ArgumentException("Installationsfehler: K0005201 KonfigPath kann nicht gelesen werden");
                    }
                    return this.k0005201KonfigPath;
                }
            }
            public string GetK0005161KonfigPath
            {
                get
                {
                    if (this.k0005161KonfigPath == null)
                    {
                        var component = this.ConfigDb.GetComponent("K0005161");

                        if (component != null && component.IsSuccessfullyInstalled())
                        {
                            this.k0005161KonfigPath = component.ConfigPath;
                        }
                        else 
                            throw new ArgumentException("Installationsfehler: K0005161 KonfigPath kann nciht gelesen werden");
                    }
                    return this.k0005161KonfigPath;
                }
            }
            public string GetK0005161LogPath
            {
                get
                {
                    if (this.k0005161LogPath == null)
                    {
                        // Reads the same component as GetK0005161KonfigPath but caches separately,
                        // so each getter does its own ConfigDb lookup.
                        var component = this.ConfigDb.GetComponent("K0005161");

                        if (component != null && component.IsSuccessfullyInstalled())
                        {
                            this.k0005161LogPath = component.LogPath;
                        } else
                            throw new ArgumentException("Installationsfehler: K0005161 LogPath kann nicht gelesen werden");
                    }
                    return this.k0005161LogPath;
                }
            }

            public string GetK0000204ProgPath
            {
                get
                {
                    if (this.k204ProgPath == null)
                    {
                        var component = this.ConfigDb.GetComponent("K0000204");

                        if (component != null && component.IsSuccessfullyInstalled())
                        {
                            this.k204ProgPath = component.ProgPath;
                        } else
                             throw new ArgumentException("Installationsfehler: k204 ist nicht korrekt installiert");

                    }
                    return this.k204ProgPath;
                }
            }

            public string GetK0000203ProgPath
            {
                get
                {
                    if (this.k203ProgPath == null)
                    {
                        var component = this.ConfigDb.GetComponent("K0000203");

                        if (component != null && component.IsSuccessfullyInstalled())
                        {
                            this.k203ProgPath = component.ProgPath;
                        }
                        else
                             throw new ArgumentException("Installationsfehler: k203 ist nicht korrekt installiert");
                    }
                    return this.k203ProgPath;
                }
            }
            /// <summary>
            /// Not cached: every call queries ConfigDb again, for the same ID that
            /// GetK0000203ProgPath reads.
            /// </summary>
            public bool IsOcrInstalled()
            {
                var component = this.ConfigDb.GetComponent("K0000203");
                return component != null && component.IsSuccessfullyInstalled();
            }
            public bool IsServerVersionInstalled()
            {
                var component = this.ConfigDb.GetComponent("K0000128");
                return component != null && component.IsSuccessfullyInstalled();
            }


            /// <summary>
            /// Created on first use by running a ConfigDBApplication whose callback stores the
            /// manager's ConfigDB. The getter returns whatever the callback left in the field once
            /// Run returns. If the callback never ran, the result is null and the next read runs it
            /// again.
            /// </summary>
            private IConfigDB ConfigDb
            {
                get
                {
                    if (this.configDb == null)
                    {
                        new Torderel.ConfigDB.ConfigDBApplication().Run(delegate(IConfigDBManager configDbManager)
                        {
                            this.configDb = configDbManager.ConfigDB;
                        }
                        );
                    }
                    return this.configDb;
                }
            }

            public string LogPath
            {
                get
                {
                    if (this.logPath == null)
                    {
                        // As in PeldeRelProgramDir, the server component is used when the client
                        // component is absent or not successfully installed.
                        var clientComponent = this.PeldeRelClientComponent;
                        this.logPath = clientComponent != null && clientComponent.IsSuccessfullyInstalled() ? clientComponent.LogPath : this.PeldeRelServerComponent.LogPath;
                    }
                    return this.logPath;
                }
            }

            public string PeldeRelTempPath
            {
                get
                {
                    if (this.pelderelTempPath == null)
                    {
                        // GetTempPath ends with a separator, so C:\Temp\ becomes
                        // C:\Temp\PeldeRel; Path.Combine accepts either form.
                        this.pelderelTempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PeldeRel");
                    }
                    return this.pelderelTempPath;
                }
            }

            public string GetPeldeRelRoamingPath
            {
                get
                {
                    if (this.pelderelRoamingPath == null)
                    {
                        // Plain concatenation instead of Path.Combine. It relies on GetFolderPath
                        // returning the folder without a trailing separator.
                        this.pelderelRoamingPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\PELDEREL";
                    }
                    return this.pelderelRoamingPath;
                }
            }

            public bool IsSchriftguterstellungProInstalled
            {
                get
                {
                    // These flags ask the environment manager on every read and are not cached,
                    // whereas IsOcrInstalled and IsServerVersionInstalled ask ConfigDb.
                    var component = this.EnvironmentManager.GetComponent("K0005100");
                    return component != null && component.IsSuccessfullyInstalled();
                }
            }

            public bool IsPhantasyInstalled
            {
                get
                {
                    var component = this.EnvironmentManager.GetComponent("K0005037");
                    return component != null && component.IsSuccessfullyInstalled();
                }
            }

            public string GetK0005100ProgPath
            {
                get
                {
                    if (string.IsNullOrEmpty(this.k5100ProgPath))
                    {
                        this.k5100ProgPath = GetProgPath("K0005100");
                    }
                    return this.k5100ProgPath;
                }
            }
            
            /// <summary>
            /// Shared by ViewerProgPath and GetK0005100ProgPath. It returns null instead of
            /// throwing when the component is missing or not successfully installed, so callers
            /// must handle null.
            /// </summary>
            private string GetProgPath(string componentId)
            {
                var component = this.EnvironmentManager.GetComponent(componentId);
                if (component != null && component.IsSuccessfullyInstalled())
                {
                    return component.ProgPath;
                }
                else
                    return null;
            }

            /// <summary>
            /// Constructing does nothing: every dependency and path is resolved lazily through the
            /// properties, so ConfigDb and the services are untouched until a getter runs.
            /// </summary>
            [InjectionConstructor]
            public SystemManager()
            {
            }

            public string ReadBrokerIniValue(string section, string key, string defaultValue)
            {
                // Passes section, key and default straight to the access controller;
                // ActiveDatabasePath is the caller inside this class.
                return this.SaperionAccessController.ReadString(section, key, defaultValue);
            }
            
            #region IDisposable
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releases nothing here; subclasses can override it to free their own resources, and
            /// Dispose() calls it with disposing set to true.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }
            #endregion
        }
}
