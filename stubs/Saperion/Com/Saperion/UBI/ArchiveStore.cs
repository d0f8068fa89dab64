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

    public string FullPath( string relative )
    {
      return string.IsNullOrEmpty( relative ) ? null : Path.GetFullPath( Path.Combine( Folder, relative ) );
    }
  }
}
