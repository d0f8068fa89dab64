/*
 * Presents a set of global client settings to COM automation callers by forwarding most properties
 * to ComServerInstance, so callers read and write values held there rather than on this object.
 * Each forwarded accessor first writes a trace entry through DmsRecorder.Record, using the
 * InitModules reason and an opcode named after the property, and only then reads or writes the
 * server value. The line-break properties never touch the server and are not traced: m_CRLF returns
 * Environment.NewLine, m_LF a lone line feed, and both ignore writes. Among the object properties, m_objProtokoll is the
 * exception, kept on this instance in _protocol rather than on the server.
 */
using System;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace

namespace TorriRio
{
    public partial class CGlobalVarsClass : Torderel.PeldeRel.Shared.Interop.Adapter.BaseCoClass, CGlobalVars, _CGlobalVars
    {
        // ReSharper disable once InconsistentNaming

        #region Properties

        [DispId(1073938446)]
        public bool m_bSilent
        {
            // The getter and setter repeat the property's DispId because COM tells a property get
            // from a put by the invoke kind, not by a separate ID; late-bound callers find the
            // member by this number, so it must stay in step with the CGlobalVars interface.
            [DispId(1073938446)]
            get
            {
                // Recording happens before the server is read, so a trace entry exists even when
                // the forwarded read throws.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bSilent, "getter");
                return ((bool)(ComServerInstance.m_bSilent));
            }
            [DispId(1073938446)]
            set
            {
                // The new value is formatted into the message through {0}, so the trace shows true
                // or false for each write.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bSilent, "setter: {0}", value);
                ComServerInstance.m_bSilent = value;
            }
        }

        [DispId(1073938447)]
        public bool m_bFuBInterface
        {
            [DispId(1073938447)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bFuBInterface, "getter");
                return ((bool)(ComServerInstance.m_bFuBInterface));
            }
            [DispId(1073938447)]
            set
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bFuBInterface, "setter: {0}", value);
                ComServerInstance.m_bFuBInterface = value;
            }
        }

        [DispId(1073938448)]
        public bool m_bProtInterface
        {
            [DispId(1073938448)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bProtInterface, "getter");
                return ((bool)(ComServerInstance.m_bProtInterface));
            }
            [DispId(1073938448)]
            set
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bProtInterface, "setter: {0}", value);
                ComServerInstance.m_bProtInterface = value;
            }
        }

        [DispId(1073938449)]
        public bool m_bLogbuchInterface
        {
            [DispId(1073938449)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bLogbuchInterface, "getter");
                return ((bool)(ComServerInstance.m_bLogbuchInterface));
            }
            [DispId(1073938449)]
            set
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_bLogbuchInterface, "setter: {0}", value);
                ComServerInstance.m_bLogbuchInterface = value;
            }
        }

        [DispId(1073938450)]
        public string m_CRLF
        {
            // BStr marshalling hands the string to COM as a BSTR, the string type that automation
            // clients expect.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            get
            {
                // On Windows Environment.NewLine is carriage return plus line feed; the value
                // comes from the runtime, not from the server, and is not traced.
                return Environment.NewLine;
            }
            // The setter body is empty: a COM write succeeds without error but has no effect, and
            // the next read still returns Environment.NewLine.
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938450)]
            set
            {
            }
        }

        [DispId(1073938451)]
        public string m_LF
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            get
            {
                // Returns a lone line feed, independent of m_CRLF.
                return ((string)("\n"));
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938451)]
            set
            {
            }
        }

        [DispId(1073938452)]
        public string m_strDMSUser
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_strDMSUser, "getter");
                return ((string)(ComServerInstance.m_strDMSUser));
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938452)]
            set
            {
                // Unlike the password below, the user name is written to the trace as given.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_strDMSUser, "setter: {0}", value);
                ComServerInstance.m_strDMSUser = value;
            }
        }

        [DispId(1073938453)]
        public string m_strDMSUserPW
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_strDMSUserPW, "getter");
                return ((string)(ComServerInstance.m_strDMSUserPW));
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938453)]
            set
            {
                // The literal "***" replaces value in the trace so the password is not passed to
                // the recorder; the real value is still forwarded on the next line.
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_strDMSUserPW, "setter: {0}", "***");
                ComServerInstance.m_strDMSUserPW = value;
            }
        }

        [DispId(1073938454)]
        public object m_objProtokoll
        {
            // IDispatch marshalling exposes the returned object as an automation interface, so
            // callers drive it through late binding.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1073938454)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_objProtokoll, "getter");
                // Returns this instance's own _protocol field rather than a server value, so a
                // protocol object set on one CGlobalVarsClass instance is not seen through
                // another.
                return _protocol;
            }   
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1073938454)]
            set
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_objProtokoll, "setter: {0}", value);
                // Only the local field changes; ComServerInstance is not given the new protocol
                // object.
                _protocol = value;
            }
        }

        [DispId(1073938455)]
        public object m_objLogbuch
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1073938455)]
            get
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_objLogbuch, "getter");
                // The logbook object, by contrast, is read from ComServerInstance, the same place
                // the setter below writes it.
                return ComServerInstance.m_objLogbuch;
            }
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1073938455)]
            set
            {
                Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.Record(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.InitModules, Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacyGlobalVarsModule.m_objLogbuch, "setter: {0}", value);
                // The setter entry is recorded before this assignment, so a failing store still
                // leaves its trace line.
                ComServerInstance.m_objLogbuch = value;
            }
        }

        #endregion
    }
}
