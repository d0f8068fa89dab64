/*
 * Wraps a legacy master-data COM server in a COM-creatable class that traces every call through
 * DmsRecorder. Most members forward straight to ComServerInstance and return its result. The
 * selective client, order and case-file updates instead build a RichClientBrowsingOptions and call
 * the rich-client transfer service, the Import…Ex methods call the downstream-archiving transfer
 * service with a single number, and SetActSapMask hands its mask object to the mask preset
 * service. These three services are fetched lazily from DmsServiceProvider and cached per
 * instance. Each call opens a recorder scope, records its return value, and records any exception
 * before rethrowing it; only SetActSapMask turns ordinary failures into false.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation;

namespace TorriRio
{
    /// <summary>
    /// COM identity of the class: registered callers create it through the Guid and ProgId, and
    /// late-bound IDispatch callers bind to each member through its DispId, so changing any of
    /// these values breaks callers that already use them. AutoDispatch exposes a dispatch-only
    /// class interface, and FCanCreate marks the coclass as creatable. DmsLegacyProgId pairs this
    /// class with the legacy ProgId given as its argument.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("B3C393C2-604F-4DCC-95D7-9917F3BFB1C5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ProgId("TorriRio.CStammdaten")]
    [DmsLegacyProgId("WelriRexStdDMSBLegacy.CStammdaten")]
    public class CStammdatenClass : BaseCoClass, CStammdaten, _CStammdaten
    {
        /// <summary>
        /// The constructor body only opens and closes a trace scope. It neither resolves a service
        /// nor calls the server, so every service lookup waits for the first method that needs it.
        /// </summary>
        public CStammdatenClass()
        {
            // Disposing the scope at the end of the using block closes the trace entry, so a
            // constructed instance leaves a matching open and close record.
            using (DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.CStammdatenClassConstructor, "constructor"))
            {
                // nothing
            }
        }

        /// <summary>
        /// Cached rich-client transfer service. It stays null until a lookup succeeds, so a failed
        /// lookup is tried again on every later call.
        /// </summary>
        private IRichClientMasterDataTransferService _richClientMasterDataTransferService;

        /// <summary>
        /// Returns the cached service or asks DmsServiceProvider for it. A null result is recorded
        /// as an error and returned as is, and the three selective updates turn it into a false
        /// return instead of an exception.
        /// </summary>
        private IRichClientMasterDataTransferService GetRichClientMasterDataTransferService()
        {
            // A null field means that no lookup has succeeded yet. Once a service is stored it is
            // reused for the life of this instance and is never looked up again.
            if (_richClientMasterDataTransferService == null)
            {
                _richClientMasterDataTransferService = DmsServiceProvider.GetService<IRichClientMasterDataTransferService>();
                // The field is left null here, so each later call repeats the lookup and writes
                // another error record until the service becomes available.
                if (_richClientMasterDataTransferService == null)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.GetService, "IRichClientMasterDataTransferService == NULL! NukoLogin canceled?");
                }
            }

            // The result may be null, and every caller checks it before use.
            return _richClientMasterDataTransferService;
        }

        /// <summary>
        /// Cached downstream-archiving transfer service, used only by ImportAkteEx, ImportAUFTRAGEx
        /// and ImportMANDANTEx. It is null until resolved.
        /// </summary>
        private IDownstreamArchivingMasterDataTransferService _downstreamArchivingMasterDataTransferService;

        /// <summary>
        /// Uses the same lazy lookup as the rich-client service. Its callers return int, so they
        /// turn a null service into the result 0 rather than false.
        /// </summary>
        private IDownstreamArchivingMasterDataTransferService GetDownstreamArchivingMasterDataTransferService()
        {
            if (_downstreamArchivingMasterDataTransferService == null)
            {
                _downstreamArchivingMasterDataTransferService = DmsServiceProvider.GetService<IDownstreamArchivingMasterDataTransferService>();
                if (_downstreamArchivingMasterDataTransferService == null)
                {
                    // The error text is the same for all three lookups apart from the interface
                    // name, which tells the records apart.
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.GetService, "IDownstreamArchivingMasterDataTransferService == NULL! NukoLogin canceled?");
                }
            }

            return _downstreamArchivingMasterDataTransferService;
        }

        /// <summary>
        /// Cached mask preset service, used only by SetActSapMask.
        /// </summary>
        private IMaskDataPresetService _maskDataPresetService;

        /// <summary>
        /// Uses the same lazy lookup as the two getters above. A null result makes SetActSapMask
        /// return false.
        /// </summary>
        private IMaskDataPresetService GetMaskDataPresetService()
        {
            if (_maskDataPresetService == null)
            {
                _maskDataPresetService = DmsServiceProvider.GetService<IMaskDataPresetService>();
                if (_maskDataPresetService == null)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.GetService, "IMaskDataPresetService == NULL! NukoLogin canceled?");
                }
            }

            return _maskDataPresetService;
        }

        /// <summary>
        /// Bool properties like this one keep no state in this class. The getter and the setter
        /// each write one trace record and then read or write the server member of the same name,
        /// so the value lives only in the legacy server. The setter records the new value before
        /// handing it on, so the record exists even if the server assignment throws.
        /// </summary>
        [DispId(0x40030000)]
        public bool m_bInaktiveMDT
        {
            [DispId(0x40030000)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveMDT, "getter");
                return ComServerInstance.m_bInaktiveMDT; }
            [DispId(0x40030000)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveMDT, "setter: {0}", value);
                ComServerInstance.m_bInaktiveMDT = value; }
        }

        [DispId(0x40030001)]
        public bool m_bInaktiveUNT
        {
            [DispId(0x40030001)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveUNT, "getter");
                return ComServerInstance.m_bInaktiveUNT; }
            [DispId(0x40030001)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveUNT, "setter: {0}", value);
                ComServerInstance.m_bInaktiveUNT = value; }
        }

        [DispId(0x40030002)]
        public bool m_bInaktiveNL
        {
            [DispId(0x40030002)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveNL, "getter");
                return ComServerInstance.m_bInaktiveNL; }
            [DispId(0x40030002)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveNL, "setter: {0}", value);
                ComServerInstance.m_bInaktiveNL = value; }
        }

        [DispId(0x40030003)]
        public bool m_bInaktiveKST
        {
            [DispId(0x40030003)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveKST, "getter");
                return ComServerInstance.m_bInaktiveKST; }
            [DispId(0x40030003)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveKST, "setter: {0}", value);
                ComServerInstance.m_bInaktiveKST = value; }
        }

        /// <summary>
        /// m_bInaktiveMDT through m_bInaktiveSG share their names with the bInaktive… parameters of
        /// the update methods. However, the selective updates build their options only from their
        /// own parameters and never read these properties.
        /// </summary>
        [DispId(0x40030004)]
        public bool m_bInaktiveSG
        {
            [DispId(0x40030004)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveSG, "getter");
                return ComServerInstance.m_bInaktiveSG; }
            [DispId(0x40030004)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bInaktiveSG, "setter: {0}", value);
                ComServerInstance.m_bInaktiveSG = value; }
        }

        /// <summary>
        /// Interface-valued property that pairs a local cache, _objBasicTools, with the server
        /// member of the same name. The value is marshalled as a COM interface in both directions.
        /// </summary>
        [DispId(0x40030006)]
        public CGlobalVars m_objBasicTools
        {
            [DispId(0x40030006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_objBasicTools, "getter");
                if (_objBasicTools != null)
                {
                    object nativeValue = ComServerInstance.m_objBasicTools;
                    _objBasicTools = FromNativeInterface<CGlobalVars>(nativeValue, ref _objBasicTools);
                }
                return _objBasicTools; }
            [DispId(0x40030006)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set {
                // The cache is updated through SetBackingField first, and then the native
                // interface form of the same value is handed to the server.
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_objBasicTools, "setter: {0}", value);
                _objBasicTools = SetBackingField(value, ref _objBasicTools);
                ComServerInstance.m_objBasicTools = AsNativeInterface(value); }
        }

        /// <summary>
        /// Local cache for m_objBasicTools, written by the setter.
        /// </summary>
        private CGlobalVars _objBasicTools;

        /// <summary>
        /// Follows the same cache-plus-server pattern as m_objBasicTools, with _bereich as the
        /// cache. The property has the same name as its type, so inside this class the name
        /// CBereich can refer to either, and C# resolves which one by context.
        /// </summary>
        [DispId(0x68030000)]
        public CBereich CBereich
        {
            [DispId(0x68030000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.CBereich, "getter");
                if (_bereich != null)
                {
                    object nativeValue = ComServerInstance.CBereich;
                    _bereich = FromNativeInterface<CBereich>(nativeValue, ref _bereich);
                }
                return _bereich; }
            [DispId(0x68030000)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.CBereich, "setter: {0}", value);
                _bereich = SetBackingField(value, ref _bereich);
                ComServerInstance.CBereich = AsNativeInterface(value); }
        }

        private CBereich _bereich;

        /// <summary>
        /// From here on, the remaining bool properties are plain pass-throughs to the server
        /// members of the same name, with one trace record for each get or set.
        /// </summary>
        [DispId(0x40030059)]
        public bool m_bCustN_AKTE_PROZESSGER_BEZ
        {
            [DispId(0x40030059)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bCustN_AKTE_PROZESSGER_BEZ, "getter");
                return ComServerInstance.m_bCustN_AKTE_PROZESSGER_BEZ; }
            [DispId(0x40030059)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bCustN_AKTE_PROZESSGER_BEZ, "setter: {0}", value);
                ComServerInstance.m_bCustN_AKTE_PROZESSGER_BEZ = value; }
        }

        [DispId(0x4003005E)]
        public bool m_AkteIsFremdAkte
        {
            [DispId(0x4003005E)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_AkteIsFremdAkte, "getter");
                return ComServerInstance.m_AkteIsFremdAkte; }
            [DispId(0x4003005E)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_AkteIsFremdAkte, "setter: {0}", value);
                ComServerInstance.m_AkteIsFremdAkte = value; }
        }

        [DispId(0x4003005F)]
        public bool m_AkteAuftragfehlt
        {
            [DispId(0x4003005F)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_AkteAuftragfehlt, "getter");
                return ComServerInstance.m_AkteAuftragfehlt; }
            [DispId(0x4003005F)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_AkteAuftragfehlt, "setter: {0}", value);
                ComServerInstance.m_AkteAuftragfehlt = value; }
        }

        [DispId(0x40030066)]
        public bool m_FieldExchangServer_Mandant_Init
        {
            [DispId(0x40030066)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_FieldExchangServer_Mandant_Init, "getter");
                return ComServerInstance.m_FieldExchangServer_Mandant_Init; }
            [DispId(0x40030066)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_FieldExchangServer_Mandant_Init, "setter: {0}", value);
                ComServerInstance.m_FieldExchangServer_Mandant_Init = value; }
        }

        [DispId(0x40030067)]
        public bool m_FieldExchangServer_Auftrag_Init
        {
            [DispId(0x40030067)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_FieldExchangServer_Auftrag_Init, "getter");
                return ComServerInstance.m_FieldExchangServer_Auftrag_Init; }
            [DispId(0x40030067)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_FieldExchangServer_Auftrag_Init, "setter: {0}", value);
                ComServerInstance.m_FieldExchangServer_Auftrag_Init = value; }
        }

        [DispId(0x40030068)]
        public bool m_bPHXGeanderte
        {
            [DispId(0x40030068)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bPHXGeanderte, "getter");
                return ComServerInstance.m_bPHXGeanderte; }
            [DispId(0x40030068)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_bPHXGeanderte, "setter: {0}", value);
                ComServerInstance.m_bPHXGeanderte = value; }
        }

        /// <summary>
        /// Last of the pass-through flags. Like the others, it keeps no copy in this class.
        /// </summary>
        [DispId(0x4003006F)]
        public bool m_Fremdakten
        {
            [DispId(0x4003006F)]
            get {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_Fremdakten, "getter");
                return ComServerInstance.m_Fremdakten; }
            [DispId(0x4003006F)]
            set {
                DmsRecorder.Record(Reasons.SystemDll3rdParty, OpCodes.LegacyStammdatenModule.m_Fremdakten, "setter: {0}", value);
                ComServerInstance.m_Fremdakten = value; }
        }

        /// <summary>
        /// FRestricted marks the member as not meant to be called from macro or scripting
        /// languages. PreserveSig keeps the exported signature exactly as declared.
        /// </summary>
        [DispId(0x6002000B)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public void Missing18()
        {
            // The scope is opened and disposed straight away. That pair of trace records is the
            // whole effect of a call: nothing reaches the server and nothing is returned.
            using (DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Missing, "18"))
            {
                // nothing
            }
        }

        /// <summary>
        /// Pure pass-through that returns the server's answer unchanged. This method sets the shape
        /// shared by all the forwarding methods below: open a scope, call the server, record the
        /// result, return it.
        /// </summary>
        [DispId(0x60030003)]
        public bool NeedsUpdate()
        {
            // The using block disposes the scope even when the server call throws, so every call
            // leaves a closed trace entry.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.NeedsUpdate))
            {
                try
                {
                    bool result = ComServerInstance.NeedsUpdate();
                    // The result is attached to the scope before returning, so the trace shows
                    // exactly what the caller received.
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    // The failure is recorded under this method's op code and then rethrown with a
                    // bare throw, which keeps the original stack trace. COM interop then reports
                    // it to the caller as a failed call.
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.NeedsUpdate, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Full update, forwarded unchanged to the server with all fourteen arguments. When a
        /// caller omits them, the defaults apply: a call without arguments passes bInaktiveMDT
        /// false, both short counts 0, both strings and the progress title empty, the UNT, NL, KST
        /// and SG flags true, bBatch true, the REIHENFOLGE flag true and the ZWEI_BLANKS flag
        /// false. The three selective updates below take exactly the same parameter list.
        /// </summary>
        [DispId(0x60030004)]
        public bool UpdateGesamt([In] bool bInaktiveMDT = false, [In] short iMdtenDerLetztenNTage = 0, [In] bool bErledigteAuftraegeUebernehmen = false, [In] short iAuftrDerLetztenNTage = 0, [In] [MarshalAs(UnmanagedType.BStr)] string strAuftragAJ = "", [In] [MarshalAs(UnmanagedType.BStr)] string strAuftragVJ = "", [In] bool bInaktiveUNT = true, [In] bool bInaktiveNL = true, [In] bool bInaktiveKST = true, [In] bool bInaktiveSG = true, [In] bool bBatch = true, [In] [MarshalAs(UnmanagedType.BStr)] string strTitleProgress = "", [In] bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = true, [In] bool bMITARBEITER_NAME_ZWEI_BLANKS = false)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateGesamt))
            {
                try
                {
                    // The arguments are positional and mostly bool. Swapping two of them would
                    // still compile and would silently change which flag the server receives.
                    bool result = ComServerInstance.UpdateGesamt(bInaktiveMDT, iMdtenDerLetztenNTage, bErledigteAuftraegeUebernehmen, iAuftrDerLetztenNTage, strAuftragAJ, strAuftragVJ, bInaktiveUNT, bInaktiveNL, bInaktiveKST, bInaktiveSG, bBatch, strTitleProgress, bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME, bMITARBEITER_NAME_ZWEI_BLANKS);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateGesamt, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Selective client update that bypasses the legacy server. It copies its arguments into
        /// RichClientBrowsingOptions and returns the rich-client service's GetClient result. It has
        /// the same signature as UpdateGesamt, but an unavailable service gives false instead of a
        /// server call.
        /// </summary>
        [DispId(0x60030005)]
        public bool UpdateMandantSelectiv([In] bool bInaktiveMDT = false, [In] short iMdtenDerLetztenNTage = 0, [In] bool bErledigteAuftraegeUebernehmen = false, [In] short iAuftrDerLetztenNTage = 0, [In][MarshalAs(UnmanagedType.BStr)] string strAuftragAJ = "", [In][MarshalAs(UnmanagedType.BStr)] string strAuftragVJ = "", [In] bool bInaktiveUNT = true, [In] bool bInaktiveNL = true, [In] bool bInaktiveKST = true, [In] bool bInaktiveSG = true, [In] bool bBatch = true, [In][MarshalAs(UnmanagedType.BStr)] string strTitleProgress = "", [In] bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = true, [In] bool bMITARBEITER_NAME_ZWEI_BLANKS = false)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateMandantSelectiv))
            {
                try
                {
                    // The service is resolved inside the try, so an exception thrown by the lookup
                    // itself is recorded under this method's op code and rethrown.
                    var service = GetRichClientMasterDataTransferService();
                    // The missing service was already recorded as an error by the lookup. Here
                    // false is only traced and returned, and no exception is raised.
                    if (service == null)
                    {
                        recorderScope.SetScopeReturnValue(false);
                        return false;
                    }

                    // Each parameter is copied to the option with the matching name, with no
                    // checks or conversions, so an omitted optional argument reaches the service
                    // as its declared default. UpdateAuftragSelectiv and UpdateAkteSelectiv
                    // contain the same block, so a new option must be added to all three.
                    var richClientBrowsingOptions = new RichClientBrowsingOptions
                    {
                        InaktiveMdt = bInaktiveMDT,
                        MdtenDerLetztenNTage = iMdtenDerLetztenNTage,
                        ErledigteAuftraegeUebernehmen = bErledigteAuftraegeUebernehmen,
                        AuftrDerLetztenNTage = iAuftrDerLetztenNTage,
                        AuftragAj = strAuftragAJ,
                        AuftragVj = strAuftragVJ,
                        InaktiveUnt = bInaktiveUNT,
                        InaktiveNl = bInaktiveNL,
                        InaktiveKst = bInaktiveKST,
                        InaktiveSg = bInaktiveSG,
                        Batch = bBatch,
                        TitleProgress = strTitleProgress,
                        ReihenfolgeAuftragVerantwNachnameVorname = bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME,
                        MitarbeiterNameZweiBlanks = bMITARBEITER_NAME_ZWEI_BLANKS
                    };

                    // The service result is returned as is. A false from the service and a missing
                    // service therefore look the same to the caller, and only the error record
                    // from the lookup tells them apart.
                    var result = service.GetClient(richClientBrowsingOptions);

                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateMandantSelectiv, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Identical to UpdateMandantSelectiv except that the options go to the rich-client
        /// service's GetOrder.
        /// </summary>
        [DispId(0x60030006)]
        public bool UpdateAuftragSelectiv([In] bool bInaktiveMDT = false, [In] short iMdtenDerLetztenNTage = 0, [In] bool bErledigteAuftraegeUebernehmen = false, [In] short iAuftrDerLetztenNTage = 0, [In][MarshalAs(UnmanagedType.BStr)] string strAuftragAJ = "", [In][MarshalAs(UnmanagedType.BStr)] string strAuftragVJ = "", [In] bool bInaktiveUNT = true, [In] bool bInaktiveNL = true, [In] bool bInaktiveKST = true, [In] bool bInaktiveSG = true, [In] bool bBatch = true, [In][MarshalAs(UnmanagedType.BStr)] string strTitleProgress = "", [In] bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = true, [In] bool bMITARBEITER_NAME_ZWEI_BLANKS = false)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateAuftragSelectiv))
            {
                try
                {
                    var service = GetRichClientMasterDataTransferService();
                    if (service == null)
                    {
                        recorderScope.SetScopeReturnValue(false);
                        return false;
                    }

                    var richClientBrowsingOptions = new RichClientBrowsingOptions
                    {
                        InaktiveMdt = bInaktiveMDT,
                        MdtenDerLetztenNTage = iMdtenDerLetztenNTage,
                        ErledigteAuftraegeUebernehmen = bErledigteAuftraegeUebernehmen,
                        AuftrDerLetztenNTage = iAuftrDerLetztenNTage,
                        AuftragAj = strAuftragAJ,
                        AuftragVj = strAuftragVJ,
                        InaktiveUnt = bInaktiveUNT,
                        InaktiveNl = bInaktiveNL,
                        InaktiveKst = bInaktiveKST,
                        InaktiveSg = bInaktiveSG,
                        Batch = bBatch,
                        TitleProgress = strTitleProgress,
                        ReihenfolgeAuftragVerantwNachnameVorname = bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME,
                        MitarbeiterNameZweiBlanks = bMITARBEITER_NAME_ZWEI_BLANKS
                    };

                    // Same service instance and the same options shape as the client update; only
                    // the service method differs.
                    var result = service.GetOrder(richClientBrowsingOptions);

                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateAuftragSelectiv, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Each Update_… method from here takes a single update-kind string, passes it to the
        /// server method of the same name and returns that method's bool. The same string is also
        /// the scope's trace text.
        /// </summary>
        [DispId(0x60030007)]
        public bool Update_MANDANT_SDV([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_MANDANT_SDV, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_MANDANT_SDV(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_MANDANT_SDV, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards strUpdateArt unchanged. The string is neither checked nor trimmed here.
        /// </summary>
        [DispId(0x60030008)]
        public bool Update_FuB_ALL([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_FuB_ALL, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_FuB_ALL(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_FuB_ALL, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_FuBEingArt.
        /// </summary>
        [DispId(0x60030009)]
        public bool Update_FuBEingArt([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_FuBEingArt, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_FuBEingArt(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_FuBEingArt, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_FuBAusgArt.
        /// </summary>
        [DispId(0x6003000A)]
        public bool Update_FuBAusgArt([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_FuBAusgArt, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_FuBAusgArt(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_FuBAusgArt, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_FuBDokArt.
        /// </summary>
        [DispId(0x6003000B)]
        public bool Update_FuBDokArt([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_FuBDokArt, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_FuBDokArt(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_FuBDokArt, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_AUFTRAG_SDV.
        /// </summary>
        [DispId(0x6003000C)]
        public bool Update_AUFTRAG_SDV([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_AUFTRAG_SDV, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_AUFTRAG_SDV(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_AUFTRAG_SDV, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_AUFTRAG_VERW_SDV.
        /// </summary>
        [DispId(0x6003000D)]
        public bool Update_AUFTRAG_VERW_SDV([In][MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_AUFTRAG_VERW_SDV, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_AUFTRAG_VERW_SDV(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_AUFTRAG_VERW_SDV, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_UNTERNEHMEN_SDV.
        /// </summary>
        [DispId(0x6003000E)]
        public bool Update_UNTERNEHMEN_SDV([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_UNTERNEHMEN_SDV, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_UNTERNEHMEN_SDV(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_UNTERNEHMEN_SDV, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same single-string forwarding, to the server's Update_MANDANT_ZMSD.
        /// </summary>
        [DispId(0x6003000F)]
        public bool Update_MANDANT_ZMSD([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_MANDANT_ZMSD, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_MANDANT_ZMSD(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_MANDANT_ZMSD, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// The table name is handed to the server unchanged and is also the scope's trace text, so
        /// the trace shows which table the caller named.
        /// </summary>
        [DispId(0x60030010)]
        public bool DeleteDMS_Table([In] [MarshalAs(UnmanagedType.BStr)] string strTableName)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.DeleteDMS_Table, strTableName))
            {
                try
                {
                    bool result = ComServerInstance.DeleteDMS_Table(strTableName);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.DeleteDMS_Table, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// The server receives the int itself. The current culture affects only the trace text.
        /// </summary>
        [DispId(0x60030011)]
        public bool Erstarchivierungen([In] int lAnzahlDokumente)
        {
            // Formatting an int with the default format adds no group separators, so 1234 is
            // traced as "1234". Only the minus sign of a negative count comes from the culture.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Erstarchivierungen, lAnzahlDokumente.ToString(CultureInfo.CurrentCulture)))
            {
                try
                {
                    bool result = ComServerInstance.Erstarchivierungen(lAnzahlDokumente);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Erstarchivierungen, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards strStammdatenLandschaft to the server, and the same string is the scope's trace
        /// text.
        /// </summary>
        [DispId(0x60030012)]
        public bool ToolDokumenteErzeugen([In] [MarshalAs(UnmanagedType.BStr)] string strStammdatenLandschaft)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.ToolDokumenteErzeugen, strStammdatenLandschaft))
            {
                try
                {
                    bool result = ComServerInstance.ToolDokumenteErzeugen(strStammdatenLandschaft);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ToolDokumenteErzeugen, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Hands the caller's IDispatch mask object to the mask preset service instead of the
        /// legacy server. It is the only method here whose catch does not rethrow everything:
        /// exceptions that DmsExceptionHelper does not treat as system exceptions are recorded and
        /// reported as false, so COM callers see a false result rather than an error.
        /// </summary>
        [DispId(0x60030013)]
        public bool SetActSapMask([In][MarshalAs(UnmanagedType.IDispatch)] object objActSapMask)
        {
            // ToString cannot be called on null, so a missing mask is traced as "<null>".
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.SetActSapMask, objActSapMask != null ? objActSapMask.ToString() : "<null>"))
            {
                try
                {
                    var service = GetMaskDataPresetService();
                    // An unavailable service yields false, and the lookup has already recorded the
                    // error.
                    if (service == null) { return false; }

                    service.SetCurrentMask(objActSapMask);
                    // The information record and the true result are written only after
                    // SetCurrentMask returns without throwing.
                    recorderScope.RecordInformation("mask-service DONE");
                    recorderScope.SetScopeReturnValue(true);
                    return true;
                }
                catch (Exception ex)
                {
                    // Exceptions that IsSystemException accepts are rethrown before anything is
                    // recorded, so this method writes no error record for them. All other
                    // exceptions fall through to the error record and the false result.
                    if (DmsExceptionHelper.IsSystemException(ex)) throw;

                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.SetActSapMask, ex);
                    recorderScope.SetScopeReturnValue(false);
                    return false;
                }
            }
        }

        /// <summary>
        /// Forwards both strings to the server, with the landscape first and the update kind
        /// second.
        /// </summary>
        [DispId(0x60030014)]
        public bool UpdateStammdatenLandschaft([In] [MarshalAs(UnmanagedType.BStr)] string strStammdatenLandschaft, [In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            // The format joins the two arguments with " | ", so the arguments "A" and "B" are
            // recorded as "A | B".
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateStammdatenLandschaft, "{0} | {1}", strStammdatenLandschaft, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.UpdateStammdatenLandschaft(strStammdatenLandschaft, strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateStammdatenLandschaft, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Single-string pass-through, like the Update_… methods above.
        /// </summary>
        [DispId(0x60030017)]
        public bool Update_Abs_Empf([In] [MarshalAs(UnmanagedType.BStr)] string strUpdateArt)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.Update_Abs_Empf, strUpdateArt))
            {
                try
                {
                    bool result = ComServerInstance.Update_Abs_Empf(strUpdateArt);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.Update_Abs_Empf, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Filename is a by-reference VARIANT, so any value the server writes into it reaches the
        /// caller's variable after the call returns.
        /// </summary>
        [DispId(0x60030018)]
        public bool FileExists([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object Filename)
        {
            // The trace text is taken before the call, so it shows the value passed in, not a
            // value the server writes back.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.FileExists, Filename != null ? Filename.ToString() : "<null>"))
            {
                try
                {
                    // Passing Filename on by ref keeps the server's write visible to the caller. A
                    // local copy would lose it.
                    bool result = ComServerInstance.FileExists(ref Filename);
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.FileExists, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Pass-through without arguments. The server's bool is traced and returned.
        /// </summary>
        [DispId(0x60030021)]
        public bool UpdateGesamtPhantasy()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateGesamtPhantasy))
            {
                try
                {
                    bool result = ComServerInstance.UpdateGesamtPhantasy();
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateGesamtPhantasy, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Pass-through without arguments to the server's UpdatePhantasyAll.
        /// </summary>
        [DispId(0x60030022)]
        public bool UpdatePhantasyAll()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdatePhantasyAll))
            {
                try
                {
                    bool result = ComServerInstance.UpdatePhantasyAll();
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdatePhantasyAll, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Case-file counterpart of the selective client and order updates. It takes the same
        /// parameters and builds the same options, which go to the rich-client service's
        /// GetCaseFile. The downstream-archiving service also has a GetCaseFile that takes a case
        /// number, and ImportAkteEx uses that one instead.
        /// </summary>
        [DispId(0x60030037)]
        public bool UpdateAkteSelectiv([In] bool bInaktiveMDT = false, [In] short iMdtenDerLetztenNTage = 0, [In] bool bErledigteAuftraegeUebernehmen = false, [In] short iAuftrDerLetztenNTage = 0, [In][MarshalAs(UnmanagedType.BStr)] string strAuftragAJ = "", [In][MarshalAs(UnmanagedType.BStr)] string strAuftragVJ = "", [In] bool bInaktiveUNT = true, [In] bool bInaktiveNL = true, [In] bool bInaktiveKST = true, [In] bool bInaktiveSG = true, [In] bool bBatch = true, [In][MarshalAs(UnmanagedType.BStr)] string strTitleProgress = "", [In] bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = true, [In] bool bMITARBEITER_NAME_ZWEI_BLANKS = false)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateAkteSelectiv))
            {
                try
                {
                    var service = GetRichClientMasterDataTransferService();
                    if (service == null)
                    {
                        recorderScope.SetScopeReturnValue(false);
                        return false;
                    }

                    var richClientBrowsingOptions = new RichClientBrowsingOptions
                    {
                        InaktiveMdt = bInaktiveMDT,
                        MdtenDerLetztenNTage = iMdtenDerLetztenNTage,
                        ErledigteAuftraegeUebernehmen = bErledigteAuftraegeUebernehmen,
                        AuftrDerLetztenNTage = iAuftrDerLetztenNTage,
                        AuftragAj = strAuftragAJ,
                        AuftragVj = strAuftragVJ,
                        InaktiveUnt = bInaktiveUNT,
                        InaktiveNl = bInaktiveNL,
                        InaktiveKst = bInaktiveKST,
                        InaktiveSg = bInaktiveSG,
                        Batch = bBatch,
                        TitleProgress = strTitleProgress,
                        ReihenfolgeAuftragVerantwNachnameVorname = bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME,
                        MitarbeiterNameZweiBlanks = bMITARBEITER_NAME_ZWEI_BLANKS
                    };

                    // This is the rich-client service's GetCaseFile, called with the browsing
                    // options rather than a single number.
                    var result = service.GetCaseFile(richClientBrowsingOptions);

                    // The result is traced before it is returned, as in the two sibling methods.
                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateAkteSelectiv, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the server's string unchanged, marshalled back as a BSTR. The string itself is
        /// also recorded as the scope's return value.
        /// </summary>
        [DispId(0x60030051)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDMS_Modell()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.GetDMS_Modell))
            {
                try
                {
                    string result = ComServerInstance.GetDMS_Modell();
                    recorderScope.SetScopeReturnValue(result);
                    return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.GetDMS_Modell, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Imports one case file by its number through the downstream-archiving service and returns
        /// the service's int result.
        /// </summary>
        [DispId(0x60030052)]
        public int ImportAkteEx([In] [MarshalAs(UnmanagedType.BStr)] string strAktennummer)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.ImportAkteEx, strAktennummer))
            {
                try
                {
                    // The service is resolved inside the try, so a lookup that throws is recorded
                    // and rethrown like any other failure.
                    var service = GetDownstreamArchivingMasterDataTransferService();
                    if (service == null)
                    {
                        // 0 is traced as the return value, so the trace shows the fallback. To the
                        // caller this 0 cannot be told apart from a 0 returned by the service
                        // itself.
                        recorderScope.SetScopeReturnValue(0);
                        return 0;
                    }

                    // strAktennummer is passed on unchanged and is not checked here.
                    var result = service.GetCaseFile(strAktennummer);

                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportAkteEx, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Order counterpart of ImportAkteEx. It passes strAUFTRAG_AJ_NR to the service's GetOrder
        /// and returns 0 when the service is unavailable.
        /// </summary>
        [DispId(0x60030053)]
        public int ImportAUFTRAGEx([In] [MarshalAs(UnmanagedType.BStr)] string strAUFTRAG_AJ_NR)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.ImportAUFTRAGEx, strAUFTRAG_AJ_NR))
            {
                try
                {
                    var service = GetDownstreamArchivingMasterDataTransferService();
                    if (service == null)
                    {
                        recorderScope.SetScopeReturnValue(0);
                        return 0;
                    }

                    // Same service instance as ImportAkteEx; only the called method differs.
                    var result = service.GetOrder(strAUFTRAG_AJ_NR);

                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportAUFTRAGEx, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Client counterpart of ImportAkteEx. It passes strMANDANT_NR to the downstream-archiving
        /// service's GetClient and returns 0 when the service is unavailable.
        /// </summary>
        [DispId(0x60030054)]
        public int ImportMANDANTEx([In] [MarshalAs(UnmanagedType.BStr)] string strMANDANT_NR)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.ImportMANDANTEx, strMANDANT_NR))
            {
                try
                {
                    var service = GetDownstreamArchivingMasterDataTransferService();
                    if (service == null)
                    {
                        recorderScope.SetScopeReturnValue(0);
                        return 0;
                    }

                    // The service's int is returned without interpretation, as in the other two
                    // import methods.
                    var result = service.GetClient(strMANDANT_NR);

                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportMANDANTEx, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// bGeaenderte is both input and output. Whatever the server writes into it reaches the
        /// caller through the ref parameter.
        /// </summary>
        [DispId(0x6003005D)]
        public bool UpdateAktenPhantasy([In] [Out] ref bool bGeaenderte)
        {
            // The trace text records the value passed in, as "True" or "False", before the server
            // can change it.
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateAktenPhantasy, bGeaenderte.ToString()))
            {
                try
                {
                    // Passing the parameter on by ref lets the server's change travel straight
                    // back to the caller. Copying it to a local first would drop that change.
                    bool result = ComServerInstance.UpdateAktenPhantasy(ref bGeaenderte);
                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateAktenPhantasy, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Pass-through without arguments to the server's UpdateAbsenderEmpfaenger.
        /// </summary>
        [DispId(0x6003007E)]
        public bool UpdateAbsenderEmpfaenger()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateAbsenderEmpfaenger))
            {
                try
                {
                    bool result = ComServerInstance.UpdateAbsenderEmpfaenger();
                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateAbsenderEmpfaenger, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Same shape as UpdateAbsenderEmpfaenger; the two differ only in which server method runs.
        /// </summary>
        [DispId(0x6003007F)]
        public bool UpdateAbsenderEmpfaengerAll()
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.CorrectTechnicalFlow, OpCodes.LegacyStammdatenModule.UpdateAbsenderEmpfaengerAll))
            {
                try
                {
                    bool result = ComServerInstance.UpdateAbsenderEmpfaengerAll();
                    recorderScope.SetScopeReturnValue(result); return result;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.UpdateAbsenderEmpfaengerAll, ex);
                    throw;
                }
            }
        }
    }
}
