/*
 * Provides a COM-creatable multi-select mask object that stores what callers set but never shows a
 * dialog and never reads the values it holds. Each creation is logged through
 * DmsRecorder.RecordError with the type name. ShowMultiSelectMaskExt and CloseForm return fixed
 * results, so callers always see an empty selection and a successful close.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Interfaces;

namespace TorriRio
{
  [Guid("55025D3D-CB67-4732-8883-B35B7B2170F9")]
  [ProgId("TorriRio.cMultiSelectMask")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class cMultiSelectMaskClass : cMultiSelectMask, _cMultiSelectMask
  {
    #region constructor

    /// <summary>
    /// Create a new instance of the cMultiSelectMaskClass.
    /// </summary>
    public cMultiSelectMaskClass()
    {
      // Logs on the error channel with the full type name, so each creation of this object appears
      // in the error trace.
      Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
    }

    #endregion

    #region public proeprties

    /// <summary>
    /// Backs m_selectedItems only. It is separate from _SelectedItems, so a value written to
    /// m_selectedItems is not returned by SelectedItems.
    /// </summary>
    private string? _selectedItemsValue;

    [DispId(0x40030000)]
    public string m_selectedItems
    {
      [DispId(0x40030000)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get { return _selectedItemsValue; }
      [DispId(0x40030000)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _selectedItemsValue = value; }
    }

    private bool _Canceled;

    [DispId(0x40030001)]
    public bool m_canceled
    {
      [DispId(0x40030001)]
      get { return _Canceled; }
      [DispId(0x40030001)]
      set { _Canceled = value; }
    }


    private string? _SelectedItems;

    /// <summary>
    /// The private setter is never called in this class, so COM callers always read null here.
    /// </summary>
    [DispId(0x68030005)]
    public string? SelectedItems
    {
      [DispId(0x68030005)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get { return _SelectedItems; }
      private set { _SelectedItems = value; }
    }


    private bool _CanceledResult;

    /// <summary>
    /// Likewise never set, so this always reads false, independent of whatever is written to
    /// m_canceled.
    /// </summary>
    [DispId(0x68030004)]
    public bool Canceled
    {
      [DispId(0x68030004)]
      get { return _CanceledResult; }
      private set { _CanceledResult = value; }
    }

    private string? _DialogCaption;

    /// <summary>
    /// This property and the three below are write-only for COM callers: their getters are private,
    /// and nothing in the class reads the stored values.
    /// </summary>
    [DispId(0x68030003)]
    public string DialogCaption
    {
      private get { return _DialogCaption; }
      [DispId(0x68030003)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _DialogCaption = value; }
    }

    private string? _SourceCaption;

    [DispId(0x68030002)]
    public string SourceCaption
    {
      private get { return _SourceCaption; }
      [DispId(0x68030002)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _SourceCaption = value; }
    }

    private string? _DestCaption;

    [DispId(0x68030001)]
    public string DestCaption
    {
      private get { return _DestCaption; }
      [DispId(0x68030001)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _DestCaption = value; }
    }

    private int _ColumnWidth;

    [DispId(0x68030000)]
    public int ColumnWidth
    {
      private get { return _ColumnWidth; }
      [DispId(0x68030000)]
      set { _ColumnWidth = value; }
    }

    #endregion

    #region public Methods

    [DispId(0x60030007)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public string ShowMultiSelectMaskExt(
        [In, Out, MarshalAs(UnmanagedType.BStr)] ref string nTable,
        [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sWhere,
        [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sAttributes,
        [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sColumnsDisplayNames)
    {
      // Returns an empty string regardless of the four arguments and writes none of them back, so
      // the caller's ref variables keep their values.
      return string.Empty;
    }

    [DispId(0x60030008)]
    public bool CloseForm()
    {
      // Always reports success; there is no form to close.
      return true;
    }

    #endregion
  }
}
