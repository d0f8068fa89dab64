/*
 * Grants a named right to an account. It opens the local LSA policy with full access, resolves the
 * account to a SID and adds the right through LsaAddAccountRights. The policy handle is opened
 * first and closed in a finally block, and the Sid stays undisposed until the add call returns.
 * Every NTSTATUS passes through HandleResult, which turns failures into .NET exceptions.
 */
using PeldeRel.Migration.Wizard.ChangeServiceUser.Interface.Business;
using Torderel.Framework.PlugInModel;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  [Service(typeof(ILocalSecurityAuthorityRightsManager))]
  public class LocalSecurityAuthorityRightsManager : ILocalSecurityAuthorityRightsManager
  {
    private enum Access : int
    {
      PolicyRead = 0x00020006,
      PolicyAllAccess = 0x000F0FFF,
      PolicyExecute = 0x00020801,
      PolicyWrite = 0x000207F8
    }

    private const uint StatusAccessDenied = 0xc0000022;
    private const uint StatusInsufficientResources = 0xc000009a;
    private const uint StatusNoMemory = 0xc0000017;

    public void AddPrivileges(string account, string privilege)
    {
      IntPtr lsaHandle = IntPtr.Zero;
      try
      {
        lsaHandle = OpenPolicy();
        AddAccountRights(lsaHandle, account, privilege);
      }
      finally
      {
        // Skipped when OpenPolicy threw, since no handle was returned.
        if (lsaHandle != IntPtr.Zero)
        {
          Win32Sec.LsaClose(lsaHandle);
        }
      }
    }

    private static IntPtr OpenPolicy()
    {
      LsaObjectAttributes objectAttributes;
      objectAttributes.RootDirectory = IntPtr.Zero;
      objectAttributes.ObjectName = IntPtr.Zero;
      objectAttributes.Attributes = 0;
      objectAttributes.SecurityDescriptor = IntPtr.Zero;
      objectAttributes.SecurityQualityOfService = IntPtr.Zero;
      objectAttributes.Length = Marshal.SizeOf(typeof(LsaObjectAttributes));

      IntPtr policyHandle;
      // A null system name opens the local machine's policy.
      HandleResult(Win32Sec.LsaOpenPolicy(null, ref objectAttributes, (int)Access.PolicyAllAccess, out policyHandle));

      return policyHandle;
    }

    private static void AddAccountRights(IntPtr lsaHandle, string account, string privilege)
    {
      // The using block keeps the SID buffer alive across LsaAddAccountRights and frees it
      // afterwards, even if that call fails.
      using (Sid sid = new Sid(lsaHandle, account))
      {
        LsaUnicodeString[] privileges = new LsaUnicodeString[1];
        privileges[0] = LsaUnicodeStringHelper.InitLsaString(privilege);

        HandleResult(Win32Sec.LsaAddAccountRights(lsaHandle, sid.Value, privileges, 1));
      }
    }

    private static void HandleResult(uint ntStatus)
    {
      // Zero is success. Access denied maps to UnauthorizedAccessException, both memory statuses
      // map to OutOfMemoryException, and anything else becomes a Win32Exception through
      // LsaNtStatusToWinError.
      switch (ntStatus)
      {
        case 0:
          return;
        case StatusAccessDenied:
          throw new UnauthorizedAccessException();
        case StatusInsufficientResources:
        case StatusNoMemory:
          throw new OutOfMemoryException();
        default:
          {
            throw new Win32Exception(Win32Sec.LsaNtStatusToWinError((int)ntStatus));
          }
      }
    }
  }
}
