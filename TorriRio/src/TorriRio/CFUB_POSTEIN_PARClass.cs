/*
 * Exposes to COM a creatable object whose only behavior is recording a legacy-usage error when it
 * is constructed. Every other member is an auto-property that stores whatever a caller assigns and
 * hands it back unchanged, with no validation or conversion. Callers set values one by one and
 * read them back through explicit dispatch IDs. Clear returns true and leaves all stored values in
 * place.
 */
using System;
using System.Runtime.InteropServices;

namespace TorriRio
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through the interfaces the class implements. The Guid and ProgId are the
    /// identity clients activate by, so changing either stops existing callers from creating the
    /// object. FCanCreate marks it creatable in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CF093C8D-CD40-4F54-8437-CDF543438CB2")]
    [ProgId("TorriRio.CFUB_POSTEIN_PAR")]
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CFUB_POSTEIN_PARClass : CFUB_POSTEIN_PAR, _CFUB_POSTEIN_PAR
    {
        /// <summary>
        /// Runs on every activation, COM or managed. GetType().FullName reports the runtime type,
        /// so a derived class would be logged under its own name. All properties start at their
        /// defaults: zero for the numeric ones and null for the strings.
        /// </summary>
        public CFUB_POSTEIN_PARClass()
        {
            DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
        }

        /// <summary>
        /// Dispatch IDs run consecutively from 1073938432 to 1073938474, one per property in
        /// declaration order. Because the IDs are explicit, reordering declarations changes nothing
        /// for callers. Changing a number breaks late-bound callers that resolved or cached it, and
        /// a new property needs an unused ID.
        /// </summary>
        [DispId(1073938432)]
        public short m_iSilent { get; set; }

        [DispId(1073938433)]
        public int m_lPESRV_EINGANGSDATUM { get; set; }

        [DispId(1073938434)]
        public int m_lPESRV_DOKUMENTART_NR { get; set; }

        [DispId(1073938435)]
        public int m_lPESRV_EINGANGSART_NR { get; set; }

        [DispId(1073938436)]
        public int m_lPESRV_MAND_NR { get; set; }

        /// <summary>
        /// String properties are marshalled as BSTR in both directions, and a null string crosses
        /// as a null BSTR. No length or content check is made, so any text a caller passes is
        /// stored as given.
        /// </summary>
        [DispId(1073938437)]
        public string m_strPESRV_MAND_BEZ { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938438)]
        public string m_strPESRV_MAND_TYP { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938439)]
        public int m_lPESRV_STEUERART_NR { get; set; }

        [DispId(1073938440)]
        public int m_lPESRV_VJ { get; set; }

        [DispId(1073938441)]
        public int m_lPESRV_VM { get; set; }

        [DispId(1073938442)]
        public int m_lPESRV_VUV_OBJEKT_NR { get; set; }

        [DispId(1073938443)]
        public int m_lPESRV_BETRIEBSSTAETTEN_NR { get; set; }

        [DispId(1073938444)]
        public int m_lPESRV_IDVS_AUFTRAGS_NR { get; set; }

        [DispId(1073938445)]
        public int m_lPESRV_IDVS_AUFTRAGS_JAHR { get; set; }

        [DispId(1073938446)]
        public int m_lPESRV_AUFTRAGS_NR { get; set; }

        [DispId(1073938447)]
        public int m_lPESRV_UNTER_AUFTRAGS_NR { get; set; }

        [DispId(1073938448)]
        public string m_strPESRV_AUFTRAGSWEITERGABE_JN { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938449)]
        public int m_lPESRV_ABS_GRP_NR { get; set; }

        [DispId(1073938450)]
        public int m_lPESRV_ABS_NR { get; set; }

        [DispId(1073938451)]
        public string m_strPESRV_ABS_NAME { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938452)]
        public string m_strPESRV_ADR_NAM { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938453)]
        public string m_strPESRV_ADR_STRASSE { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938454)]
        public string m_strPESRV_ADR_PLZ { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938455)]
        public string m_strPESRV_ADR_ORT { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938456)]
        public string m_strPESRV_ADR_NATION { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938457)]
        public int m_lPESRV_EINGANGSDATUM_MAND { get; set; }

        [DispId(1073938458)]
        public string m_strPESRV_EINGANGSART_MAND { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938459)]
        public string m_strPESRV_STATUS { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938460)]
        public int m_lPESRV_GRUPPEN_NR { get; set; }

        [DispId(1073938461)]
        public int m_lPESRV_BEHOERDEN_NR { get; set; }

        [DispId(1073938462)]
        public string m_strPESRV_BUNDESLAND { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938463)]
        public int m_lPESRV_STEUERNUMMER { get; set; }

        [DispId(1073938464)]
        public string m_strPESRV_EMPFANGSVOLLMACHT_JN { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938465)]
        public int m_lPESRV_DOKUMENTDATUM { get; set; }

        [DispId(1073938466)]
        public int m_lPESRV_BEKANNTGABEDATUM { get; set; }

        [DispId(1073938467)]
        public int m_lPESRV_FRISTENDE { get; set; }

        [DispId(1073938468)]
        public int m_lPESRV_WIEDEREINSETZUNG { get; set; }

        [DispId(1073938469)]
        public int m_lPESRV_WIEDERVORLAGE { get; set; }

        [DispId(1073938470)]
        public int m_lPESRV_MITARBEITER_NR { get; set; }

        [DispId(1073938471)]
        public string m_strPESRV_VORBEHALT_JN { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938472)]
        public string m_strPESRV_DOC_GUID { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938473)]
        public string m_strPESRV_DOC_ORIGIN { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938474)]
        public string m_strPESRV_BETREFF { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Its dispatch ID lies in a separate range from the properties' IDs. It always returns
        /// true and resets nothing, so a caller that reuses the instance after Clear still reads
        /// the values set before.
        /// </summary>
        [DispId(1610809344)]
        public bool Clear()
        {
            return true;
        }
    }
}
