/*
 * Exposes a COM-creatable note object whose methods all forward to one note-dialog service,
 * resolved lazily from DmsServiceProvider and cached in _noteDialogService, so text, title and
 * mode set by earlier calls stay visible to later calls on the same instance. Each public method
 * opens a DmsRecorder scope with its arguments, calls the service, and stores its bool outcome as
 * the scope's return value before the scope is disposed on exit. Exceptions that
 * DmsExceptionHelper classes as system exceptions propagate to the COM caller, and every other
 * failure is recorded and turned into a false return. Legacy callers use the order Init,
 * ShowNotiz, SetNotizText with GetResult, then ShowNotiz again.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
  /// <summary>
  ///  CNotizClass ist der newGen-Ersatz für das bestehende Leagcy-COM-Object TorriRio.CNotiz@VB6.COM.
  /// </summary>
  /// <remarks>
  /// das newGen Notizobject hat die aktuelle Reihenfolge und Anzahl der verwendeten Methoden aus den statischen DLL's, inkl.
  /// <i> WelriRexStdDMSDocHelper.CoreBasis, WelriRexStdDMSAuskunft.CandidateFilter, WelriRexStdDMSAuskunft.AuskunftCore</i>, nachgestellt.
  ///
  /// <list type="number">
  ///   <listheader>
  ///     <term>Init</term>
  ///     <description>
  ///     REM         Initialisieruung mit INIT, SHow und ShowNOTIZ 
  ///     SET m_objNotiz.m_Notiz = m_Helper.GetStringVal(Result.Fields(1))
  ///     SET m_objNotiz.m_Stamp = m_Helper.GetStringVal(Result.Fields(0)).
  ///     </description>
  ///   </listheader>
  ///   <item>
  ///   <description>Return m_objNotiz.Init(m_objNotiz.m_Notiz, m_objNotiz.m_Stamp, CInt(0))
  ///   </description>
  /// </item>
  /// <item>
  ///   <description>Call m_objNotiz.ShowNotiz(False)
  ///   </description>
  /// </item>
  /// <item>
  ///   <description>
  /// <code>
  ///   m_objNotiz.m_Notiz = m_Notiz
  ///   Call m_objNotiz.SetNotizText(m_Notiz)
  ///   Return m_objNotiz.GetResult(0)
  ///   </code>
  ///   </description>
  /// </item>
  ///   <item>
  ///   <description>Call m_objNotiz.ShowNotiz(True)
  ///   </description>
  /// </item>
  /// </list>
  /// </remarks>
  [Guid("BD0756C6-B520-4CDE-A6A1-7CAB1478CE37")]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ProgId("TorriRio.CNotiz")]
  [Torderel.PeldeRel.Shared.Interfaces.DmsLegacyProgId("WelriRexStdDMSBLegacy.CNotiz")]
  public class CNotizClass : BaseCoClass, CNotiz, _CNotiz
  {
    #region fields

    /// <summary>
    /// Stays null until NoteDialogService is first read, then holds the same service instance for
    /// the lifetime of this object.
    /// </summary>
    private Torderel.PeldeRel.Shared.Interfaces.IDmsNoteDialogService? _noteDialogService;

    #endregion

    #region constructor

    /// <summary>
    ///  create a new instance of CNotizClass.
    /// </summary>
    public CNotizClass()
    {
      // Opens a recorder scope and disposes it at once, so its only effect is a constructor trace
      // entry; no service is resolved here.
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Constructor, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.CNotizConstructor, "constructor");
    }

    #endregion

    #region public Methods

    /// <summary>
    /// Übergabe von Notiztext und Stempelkommando.
    /// </summary>
    /// <param name="in_strNotiz">Notiztext.</param>
    /// <param name="in_strStamp">Stempelkommando.</param>
    /// <param name="in_iMode">Stempelmodus:
    /// <list type="bullet">
    ///          <item>
    ///               <description>0 = Batstempel dauerhaft auf dem Dokument ablegen</description>
    ///          </item>
    ///          <item>
    ///               <description>1 = Nur anstempeln, Textblock wird vom Dokument gelöst.</description>
    ///          </item>
    ///          <item>
    ///               <description>2 = Nur abstempeln, Textblock wird als zusammenhängender Block abgestempelt.</description>
    ///          </item>
    ///          <item>
    ///               <description>3 = Nur abstempeln, Textblock wird zeilenweise abgestempelt.</description>
    ///          </item>
    /// </list>
    /// </param>
    /// <returns><code>true</code> wenn Initialisierung erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030000)]
    public bool Init(
      [In, Out, MarshalAs(UnmanagedType.BStr)] ref string in_strNotiz,
      [In, Out, MarshalAs(UnmanagedType.BStr)] ref string in_strStamp,
      [In, Out] ref short in_iMode)
    {
      bool result;
      // The scope records the incoming text, stamp and mode. As a using declaration it is disposed
      // when the method exits: after SetScopeReturnValue on the normal paths, or as the exception
      // leaves on the rethrow path.
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.Init, in_strNotiz, in_strStamp, in_iMode);
      try
      {
        // The short mode is cast straight to NoteDialogMode with no range check, so 0 to 3 map to
        // the documented stamp modes and any other value, e.g. 7, reaches the service unchanged.
        // The ref strings are only read, so Init never changes the caller's variables.
        result = NoteDialogService.Init(
          in_strNotiz,
          in_strStamp,
          (Torderel.PeldeRel.Shared.Interfaces.NoteDialogMode)in_iMode);
      }
      catch (Exception exception)
      {
        // A system exception goes back to the COM caller without being recorded here, and
        // SetScopeReturnValue is skipped for it. Every other failure is logged under this method's
        // op code and reported as false.
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.Init, exception);
        result = false;
      }

      // Stores the outcome on the scope so the trace shows the same bool that is handed back to
      // the caller.
      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Aufruf des Notiz-Diaogs und wahlweise sofortiges Schließen des Notizdialogs nach aktuellem Text-Stand.
    /// </summary>
    /// <param name="blnShow">
    ///          <list type="bullet">
    ///               <item>
    ///                    <description><code>true</code> bedeutet den Notizdialog anzuzeigen.</description>
    ///               </item>
    ///               <item>
    ///                    <description><code>false</code> bedeutet den Notizdialog nach aktuellem Text-Stand zu schließen.</description>
    ///               </item>
    ///          </list>
    /// </param>
    /// <returns><code>true</code> wenn Anzeige bzw. Schließen des Notizdialogs erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030001)]
    public bool ShowNotiz([In, Out, MarshalAs(UnmanagedType.Struct)] ref object blnShow)
    {
      bool result;
      // Convert.ToString turns the VARIANT into text for the trace, so a null VARIANT is logged as
      // an empty string.
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.ShowNotiz, Convert.ToString(blnShow));
      try
      {
        GuardNoteDialogService();
        // The (bool) unboxing needs the VARIANT to hold a Boolean. A boxed short or string, e.g. a
        // VB integer 1, throws InvalidCastException, which then takes the same catch path as a
        // service failure.
        NoteDialogService.ShowNotiz((bool)blnShow);
        // True means only that the service call returned without throwing.
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.ShowNotiz, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Notiz-Dialog schließen.
    /// </summary>
    /// <returns><code>true</code> wenn Schließen des Notizdialogs erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030002)]
    public bool CloseNotiz()
    {
      bool result;
      // The method takes no arguments, so null is traced. The string cast decides which
      // RecordScope overload receives that null.
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.CloseNotiz, (string)null);
      try
      {
        GuardNoteDialogService();
        NoteDialogService.CloseNotiz();
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.CloseNotiz, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Setzt den anzuzeigenden Notiztext.
    /// </summary>
    /// <param name="strNotiz">Anzuzeigender Notiztext.</param>
    /// <returns><code>true</code> wenn das Setzen des Notiztextes erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030004)]
    public bool SetNotizText([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strNotiz)
    {
      bool result;
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetNotizText, strNotiz);
      try
      {
        GuardNoteDialogService();
        // The text goes to the service as given, null included; GetNotizText later reads it back
        // through NoteText on the same cached service.
        NoteDialogService.SetNotizText(strNotiz);
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetNotizText, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Liest den anzuzeigenden Notiztext.
    /// </summary>
    /// <param name="strNotiz">Anzuzeigender Notiztext.</param>
    /// <returns><code>true</code> wenn das Lesen des Notiztextes erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030005)]
    public bool GetNotizText([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strNotiz)
    {
      bool result;
      // The scope records the value passed in, not the one returned; the returned text is logged
      // separately by RecordInformation below.
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.GetNotizText, strNotiz);
      try
      {
        GuardNoteDialogService();
        // Overwrites the caller's ref variable. If an exception occurs before this assignment, the
        // caller keeps its own value.
        strNotiz = NoteDialogService.NoteText;
        // Null and empty text are both logged as <null>, so the trace does not tell them apart.
        scope.RecordInformation(string.IsNullOrEmpty(strNotiz) ? "<null>" : strNotiz);
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.GetNotizText, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Setzt den im Notedialog angezeigten Titel.
    /// <remarks>Wird kein Titel angegeben, wird der Titel <code>Notiz</code> angezeigt.</remarks>
    /// </summary>
    /// <param name="strTitle">Der im Notizdialog anzuzeigende Titel.</param>
    /// <returns><code>true</code> wenn Setzen des Titels erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030006)]
    public bool SetTitle([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strTitle)
    {
      bool result;
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetTitle, strTitle);
      try
      {
        GuardNoteDialogService();
        // The title is forwarded unchanged, including null or empty; any default title is left to
        // the service.
        NoteDialogService.SetTitle(strTitle);
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetTitle, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Liefert den Ergebnis-Code der Notizzeile.
    /// </summary>
    /// <param name="iRet">Ergebnis der NotizZeile.
    /// <list type="bullet">
    ///          <item>
    ///               <description>0 = Cancel (Abbruch),</description>
    ///          </item>
    ///          <item>
    ///               <description>1 = OK (Text übernommen).</description>
    ///          </item>
    ///          <item>
    ///               <description>2 = OK mit Dokumenten-Nr. (Text übernommen, DokNr. kann abgefragt werden).</description>
    ///          </item>
    /// </list>
    /// </param>
    /// <returns><code>true</code> wenn Ermitteln der Ergebnis erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030007)]
    public bool GetResult([In, Out] ref short iRet)
    {
      bool result;
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.GetResult, Convert.ToString(iRet));
      try
      {
        GuardNoteDialogService();
        // The service's result is converted to short and, on success, overwrites the caller's ref
        // value. On failure, iRet keeps whatever the caller passed in.
        iRet = (short)NoteDialogService.DialogResult;
        // Records the returned code as text, in addition to the bool stored on the scope.
        scope.RecordInformation(iRet.ToString(System.Globalization.CultureInfo.CurrentCulture));
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.GetResult, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Setzt die Dokumenten-Nr. von bestehender Notiz.
    /// </summary>
    /// <param name="strDokNr">Dokumentennummer die zugewiesen werden soll.</param>
    /// <returns><code>true</code> wenn das Setzen der Dokumentennummer erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x60030009)]
    public bool SetDokNr([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strDokNr)
    {
      bool result;
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetDokNr, strDokNr);
      try
      {
        GuardNoteDialogService();
        // The document number is forwarded as text with no validation at this level.
        NoteDialogService.SetDokNr(strDokNr);
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetDokNr, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Setzt den Betreff einer existierenden Notiz.
    /// </summary>
    /// <param name="strBetreff">Zusetzende Betreffzeile.</param>
    /// <returns><code>true</code> wenn das Setzen des Betreffs erfolgreich war - sonst <code>false</code>.</returns>
    [DispId(0x6003000A)]
    public bool SetBetreff([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strBetreff)
    {
      bool result;
      using var scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.MethodCall, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetBetreff, strBetreff);
      try
      {
        GuardNoteDialogService();
        NoteDialogService.SetBetreff(strBetreff);
        result = true;
      }
      catch (Exception exception)
      {
        if (Torderel.PeldeRel.Shared.Interfaces.DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }

        Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyNotizModule.SetBetreff, exception);
        result = false;
      }

      scope.SetScopeReturnValue(result);
      return result;
    }

    #endregion

    #region private methods

    /// <summary>
    /// Resolves the service on first use and caches it. Once the field is set, the outer null test
    /// skips EnsureInitialized. If two threads race, EnsureInitialized publishes a single instance,
    /// although the factory may run more than once. If DmsServiceProvider returns null,
    /// EnsureInitialized throws InvalidOperationException instead of storing null, and that
    /// exception reaches the calling method's catch block.
    /// </summary>
    private Torderel.PeldeRel.Shared.Interfaces.IDmsNoteDialogService NoteDialogService
    {
      get
      {
        if (_noteDialogService is null)
        {
          _noteDialogService = LazyInitializer.EnsureInitialized(ref _noteDialogService, () => Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider.GetService<Torderel.PeldeRel.Shared.Interfaces.IDmsNoteDialogService>());
        }

        return _noteDialogService;
      }
    }

    /// <summary>
    /// Called at the start of every public method except Init. Reading NoteDialogService here
    /// triggers the lazy resolution. A null service surfaces as DmsInfrastructureException inside
    /// the caller's try block, where it is recorded and turned into false unless it is classed as a
    /// system exception.
    /// </summary>
    private void GuardNoteDialogService()
    {
      if (NoteDialogService is null)
      {
        throw new Torderel.PeldeRel.Shared.Interfaces.DmsInfrastructureException("note-dialog-service is <null>!");
      }
    }

    #endregion
  }
}
