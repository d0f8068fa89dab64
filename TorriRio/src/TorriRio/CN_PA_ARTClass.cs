/*
 * Holds one record of four string properties in private fields, with no forwarding and no
 * per-access tracing. A COM client creates it by ProgId, then sets and reads the properties by
 * dispatch number, and each instance keeps its own values until it is released. Only construction
 * is logged.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace TorriRio;

/// <summary>
/// ClassInterfaceType.None generates no class interface, so COM clients reach these members only
/// through the CN_PA_ART and _CN_PA_ART interfaces.
/// </summary>
[ComVisible(true)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[ProgId("TorriRio.CN_PA_ART")]
[Guid("92E9DB86-2CF7-4F19-BA36-BC27E87AF259")]
public class CN_PA_ARTClass : CN_PA_ART, _CN_PA_ART
{
    /// <summary>
    /// Each field starts as null and is returned exactly as last set, with no trimming or checking.
    /// </summary>
    private string _strTableName;
    private string _strPA_ART_BEZ;
    private string _strSYSTIMESTAMP;
    private string _strPA_ART_AKTIV;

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

    [DispId(1073938433)]
    public string m_strPA_ART_BEZ
    {
        [DispId(1073938433)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strPA_ART_BEZ;
        }
        [DispId(1073938433)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strPA_ART_BEZ = value;
        }
    }

    [DispId(1073938434)]
    public string m_strSYSTIMESTAMP
    {
        [DispId(1073938434)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strSYSTIMESTAMP;
        }
        [DispId(1073938434)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strSYSTIMESTAMP = value;
        }
    }

    [DispId(1073938435)]
    public string m_strPA_ART_AKTIV
    {
        [DispId(1073938435)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get
        {
            return _strPA_ART_AKTIV;
        }
        [DispId(1073938435)]
        [param: MarshalAs(UnmanagedType.BStr)]
        set
        {
            _strPA_ART_AKTIV = value;
        }
    }

    public CN_PA_ARTClass()
    {
        // Every creation is logged through RecordError with the ConstructorCall op code and the
        // runtime type's full name, for example TorriRio.CN_PA_ARTClass.
        DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
    }

    [DispId(1610809345)]
    public bool Clear()
    {
        return true;
    }
}
