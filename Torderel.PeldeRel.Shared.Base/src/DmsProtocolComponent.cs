/*
 * Writes an application's operation log through a pluggable protocol listener, adding a banner
 * header and UTC timestamps to lines. Callers normally call InitializeProtocol to record the
 * settings, then ConfigureProtocol to choose a listener. If WriteLine or the header runs first,
 * the ProtocolListener property falls back to a text-file listener with the default application
 * name. The settings are only read when a listener is initialized, so changing them afterwards
 * does not affect a listener that already exists. Dispose releases only a listener that was
 * actually created.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;

namespace Torderel.PeldeRel.Shared.Base
{

  #region class DmsProtocolComponent

  [DmsService(typeof(IDmsProtocolComponent))]
  public class DmsProtocolComponent: IDmsProtocolComponent
  {

    #region Constants

    private const string DefaultDmsApplication = "DMS classic";
    private const string Delimiter = "|";

    #endregion

    #region Public methods

    /// <summary>
    /// Only stores the settings and marks the component initialized; no file is opened here. A
    /// non-empty protocolFileName later takes precedence over applicationName, version and
    /// componentId.
    /// </summary>
    public void InitializeProtocol( string applicationName, string version = null, string componentId = null, string protocolFileName = null, bool suppressHeader = false, bool append = false)
    {
      this.ApplicationName = applicationName;
      this.Version = version;
      this.ComponentId = componentId;
      this.ProtocolFileName = protocolFileName;
      this.SuppressHeader = suppressHeader;
      this.Append = append;
      this.Initialized = true;
    }


    public void ConfigureProtocol( DmsProtocolListener listener, IDmsProtocolListener protocolListener = null)
    {
      using ( DmsRecorder.RecordScope(Reasons.StartUp, OpCodes.ProtocolComponentModule.ConfigureProtocol, listener.ToString()))
      {

        // A listener supplied by the caller is used as it is. InitializeListener is not called on
        // it, so it must already be ready to write; only the header is written.
        if (protocolListener != null)
        {
          this.ProtocolListener = protocolListener;
          if ( this.SuppressHeader == false)
          {
            this.WriteHeader();
          }
        }
        else
        {
          // The property is assigned before initialization because writing the header reads
          // ProtocolListener. With the field already set, that read does not create a second,
          // default listener.
          this.ProtocolListener = DmsServiceProvider.GetServiceComponent<IDmsProtocolListener>(listener.ToString());
          this.InititializeProtocolListener(this.ProtocolListener);
        }
      }
    }


    public void WriteLine(string text, int precedingNewLines = 0, bool prefixWithTimeStamp = true)
    {
      // With the default true, a line becomes "dd.MM.yyyy HH:mm:ss.fff | text" in UTC; pass false
      // for lines that must appear exactly as given.
      if (prefixWithTimeStamp)
      {
        text = PrefixWithTimeStamp(text);
      }
      this.ProtocolListener.WriteLine(text, precedingNewLines);
    }


    public void WriteHeader()
    {
      this.WriteBasicHeader();
    }

    public IDmsProtocolStoreInfo GetProtocolStoreInformation()
    {
      using ( var recorderScope = DmsRecorder.RecordScope( Reasons.ErrorAnalysis, OpCodes.ProtocolComponentModule.GetProtocolStoreInformation))
      {
        // Reading ProtocolListener may create and open the default text-file listener, so asking
        // for store information can itself start a log file.
        return (this.ProtocolListener != null) ? this.ProtocolListener.GetProtocolStoreInformation() : throw new DmsInfrastructureException("NO protocol-listener!");
      }
    }
    #endregion

    #region Implementation of "IDisposable"

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }


    #endregion


    #region Private onvenience properties

    private bool Initialized { get; set; }

    private string ApplicationName { get; set; }

    private string Version { get; set; }

    private string ComponentId { get; set; }

    private string ProtocolFileName { get; set; }

    private bool SuppressHeader { get; set; }

    private bool Append { get; set; }

    private IDmsProtocolListener ProtocolListener
    {
      get
      {
        // The field is set before InititializeProtocolListener runs because the header it writes
        // reads this property again and would otherwise recurse into a second creation.
        if ( this._protocolListener == null)
        {
          if (this.Initialized == false)
          {
            // safe-guard: auto-initialize to "defaults"
            this.InitializeProtocol( DefaultDmsApplication);
          }
          this._protocolListener = DmsServiceProvider.GetServiceComponent<IDmsProtocolListener>( DmsProtocolListener.Textfile.ToString());
          this.InititializeProtocolListener(this._protocolListener);
        }
        return this._protocolListener;
      }

      set
      {
        if (this._protocolListener != null && !ReferenceEquals(this._protocolListener, value))
        {
          this._protocolListener.Dispose();
        }
        this._protocolListener = value;
      }
    }

    #endregion

    #region Privates

    private void InititializeProtocolListener( IDmsProtocolListener protocolListener)
    {
      if (protocolListener == null)
      {
        throw new ArgumentNullException("protocolListener", "protocolListner is <null>!");
      }

      // The scope is labelled with the explicit file name if one is set, otherwise with the
      // application name, matching the branch below.
      using ( DmsRecorder.RecordScope(Reasons.StartUp, OpCodes.ProtocolComponentModule.InititializeProtocolListener, (string.IsNullOrEmpty(this.ProtocolFileName)) ? this.ApplicationName : this.ProtocolFileName))
      {

        if (!string.IsNullOrEmpty(this.ProtocolFileName))
        {
          protocolListener.InitializeListener(this.ProtocolFileName, this.Append);
        }
        else
        {
          // Without a file name, the listener builds one from the application name, the version
          // and a component id that may default to an installed component.
          protocolListener.InitializeListener( this.ApplicationName, this.Version, GetComponentIdForProtocol( this.ComponentId), this.Append);
        }
        if (this.SuppressHeader == false)
        {
          this.WriteHeader();
        }
      }
    }


    private string GetComponentIdForProtocol(string componentId)
    {
      string result = null;
      using ( IRecorderScope traceScope = DmsRecorder.RecordScope(Reasons.ErrorAnalysis, OpCodes.ProtocolComponentModule.GetComponentIdForProtocol, componentId))
      {
        // An empty componentId is replaced by SpDms if that component is installed, else by
        // SpDmsProBau. If neither is installed, null is returned; a non-empty id is passed through
        // unchanged.
        if (string.IsNullOrEmpty(componentId))
        {
          // try to "provide" SpDMS-specific subfolder ...
          if (DmsConfigDb.IsComponentInstalled(DmsComponentId.SpDms))
          {
            result = DmsComponentId.SpDms.ToString();
          }
          else if (DmsConfigDb.IsComponentInstalled(DmsComponentId.SpDmsProBau))
          {
            result = DmsComponentId.SpDmsProBau.ToString();
          }
        }
        else
        {
          result = componentId;
        }

        traceScope.SetScopeReturnValue(result);
      }

      return result;
    }


    private void WriteBasicHeader()
    {
      DateTime timeStampUtc = DateTime.UtcNow;

      // Writes a four-line banner: a rule of 70 dashes, the application name, the UTC date and
      // time with milliseconds, and another rule.
      this.ProtocolListener.WriteLine( "-".PadRight(70,'-'));
      this.ProtocolListener.WriteLine( string.Format(CultureInfo.CurrentCulture, "Application: {0}", this.ApplicationName));
      this.ProtocolListener.WriteLine( string.Format(CultureInfo.CurrentCulture, "{0:dd.MM.yyyy} - {1}:{2} UTC", 
                                                     timeStampUtc,
                                                     timeStampUtc.ToLongTimeString(),
                                                     timeStampUtc.Millisecond));
      this.ProtocolListener.WriteLine("-".PadRight(70,'-'));
    }


    private string PrefixWithTimeStamp( string text)
    {
      DateTime timeStampUtc = DateTime.UtcNow;

      var delimiter = Delimiter;
      return string.Format(CultureInfo.CurrentCulture, "{0:dd.MM.yyyy} {1:HH:mm:ss.fff} {2} {3}",
                                                       timeStampUtc,
                                                       timeStampUtc,
                                                       delimiter,
                                                       text);
    }

    #endregion

    /// <summary>
    /// Only the backing field is checked, so disposing never creates a listener through the lazy
    /// property. Because the field is cleared, a later write would create a fresh default listener.
    /// </summary>
    private void Dispose( bool disposing)
    {
      if (disposing)
      {
        using ( DmsRecorder.RecordScope( Reasons.StartUp, OpCodes.ProtocolComponentModule.Dispose, "true"))
        {
          if (this._protocolListener != null)
          {
            this._protocolListener.Dispose();
            this._protocolListener = null;
          }
        }
      }
    }

    #region Private Data fields

    private IDmsProtocolListener _protocolListener;

    #endregion

  }

  #endregion class DmsProtocolComponent

}
