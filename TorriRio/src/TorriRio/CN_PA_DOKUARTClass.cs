/*
 * Keeps one record in four private fields: a table name, a 16-bit number, a description and a
 * timestamp string. COM clients read and write them through dispatch numbers. No access is
 * forwarded or traced; only construction is logged.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace TorriRio;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
[ProgId("TorriRio.CN_PA_DOKUART")]
[Guid("36F03388-601A-48E5-9B26-67AD97831A52")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class CN_PA_DOKUARTClass : CN_PA_DOKUART, _CN_PA_DOKUART
{
    private string _strTableName;
    /// <summary>
    /// Although named like the string fields, this holds a short, and it reads 0 until set.
    /// </summary>
    private short _strPA_DOKUART_NR;
    private string _strPA_DOKUART_BEZ;
    private string _strSYSTIMESTAMP;

    [DispId(1073938432)]
    public string m_strTableName
    {
        [DispId(1073938432)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strTableName;
        }
        [DispId(1073938432)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strTableName = value;
        }
    }

    /// <summary>
    /// As a short this property needs no BStr marshalling and accepts only -32768 to 32767.
    /// </summary>
    [DispId(1073938433)]
    public short m_strPA_DOKUART_NR
    {
        [DispId(1073938433)]
        get
        {
            return _strPA_DOKUART_NR;
        }
        [DispId(1073938433)]
        set
        {
            _strPA_DOKUART_NR = value;
        }
    }

    [DispId(1073938434)]
    public string m_strPA_DOKUART_BEZ
    {
        [DispId(1073938434)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strPA_DOKUART_BEZ;
        }
        [DispId(1073938434)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strPA_DOKUART_BEZ = value;
        }
    }

    /// <summary>
    /// Dispatch numbers follow declaration order, so m_strSYSTIMESTAMP is 1073938435 here, while
    /// CN_PA_ARTClass gives that property 1073938434; late-bound callers cannot assume the same
    /// number across the two classes.
    /// </summary>
    [DispId(1073938435)]
    public string m_strSYSTIMESTAMP
    {
        [DispId(1073938435)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strSYSTIMESTAMP;
        }
        [DispId(1073938435)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strSYSTIMESTAMP = value;
        }
    }

    public CN_PA_DOKUARTClass()
    {
        // Every creation is logged through RecordError under ConstructorCall with the full type
        // name TorriRio.CN_PA_DOKUARTClass.
        DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
    }

    [DispId(1610809345)]
    public bool Clear()
    {
        return true;
    }
}
