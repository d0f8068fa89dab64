/*
 * Wraps three master-data imports in a COM-creatable automation class. Each method opens a
 * recording scope tagged with its operation code and the number it was given. It then forwards the
 * number to ComServerInstance, stores the returned status on the scope and returns it unchanged.
 * Failures are recorded under the same code and rethrown. The using block closes the scope on both
 * paths.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    /// <summary>
    /// COM clients create and bind this class through its ProgId and Guid, so changing either
    /// breaks existing registrations and callers.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("TorriRio.CStammdatenEx")]
    [Guid("450FDC8E-7C4F-41C6-B783-95D7D506E39A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DmsLegacyProgId("DvBStdDMSBLegacy.CStammdatenEx")]
    public class CStammdatenExClass : BaseCoClass, CStammdatenEx, _CStammdatenEx
    {
        public CStammdatenExClass()
        {
            // The empty body still opens and disposes a scope, so each construction is logged as a
            // finished call.
            using (DmsRecorder.RecordScope(Reasons.Calloutside, OpCodes.LegacyStammdatenModule.CStammdatenExClassConstructor, "constructor"))
            {
            }
        }

        /// <summary>
        /// Late-bound callers can invoke members by these consecutive DispIds, so they must stay
        /// fixed when members are added or reordered.
        /// </summary>
        [DispId(0x60020000)]
        public int ImportMANDANT([In, MarshalAs(UnmanagedType.BStr)] string strMANDANT_NR)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Calloutside, OpCodes.LegacyStammdatenModule.ImportMANDANT, strMANDANT_NR))
            {
                try
                {
                    int returnValue = ComServerInstance.ImportMANDANT(strMANDANT_NR);
                    // The status is stored before returning so that the scope holds it when the
                    // using block disposes the scope.
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportMANDANT, ex);
                    // A bare throw keeps the original stack trace, so the caller still gets the
                    // failure after it is logged.
                    throw;
                }

            }
        }

        [DispId(0x60020001)]
        public int ImportAUFTRAG([In, MarshalAs(UnmanagedType.BStr)] string strAUFTRAG_AJ_NR)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Calloutside, OpCodes.LegacyStammdatenModule.ImportAUFTRAG, strAUFTRAG_AJ_NR))
            {
                try
                {
                    int returnValue = ComServerInstance.ImportAUFTRAG(strAUFTRAG_AJ_NR);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportAUFTRAG, ex);
                    throw;
                }

            }
        }

        [DispId(0x60020002)]
        public int ImportAkte([In, MarshalAs(UnmanagedType.BStr)] string strAktennummer)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Calloutside, OpCodes.LegacyStammdatenModule.ImportAkte, strAktennummer))
            {
                try
                {
                    int returnValue = ComServerInstance.ImportAkte(strAktennummer);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(OpCodes.LegacyStammdatenModule.ImportAkte, ex);
                    throw;
                }

            }
        }
    }
}
