// Stands in for Saperion's UBI client application (Com.Saperion.UBI.Application). The real client loads its native
// libraries through PATH; this one finds the archive's user list "ubiusers.txt" in the first PATH folder that holds
// it (one user a line: "<name>" or "<name>;admin") and logs the Windows user (empty name) or the named user in.
// The archive's document definitions (DDC) lie beside it as "<name>.ddc" ([IndexFields] Count, FieldN=name,kind,type;
// a lookup field has FieldN.Join, its lookup table's definition, a statement "SELECT ... FROM table [WHERE ...]" run
// on the archive, and FieldN.JoinField, the column of that table the field takes). Its documents lie in "archive.xml"
// beside it (see ArchiveStore).
using System;
using System.IO;
using System.Linq;

namespace Com.Saperion.UBI
{
  public class Application : IDisposable
  {
    public const string UsersFileName = "ubiusers.txt";

    private readonly string   _folder;
    private readonly string[] _users;
    private string            _loggedInUser;
    private bool              _errorsEnabled = true;

    public Application()
    {
      string folder = FindClientFolder();
      _folder = folder;
      _users = File.ReadAllLines( Path.Combine( folder, UsersFileName ) ).Where( l => l.Trim().Length > 0 ).ToArray();
    }

    /// <summary>The first PATH folder holding the UBI client's files (its user list).</summary>
    internal static string FindClientFolder()
    {
      string folder = ( Environment.GetEnvironmentVariable( "PATH" ) ?? "" )
        .Split( ';', Path.PathSeparator )
        .FirstOrDefault( p => p.Length > 0 && File.Exists( Path.Combine( p, UsersFileName ) ) );
      if ( folder == null )
      {
        throw new DllNotFoundException( "UBI client libraries not found on PATH" );
      }
      return folder;
    }

    public void SetErrorsEnabled( bool enabled )
    {
      _errorsEnabled = enabled;
    }

