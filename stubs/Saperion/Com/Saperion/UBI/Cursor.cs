// Stands in for Saperion's UBI result cursor: the documents a SelectSQL found, the current one first (a new cursor
// stands on its first document; GetDocument gives null where it stands on none).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Saperion.UBI
{
  public class Cursor : IDisposable
  {
    private readonly IList<Document> _documents;
    private int _position;

    internal Cursor( IList<Document> documents )
    {
      _documents = documents;
      _position = documents.Count > 0 ? 0 : -1;
    }

    public int GetCount()
    {
      return _documents.Count;
    }

    /// <summary>Moves to the first document; false where there is none.</summary>
    public bool First()
    {
      _position = _documents.Count > 0 ? 0 : -1;
      return _position == 0;
    }

    /// <summary>Moves to the next document; false past the last.</summary>
    public bool Next()
    {
      if ( _position < _documents.Count )
      {
        _position++;
      }
      return _position < _documents.Count;
    }

    public Document GetDocument()
    {
      return _position < 0 || _position >= _documents.Count ? null : _documents[ _position ];
    }

    /// <summary>Writes the documents' index properties to a file: a line of names, then one line a document, values
    /// separated by ";" (format 1).</summary>
    public void Export( string fileName, int format )
    {
      var names = _documents.SelectMany( d => d.PropertyNames() ).Distinct( StringComparer.OrdinalIgnoreCase ).ToList();
      var lines = new List<string> { string.Join( ";", names ) };
      lines.AddRange( _documents.Select( d => string.Join( ";", names.Select( d.GetProperty ) ) ) );
      System.IO.File.WriteAllLines( fileName, lines );
    }

    public void Dispose()
    {
    }
  }
}
