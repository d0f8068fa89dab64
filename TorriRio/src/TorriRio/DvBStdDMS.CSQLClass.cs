/*
 * Forwards every property read, property write and the Init call from COM clients to
 * ComServerInstance, and makes a DmsRecorder entry before each forward. The six string properties
 * keep no state of their own. Every value lives in the COM server, so a read always reflects the
 * server's current value. Init wraps its forward in a recorder scope that also receives the
 * result, and any exception is recorded and then rethrown unchanged.
 */
namespace TorriRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using TorriRio;
    using Torderel.PeldeRel.Shared.Interop.Adapter;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// BasicLegacy 
    /// Module CSQL
    /// </summary>
    public partial class CSQLClass : BaseCoClass, _CSQL, CSQL
    {
        #region properties from module - CSQL

        /// <summary>
        /// Get property from module CSQL - m_strph_MandantNr
        /// </summary>
        [DispId(1073938534)]
        public string m_strph_MandantNr
        {
            // The getter and setter carry the same DispId as the property, so COM clients see a
            // single read/write property, and the string crosses the boundary as a BSTR in both
            // directions.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938534)]
            get
            {
                // Recording happens before the read, so a log entry exists even when the server
                // call throws.
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantNr, "getter");
                return ComServerInstance.m_strph_MandantNr;
            }
            [DispId(1073938534)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                // The assigned value is passed as the format argument for the "{0}" placeholder,
                // so each write leaves the new value in the record.
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantNr, "setter: {0}", value);
                // Nothing is validated or cached here; the value goes straight to the server,
                // which alone decides what is kept.
                ComServerInstance.m_strph_MandantNr = value;
            }
        }

        /// <summary>
        /// Get property from module CSQL - m_strph_MandantId
        /// </summary>
        [DispId(1073938535)]
        public string m_strph_MandantId
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938535)]
            get
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantId, "getter");
                return ComServerInstance.m_strph_MandantId;
            }
            [DispId(1073938535)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantId, "setter: {0}", value);
                ComServerInstance.m_strph_MandantId = value;
            }
        }

        /// <summary>
        /// Get property from module CSQL - m_strph_AuftragAjNr
        /// </summary>
        [DispId(1073938536)]
        public string m_strph_AuftragAjNr
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938536)]
            get
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_AuftragAjNr, "getter");
                return ComServerInstance.m_strph_AuftragAjNr;
            }
            [DispId(1073938536)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_AuftragAjNr, "setter: {0}", value);
                ComServerInstance.m_strph_AuftragAjNr = value;
            }
        }

        /// <summary>
        /// Get property from module CSQL - m_strph_MandantBez
        /// </summary>
        [DispId(1073938537)]
        public string m_strph_MandantBez
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938537)]
            get
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantBez, "getter");
                return ComServerInstance.m_strph_MandantBez;
            }
            [DispId(1073938537)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_MandantBez, "setter: {0}", value);
                ComServerInstance.m_strph_MandantBez = value;
            }
        }

        /// <summary>
        /// Get property from module CSQL - m_strph_AuftragBez
        /// </summary>
        [DispId(1073938538)]
        public string m_strph_AuftragBez
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938538)]
            get
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_AuftragBez, "getter");
                return ComServerInstance.m_strph_AuftragBez;
            }
            [DispId(1073938538)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strph_AuftragBez, "setter: {0}", value);
                ComServerInstance.m_strph_AuftragBez = value;
            }
        }

        /// <summary>
        /// Get property from module CSQL - m_strCopyGerBezeichnung1
        /// </summary>
        [DispId(1073938539)]
        public string m_strCopyGerBezeichnung1
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938539)]
            get
            {
                // The getter follows the same record-then-forward order as the other properties,
                // so removing the Record call would leave reads of this value out of the log.
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strCopyGerBezeichnung1, "getter");
                return ComServerInstance.m_strCopyGerBezeichnung1;
            }
            [DispId(1073938539)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Property, OpCodes.LegacySqlModule.m_strCopyGerBezeichnung1, "setter: {0}", value);
                ComServerInstance.m_strCopyGerBezeichnung1 = value;
            }
        }

        #endregion
        #region missing methods

        /// <summary>
        /// Fehlende Methode 34
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(1610743835)]
        public void Missing34()
        {
            // The using block opens a recorder scope tagged "34" and disposes it at once. No
            // server call is made, so invoking this method only leaves a log entry.
            using (DmsRecorder.RecordScope(Reasons.Method, OpCodes.LegacySqlModule.Missing, "34"))
            {
            }
        }

        #endregion
        #region methods from interface

        /// <summary>
        /// Call method in module CSQL - Init
        /// </summary>
        [DispId(1610809346)]
        public bool Init([In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objGlobalVars)
        {
            // This is assigned only inside the try. Because the catch always rethrows, the
            // compiler treats it as definitely assigned at the return.
            bool init;
            // The null check avoids calling ToString on a null reference when the scope text is
            // built; a null argument is logged as "<null>" instead.
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Method, OpCodes.LegacySqlModule.Init, objGlobalVars != null ? objGlobalVars.ToString() : "<null>"))
            {
                try
                {
                    // The argument is passed by ref, so if the server replaces objGlobalVars, the
                    // caller's variable receives the new reference.
                    init = ComServerInstance.Init(ref objGlobalVars);
                    // The result is attached only after a successful call; when the server throws,
                    // the scope never gets a return value.
                    recorderScope.SetScopeReturnValue(init);
                }
                catch (Exception e)
                {
                    // The error gets its own record under the Init op code while the scope is
                    // still open. "throw;" then rethrows the original exception with its stack
                    // trace intact.
                    DmsRecorder.RecordError(OpCodes.LegacySqlModule.Init, e);
                    throw;
                }
            }

            // The return comes after the using block, so the recorder scope is already disposed
            // when the result goes back to the caller.
            return init;
        }

        #endregion
    }
}
