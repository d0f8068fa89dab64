/*
 * Describes to COM interop the properties of the incoming-mail parameter object, so .NET code can
 * get and set each field by name through one interface pointer. Every field is a read/write
 * property whose getter and setter share one DispId, and Clear is the only method. The _CFub
 * interface in this document exposes a property of type CFUB_POSTEIN_PAR, which gives callers a
 * record of this kind without creating one themselves.
 */
using System.Runtime.InteropServices;
namespace TorriRio
{
    /// <summary>
    /// The Guid must equal the interface ID in the registered type library; with any other value
    /// QueryInterface on the legacy object fails and the cast to this interface throws. FDual means
    /// callers may bind either by vtable slot or through IDispatch by DispId, so both the member
    /// order and the DispIds here have to stay exactly as the library defines them.
    /// </summary>
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1F12F942-422A-46C6-A67D-C954B4B1FF1F")]
    public interface _CFUB_POSTEIN_PAR
    {
        /// <summary>
        /// The getter and setter repeat the property's DispId so that late-bound Invoke calls in
        /// either direction reach the same member. m_iSilent is a short, a 16-bit value, so
        /// anything outside -32768 to 32767 cannot be passed.
        /// </summary>
        [DispId(1073938432)]
        short m_iSilent { [DispId(1073938432)] get; [DispId(1073938432)] set; }

        /// <summary>
        /// Property DispIds run consecutively, one per property, from 1073938432 on m_iSilent to
        /// 1073938474 on m_strPESRV_BETREFF. A new property must use a DispId and vtable position
        /// that the library really has, or calls land on the wrong member.
        /// </summary>
        [DispId(1073938433)]
        int m_lPESRV_EINGANGSDATUM { [DispId(1073938433)] get; [DispId(1073938433)] set; }

        [DispId(1073938434)]
        int m_lPESRV_DOKUMENTART_NR { [DispId(1073938434)] get; [DispId(1073938434)] set; }

        [DispId(1073938435)]
        int m_lPESRV_EINGANGSART_NR { [DispId(1073938435)] get; [DispId(1073938435)] set; }

        [DispId(1073938436)]
        int m_lPESRV_MAND_NR { [DispId(1073938436)] get; [DispId(1073938436)] set; }

