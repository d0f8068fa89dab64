/*
 * Provides the callback into the console. ConfigComponent passes it the "current;expected"
 * condition string when a data path is obsolete.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torderel.DataAdaption.Interop
{
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("DB6F3A90-B17A-11D5-AE92-000629051C67")]
  public interface IDvDTConsole
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setConditionString(
      [In] [MarshalAs(UnmanagedType.BStr)] string wszConditionString);
  }
}
