/*
 * Exposes the legacy global-variables object to COM callers and forwards most of its state to the
 * shared `ComServerInstance`. Every value falls into one of three groups: values held only in this
 * class (the DMS object, user name, password), values read and written straight through to the
 * server (`m_objActSapMask`, `m_objDocument`), and the profile and SQL wrappers, which are kept
 * locally and pushed to the server as native interfaces. All settings flags and strings are read
 * through the `m_SQL` property, so they depend on a non-null `m_SQL` having been set first.
 * Without it, reads return `false` or `null` and writes are dropped. Most accesses are logged
 * through `DmsRecorder`: routine ones as `Cosmetics`, null members as `Leak`.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{    
    public partial class CGlobalVarsClass : BaseCoClass, CGlobalVars, _CGlobalVars
    {
        #region Implementation Of CGlobalVars

        /// <summary>
        /// Only copy of the DMS object: it is stored in `_objDms`, and `objDMS` below reads and
        /// writes through this property, so both dispatch IDs share one value and every access is
        /// recorded.
        /// </summary>
        [DispId(1073938456)]
        public Object m_objDMS
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objDMS, "getter");
                return _objDms;
            }
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objDMS, "setter: {0}", value);
                _objDms = value;
            }
        }

        /// <summary>
        /// No local copy is kept: each get reads `ComServerInstance` and each set writes to it, so
        /// a value changed on the server is seen on the next read.
        /// </summary>
        [DispId(1073938457)]
        public object m_objActSapMask
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objActSapMask, "getter");
                return ComServerInstance.m_objActSapMask;
            }
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objActSapMask, "setter: {0}", value);
                ComServerInstance.m_objActSapMask = value;
            }
        }

        /// <summary>
        /// Same direct pass-through to `ComServerInstance` as `m_objActSapMask`, with one record
        /// per get or set.
        /// </summary>
        [DispId(1073938458)]
        public object m_objDocument
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objDocument, "getter");
                return ComServerInstance.m_objDocument;
            }
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_objDocument, "setter: {0}", value);
                ComServerInstance.m_objDocument = value;
            }
        }

        /// <summary>
        /// Keeps a wrapper in `_m_AktProfile` while the server holds the native profile; the setter
        /// fills both, and the getter re-derives the wrapper from the server.
        /// </summary>
        [DispId(1073938459)]
        public CI_ARCHIV m_AktProfile
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_AktProfile, "getter");
                // The server is only consulted once a non-null wrapper has been set here; while
                // `_m_AktProfile` is `null` the getter returns `null` without reading
                // `ComServerInstance`.
                if (_m_AktProfile != null)
                {
                    object nativeProfile = ComServerInstance.m_AktProfile;
                    // The result is derived from the server's current native profile together with
                    // the existing wrapper passed by `ref`, then stored back into the backing
                    // field.
                    _m_AktProfile = this.FromNativeInterface<CI_ARCHIV>(nativeProfile, ref _m_AktProfile);
                }
                return _m_AktProfile;
            }
            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_AktProfile, "setter: {0}", value);
                // The local wrapper is stored before the native form is pushed to the server, so
                // the next read finds a non-null backing field and refreshes from what was just
                // written.
                _m_AktProfile = this.SetBackingField<CI_ARCHIV>(value, ref _m_AktProfile);
                ComServerInstance.m_AktProfile = AsNativeInterface(value);
            }
        }

        /// <summary>
        /// Same wrapper-plus-native pattern as `m_AktProfile`; every settings member below reads
        /// this property, so each of their accesses also records here and refreshes from the
        /// server.
        /// </summary>
        [DispId(1073938460)]
        public CSQL m_SQL
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_SQL, "getter");
                // As with the profile, a `null` backing field short-circuits the server read and
                // the getter returns `null`.
                if (_m_SQL != null)
                {
                    object nativeSql = ComServerInstance.m_SQL;
                    _m_SQL = this.FromNativeInterface<CSQL>(nativeSql, ref _m_SQL);
                }
                return _m_SQL;
            }
            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.m_SQL, "setter: {0}", value);
                _m_SQL = this.SetBackingField<CSQL>(value, ref _m_SQL);
                ComServerInstance.m_SQL = AsNativeInterface(value);
            }
        }

        /// <summary>
        /// Delegates to `m_SQL`: a get with no SQL helper yields `null`, and a set is dropped with
        /// no warning, unlike the flags below.
        /// </summary>
        [DispId(1745027088)]
        public string strAktDDC
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                var result = default(string);
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.strAktDDC, "getter");
                // The null check and the access each call the `m_SQL` getter, so one read of
                // `strAktDDC` records three entries: its own and two from `m_SQL`.
                if(m_SQL != null)
                {
                    result = m_SQL.m_strAktDDC;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.BStr)]
            set
            {
                DmsRecorder.Record(Reasons.Cosmetics, OpCodes.LegacyGlobalVarsModule.strAktDDC, "setter");
                if (m_SQL != null)
                {
                    m_SQL.m_strAktDDC = value;
                }
            }
        }

        /// <summary>
        /// User name and password live only in fields of this class; they are not forwarded to
        /// `ComServerInstance` and are never passed to `DmsRecorder`.
        /// </summary>
        [DispId(1745027087)]
        public string strDMSUser
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get => m_strDMSUser;
            [param: MarshalAs(UnmanagedType.BStr)]
            set => m_strDMSUser = value;
        }

        [DispId(1745027086)]
        public string strDMSUserPW
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get => m_strDMSUserPW;
            [param: MarshalAs(UnmanagedType.BStr)]
            set => m_strDMSUserPW = value;
        }

        /// <summary>
        /// Read-only pattern shared by the members that follow: the value comes from `m_SQL`; when
        /// `m_SQL` is `null`, the default `false` is returned and a `Leak` warning naming the
        /// property is recorded.
        /// </summary>
        [DispId(1745027085)]
        public bool bFach
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bFach;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bFach: m_SQL is <null>!");
                }
                return result;
            }
        }

        /// <summary>
        /// With no `m_SQL` this returns `null`; a `null` also comes back if `m_SQL` holds one, and
        /// only the recorded warning tells the two cases apart.
        /// </summary>
        [DispId(1745027084)]
        public string strStammdaten
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                var result = default(string);
                if (m_SQL != null)
                {
                    result = m_SQL.m_strStammdaten;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: strStammdaten: m_SQL is <null>!");
                }
                return result;
            }
        }

        [DispId(1745027083)]
        public string strAblageMaskeDDMA
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                var result = default(string);
                if (m_SQL != null)
                {
                    result = m_SQL.m_strAblageMaskeDDMA;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: strAblageMaskeDDMA: m_SQL is <null>!");
                }
                return result;
            }
        }

        /// <summary>
        /// Same null-guarded read as `strStammdaten`, so callers must accept a `null` string.
        /// </summary>
        [DispId(1745027082)]
        public string strTorderelModellVersion
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                var result = default(string);
                if (m_SQL != null)
                {
                    result = m_SQL.m_strTorderelModellVersion;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: strTorderelModellVersion: m_SQL is <null>!");
                }
                return result;
            }
        }

        [DispId(1745027081)]
        public string strTorderelModellBuild
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                var result = default(string);
                if (m_SQL != null)
                {
                    result = m_SQL.m_strTorderelModellBuild;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: strTorderelModellBuild: m_SQL is <null>!");
                }
                return result;
            }
        }

        /// <summary>
        /// A `false` result is ambiguous: it is also what a missing `m_SQL` produces, so check the
        /// `Leak` record before relying on it.
        /// </summary>
        [DispId(1745027080)]
        public bool bFuBPostaus
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bFuBPostaus;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bFuBPostaus: m_SQL is <null>!");
                }
                return result;
            }
        }

        [DispId(1745027079)]
        public bool bFuBPostein
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bFuBPostein;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bFuBPostein: m_SQL is <null>!");
                }
                return result;
            }
        }

        [DispId(1745027078)]
        public bool bPA_ReadOnly
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bPA_ReadOnly;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bPA_ReadOnly: m_SQL is <null>!");
                }
                return result;
            }
        }

        [DispId(1745027077)]
        public bool bPA_Zentral
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bPA_Zentral;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bPA_Zentral: m_SQL is <null>!");
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike the flags above, this one is writable through `m_SQL`; with no `m_SQL`, the value
        /// is discarded and a warning is recorded, so a later read still returns `false`.
        /// </summary>
        [DispId(1745027076)]
        public bool bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME: m_SQL is <null>!");
                }
                return result;
            }
            set
            {
                if (m_SQL != null)
                {
                    m_SQL.m_bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME = value;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bREIHENFOLGE_AUFTRAG_VERANTW_NACHNAME_VORNAME: m_SQL is <null>!");
                }
            }
        }

        /// <summary>
        /// Same read/write behaviour as the previous flag: writes reach `m_SQL` only when it
        /// exists.
        /// </summary>
        [DispId(1745027075)]
        public bool bMITARBEITER_NAME_ZWEI_BLANKS
        {
            get
            {
                var result = default(bool);
                if (m_SQL != null)
                {
                    result = m_SQL.m_bMITARBEITER_NAME_ZWEI_BLANKS;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bMITARBEITER_NAME_ZWEI_BLANKS: m_SQL is <null>!");
                }
                return result;
            }
            set
            {
                if (m_SQL != null)
                {
                    m_SQL.m_bMITARBEITER_NAME_ZWEI_BLANKS = value;
                }
                else
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.MemberIsNullAlert, "WARNING: bMITARBEITER_NAME_ZWEI_BLANKS: m_SQL is <null>!");
                }
            }
        }

        /// <summary>
        /// Lazily fills the shared DMS value: on first read with nothing set, it takes the native
        /// object from `SaperionApplication` and stores it via `m_objDMS`.
        /// </summary>
        [DispId(1745027074)]
        public object objDMS
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get
            {
                if (m_objDMS == null)
                {
                    // Example: if `_objDms` is `null` and the supplier returns an object, it is
                    // stored and returned, and later reads skip this branch; if the supplier
                    // returns `null`, a warning is recorded and the lookup repeats on every read.
                    m_objDMS = SaperionApplication.AsNativeObjectSupplier().NativeObject;
                    if (m_objDMS == null)
                    {
                        DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.objDMS, "WARNING: associated member m_objDMS is <null>!");
                    }
                }
                return m_objDMS;
            }

            [param: MarshalAs(UnmanagedType.IDispatch)]
            set
            {
                // Writing through `m_objDMS` keeps one shared value and records the change.
                m_objDMS = value;
            }
            
        }

        /// <summary>
        /// Alias of `m_AktProfile` under another dispatch ID: it adds a `Leak` warning when no
        /// profile is available but otherwise returns and stores the same wrapper.
        /// </summary>
        [DispId(1745027073)]
        public CI_ARCHIV CI_ARCHIV
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get
            {
                // Reads `m_AktProfile` twice (check and return), so one access produces two
                // profile getter records and two server refreshes.
                if (m_AktProfile == null)
                {
                    DmsRecorder.Record(Reasons.Leak, OpCodes.LegacyGlobalVarsModule.CI_ARCHIV, "WARNING: associated member m_AktProfile is <null>!");
                }
                return m_AktProfile;
            }

            [param: MarshalAs(UnmanagedType.Interface)]
            set
            {
                m_AktProfile = value;
            }

        }
        #endregion

    }
}
