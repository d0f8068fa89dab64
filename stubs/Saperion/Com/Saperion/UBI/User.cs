// Stands in for Saperion's UBI user: one entry of the client's user list "ubiusers.txt" ("<name>;admin;group;..."),
// its number being its line (from 1); the full name is the name.
using System.Linq;

namespace Com.Saperion.UBI
{
  public class User
  {
    private readonly string[] _entry;
    private readonly int      _id;

    internal User( string[] entry, int id )
    {
      _entry = entry;
      _id = id;
    }

    public string GetName() => _entry[ 0 ].Trim();

    public string GetFullname() => _entry[ 0 ].Trim();

    public int GetID() => _id;

    /// <summary>The user's groups: the entry's fields after the name.</summary>
    public string[] GetGroups() => _entry.Skip( 1 ).Select( g => g.Trim() ).Where( g => g.Length > 0 ).ToArray();
  }
}
