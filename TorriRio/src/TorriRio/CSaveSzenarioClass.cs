using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace TorriRio
{
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  [Guid("5FFCEB7B-B145-4CCC-8DAD-5C0DC0C4DB9E")]
  [ProgId("TorriRio.CSaveSzenario")]
  public class CSaveSzenarioClass : CSaveSzenario, _CSaveSzenario
  {
    /// <summary>
    /// Stored only so the property returns what a caller assigned; nothing else here reads it.
    /// </summary>
    private CGlobalVars _globalVars;
    private bool _blnPW;
    private string _strNotExported;

    public CSaveSzenarioClass()
    {
      // Logged as an error on every creation, so each instantiation shows up in the error log.
      DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
    }

    [DispId(1073938434)]
    public CGlobalVars m_objGlobVars
    {
      [param: MarshalAs(UnmanagedType.Interface)]
      [DispId(1073938434)]
      set => this._globalVars = value;
      [DispId(1073938434)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get => this._globalVars;
    }

    [DispId(1745027085)]
    public bool blnPW
    {
      [DispId(1745027085)]
      set => this._blnPW = value;
      [DispId(1745027085)]
      get => this._blnPW;
    }

    [DispId(1073938450)]
    public string m_strNotExported
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [DispId(1073938450)]
      get => this._strNotExported;
      [DispId(1073938450)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set => this._strNotExported = value;
    }

    /// <summary>
    /// A restricted, empty slot that keeps the DispIds of the members after it in place; it is
    /// hidden from scripting browsers.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [DispId(1610743809)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    public void Missing8()
    {
    }

    /// <summary>
    /// None of the flags are read, and the ref arguments come back unchanged.
    /// </summary>
    [DispId(1610809345)]
    public bool Init(
      [In, Out] ref bool blnShowResult,
      [In, Out] ref bool blnSaveMasksEtc,
      [In, Out] ref bool blnSaveUserSAP,
      [In, Out, MarshalAs(UnmanagedType.Struct)] ref object blnSaveUserTORDEREL,
      [In, Out] ref bool blnSaveArchiefUsers,
      [In, Out] ref bool blnSaveArchiefWindows,
      [In, Out] ref bool blnSaveProgramIni,
      [In, Out] ref bool blnSaveTables,
      [In, Out] ref bool blnSaveProgVerzeichnis)
    {
      return true;
    }

    /// <summary>
    /// No dialog is shown, nothing is written, and strDestPath is returned as passed.
    /// </summary>
    [DispId(1610809346)]
    public bool StartSaveSzenario(
      [In, Out] ref bool blnShowDialog,
      [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strDestPath)
    {
      return true;
    }

    /// <summary>
    /// Returns true for any argument, including null or a path that does not exist.
    /// </summary>
    [DispId(1610809356)]
    public bool FolderExists([In, MarshalAs(UnmanagedType.BStr)] string sFolder) => true;
  }
}
