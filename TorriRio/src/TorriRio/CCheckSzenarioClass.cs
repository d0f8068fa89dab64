/*
 * A COM-creatable class with a fixed ProgId and GUID. Its constructor records its full type name
 * through the error recorder, and its single check method reports success without doing any work.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.InteropServices;

#nullable disable
namespace TorriRio
{
  [ProgId("TorriRio.CCheckSzenario")]
  [Guid("06573B9B-851A-4ABD-A09C-180CD75C219A")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class CCheckSzenarioClass : CCheckSzenario, _CCheckSzenario
  {
    public CCheckSzenarioClass()
    {
      DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
    }

    /// <summary>
    /// Always returns true, so a caller that tests the result treats every module check as passed.
    /// </summary>
    [DispId(1610809349)]
    public bool CheckIndividualModules(
      [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strDestPath)
    {
      // strDestPath is never read or changed.
      return true;
    }
  }
}
