// Stand-in for the DEO business-object layer's cursor moves.
namespace TORDEREL.Deo.Interface
{
    public enum DeoBoMove
    {
        First,
        Next,
        Previous,
        Last,
    }
}
