// Stands in for the Saperion client's low-level COM application object (the automation object behind the suite's
// ISaperionApplication). It works over the same client files as the UBI stand-in (Com.Saperion.UBI.Application): the
// user list "ubiusers.txt" on PATH ("<name>;admin;group;..."), "saperion.ini", "archive.xml"; groups, roles and ACLs
// added through it lie beside them in "ubigroups.txt", "ubiroles.txt", "ubiacls.txt" (one name a line). The login
// (empty name: the Windows user) and the tenant given to it hold for the object's life; globals live in the process;
// document locks ("checked by") are the process's, shared by all objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Saperion.UBI;

namespace Com.Saperion.LowLevel
{
  public class SaperionApplication : IDisposable
  {
    private static readonly Dictionary<string, string> Locks = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );

    private readonly Dictionary<string, string> _globals = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
    private readonly string _folder;
    private Com.Saperion.UBI.Application _client;
    private string _tenant = string.Empty;

    public SaperionApplication()
    {
      _folder = Com.Saperion.UBI.Application.FindClientFolder();
      _client = new Com.Saperion.UBI.Application();
    }

    private Com.Saperion.UBI.Application Client
    {
      get
      {
        if ( _client == null )
        {
          throw new ObjectDisposedException( nameof( SaperionApplication ) );
        }
        return _client;
      }
    }

    /// <summary>The client's version (the [Version] Number of saperion.ini, else the stand-in's assembly version).</summary>
    public string Version => Client.ReadString( "Version", "Number", GetType().Assembly.GetName().Version.ToString() );

    /// <summary>The logged-in user, empty where none is.</summary>
    public string UserName => Client.GetUserName();

    /// <summary>The logged-in user's full name: the client's user list holds no other name than the login name.</summary>
    public string UserFullName => Client.GetUserName();

    /// <summary>The tenant ("system client") number given at login, 0 where the tenant given is no number.</summary>
    public int SysClient => int.TryParse( _tenant, out int number ) ? number : 0;

    /// <summary>The tenant given at login.</summary>
    public string SysClientSuffix => _tenant;

    public void Login( string userName, string passWord, int userKind, bool multiple, string tenantName )
    {
      Client.Login( userName, passWord, userKind, multiple ? 1 : 0 );
      _tenant = tenantName ?? string.Empty;
    }

    public void Logout()
    {
      Client.Logout();
      _tenant = string.Empty;
    }

    /// <summary>The login dialog of the client: without a desktop it logs the Windows user in.</summary>
    public void ShowLogin()
    {
      Login( string.Empty, string.Empty, 0, false, string.Empty );
    }

    public string ReadString( string section, string key, string defaultValue ) => Client.ReadString( section, key, defaultValue );

    public bool CreateGlobal( string name )
    {
      if ( _globals.ContainsKey( name ) )
      {
        return false;
      }
      _globals[ name ] = string.Empty;
      return true;
    }

    public bool SetGlobal( string name, object value )
    {
      if ( ! _globals.ContainsKey( name ) )
      {
        return false;
      }
      _globals[ name ] = Convert.ToString( value ) ?? string.Empty;
      return true;
    }

    public string GetGlobal( string name ) => _globals.TryGetValue( name, out string value ) ? value : string.Empty;

    public bool DeleteGlobal( string name ) => _globals.Remove( name );

    /// <summary>The documents of a table meeting the condition ("FIELD = value" AND ...), see the UBI SelectSQL.</summary>
    public Cursor SelectSql( string table, string condition ) => Client.SelectSQL( table, condition );

    /// <summary>Runs a statement "SELECT ... FROM table [WHERE condition]" on the archive: the documents of the table that
    /// meet the condition (as SelectSql with table and condition); any other statement is refused.</summary>
    public Cursor SelectSql( string statement )
    {
      var match = System.Text.RegularExpressions.Regex.Match( statement ?? string.Empty,
        @"^\s*SELECT\s+.+?\s+FROM\s+(?<table>\S+)(\s+WHERE\s+(?<condition>.+?))?\s*;?\s*$",
        System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline );
      if ( ! match.Success )
      {
        throw new UBIException( $"7 statement not understood: {statement}" );
      }
      return Client.SelectSQL( match.Groups[ "table" ].Value, match.Groups[ "condition" ].Value );
    }

    /// <summary>The index fields of the archive's document definition, null where the client has no such definition.</summary>
    public DDCField[] GetDDCFields( string ddcName )
    {
      return Client.GetDatabases().Contains( ddcName, StringComparer.OrdinalIgnoreCase ) ? Client.GetDDCFields( ddcName ) : null;
    }

    /// <summary>The UID of the first document of the table meeting the condition (the selection dialog's pick), empty
    /// where none does.</summary>
    public string SelectDoc( string table, string mask, string condition )
    {
      using ( Cursor cursor = Client.SelectSQL( table, condition ) )
      {
        return cursor.First() ? cursor.GetDocument().GetHexUID() : string.Empty;
      }
    }

    /// <summary>The user who holds the document, empty where nobody does.</summary>
    public string CheckedBy( string uid )
    {
      lock ( Locks )
      {
        return Locks.TryGetValue( uid, out string user ) ? user : string.Empty;
      }
    }

    /// <summary>Locks the document for the logged-in user; false where another user holds it.</summary>
    public bool Lock( string uid )
    {
      lock ( Locks )
      {
        string user = UserName;
        if ( Locks.TryGetValue( uid, out string holder ) && ! holder.Equals( user, StringComparison.OrdinalIgnoreCase ) )
        {
          return false;
        }
        Locks[ uid ] = user;
        return true;
      }
    }

    public void Unlock( string uid )
    {
      lock ( Locks )
      {
        Locks.Remove( uid );
      }
    }

    /// <summary>The names of a list: "users" (the client's user list, names only), "groups", "roles", "acls".</summary>
    public IList<string> Names( string list )
    {
      string file = ListFile( list );
      return File.Exists( file )
        ? File.ReadAllLines( file ).Where( l => l.Trim().Length > 0 ).Select( l => l.Split( ';' )[ 0 ].Trim() ).ToList()
        : new List<string>();
    }

    /// <summary>The groups of a user of the client's user list (null where the user is unknown).</summary>
    public string[] UserGroups( string userName )
    {
      string line = File.ReadAllLines( ListFile( "users" ) )
        .FirstOrDefault( l => l.Split( ';' )[ 0 ].Trim().Equals( userName, StringComparison.OrdinalIgnoreCase ) );
      return line?.Split( ';' ).Skip( 1 ).Select( g => g.Trim() ).Where( g => g.Length > 0 && ! g.Equals( "admin", StringComparison.OrdinalIgnoreCase ) ).ToArray();
    }

    public void Add( string list, string name )
    {
      if ( ! Names( list ).Contains( name, StringComparer.OrdinalIgnoreCase ) )
      {
        File.AppendAllLines( ListFile( list ), new[] { name } );
      }
    }

    public void Delete( string list, string name )
    {
      string file = ListFile( list );
      if ( File.Exists( file ) )
      {
        File.WriteAllLines( file, File.ReadAllLines( file ).Where( l => ! l.Split( ';' )[ 0 ].Trim().Equals( name, StringComparison.OrdinalIgnoreCase ) ) );
      }
    }

    private string ListFile( string list )
    {
      return Path.Combine( _folder, list == "users" ? Com.Saperion.UBI.Application.UsersFileName : "ubi" + list + ".txt" );
    }

    public void Dispose()
    {
      _client?.Dispose();
      _client = null;
    }
  }
}
