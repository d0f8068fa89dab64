/*
 * Object attributes record passed to LsaOpenPolicy; OpenPolicy zeroes every pointer and sets
 * Length to its size.
 */
using System;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  internal struct LsaObjectAttributes
  {
    public int Length;
    public IntPtr RootDirectory;
    public IntPtr ObjectName;
    public int Attributes;
    public IntPtr SecurityDescriptor;
    public IntPtr SecurityQualityOfService;
  }
}
