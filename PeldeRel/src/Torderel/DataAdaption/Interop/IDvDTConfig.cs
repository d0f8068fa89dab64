/*
 * Defines the COM interface the console calls on a data component, implemented by ConfigComponent.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torderel.DataAdaption.Interop
{
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("14114C4A-E26E-4928-A519-F351F59110DE")]
  public interface IDvDTConfig
  {
    /// <summary>
    /// Called first. ConfigComponent keeps the console and starts its host here, and ignores both
    /// version strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void initialize(
      [In] [MarshalAs(UnmanagedType.Interface)] IDvDTConsole pConsole,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszCompVersion,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszBuildnumber);

    /// <summary>
    /// Called last; it stops the host started by initialize.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void destroy();

    /// <summary>
    /// Called once per data path. It may call back into the console with a condition string before
    /// returning state_obsolete.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    DPState getDPState(
      [In] [MarshalAs(UnmanagedType.BStr)] string wszWorkstation,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszDatapath,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszDatacategory,
      [In] DPLocation eLocation);

    /// <summary>
    /// Depends on a flag set by earlier getDPState calls, so it is meaningful only after them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getDPRuntimeMinutes(
      [In] [MarshalAs(UnmanagedType.BStr)] string wszWorkstation,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszDatapath,
      [In] [MarshalAs(UnmanagedType.BStr)] string wszDatacategory,
      [In] DPLocation eLocation);
  }
}
