/*
 * Defines a COM-creatable class, registered under a fixed class id and ProgId, whose properties
 * keep whatever a caller assigns and whose methods return fixed values without reading or changing
 * that state. Each construction records an error through DmsRecorder, so every activation leaves a
 * trace. Explicit DispIds let late-bound IDispatch callers resolve members by id. No call order is
 * required between properties and methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

// ReSharper disable RedundantNameQualifier
// ReSharper disable SuggestVarOrType_BuiltInTypes

#pragma warning disable CS0626, CS1591, CS1573, CS0067
#pragma warning restore 67

namespace TorriRio;

/// <summary>
/// ClassInterfaceType.None means no class interface is generated, so COM clients reach members only
/// through the implemented interfaces, and FCanCreate lets the type library mark the class as
/// creatable.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("C92CBB5B-E01E-4356-9934-477D2D7364C5")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ProgId("TorriRio.CFub")]
public class CFubClass : CFub, _CFub
{
	/// <summary>
	/// Backing fields for the properties below; nothing else in the class reads them, so a value
	/// only round-trips from set to get, starting as null or false.
	/// </summary>
	private object fuBPostausgang;
	private object fuBPosteingang;
	private bool wantedFuBPostAusFromDocList;
	private string fuBKontext;
	private string titlebarFubPePaMasks;
	private string titlebarSbFubPePaMasks;
	private CGlobalVars globalVars;
	private CFUB_POSTEIN_PAR postEinPar;
	private CFUB_POSTAUS_PAR postAusPar;
	private object customFuBPAPropertyQuery;

	/// <summary>
	/// Marshaled as IDispatch in both directions, so the stored object reaches COM callers as a
	/// dispatch interface.
	/// </summary>
	[DispId(1073938435)]
	public object m_objFuBPostausgang
	{
		[DispId(1073938435)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get => fuBPostausgang;
		[DispId(1073938435)]
		[param: MarshalAs(UnmanagedType.IDispatch)]
		set => fuBPostausgang = value;
	}

	[DispId(1073938436)]
	public object m_objFuBPosteingang
	{
		[DispId(1073938436)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get => fuBPosteingang;
		[DispId(1073938436)]
		[param: MarshalAs(UnmanagedType.IDispatch)]
		set => fuBPosteingang = value;
	}

	[DispId(1073938437)]
	public bool m_bWantedFuBPostAusFromDocList
	{
		[DispId(1073938437)]
		get => wantedFuBPostAusFromDocList;
		[DispId(1073938437)]
		set => wantedFuBPostAusFromDocList = value;
	}

	/// <summary>
	/// Strings cross as BSTR; before any set, the getter returns null, which COM sees as a null
	/// BSTR.
	/// </summary>
	[DispId(1073938438)]
	public string m_strFuBKontext
	{
		[DispId(1073938438)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get => fuBKontext;
		[DispId(1073938438)]
		[param: MarshalAs(UnmanagedType.BStr)]
		set => fuBKontext = value;
	}

	[DispId(1073938439)]
	public string m_TITLEBAR_FUB_PE_PA_MASKS
	{
		[DispId(1073938439)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get => titlebarFubPePaMasks;
		[DispId(1073938439)]
		[param: MarshalAs(UnmanagedType.BStr)]
		set => titlebarFubPePaMasks = value;
	}

	[DispId(1073938440)]
	public string m_TITLEBAR_SB_FUB_PE_PA_MASKS
	{
		[DispId(1073938440)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get => titlebarSbFubPePaMasks;
		[DispId(1073938440)]
		[param: MarshalAs(UnmanagedType.BStr)]
		set => titlebarSbFubPePaMasks = value;
	}

	/// <summary>
	/// These setters assign without checks, so null is accepted and later returned as is.
	/// </summary>
	[DispId(1745027074)]
	public CGlobalVars CGlobalVars
	{
		[DispId(1745027074)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get => globalVars;
		[DispId(1745027074)]
		[param: MarshalAs(UnmanagedType.Interface)]
		set => globalVars = value;
	}

	[DispId(1745027073)]
	public CFUB_POSTEIN_PAR CFUB_POSTEIN_PAR
	{
		[DispId(1745027073)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get => postEinPar;
		[DispId(1745027073)]
		[param: MarshalAs(UnmanagedType.Interface)]
		set
		{
			postEinPar = value;
		}
	}

	[DispId(1745027072)]
	public CFUB_POSTAUS_PAR CFUB_POSTAUS_PAR
	{
		[DispId(1745027072)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get => postAusPar;
		[DispId(1745027072)]
		[param: MarshalAs(UnmanagedType.Interface)]
		set
		{
			postAusPar = value;
		}
	}

	[DispId(1073938463)]
	public object m_objCustomFuBPAPropertyQuery
	{
		[DispId(1073938463)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		get => customFuBPAPropertyQuery;
		[DispId(1073938463)]
		[param: MarshalAs(UnmanagedType.IDispatch)]
		set => customFuBPAPropertyQuery = value;
	}

	/// <summary>
	/// The record runs for every instance, including one created via the ProgId, and
	/// GetType().FullName names the runtime type, which for a subclass is the subclass.
	/// </summary>
	public CFubClass()
	{
		DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, GetType().FullName);
	}

	/// <summary>
	/// FRestricted keeps these entries from macro and scripting callers, and PreserveSig exports
	/// the signature as written, without HRESULT rewriting.
	/// </summary>
	[DispId(1610743809)]
	[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	public void Missing8()
	{
	}

	[DispId(1610743812)]
	[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	public void Missing11()
	{
	}

	[DispId(1610809349)]
	public void FuBPosteinServerCall()
	{
	}

	/// <summary>
	/// Always true, so a caller checking the result always sees success.
	/// </summary>
	[DispId(1610809350)]
	public bool FuBPosteinServerCallFkt()
	{
		return true;
	}

	[DispId(1610809351)]
	public void FuBPostausServerCall()
	{
	}

	[DispId(1610809352)]
	public bool FuBPostausServerCallFkt()
	{
		return true;
	}

	/// <summary>
	/// The default "Post" applies when a COM caller omits the argument, but the body never uses it.
	/// </summary>
	[DispId(1610809353)]
	public void FuBPostausServerCallForSearchlist([In] [MarshalAs(UnmanagedType.BStr)] string strMaskTitlebarPrefix = "Post")
	{
	}

	[DispId(1610809361)]
	public bool SetActSapMask([In] [MarshalAs(UnmanagedType.IDispatch)] object objActSapMask)
	{
		return true;
	}

	[DispId(1610809371)]
	public bool FuBPostausServerCallForSaperionDok([In] [MarshalAs(UnmanagedType.IDispatch)] object objDocument)
	{
		return true;
	}

	[DispId(1610743836)]
	[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	public void Missing35()
	{
	}

	/// <summary>
	/// strSelected is passed in and out but never assigned, so the caller gets back exactly what it
	/// sent.
	/// </summary>
	[DispId(1610809383)]
	public void FuBPostausServerCallForSearchlistEx([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strSelected)
	{
	}

	/// <summary>
	/// Returns an empty string, never null, so callers can compare without a null check.
	/// </summary>
	[DispId(1610809396)]
	[return: MarshalAs(UnmanagedType.BStr)]
	public string GetDMS_Modell()
	{
		return string.Empty;
	}
}
