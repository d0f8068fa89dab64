/*
 * Writes log lines to a file stream through an auto-flushing StreamWriter. One InitializeListener
 * overload takes a full path; the other builds a time-stamped file name from application data
 * inside the component's user configuration folder. Both reuse a writable stream that is already
 * set instead of opening a new one. WriteLine needs a prior InitializeListener, since it uses the
 * writer created there, and Dispose closes both writer and stream.
 */
using System;
using System.Globalization;
using System.IO;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;

namespace Torderel.PeldeRel.Shared.Base
{

  #region class DmsTextFileListener

  [DmsService( typeof(IDmsProtocolListener), Argument = "Textfile")]
  public sealed class DmsTextFileListener : IDmsTextFileProtocolListener
  {

    /// <summary>
    /// Publicly settable, so a caller may supply any writable stream; GetProtocolStoreInformation
    /// only works when it is a FileStream.
    /// </summary>
    public Stream ProtocolStream { get; set; }

    #region Constants

    private const string DefaultApplicationName = "DMS_classic";

    #endregion

    #region Public methods

    /// <see cref="IDmsProtocolListener.InitializeListener(string, string, string, bool)" />
    public void InitializeListener( string applicationName, string version, string componentId, bool append = false)
    {
      using( DmsRecorder.RecordScope( Reasons.StartUp, OpCodes.TextFileListenerModule.InitializeListener, "app-data: {0} | {1} | {2}", applicationName, version, componentId))
      {

        // An existing stream is kept unless it is missing or no longer writable, such as a closed
        // stream. The writer is created anew on every call.
        if ( (this.ProtocolStream == null) ||
             ( this.ProtocolStream.CanWrite == false))
        {
          string physicalFileName = MakeFileNameFromAppData( applicationName, version, componentId);
          this.ProtocolStream = CreateTextFileStream( physicalFileName, append);
        }
        this.TextFileWriter = CreateTextFileWriter(this.ProtocolStream);
      }
    }


    /// <see cref="IDmsProtocolListener.InitializeListener(string, bool)" />
    public void InitializeListener( string physicalFileName, bool append = false)
    {
      using( DmsRecorder.RecordScope( Reasons.StartUp, OpCodes.TextFileListenerModule.InitializeListener, "phys. file: {0}", physicalFileName))
      {

        if ( (this.ProtocolStream == null) ||
             (this.ProtocolStream.CanWrite == false))
        {
          this.ProtocolStream = CreateTextFileStream( physicalFileName, append);
        }
        this.TextFileWriter = CreateTextFileWriter(this.ProtocolStream);
      }
    }


    public void WriteLine( string text, int precedingNewLines = 0)
    {
      // A precedingNewLines of 2 emits two empty lines before the text; zero or a negative count
      // emits none.
      for ( int i = 0; i < precedingNewLines; ++i)
      {
        this.TextFileWriter.WriteLine();
      }
      this.TextFileWriter.WriteLine(text);
    }


    public IDmsProtocolStoreInfo GetProtocolStoreInformation()
    {
      IDmsProtocolStoreInfo result;
      // Only a FileStream exposes a file path, which is split here into folder and file name. A
      // missing stream, another stream type or an empty name is reported as an infrastructure
      // exception.
      if ( this.ProtocolStream != null)
      {
        FileStream protocolFileStream = this.ProtocolStream as FileStream;
        if ( protocolFileStream != null)
        {
          if ( !string.IsNullOrEmpty(protocolFileStream.Name))
          {
            result = new DmsProtocolStoreInfo()
            {
              Location = Path.GetDirectoryName( protocolFileStream.Name),
              Name = Path.GetFileName( protocolFileStream.Name)
            };
          }
          else
          {
            throw new DmsInfrastructureException("NO name of FileStream!");
          }
        }
        else
        {
          throw new DmsInfrastructureException( string.Format(CultureInfo.CurrentCulture, "NO file-stream! ({0} is unsupported!)", this.ProtocolStream.GetType().FullName));
        }
      }
      else
      {
        throw new DmsInfrastructureException( "NO protocol-stream! (listener NOT initialized?)");
      }

      return result;
    }


    #region Implementation of "IDispose"

    public void Dispose()
    {
      this.Dispose(true);
    }


    #endregion

    #endregion Public methods

    #region Private convenience properties

    private StreamWriter TextFileWriter { get; set; }

