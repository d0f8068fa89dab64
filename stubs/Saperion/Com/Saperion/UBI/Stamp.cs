// Stands in for Saperion's UBI stamp of a frame (a stamp element, see ArchiveStore): image (file, relative to the
// archive), text, copy, keepAspect, scale, signed.
using System.IO;
using System.Xml.Linq;

namespace Com.Saperion.UBI
{
  public class Stamp
  {
    private readonly ArchiveStore _store;
    private readonly XElement _element;

    internal Stamp( ArchiveStore store, XElement element )
    {
      _store = store;
      _element = element;
    }

    private bool Bool( string name ) => (bool?) _element.Attribute( name ) ?? false;

    public bool GetCopy() => Bool( "copy" );

    public bool GetKeepAspect() => Bool( "keepAspect" );

    public bool GetScale() => Bool( "scale" );

    public bool GetSigned() => Bool( "signed" );

    public string GetText() => (string) _element.Attribute( "text" ) ?? string.Empty;

    /// <summary>The stamp's image file name.</summary>
    public string GetImage() => (string) _element.Attribute( "image" ) ?? string.Empty;

    /// <summary>Writes the stamp's image to the path.</summary>
    public void StoreImage( string path )
    {
      string source = _store.FullPath( GetImage() );
      if ( source == null || ! File.Exists( source ) )
      {
        throw new UBIException( "11 stamp image missing" );
      }
      File.Copy( source, path, true );
    }
  }
}
