/*
 * The advapi32 LSA functions the rights manager calls (written here, the declarations are
 * missing). On Mono, the program's .config maps advapi32.dll to the stand-in built from
 * stubs/Advapi32.
 */
using System;
using System.Runtime.InteropServices;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  internal static class Win32Sec
  {
    [DllImport("advapi32.dll", PreserveSig = true)]
    internal static extern uint LsaOpenPolicy(LsaUnicodeString[] systemName, ref LsaObjectAttributes objectAttributes, int desiredAccess, out IntPtr policyHandle);

    [DllImport("advapi32.dll", PreserveSig = true)]
    internal static extern int LsaLookupNames2(IntPtr policyHandle, uint flags, uint count, LsaUnicodeString[] names, ref IntPtr referencedDomains, ref IntPtr sids);

    [DllImport("advapi32.dll", PreserveSig = true)]
    internal static extern uint LsaAddAccountRights(IntPtr policyHandle, IntPtr accountSid, LsaUnicodeString[] userRights, uint countOfRights);

    [DllImport("advapi32.dll")]
    internal static extern uint LsaClose(IntPtr policyHandle);

    [DllImport("advapi32.dll")]
    internal static extern uint LsaFreeMemory(IntPtr buffer);

    [DllImport("advapi32.dll")]
    internal static extern int LsaNtStatusToWinError(int status);
  }
}
