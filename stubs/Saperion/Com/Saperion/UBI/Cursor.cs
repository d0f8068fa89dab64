// Stands in for Saperion's UBI result cursor: the documents a SelectSQL found, the current one first.
using System;
using System.Collections.Generic;

namespace Com.Saperion.UBI
{
  public class Cursor : IDisposable
  {
    private readonly IList<Document> _documents;
    private int _position = -1;

    internal Cursor( IList<Document> documents )
    {
      _documents = documents;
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

    public Document GetDocument()
    {
      if ( _position < 0 )
      {
        throw new UBIException( "5 cursor not positioned" );
      }
      return _documents[ _position ];
    }

    public void Dispose()
    {
    }
  }
}
