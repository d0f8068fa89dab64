/*
 * The names of the excluded clients' fields the exclusion list grid shows (ITaxClient's Number and Name).
 */
namespace PeldeRel.Pea.Client.Base.Presentation
{
    public sealed partial class SettingsPeaExclusionListView
    {
        private enum GridColumns
        {
            Number,
            Name
        }
    }
}
