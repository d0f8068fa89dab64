/*
 * Resolves an account name to its SID through LsaLookupNames2 on an open policy handle, and owns
 * the two LSA-allocated buffers that the lookup returns. Value is read from the first translated
 * entry in those buffers, so it stays valid only until Dispose or the finalizer frees them.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  public sealed class Sid : IDisposable
  {
    readonly IntPtr sids = IntPtr.Zero;
    readonly IntPtr referencedDomains = IntPtr.Zero;

    public IntPtr Value { get; }

    public Sid(IntPtr lsaHandle, string account)
    {
      LsaUnicodeString[] names = new LsaUnicodeString[1];
      names[0] = LsaUnicodeStringHelper.InitLsaString(account);

      LsaTranslatedSid2 rtSids = new LsaTranslatedSid2();
      rtSids.Sid = IntPtr.Zero;

      var result = Win32Sec.LsaLookupNames2(lsaHandle, 0, 1, names, ref referencedDomains, ref sids);

      if (result != 0)
      {
        // A nonzero NTSTATUS is converted to a Win32 error code for the exception.
        throw new Win32Exception(Win32Sec.LsaNtStatusToWinError(result));
      }

      rtSids = (LsaTranslatedSid2)Marshal.PtrToStructure(this.sids, typeof(LsaTranslatedSid2));
      this.Value = rtSids.Sid;
    }

    public void Dispose()
    {
      ReleaseUnmanagedResources();
      GC.SuppressFinalize(this);
    }

    ~Sid()
    {
      ReleaseUnmanagedResources();
    }

    private void ReleaseUnmanagedResources()
    {
      Win32Sec.LsaFreeMemory(sids);
      Win32Sec.LsaFreeMemory(referencedDomains);
    }
  };
}
