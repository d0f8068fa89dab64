// The document tray plug-in's data contract (project's own), written from its callers (002, 117; namespace as 002 names it).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb
{
    /// <summary>A month of assessment in the filing mask's pick list.</summary>
    public interface IMonthOfAssessment
    {
        short Number { get; }

        /// <summary>The number, or null for the empty entry.</summary>
        short? NullableNumber { get; }

        string Name { get; }

        string DisplayName { get; }
    }
}
