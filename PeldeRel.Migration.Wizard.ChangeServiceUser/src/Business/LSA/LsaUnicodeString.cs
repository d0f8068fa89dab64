/*
 * Builds the counted Unicode string structure that LSA functions take, copying the text into
 * unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  internal struct LsaUnicodeString
  {
    public ushort Length;
    public ushort MaximumLength;
    public IntPtr Buffer;
  }

  internal static class LsaUnicodeStringHelper
  {
    internal static LsaUnicodeString InitLsaString(string s)
    {
      // Length is in bytes and must fit a ushort with room for the terminator: 0x7ffe chars give
      // 0xfffc bytes and a MaximumLength of 0xfffe.
      if (s.Length > 0x7ffe)
      {
        throw new ArgumentException("String too long");
      }

      LsaUnicodeString lus = new LsaUnicodeString();
      lus.Buffer = Marshal.StringToHGlobalUni(s);
      lus.Length = (ushort)(s.Length * sizeof(char));
      lus.MaximumLength = (ushort)(lus.Length + sizeof(char));
      return lus;
    }
  }
}