    #endregion Private convenience properties

    #region Privates

    private Stream CreateTextFileStream( string physicalFileName, bool append)
    {
      if (string.IsNullOrEmpty(physicalFileName))
      {
        throw new ArgumentNullException( "physicalFileName", "physicalFileName is <null> or empty!");
      }

      try
      {
        // Append opens or creates the file and writes at its end, which requires write-only
        // access, while Create truncates an existing file of the same name. FileShare.Read in both
        // cases lets others read the log while it is open.
        if (append)
        {
          return new FileStream( physicalFileName, FileMode.Append, FileAccess.Write, FileShare.Read);
        }
        else
        {
          return new FileStream( physicalFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
        }
      }
      catch ( Exception exception )
      {
        // Open failures are recorded and rethrown unchanged, so the caller still sees the original
        // exception.
        DmsRecorder.RecordError(OpCodes.TextFileListenerModule.CreateTextFileStream, exception);
        throw; // forward ...
      }
    }


    private StreamWriter CreateTextFileWriter( Stream baseStream)
    {
      if (baseStream == null)
      {
        throw new ArgumentNullException( "baseStream", "baseStream is <null>!");
      }

      // AutoFlush pushes each line to the stream at once, so the log is complete up to the last
      // written line even if the process dies.
      return new StreamWriter(baseStream)
      {
        AutoFlush = true //MERKE: on write to console/console-redirect: we want to make sure, that all info is there ("crash?")
      };
    }


    private string MakeFileNameFromAppData( string applicationName, string version, string componentId)
    {
      string result;

      // The name carries the time to the millisecond, so runs more than a millisecond apart get
      // different files. For example, application "Import:Run" with version "2" gives
      // "Import:Run_2_" plus the date as yyyy-MM-dd, the time as HH-mm-ss.fff and ".log";
      // validation then turns the colon into an underscore.
      var currentUtcDateTime = DateTime.Now;
      if (string.IsNullOrEmpty(version))
      {
        result = string.Format(CultureInfo.CurrentCulture, "{0}_{1:yyyy-MM-dd}_{2:HH-mm-ss.fff}.log", 
                                                        !string.IsNullOrEmpty( applicationName) ? applicationName : DefaultApplicationName, currentUtcDateTime, currentUtcDateTime);
      }
      else
      {
        result = string.Format(CultureInfo.CurrentCulture, "{0}_{1}_{2:yyyy-MM-dd}_{3:HH-mm-ss.fff}.log", 
                                                        !string.IsNullOrEmpty( applicationName) ? applicationName : DefaultApplicationName, version, currentUtcDateTime, currentUtcDateTime);
      }

      // Sanitizing happens before Path.Combine because the folder path contains separators and a
      // drive colon, which count as invalid file name characters and would be replaced.
      result = this.EnsureValidFileName(result);
      result = Path.Combine( DmsConfigDb.GetComponentUserConfigPath( componentId), result);
      DmsRecorder.RecordInformation( Reasons.StartUp, OpCodes.TextFileListenerModule.MakeFileNameFromAppData, result);

      return result;
    }


    private string EnsureValidFileName( string physicalFileName)
    {
      if (!string.IsNullOrEmpty(physicalFileName))
      {
        char[] chars = physicalFileName.ToCharArray();
        bool modified = false;
        for ( int i = 0; i < chars.Length; ++i)
        {
          // Every character found in Path.GetInvalidFileNameChars becomes an underscore. A null or
          // empty name is returned as it came, and a new string is built only if something
          // changed.
          if (Array.IndexOf( Path.GetInvalidFileNameChars(), chars[i]) > -1) 
          {
            chars[i] = '_';
            modified = true;
          }
        }

        if (modified)
        {
          physicalFileName = new string(chars);
        }
      }

      return physicalFileName;
    }

    private void Dispose( bool disposing)
    {
      if (disposing)
      {
        // The writer is disposed before the stream so its buffered text is written out first. Both
        // references are cleared so a later InitializeListener opens a new stream.
        if (this.TextFileWriter != null)
        {
          this.TextFileWriter.Dispose();
          this.TextFileWriter = null;
        }

        if (this.ProtocolStream != null)
        {
          this.ProtocolStream.Dispose();
          this.ProtocolStream = null;
        }
      }
    }

    #endregion Privates

  }

  #endregion class DmsTextFileListener

}
