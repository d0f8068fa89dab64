// Stands in for Saperion's UBI document (see ArchiveStore): a stored document, found by its UID (SetDirectUID, Load)
// or by a cursor, its properties, revision chain (revisionUid = the predecessor), sub-documents (numbered from 1),
// links, frames and content files. A document marked corrupt="true" fails to load; one with acl="denied" refuses its
// UID (no right).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Com.Saperion.UBI
{
  public class Document : IDisposable
  {
    private readonly ArchiveStore _store;
    private XElement _element;
    private string _uid;
    private readonly System.Collections.Generic.Dictionary<string, string> _changed = new System.Collections.Generic.Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );

    /// <summary>A new document of the archive of the UBI client on PATH, not yet bound to a UID.</summary>
    public Document() : this( ArchiveStore.Open( Application.FindClientFolder() ), null )
    {
    }

    internal Document( ArchiveStore store, XElement element )
    {
      _store = store;
      _element = element;
      _uid = (string) element?.Attribute( "uid" );
    }

    public void SetDirectUID( string uid )
    {
      _uid = uid;
      _element = null;
    }

    /// <summary>Loads the document of the UID set; a sub-document (no UID of its own) is loaded with its parent.</summary>
    public void Load()
    {
      if ( string.IsNullOrEmpty( _uid ) && _element != null )
      {
        return;
      }
      XElement element = _store.Find( _uid );
      if ( element == null )
      {
        throw new UBIException( $"4 document {_uid} not found" );
      }
      if ( (bool?) element.Attribute( "corrupt" ) == true )
      {
        throw new UBIException( $"7 document {_uid} damaged" );
      }
      _element = element;
    }

    private XElement Element
    {
      get
      {
        if ( _element == null )
        {
          throw new UBIException( "6 document not loaded" );
        }
        return _element;
      }
    }

    private string Attribute( string name )
    {
      return (string) Element.Attribute( name );
    }

    private XElement Root
    {
      get { return Element.AncestorsAndSelf( "document" ).Last(); }
    }

    public string GetHexUID()
    {
      if ( Attribute( "acl" ) == "denied" )
      {
        throw new UBIException( "10 no right to read the document" );
      }
      return (string) Root.Attribute( "uid" ) ?? string.Empty;
    }

    public string GetRevisionUID()
    {
      return Attribute( "revisionUid" ) ?? string.Empty;
    }

    public string GetRevisionUser()
    {
      return Attribute( "revisionUser" ) ?? string.Empty;
    }

    public string GetRevisionUserId()
    {
      return Attribute( "revisionUserId" ) ?? string.Empty;
    }

    /// <summary>The table (document definition) of the document.</summary>
    public string GetDBName()
    {
      return (string) Root.Attribute( "table" ) ?? string.Empty;
    }

    public int GetDocType()
    {
      return (int?) Element.Attribute( "type" ) ?? 3;
    }

    public string GetName()
    {
      return Attribute( "name" );
    }

    public string GetACL()
    {
      return Attribute( "acl" ) ?? string.Empty;
    }

    public string GetProperty( string name )
    {
      return ArchiveStore.Property( Root, name ) ?? string.Empty;
    }

    public string GetPropertyU( string name )
    {
      return GetProperty( name );
    }

    public int GetNumElems()
    {
      return Element.Elements( "document" ).Count();
    }

    public int GetNumPages()
    {
      return (int?) Element.Attribute( "pages" ) ?? 0;
    }

    public Document SubDocument( int number )
    {
      XElement sub = Element.Elements( "document" ).ElementAtOrDefault( number - 1 );
      if ( sub == null )
      {
        throw new UBIException( $"8 no sub-document {number}" );
      }
      return new Document( _store, sub );
    }

    /// <summary>The document a link element points to (its link attribute: the target's UID), loaded.</summary>
    public Document ResolveLink()
    {
      var linked = new Document( _store, null );
      linked.SetDirectUID( Attribute( "link" ) );
      linked.Load();
      return linked;
    }

    /// <summary>The name a link to this document shows: its name, else its table and UID.</summary>
    public string EvalLinkName()
    {
      return GetName() ?? $"{GetDBName()} {GetHexUID()}";
    }

    public string GetFileName()
    {
      string file = Attribute( "file" );
      return file == null ? null : Path.GetFileName( file );
    }

    public string GetFileFullName()
    {
      return _store.FullPath( Attribute( "file" ) );
    }

    public string GetFormatName()
    {
      return Attribute( "format" );
    }

    public string GetFileDate()
    {
      return Attribute( "fileDate" ) ?? string.Empty;
    }

    public string GetFileTime()
    {
      return Attribute( "fileTime" ) ?? string.Empty;
    }

    public Frames GetFrames()
    {
      return new Frames( Element.Elements( "frame" ).Select( f => new Frame( _store, f ) ) );
    }

    /// <summary>Writes the content file of sub-document number to the file name (making its folder).</summary>
    public void SaveAs( int number, string fileName, int pageMode, bool withAnnotations, bool appendPages, bool overwrite )
    {
      SaveAs( number, fileName, withAnnotations, appendPages, overwrite );
    }

    public void SaveAs( int number, string fileName, bool withAnnotations, bool appendPages, bool overwrite )
    {
      using ( Document sub = SubDocument( number ) )
      {
        string source = sub.GetFileFullName();
        if ( source == null || ! File.Exists( source ) )
        {
          throw new UBIException( $"9 sub-document {number} has no content" );
        }
        string folder = Path.GetDirectoryName( Path.GetFullPath( fileName ) );
        Directory.CreateDirectory( folder );
        File.Copy( source, fileName, overwrite );
      }
    }

    internal System.Collections.Generic.IEnumerable<string> PropertyNames()
    {
      return Root.Elements( "property" ).Select( p => (string) p.Attribute( "name" ) );
    }

    /// <summary>The user the client is logged in as, who takes the document's lock.</summary>
    internal string LockUser { get; set; }

    /// <summary>The user who checked the document out ("checkedBy"), or empty.</summary>
    public string GetCheckedBy()
    {
      return Attribute( "checkedBy" ) ?? string.Empty;
    }

    /// <summary>Locks the document for this user; the other user who holds its lock ("lockedBy"), or empty where this
    /// user now holds it.</summary>
    public string TryLock()
    {
      string holder = Attribute( "lockedBy" );
      if ( ! string.IsNullOrEmpty( holder ) && ! string.Equals( holder, LockUser, StringComparison.OrdinalIgnoreCase ) )
      {
        return holder;
      }
      Root.SetAttributeValue( "lockedBy", LockUser );
      _store.Save();
      return string.Empty;
    }

    /// <summary>Releases this user's lock.</summary>
    public void Unlock()
    {
      if ( string.Equals( Attribute( "lockedBy" ), LockUser, StringComparison.OrdinalIgnoreCase ) )
      {
        Root.SetAttributeValue( "lockedBy", null );
        _store.Save();
      }
    }

    /// <summary>Sets an index property (kept until SaveChanges).</summary>
    public void SetProperty( string name, string value )
    {
      XElement property = Root.Elements( "property" ).FirstOrDefault( p => string.Equals( (string) p.Attribute( "name" ), name, StringComparison.OrdinalIgnoreCase ) );
      if ( property == null )
      {
        throw new UBIException( $"8 property {name} unknown" );
      }
      property.Value = value ?? string.Empty;
      _changed[ (string) property.Attribute( "name" ) ] = property.Value;
    }

    /// <summary>Adds a property the definition does not hold (a system property).</summary>
    public void AddProperty( string name, bool isSystem, string value )
    {
      Root.Add( new XElement( "property", new XAttribute( "name", name ), new XAttribute( "system", isSystem ), value ?? string.Empty ) );
    }

    /// <summary>Writes the document's changes to the archive, its changed index fields also to its index table.</summary>
    public void SaveChanges( bool newRevision )
    {
      _store.Save();
      _store.WriteIndex( GetDBName(), (string) Root.Attribute( "uid" ), _changed );
      _changed.Clear();
    }

    /// <summary>Makes this a new document of the table (not yet in the archive; AddProperty, AddFile, then Store).</summary>
    public void CreateNew( string table )
    {
      _uid = Guid.NewGuid().ToString( "N" ).Substring( 0, 16 ).ToUpperInvariant();
      _element = new XElement( "document", new XAttribute( "table", table ), new XAttribute( "uid", _uid ), new XAttribute( "type", 3 ) );
    }

    /// <summary>Adds a file to a new document as its next sub-document (the file is copied beside the archive).</summary>
    public void AddFile( string fileName )
    {
      string relative = Path.Combine( "files", _uid + "_" + ( GetNumElems() + 1 ) + "_" + Path.GetFileName( fileName ) );
      Directory.CreateDirectory( Path.Combine( _store.Folder, "files" ) );
      File.Copy( fileName, _store.FullPath( relative ), true );
      Element.Add( new XElement( "document", new XAttribute( "type", 1 ), new XAttribute( "name", Path.GetFileName( fileName ) ), new XAttribute( "file", relative ),
        new XAttribute( "format", Path.GetExtension( fileName ).TrimStart( '.' ).ToUpperInvariant() ) ) );
    }

    /// <summary>Stores a new document in the archive, its index fields also as a new row of its index table.</summary>
    public void Store()
    {
      _store.Root.Add( Element );
      _element = _store.Find( _uid );
      _store.Save();
      _store.WriteIndex( GetDBName(), _uid, Root.Elements( "property" ).ToDictionary( p => (string) p.Attribute( "name" ), p => p.Value ), true );
    }

    public void Dispose()
    {
    }
  }
}
