/*
 * A COM-creatable class exposed through dispatch, with three properties and three methods. The
 * properties only store and return what callers assign, and nothing else here reads them. Init and
 * TryIndexTORDEREL report success without doing any work, and the constructor logs one error entry
 * naming the class.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace TorriRio
{
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  [Guid("56F32B9F-F1AF-4E52-9267-8C246CC2E7D3")]
  [ProgId("TorriRio.CDDMA")]
  [ClassInterface(ClassInterfaceType.None)]
  public class CDDMAClass : CDDMA, _CDDMA
  {
    /// <summary>
    /// Each backing field stays null until a caller assigns it, and the getter returns it
    /// unchanged.
    /// </summary>
    private CGlobalVars _basicTools;
    private string _strIndex;
    private string _strStammdatenLandschaft;

    public CDDMAClass()
    {
      // Recorded through RecordError, so every instantiation appears as an error entry carrying
      // this class's full name.
      DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
    }

    /// <summary>
    /// The getter and setter share one DispId, so COM sees them as a single get/put property pair.
    /// </summary>
    [DispId(1073938432)]
    public CGlobalVars m_objBasicTools
    {
      [DispId(1073938432)]
      [param: MarshalAs(UnmanagedType.Interface)]
      set => this._basicTools = value;
      [DispId(1073938432)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get => this._basicTools;
    }

    [DispId(1073938433)]
    public string m_strIndex
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [DispId(1073938433)]
      get => this._strIndex;
      [param: MarshalAs(UnmanagedType.BStr)]
      [DispId(1073938433)]
      set => this._strIndex = value;
    }

    [DispId(1073938434)]
    public string m_strStammdatenLandschaft
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      [DispId(1073938434)]
      get => this._strStammdatenLandschaft;
      [DispId(1073938434)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set => this._strStammdatenLandschaft = value;
    }

    /// <summary>
    /// Restricted and empty, so it is hidden from type-library browsers and does nothing when
    /// called.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [DispId(1610743809)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    public void Missing8()
    {
    }

    /// <summary>
    /// Does no setup and always returns true; nothing in this class depends on it being called
    /// first.
    /// </summary>
    [DispId(1610809346)]
    public bool Init() => true;

    /// <summary>
    /// The document object arrives as IDispatch but is never used, so any object, or null, yields
    /// true.
    /// </summary>
    [DispId(1610809347)]
    public bool TryIndexTORDEREL(
      [In, MarshalAs(UnmanagedType.IDispatch)] object objSapDokument)
    {
      return true;
    }
  }
}
