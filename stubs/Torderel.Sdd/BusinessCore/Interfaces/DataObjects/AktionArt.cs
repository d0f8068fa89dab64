// Stand-in for the Sdd business core's change marker of a data object (insert, change, delete).
namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    public enum AktionArt
    {
        Keine,
        Einfuegen,
        Aendern,
        Loeschen,
    }
}
