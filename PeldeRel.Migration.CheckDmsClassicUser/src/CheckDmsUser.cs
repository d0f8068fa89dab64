/*
 * Checks that the current user can log in to the archive client and, when asked, holds admin
 * rights, returning a distinct code for each failure. Execute creates the client from the program
 * path, tries the login, optionally probes admin rights, and logs out after any successful login.
 */
using System;

using Com.Saperion.UBI;

using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.CheckDmsClassicUser
{
  internal static class CheckDmsUser
  {
    internal static EnumReturnCodes Execute( string peldeRelProgramPath )
    {
      using ( Application sapApp = GetSaperionApplication( peldeRelProgramPath ) )
      {
        if ( sapApp == null )
        {
          return EnumReturnCodes.InitializationFailed;
        }

        if ( ! TrySyncedLogin( sapApp ) )
        {
          return EnumReturnCodes.UserNotSynchronized;
        }

        // Runs the admin probe only when the trimmed command line ends with /Admin, in any letter
        // case.
        if ( Environment.CommandLine.Trim().EndsWith( "/Admin", StringComparison.OrdinalIgnoreCase ) && ! IsAdmin( sapApp ) )
        {
          sapApp.Logout();
          return EnumReturnCodes.UserIsNotAdmin;
        }

        sapApp.Logout();
      }

      return EnumReturnCodes.Success;
    }

    private static bool TrySyncedLogin( Application sapApp )
    {
      try
      {
        // Uses an empty user name and password, and any exception that IsCatchingAllowed admits
        // counts as not synchronized.
        sapApp.Login( "", "", 3, 1 );
      }
      catch ( Exception ex ) when ( ex.IsCatchingAllowed() )
      {
        return false;
      }

      return true;
    }

    private static Application GetSaperionApplication( string peldeRelProgramPath )
    {
      try
      {
        string paths = Environment.GetEnvironmentVariable( "PATH" );
        // Puts the program path before the existing entries of this process's PATH before the
        // client is created.
        paths = peldeRelProgramPath + ";" + paths;
        Environment.SetEnvironmentVariable( "PATH", paths );
        var application = new Application();
        application.SetErrorsEnabled( false );
        return application;
      }
      catch ( Exception ex ) when ( ex.IsCatchingAllowed() )
      {
        return null;
      }
    }

    private static bool IsAdmin( Application sapApp )
    {
      try
      {
        sapApp.SearchACL( "0815" );
        return true;
      }
      catch ( UBIException ubiException )
      {
        // A message starting with "10" means not admin, other UBIExceptions count as admin, and
        // other exception types propagate.
        return ! ubiException.Message.StartsWith( "10", StringComparison.InvariantCulture );
      }
    }
  }
}
