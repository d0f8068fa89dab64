/*
 * Gives COM callers seven string properties. Each getter and setter first writes a record tagged
 * with the legacy-functions reason and a per-property op code, then reads or assigns the member of
 * the same name on ComServerInstance. The class has no field of its own, so every value lives in
 * that server object and every access goes through it. Getters record only the word "getter",
 * while setters also pass the new value as the argument for the "{0}" placeholder.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interop.Adapter;
namespace TorriRio
{
   public partial class CI_ARCHIVClass : BaseCoClass,
                                 CI_ARCHIV,
                                 _CI_ARCHIV
   {
      /// <summary>
      /// The property and both of its accessors carry the same DispId, so late-bound callers reach
      /// get and set under one dispatch id. Each following property uses the next higher id, so a
      /// new property needs an id not already taken here.
      /// </summary>
      [DispId(1073938481)]
      public string m_strPA_CHECK
      {
         // BStr marshaling returns the string to COM callers as a BSTR, and the setter's param
         // attribute receives one in the same form.
         [DispId(1073938481)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            // The record call comes before the read, so if recording throws, the server member is
            // never read.
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_CHECK, "getter");
            return ComServerInstance.m_strPA_CHECK;
         }

         [DispId(1073938481)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            // The incoming value is the format argument for "{0}", so the record shows the text
            // being written.
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_CHECK, "setter: {0}", value);
            // The value is forwarded unchanged, with no check or conversion here, so an empty or
            // null string reaches the server exactly as given.
            ComServerInstance.m_strPA_CHECK = value;
         }
      }

      [DispId(1073938482)]
      public string m_strPA_DATUM
      {
         [DispId(1073938482)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            // This accessor follows the same record-then-forward order but uses this property's
            // own op code. Copying an accessor without changing the op code would file the access
            // under another field.
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_DATUM, "getter");
            return ComServerInstance.m_strPA_DATUM;
         }

         [DispId(1073938482)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_DATUM, "setter: {0}", value);
            ComServerInstance.m_strPA_DATUM = value;
         }
      }

      [DispId(1073938483)]
      public string m_strPA_DOKUART_BEZ
      {
         [DispId(1073938483)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_DOKUART_BEZ, "getter");
            return ComServerInstance.m_strPA_DOKUART_BEZ;
         }

         [DispId(1073938483)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_DOKUART_BEZ, "setter: {0}", value);
            ComServerInstance.m_strPA_DOKUART_BEZ = value;
         }
      }

      [DispId(1073938484)]
      public string m_strPA_EMPFAENGER_BEZ
      {
         [DispId(1073938484)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_EMPFAENGER_BEZ, "getter");
            return ComServerInstance.m_strPA_EMPFAENGER_BEZ;
         }

         [DispId(1073938484)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_EMPFAENGER_BEZ, "setter: {0}", value);
            ComServerInstance.m_strPA_EMPFAENGER_BEZ = value;
         }
      }

      /// <summary>
      /// FUB_CALL and FUB_CALLED below are separate properties with distinct dispatch ids and op
      /// codes, even though their names differ only by a suffix.
      /// </summary>
      [DispId(1073938485)]
      public string m_strPA_FUB_CALL
      {
         [DispId(1073938485)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_FUB_CALL, "getter");
            return ComServerInstance.m_strPA_FUB_CALL;
         }

         [DispId(1073938485)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_FUB_CALL, "setter: {0}", value);
            ComServerInstance.m_strPA_FUB_CALL = value;
         }
      }

      [DispId(1073938486)]
      public string m_strPA_FUB_CALLED
      {
         [DispId(1073938486)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_FUB_CALLED, "getter");
            return ComServerInstance.m_strPA_FUB_CALLED;
         }

         [DispId(1073938486)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPA_FUB_CALLED, "setter: {0}", value);
            ComServerInstance.m_strPA_FUB_CALLED = value;
         }
      }

      [DispId(1073938487)]
      public string m_strPE_ABSENDER_BEZ
      {
         [DispId(1073938487)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get
         {
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPE_ABSENDER_BEZ, "getter");
            return ComServerInstance.m_strPE_ABSENDER_BEZ;
         }

         [DispId(1073938487)]
         [param: MarshalAs(UnmanagedType.BStr)]
         set
         {
            // The setter is recorded before it is forwarded, so a record exists even when the
            // assignment to the server then throws.
            DmsRecorder.Record(Reasons.LegacyFunctions, OpCodes.LegacyArchivModule.m_strPE_ABSENDER_BEZ, "setter: {0}", value);
            ComServerInstance.m_strPE_ABSENDER_BEZ = value;
         }
      }
   }
}
