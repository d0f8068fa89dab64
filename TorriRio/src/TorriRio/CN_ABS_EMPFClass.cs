/*
 * Provides a COM-creatable record object with four settable fields and a Clear method. It only
 * holds values for callers that set them and read them back. Each creation is logged on the error
 * trace with the type name.
 */
using System;
using System.Runtime.InteropServices;

namespace TorriRio
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("D71C285C-FD43-4198-B084-41D76E7EA3CA")]
  [ProgId("TorriRio.CN_ABS_EMPF")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class CN_ABS_EMPFClass : CN_ABS_EMPF, _CN_ABS_EMPF
  {
    public CN_ABS_EMPFClass()
    {
      // Uses RecordError for an ordinary construction, so every instance appears in the error
      // trace.
      Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
    }

    #region public properties

    private string? _tableName;

    [DispId(0x40030000)]
    public string m_strTableName
    {
      [DispId(0x40030000)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get { return _tableName; }
      [DispId(0x40030000)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _tableName = value; }
    }

    private string? _absEmpfBez;

    [DispId(0x40030001)]
    public string m_strABS_EMPF_BEZ
    {
      [DispId(0x40030001)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get { return _absEmpfBez; }
      [DispId(0x40030001)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _absEmpfBez = value; }
    }

    /// <summary>
    /// Although the property name carries a str prefix, the value is a 16-bit integer, so a COM
    /// caller must pass a number in the short range.
    /// </summary>
    private Int16 _absEmpfNr;

    [DispId(0x40030002)]
    public Int16 m_strABS_EMPF_NR
    {
      [DispId(0x40030002)]
      get { return _absEmpfNr; }
      [DispId(0x40030002)]
      set { _absEmpfNr = value; }
    }

    private string? _sysTimestamp;

    [DispId(0x40030003)]
    public string m_strSYSTIMESTAMP
    {
      [DispId(0x40030003)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get { return _sysTimestamp; }
      [DispId(0x40030003)]
      [param: MarshalAs(UnmanagedType.BStr)]
      set { _sysTimestamp = value; }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Returns true without touching the four stored values, which keep whatever callers last set.
    /// </summary>
    [DispId(0x60030001)]
    public bool Clear()
    {
      // Das ist nur ein Logging Objekt, das nichts macht.
      return true;
    }

    #endregion
  }
}