    /// <summary>A value of the client's configuration "saperion.ini" beside the libraries ([section] key=value); the
    /// default where the file, the section or the key is missing.</summary>
    public string ReadString( string section, string key, string defaultValue )
    {
      string file = Path.Combine( _folder, "saperion.ini" );
      if ( ! File.Exists( file ) )
      {
        return defaultValue;
      }
      bool inSection = false;
      foreach ( string raw in File.ReadAllLines( file ) )
      {
        string line = raw.Trim();
        if ( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
        {
          inSection = string.Equals( line.Substring( 1, line.Length - 2 ).Trim(), section, StringComparison.OrdinalIgnoreCase );
          continue;
        }
        int eq = line.IndexOf( '=' );
        if ( inSection && eq > 0 && string.Equals( line.Substring( 0, eq ).Trim(), key, StringComparison.OrdinalIgnoreCase ) )
        {
          return line.Substring( eq + 1 ).Trim();
        }
      }
      return defaultValue;
    }

    public void Login( string user, string password, int loginMode, int sessionType )
    {
      string name = string.IsNullOrEmpty( user ) ? Environment.UserName : user;
      if ( FindUser( name ) == null )
      {
        throw new UBIRCException( $"3 user {name} unknown" );
      }
      _loggedInUser = name;
    }

    public void Logout()
    {
      _loggedInUser = null;
    }

    /// <summary>Searches the access list of the given id; only admins may read access lists.</summary>
    public void SearchACL( string aclId )
    {
      if ( _loggedInUser == null )
      {
        throw new UBIException( "2 not logged in" );
      }
      string[] entry = FindUser( _loggedInUser );
      if ( entry.Length < 2 || ! entry[ 1 ].Trim().Equals( "admin", StringComparison.OrdinalIgnoreCase ) )
      {
        throw new UBIException( $"10 no right to read ACL {aclId}" );
      }
    }

    /// <summary>The index fields of a document definition.</summary>
    public DDCField[] GetDDCFields( string ddcName )
    {
      if ( _loggedInUser == null )
      {
        throw new UBIException( "2 not logged in" );
      }
      string file = Path.Combine( _folder, ddcName + ".ddc" );
      if ( ! File.Exists( file ) )
      {
        throw new UBIException( $"4 definition {ddcName} not found" );
      }
      var values = new System.Collections.Generic.Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
      bool inSection = false;
      foreach ( string raw in File.ReadAllLines( file ) )
      {
        string line = raw.Trim();
        if ( line.StartsWith( "[" ) )
        {
          inSection = line.Equals( "[IndexFields]", StringComparison.OrdinalIgnoreCase );
        }
        else if ( inSection && line.Contains( "=" ) )
        {
          values[ line.Substring( 0, line.IndexOf( '=' ) ).Trim() ] = line.Substring( line.IndexOf( '=' ) + 1 ).Trim();
        }
      }
      int count = values.TryGetValue( "Count", out string c ) ? int.Parse( c ) : 0;
      return Enumerable.Range( 1, count ).Select( i =>
      {
        string[] parts = values[ "Field" + i ].Split( ',' );
        values.TryGetValue( $"Field{i}.Join", out string join );
        values.TryGetValue( $"Field{i}.JoinField", out string joinField );
        return new DDCField( parts[ 0 ], int.Parse( parts[ 2 ] ), ! string.IsNullOrEmpty( join ), join, joinField );
      } ).ToArray();
    }

    /// <summary>The logged-in user's name, or null.</summary>
    public string LoggedInUser => _loggedInUser;

    /// <summary>The groups of the logged-in user (the user list's fields after the name: "<name>;admin;group;...").</summary>
    public string[] GetUserGroups()
    {
      if ( _loggedInUser == null )
      {
        throw new UBIException( "2 not logged in" );
      }
      return FindUser( _loggedInUser ).Skip( 1 ).Select( g => g.Trim() ).Where( g => g.Length > 0 ).ToArray();
    }

    /// <summary>The user who is logged in (empty where none is).</summary>
    public string GetUserName()
    {
      return _loggedInUser ?? string.Empty;
    }

    /// <summary>A new document, not yet bound to a UID (SetDirectUID, then Load).</summary>
    public Document CreateDoc()
    {
      return new Document( ArchiveStore.Open( _folder ), null );
    }

    /// <summary>The documents of a table (the archive file's document elements with table="..") that meet the condition:
    /// "FIELD = value" parts (value quoted or not) joined by AND, compared with the documents' properties.</summary>
    public Cursor SelectSQL( string table, string condition )
    {
      if ( _loggedInUser == null )
      {
        throw new UBIException( "2 not logged in" );
      }
      ArchiveStore store = ArchiveStore.Open( _folder );
      return new Cursor( store.Select( table, condition ).Select( e => new Document( store, e ) { LockUser = _loggedInUser } ).ToList() );
    }

    /// <summary>The logged-in user.</summary>
    public User GetCurrentUser()
    {
      if ( _loggedInUser == null )
      {
        throw new UBIException( "2 not logged in" );
      }
      return SearchUser( _loggedInUser );
    }

    /// <summary>A user of the user list by name; null where there is none.</summary>
    public User SearchUser( string name )
    {
      for ( int i = 0; i < _users.Length; i++ )
      {
        string[] entry = _users[ i ].Split( ';' );
        if ( entry[ 0 ].Trim().Equals( name, StringComparison.OrdinalIgnoreCase ) )
        {
          return new User( entry, i + 1 );
        }
      }
      return null;
    }

    /// <summary>The window the client's dialogs belong to.</summary>
    public void SetParenthWnd( IntPtr handle )
    {
      ParentWindow = handle;
    }

    public IntPtr ParentWindow { get; private set; }

    /// <summary>The document definitions of the archive: the "*.ddc" files beside the client.</summary>
    public string[] GetDatabases()
    {
      return Directory.GetFiles( _folder, "*.ddc" ).Select( Path.GetFileNameWithoutExtension ).ToArray();
    }

    /// <summary>The input masks of a document definition: its file's [Masks] section (Count, MaskN=name).</summary>
    public string[] Masks( string ddcName )
    {
      var values = ReadSection( Path.Combine( _folder, ddcName + ".ddc" ), "Masks" );
      int count = values.TryGetValue( "Count", out string c ) ? int.Parse( c ) : 0;
      return Enumerable.Range( 1, count ).Select( i => values[ "Mask" + i ] ).ToArray();
    }

    /// <summary>The index field names of a document definition.</summary>
    public string[] Fields( string ddcName )
    {
      return GetDDCFields( ddcName ).Select( f => f.GetName() ).ToArray();
    }

    /// <summary>The documents of a table that meet the condition (as SelectSQL).</summary>
    public Cursor SelectQuery( string table, string condition )
    {
      return SelectSQL( table, condition );
    }

    /// <summary>A number kept per context in "uniqueids.ini": 0 reads it (0 where none is kept), any other value
    /// sets it; the number kept is returned.</summary>
    public int GetUniqueID( string context, int value )
    {
      string file = Path.Combine( _folder, "uniqueids.ini" );
      if ( value == 0 )
      {
        return int.TryParse( ReadIni( file, "UniqueIds", context, "0" ), out int id ) ? id : 0;
      }
      WriteIni( file, "UniqueIds", context, value.ToString() );
      return value;
    }

    /// <summary>A value of a settings file: type 0 the user's own file ("user&lt;id&gt;.ini", the logged-in user's where no
    /// id is given), any other type the shared file of that type ("global&lt;type&gt;.ini").</summary>
    public string ReadString( string section, string key, string defaultValue, int iniType, int userId = 0 )
    {
      return ReadIni( IniFile( iniType, userId ), section, key, defaultValue );
    }

    public void WriteString( string section, string key, string value, int iniType, int userId = 0 )
    {
      WriteIni( IniFile( iniType, userId ), section, key, value );
    }

    public void DeleteString( string section, string key, int iniType, int userId = 0 )
    {
      WriteIni( IniFile( iniType, userId ), section, key, null );
    }

    public void DeleteSection( string section, int iniType, int userId = 0 )
    {
      WriteIni( IniFile( iniType, userId ), section, null, null );
    }

    private string IniFile( int iniType, int userId )
    {
      if ( iniType != 0 )
      {
        return Path.Combine( _folder, "global" + iniType + ".ini" );
      }
      if ( userId == 0 )
      {
        userId = GetCurrentUser().GetID();
      }
      return Path.Combine( _folder, "user" + userId + ".ini" );
    }

    private static System.Collections.Generic.Dictionary<string, string> ReadSection( string file, string section )
    {
      var values = new System.Collections.Generic.Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
      if ( ! File.Exists( file ) )
      {
        return values;
      }
      bool inSection = false;
      foreach ( string raw in File.ReadAllLines( file ) )
      {
        string line = raw.Trim();
        if ( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
        {
          inSection = string.Equals( line.Substring( 1, line.Length - 2 ).Trim(), section, StringComparison.OrdinalIgnoreCase );
        }
        else if ( inSection && line.IndexOf( '=' ) > 0 )
        {
          values[ line.Substring( 0, line.IndexOf( '=' ) ).Trim() ] = line.Substring( line.IndexOf( '=' ) + 1 ).Trim();
        }
      }
      return values;
    }

    private static string ReadIni( string file, string section, string key, string defaultValue )
    {
      return ReadSection( file, section ).TryGetValue( key, out string value ) ? value : defaultValue;
    }

    /// <summary>Sets a key (value null: removes it; key null: removes the section).</summary>
    private static void WriteIni( string file, string section, string key, string value )
    {
      var lines = File.Exists( file ) ? File.ReadAllLines( file ).ToList() : new System.Collections.Generic.List<string>();
      int start = lines.FindIndex( l => l.Trim().Equals( "[" + section + "]", StringComparison.OrdinalIgnoreCase ) );
      int end = start < 0 ? -1 : lines.FindIndex( start + 1, l => l.Trim().StartsWith( "[" ) );
      if ( end < 0 )
      {
        end = lines.Count;
      }
      if ( key == null )
      {
        if ( start >= 0 )
        {
          lines.RemoveRange( start, end - start );
        }
      }
      else
      {
        if ( start < 0 )
        {
          if ( value == null )
          {
            return;
          }
          lines.Add( "[" + section + "]" );
          start = lines.Count - 1;
          end = lines.Count;
        }
        int at = lines.FindIndex( start + 1, end - start - 1, l => l.IndexOf( '=' ) > 0 && l.Substring( 0, l.IndexOf( '=' ) ).Trim().Equals( key, StringComparison.OrdinalIgnoreCase ) );
        if ( at >= 0 )
        {
          lines.RemoveAt( at );
          end--;
        }
        if ( value != null )
        {
          lines.Insert( end, key + "=" + value );
        }
      }
      File.WriteAllLines( file, lines );
    }

    private string[] FindUser( string name )
    {
      return _users.Select( l => l.Split( ';' ) ).FirstOrDefault( e => e[ 0 ].Trim().Equals( name, StringComparison.OrdinalIgnoreCase ) );
    }

    public void Dispose()
    {
      _loggedInUser = null;
    }
  }
}
