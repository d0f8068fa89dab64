/*
 * Runs the check inside the framework application and turns its outcome into the process exit
 * code. Start runs the check, which stores its result in a static field that Main reads after Run
 * returns. If the check never runs, the exit code stays None.
 */
using System;

using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Environment;

namespace PeldeRel.Migration.CheckDmsClassicUser
{
  internal enum EnumReturnCodes
  {
    Success = 0,
    UserNotSynchronized = 1,
    InvalidProgPath = 2,
    InitializationFailed = 3,
    UserIsNotAdmin = 4,

    None = 5
  }

  public class Program : Application<WorkItem>
  {

    [STAThread]
    static int Main()
    {
      Program program = new Program();
      program.ConfigurationProfile = new AppConfigProfile();
      program.Run();

      return (int) _result;
    }

    protected override void Start()
    {
      RunCheckDmsUser();
    }

    private static EnumReturnCodes _result = EnumReturnCodes.None;
    private IEnvironmentManager    _environmentManager;

    /// <summary>
    /// Fetched from the root work item's services on first use and then cached.
    /// </summary>
    private IEnvironmentManager EnvironmentManager => _environmentManager ?? ( _environmentManager = RootWorkItem.Services.Get<IEnvironmentManager>( true ) );
    private void RunCheckDmsUser()
    {
      string peldeRelProgPath = GetDmsProgPath();
      // Returns InvalidProgPath without creating the client when neither component yields a
      // non-empty path.
      _result = string.IsNullOrEmpty( peldeRelProgPath ) ? EnumReturnCodes.InvalidProgPath : CheckDmsUser.Execute( peldeRelProgPath );
      Console.WriteLine( $"Result: {_result}" );
    }

    private string GetDmsProgPath()
    {
      // Tries the second component only when the first yields null.
      return GetProgPathOfComponent( "K0000150" ) ?? GetProgPathOfComponent( "K0000128" );
    }

    private string GetProgPathOfComponent( string componentId )
    {
      IComponent component = EnvironmentManager.GetComponent( componentId );
      if ( component != null )
      {
        // A component counts only if it exists and reports a successful installation.
        if ( component.IsSuccessfullyInstalled() )
        {
          return component.ProgPath;
        }
      }
      return null;
    }
  }
}
