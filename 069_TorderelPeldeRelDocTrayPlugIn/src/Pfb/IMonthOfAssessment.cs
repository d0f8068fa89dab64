// The document tray plug-in's contract (project's own), written from its caller (117's MonthOfAssessment): an
// assessment month's number, the number or null, its name and display name.
namespace Torderel.PeldeRel.DocTrayPlugIn.Pfb
{
    public interface IMonthOfAssessment
    {
        short Number { get; }

        short? NullableNumber { get; }

        string Name { get; }

        string DisplayName { get; }
    }
}
