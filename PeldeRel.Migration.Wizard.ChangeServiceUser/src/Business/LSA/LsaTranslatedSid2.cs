/*
 * Result record for one name translated by LsaLookupNames2, read from its returned buffer.
 */
using System;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  internal struct LsaTranslatedSid2
  {
    public SidNameUse Use;
    public IntPtr Sid;
    public int DomainIndex;
    public uint Flags;
  }
}
