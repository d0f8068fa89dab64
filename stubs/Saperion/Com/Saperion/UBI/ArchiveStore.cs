// Stands in for the classic archive server's document store: "archive.xml" beside the UBI client's files,
//   <archive>
//     <document table="I_ARCHIV" uid="0A1B" revisionUid="(the predecessor's UID)" type="3" name=".." acl=".."
//               revisionUser=".." revisionUserId="1" pages="1" corrupt="false">
//       <property name="UNIQUE_DOK_ID">...</property>
//       <document type="1" name="Brief" file="files/brief.pdf" format="PDF" fileDate="02.01.2026" fileTime="10:00:00">
//         <frame type="3" x="10" y="10" wx="100" wy="20" text=".." ...><stamp image="files/stamp.bmp" text=".." /></frame>
//       </document>
//       <document type="14" link="(the linked document's UID)" />
//     </document>
//   </archive>
// Sub-documents are numbered from 1; a file path is relative to the archive file's folder.
// The archive's index tables are tables of its SQL database ("saperion.ini" beside the file: [TORDEREL Database]
// Database=<name or .mdf path>, on the SQL Server the setting "Torderel.Framework.SqlServer" names, default 127.0.0.1):
// a saved change of a document's index fields is written to its row there (SYSROWID = the document's UID).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Com.Saperion.UBI
{
  internal sealed class ArchiveStore
  {
    public const string FileName = "archive.xml";

    private ArchiveStore( string folder, XElement root )
    {
      Folder = folder;
      Root = root;
    }

    public string Folder { get; }

    public XElement Root { get; }

    public static ArchiveStore Open( string folder )
    {
      string file = Path.Combine( folder, FileName );
      return new ArchiveStore( folder, File.Exists( file ) ? XElement.Load( file ) : new XElement( "archive" ) );
    }

    public XElement Find( string uid )
    {
      return Root.Elements( "document" ).FirstOrDefault( d => string.Equals( (string) d.Attribute( "uid" ), uid, StringComparison.OrdinalIgnoreCase ) );
    }

    public IEnumerable<XElement> Select( string table, string condition )
    {
      var parts = ( condition ?? string.Empty ).Split( new[] { " AND ", " and " }, StringSplitOptions.RemoveEmptyEntries )
        .Select( c => c.Split( new[] { '=' }, 2 ) ).Where( c => c.Length == 2 )
        .Select( c => new { Name = c[ 0 ].Trim(), Value = c[ 1 ].Trim().Trim( '\'', '"' ) } ).ToList();
      return Root.Elements( "document" )
        .Where( d => string.Equals( (string) d.Attribute( "table" ), table, StringComparison.OrdinalIgnoreCase ) )
        .Where( d => parts.All( p => string.Equals( Property( d, p.Name ), p.Value, StringComparison.OrdinalIgnoreCase ) ) )
        .ToList();
    }

    public static string Property( XElement document, string name )
    {
      return (string) document.Elements( "property" ).FirstOrDefault( p => string.Equals( (string) p.Attribute( "name" ), name, StringComparison.OrdinalIgnoreCase ) );
    }

    /// <summary>Writes the archive file back.</summary>
    public void Save()
    {
      Root.Save( Path.Combine( Folder, FileName ) );
    }

    /// <summary>Writes index field values of a document to its row of the table in the archive's SQL database (the
    /// fields the table has; a new document's as a new row, numbered on in XXSYSID); nothing where saperion.ini names no
    /// database.</summary>
    public void WriteIndex( string table, string uid, IDictionary<string, string> values, bool isNew = false )
    {
      string database = IniValue( "TORDEREL Database", "Database" );
      if ( string.IsNullOrEmpty( database ) || string.IsNullOrEmpty( table ) || values.Count == 0 )
      {
        return;
      }
      string server = System.Configuration.ConfigurationManager.AppSettings[ "Torderel.Framework.SqlServer" ];
      server = string.IsNullOrEmpty( server ) ? Environment.GetEnvironmentVariable( "Torderel.Framework.SqlServer" ) : server;
      var builder = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = string.IsNullOrEmpty( server ) ? "127.0.0.1" : server, InitialCatalog = database, UserID = "sa", Password = string.Empty, Pooling = false };
      using ( var connection = new System.Data.SqlClient.SqlConnection( builder.ConnectionString ) )
      {
        connection.Open();
        var columns = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
        using ( var read = new System.Data.SqlClient.SqlCommand( $"SELECT * FROM [{table}] WHERE 1 = 0", connection ) )
        using ( var reader = read.ExecuteReader() )
        {
          for ( int i = 0; i < reader.FieldCount; i++ )
          {
            columns.Add( reader.GetName( i ) );
          }
        }
        var set = values.Where( v => columns.Contains( v.Key ) && ! new[] { "XXSYSID", "SYSROWID" }.Contains( v.Key, StringComparer.OrdinalIgnoreCase ) ).ToList();
        if ( set.Count == 0 )
        {
          return;
        }
        string sql = isNew
          ? $"INSERT INTO [{table}] (XXSYSID, SYSROWID, " + string.Join( ", ", set.Select( v => $"[{v.Key}]" ) ) + $") SELECT ISNULL(MAX(XXSYSID), 0) + 1, @uid, " + string.Join( ", ", set.Select( ( v, i ) => "@p" + i ) ) + $" FROM [{table}]"
          : $"UPDATE [{table}] SET " + string.Join( ", ", set.Select( ( v, i ) => $"[{v.Key}] = @p{i}" ) ) + " WHERE SYSROWID = @uid";
        using ( var update = new System.Data.SqlClient.SqlCommand( sql, connection ) )
        {
          for ( int i = 0; i < set.Count; i++ )
          {
            update.Parameters.AddWithValue( "@p" + i, string.IsNullOrEmpty( set[ i ].Value ) ? (object) DBNull.Value : set[ i ].Value );
          }
          update.Parameters.AddWithValue( "@uid", uid );
          update.ExecuteNonQuery();
        }
      }
    }

    private string IniValue( string section, string key )
    {
      string file = Path.Combine( Folder, "saperion.ini" );
      if ( ! File.Exists( file ) )
      {
        return null;
      }
      bool inSection = false;
      foreach ( string raw in File.ReadAllLines( file ) )
      {
        string line = raw.Trim();
        if ( line.StartsWith( "[" ) && line.EndsWith( "]" ) )
        {
          inSection = string.Equals( line.Substring( 1, line.Length - 2 ).Trim(), section, StringComparison.OrdinalIgnoreCase );
        }
        else if ( inSection && line.IndexOf( '=' ) > 0 && string.Equals( line.Substring( 0, line.IndexOf( '=' ) ).Trim(), key, StringComparison.OrdinalIgnoreCase ) )
        {
          return line.Substring( line.IndexOf( '=' ) + 1 ).Trim();
        }
      }
      return null;
    }

    public string FullPath( string relative )
    {
      return string.IsNullOrEmpty( relative ) ? null : Path.GetFullPath( Path.Combine( Folder, relative ) );
    }
  }
}
