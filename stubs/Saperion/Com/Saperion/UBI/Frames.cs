// Stands in for Saperion's UBI frame collection: the frames a document returns (GetFrames), released with Dispose.
using System.Collections;
using System.Collections.Generic;

namespace Com.Saperion.UBI
{
  public class Frames : IEnumerable<Frame>, System.IDisposable
  {
    private readonly List<Frame> _items;

    internal Frames( IEnumerable<Frame> items )
    {
      _items = new List<Frame>( items );
    }

    public int Count
    {
      get { return _items.Count; }
    }

    public IEnumerator<Frame> GetEnumerator()
    {
      return _items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Dispose()
    {
      _items.Clear();
    }
  }
}