        /// <summary>
        /// String properties are marshaled as BSTR in both directions, and a null C# string crosses
        /// the boundary as a null BSTR.
        /// </summary>
        [DispId(1073938437)]
        string m_strPESRV_MAND_BEZ { [DispId(1073938437)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938437)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938438)]
        string m_strPESRV_MAND_TYP { [DispId(1073938438)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938438)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938439)]
        int m_lPESRV_STEUERART_NR { [DispId(1073938439)] get; [DispId(1073938439)] set; }

        [DispId(1073938440)]
        int m_lPESRV_VJ { [DispId(1073938440)] get; [DispId(1073938440)] set; }

        [DispId(1073938441)]
        int m_lPESRV_VM { [DispId(1073938441)] get; [DispId(1073938441)] set; }

        [DispId(1073938442)]
        int m_lPESRV_VUV_OBJEKT_NR { [DispId(1073938442)] get; [DispId(1073938442)] set; }

        [DispId(1073938443)]
        int m_lPESRV_BETRIEBSSTAETTEN_NR { [DispId(1073938443)] get; [DispId(1073938443)] set; }

        [DispId(1073938444)]
        int m_lPESRV_IDVS_AUFTRAGS_NR { [DispId(1073938444)] get; [DispId(1073938444)] set; }

        [DispId(1073938445)]
        int m_lPESRV_IDVS_AUFTRAGS_JAHR { [DispId(1073938445)] get; [DispId(1073938445)] set; }

        [DispId(1073938446)]
        int m_lPESRV_AUFTRAGS_NR { [DispId(1073938446)] get; [DispId(1073938446)] set; }

        [DispId(1073938447)]
        int m_lPESRV_UNTER_AUFTRAGS_NR { [DispId(1073938447)] get; [DispId(1073938447)] set; }

        [DispId(1073938448)]
        string m_strPESRV_AUFTRAGSWEITERGABE_JN { [DispId(1073938448)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938448)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938449)]
        int m_lPESRV_ABS_GRP_NR { [DispId(1073938449)] get; [DispId(1073938449)] set; }

        [DispId(1073938450)]
        int m_lPESRV_ABS_NR { [DispId(1073938450)] get; [DispId(1073938450)] set; }

        [DispId(1073938451)]
        string m_strPESRV_ABS_NAME { [DispId(1073938451)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938451)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938452)]
        string m_strPESRV_ADR_NAM { [DispId(1073938452)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938452)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938453)]
        string m_strPESRV_ADR_STRASSE { [DispId(1073938453)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938453)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938454)]
        string m_strPESRV_ADR_PLZ { [DispId(1073938454)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938454)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938455)]
        string m_strPESRV_ADR_ORT { [DispId(1073938455)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938455)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938456)]
        string m_strPESRV_ADR_NATION { [DispId(1073938456)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938456)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938457)]
        int m_lPESRV_EINGANGSDATUM_MAND { [DispId(1073938457)] get; [DispId(1073938457)] set; }

        [DispId(1073938458)]
        string m_strPESRV_EINGANGSART_MAND { [DispId(1073938458)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938458)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938459)]
        string m_strPESRV_STATUS { [DispId(1073938459)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938459)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938460)]
        int m_lPESRV_GRUPPEN_NR { [DispId(1073938460)] get; [DispId(1073938460)] set; }

        [DispId(1073938461)]
        int m_lPESRV_BEHOERDEN_NR { [DispId(1073938461)] get; [DispId(1073938461)] set; }

        [DispId(1073938462)]
        string m_strPESRV_BUNDESLAND { [DispId(1073938462)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938462)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// m_lPESRV_STEUERNUMMER is an int like the other numeric fields, so it holds at most
        /// 2147483647. A larger number overflows and cannot be assigned.
        /// </summary>
        [DispId(1073938463)]
        int m_lPESRV_STEUERNUMMER { [DispId(1073938463)] get; [DispId(1073938463)] set; }

        [DispId(1073938464)]
        string m_strPESRV_EMPFANGSVOLLMACHT_JN { [DispId(1073938464)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938464)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938465)]
        int m_lPESRV_DOKUMENTDATUM { [DispId(1073938465)] get; [DispId(1073938465)] set; }

        [DispId(1073938466)]
        int m_lPESRV_BEKANNTGABEDATUM { [DispId(1073938466)] get; [DispId(1073938466)] set; }

        [DispId(1073938467)]
        int m_lPESRV_FRISTENDE { [DispId(1073938467)] get; [DispId(1073938467)] set; }

        [DispId(1073938468)]
        int m_lPESRV_WIEDEREINSETZUNG { [DispId(1073938468)] get; [DispId(1073938468)] set; }

        [DispId(1073938469)]
        int m_lPESRV_WIEDERVORLAGE { [DispId(1073938469)] get; [DispId(1073938469)] set; }

        [DispId(1073938470)]
        int m_lPESRV_MITARBEITER_NR { [DispId(1073938470)] get; [DispId(1073938470)] set; }

        [DispId(1073938471)]
        string m_strPESRV_VORBEHALT_JN { [DispId(1073938471)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938471)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// m_strPESRV_DOC_GUID is typed string rather than Guid, so the text passes through as it
        /// is, and the interop layer neither parses it nor checks its format.
        /// </summary>
        [DispId(1073938472)]
        string m_strPESRV_DOC_GUID { [DispId(1073938472)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938472)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938473)]
        string m_strPESRV_DOC_ORIGIN { [DispId(1073938473)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938473)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938474)]
        string m_strPESRV_BETREFF { [DispId(1073938474)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938474)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Clear is the only method on the interface. Its VARIANT_BOOL result becomes a C# bool
        /// through default COM marshaling, and nothing here says what false means.
        /// </summary>
        [DispId(1610809344)]
        bool Clear();
    }
}
