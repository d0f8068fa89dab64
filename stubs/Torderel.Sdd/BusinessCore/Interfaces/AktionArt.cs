// Stand-in for the Sdd business core's change marker of a data object (insert, change, delete), older form.
namespace Torderel.Sdd.BusinessCore.Interfaces
{
    public enum AktionArt
    {
        Keine,
        Einfuegen,
        Aendern,
        Loeschen,
    }
}
