/*
 * Office-integration settings are read from disk once and cached by the OiSettings property.
 * ReadOiSettings asks GetExistingOiSettingsFileName for the first existing settings file and
 * deserializes it with XmlSerializer. When no file is found or deserialization yields null, it
 * uses a new OiSettings. WriteOiSettings always writes to the user configuration folder.
 * GetOfficeComponent searches either the settings passed to it or the cached ones. The public
 * methods and the reader, writer and file-search helpers each run inside a recorder scope tagged
 * with the matching BaseServicesModule code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Torderel.PeldeRel.AppComponents.Base.Services.OpCodes;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Base.Services
{
  [DmsService(typeof (IOiSettingsService))]
  public sealed class OiSettingsService : IOiSettingsService
  {
    private const string OiSettingsFileName = "DMSClassicOISettings.xml";

    /// <summary>
    /// Stays null until the OiSettings property is first read.
    /// </summary>
    private OiSettings TheCentralOiSettings { get; set; }

    public OiSettings OiSettings
    {
      get
      {
        // Only the first get reads from disk. Later gets return the same instance, even after
        // WriteOiSettings has saved other settings, because writing does not touch this cache.
        if (TheCentralOiSettings == null)
          TheCentralOiSettings = ReadOiSettings();
        return TheCentralOiSettings;
      }
    }

    public OiSettings ReadOiSettings()
    {
      OiSettings oiSettings = null;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.ReadOiSettings, null, this))
      {
        string existingOiSettingsFileName = GetExistingOiSettingsFileName();
        // GetOiSettingsReader throws ArgumentException for a missing file, so this check stops
        // that from happening when no candidate exists.
        if (!string.IsNullOrEmpty(existingOiSettingsFileName) && File.Exists(existingOiSettingsFileName))
        {
          XmlTextReader oiSettingsReader = GetOiSettingsReader(existingOiSettingsFileName);
          using (oiSettingsReader)
          {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof (OiSettings));
            // The "as" cast yields null instead of throwing on a type mismatch. A malformed file
            // makes Deserialize throw InvalidOperationException, which is not caught here and
            // leaves the method.
            oiSettings = xmlSerializer.Deserialize(oiSettingsReader) as OiSettings;
            recorderScope.RecordInformation("OI-settings DE-serialized!");
          }
        }
        // Null means either no file was found or the cast failed. In both cases a freshly
        // constructed OiSettings is used.
        if (oiSettings == null)
        {
          recorderScope.RecordInformation("NO OI-settings-file retrieved! -> using DEFAULTS...");
          oiSettings = CreateDefaultOiSettings();
        }
      }
      return oiSettings;
    }

    public void WriteOiSettings(OiSettings settings)
    {
      // The null check runs before any scope or file is opened, so nothing is written.
      if (settings == null)
        throw new ArgumentNullException(nameof (settings), "NO OI-settings given!");
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.WriteOiSettings, null, this))
      {
        // The writer is null only when no user configuration path is known. The call then returns
        // normally and only records the failure.
        XmlTextWriter oiSettingsWriter = GetOiSettingsWriter();
        if (oiSettingsWriter != null)
        {
          XmlSerializer xmlSerializer = new XmlSerializer(typeof (OiSettings));
          recorderScope.RecordInformation("XML-serializer CREATED!");
          using (oiSettingsWriter)
          {
            // Disposing the writer at the end of the using block flushes and closes the file.
            xmlSerializer.Serialize(oiSettingsWriter, settings);
            recorderScope.RecordInformation("OI-settings serialized to XML!");
          }
        }
        else
          recorderScope.RecordInformation("ERROR: could NOT CREATED XML-writer!!");
      }
    }

    public OfficeComponent GetOfficeComponent(OiApplication application, OiSettings settings = null)
    {
      OfficeComponent officeComponent = null;
      // Undefined is rejected before the lookup, so it never reaches the search.
      if (application == OiApplication.Undefined)
        throw new ArgumentException("NO OI-application specified!", nameof (application));
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.GetOfficeComponent, application.ToString(), this))
      {
        // Passing settings bypasses the cache. Without them, the first call may trigger a disk
        // read through the OiSettings property.
        OiSettings oiSettings = settings ?? OiSettings;
        // SingleOrDefault returns null when nothing matches. It throws InvalidOperationException
        // when two components share the same ApplicationName.
        if (oiSettings != null)
          officeComponent = Enumerable.Where<OfficeComponent>(oiSettings.OfficeComponents, component => component.ApplicationName == application).SingleOrDefault<OfficeComponent>();
        else
          recorderScope.RecordInformation("WARNING: NO settings retrieved!!!");
        // The recorded return value shows only whether a component was found: "OK" or "<null>".
        recorderScope.SetScopeReturnValue(officeComponent == null ? "<null>" : "OK");
      }
      return officeComponent;
    }

    private XmlTextWriter GetOiSettingsWriter()
    {
      XmlTextWriter xmlTextWriter = null;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.GetOiSettingsWriter, null, this))
      {
        string configOiSettingsPath = GetUserConfigOiSettingsPath();
        if (!string.IsNullOrEmpty(configOiSettingsPath))
        {
          // CreateDirectory also creates any missing parent folders.
          if (!Directory.Exists(configOiSettingsPath))
          {
            Directory.CreateDirectory(configOiSettingsPath);
            recorderScope.RecordInformation("directory " + configOiSettingsPath + " CREATED!");
          }
          string path = Path.Combine(configOiSettingsPath, OiSettingsFileName);
          recorderScope.RecordInformation("OI-settings-file: " + path);
          // Constructing the writer from a path creates the file or overwrites an existing one.
          // Encoding.Default is the system ANSI code page on .NET Framework, and nested elements
          // are indented by four spaces.
          xmlTextWriter = new XmlTextWriter(path, encoding: System.Text.Encoding.Default)
          {
            Formatting = Formatting.Indented,
            Indentation = 4
          };
          recorderScope.RecordInformation("XML-writer CREATED!");
        }
        else
          recorderScope.RecordInformation("NO component-config-path for K0000180!");
      }
      return xmlTextWriter;
    }

    private XmlTextReader GetOiSettingsReader(string oiSettingsFile)
    {
      // These checks throw before the recorder scope starts, so such failures are not recorded
      // inside it.
      if (string.IsNullOrEmpty(oiSettingsFile))
        throw new ArgumentNullException(nameof (oiSettingsFile), "NO OI-settings-file given!");
      if (!File.Exists(oiSettingsFile))
        throw new ArgumentException("OI-settings-file " + oiSettingsFile + " does NOT exist!");
      XmlTextReader xmlTextReader;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.GetOiSettingsReader, oiSettingsFile, this))
      {
        // The reader is returned open, and the caller must dispose it, as ReadOiSettings does.
        // WhitespaceHandling.All keeps whitespace nodes, and a null XmlResolver stops external
        // resources such as DTDs from being fetched.
        xmlTextReader = new XmlTextReader(File.OpenRead(oiSettingsFile))
        {
          WhitespaceHandling = WhitespaceHandling.All,
          XmlResolver = null
        };
        recorderScope.RecordInformation("XML-reader CREATED!");
      }
      return xmlTextReader;
    }

    private string GetUserConfigOiSettingsPath()
    {
      return DmsConfigDb.GetComponentUserConfigPath(DmsComponentId.AppComponents_OfficeIntegration.ToString());
    }

    /// <summary>
    /// Returns the path only when the file exists in the per-user component folder. Otherwise it
    /// returns null, including when no folder is configured.
    /// </summary>
    private string GetUserConfigOiSettingsFile()
    {
      string oiSettingsFile = null;
      string configPath = DmsConfigDb.GetComponentUserConfigPath(DmsComponentId.AppComponents_OfficeIntegration.ToString());
      if (!string.IsNullOrEmpty(configPath))
      {
        string candidateFile = Path.Combine(configPath, OiSettingsFileName);
        oiSettingsFile = !File.Exists(candidateFile) ? null : candidateFile;
      }
      return oiSettingsFile;
    }

    /// <summary>
    /// Works like GetUserConfigOiSettingsFile, but looks in the shared component configuration
    /// folder.
    /// </summary>
    private string GetConfigOiSettingsFile()
    {
      string oiSettingsFile = null;
      string configPath = DmsConfigDb.GetComponentConfigPath(DmsComponentId.AppComponents_OfficeIntegration.ToString());
      if (!string.IsNullOrEmpty(configPath))
      {
        string candidateFile = Path.Combine(configPath, OiSettingsFileName);
        oiSettingsFile = !File.Exists(candidateFile) ? null : candidateFile;
      }
      return oiSettingsFile;
    }

    /// <summary>
    /// The first existing file wins, so a user file hides the shared one, and both hide the
    /// program-folder copy. The method returns null when none exists, and the early return still
    /// disposes the scope.
    /// </summary>
    private string GetExistingOiSettingsFileName()
    {
      string oiSettingsFile;
      using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.InternalFlow, BaseServicesModule.GetExistingOiSettingsFileName, null, this))
      {
        oiSettingsFile = GetUserConfigOiSettingsFile();
        if (string.IsNullOrEmpty(oiSettingsFile))
          oiSettingsFile = GetConfigOiSettingsFile();
        if (string.IsNullOrEmpty(oiSettingsFile))
        {
          recorderScope.RecordInformation("falling back to program-path...");
          string progPath = DmsConfigDb.GetComponentProgPath(DmsComponentId.AppComponents_OfficeIntegration.ToString());
          oiSettingsFile = Path.Combine(progPath, OiSettingsFileName);
          recorderScope.RecordInformation("OI-settings-file in program-path: " + oiSettingsFile);
          if (!File.Exists(oiSettingsFile))
          {
            recorderScope.RecordInformation("OI-settings-file " + oiSettingsFile + " does NOT exist!");
            return null;
          }
        }
        else
          recorderScope.RecordInformation("Used OI-settings-file: " + oiSettingsFile);
      }
      return oiSettingsFile;
    }

    /// <summary>
    /// The defaults are whatever the parameterless OiSettings constructor sets.
    /// </summary>
    private OiSettings CreateDefaultOiSettings() => new OiSettings();
  }
}
