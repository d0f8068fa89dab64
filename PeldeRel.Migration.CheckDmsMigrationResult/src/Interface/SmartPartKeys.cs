/*
 * Keys under which views are registered with and looked up in the smart part factory; WaitingView
 * carries the waiting key in its SmartPart attribute. Each value is a full dotted string, and a
 * view is found only when the lookup key matches its registration string exactly.
 */
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
    /// <summary>
    /// The value of ShowDocumentsSmartPart ends in ShowMissingDocumentsSmartPart, so constant names
    /// and stored strings can differ. Lookups must use these constants rather than strings rebuilt
    /// from the names.
    /// </summary>
    public static class SmartPartKeys
    {
        /// <summary>
        /// Gets the key used to register the <see cref="PeldeRel.Migration.CheckDmsMigrationResult.Presentation.WaitingView"/> in the 
        /// <see cref="ISmartPartFactory"/>.
        /// </summary>
        public const string WaitingSmartPart = "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.WaitingSmartPart";

        /// <summary>
        /// Gets the key used to register the <see cref="PeldeRel.Migration.CheckDmsMigrationResult.Presentation.SummaryView"/> in the 
        /// <see cref="ISmartPartFactory"/>.
        /// </summary>
        public const string SummarySmartPart = "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.SummarySmartPart";

        /// <summary>
        /// Gets the key used to register the <see cref="PeldeRel.Migration.CheckDmsMigrationResult.Presentation.ErrorView"/> in the 
        /// <see cref="ISmartPartFactory"/>.
        /// </summary>
        public const string ErrorSmartPart = "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ErrorSmartPart";

        /// <summary>
        /// Gets the key used to register the <see cref="PeldeRel.Migration.CheckDmsMigrationResult.Presentation.ShowMissingDocumentsView"/> in the 
        /// <see cref="ISmartPartFactory"/>.
        /// </summary>
        public const string ShowDocumentsSmartPart = "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ShowMissingDocumentsSmartPart";

        /// <summary>
        /// Gets the key used to register the <see cref="PeldeRel.Migration.CheckDmsMigrationResult.Presentation.ExpertInfos.ExpertInfosView"/> in the 
        /// <see cref="ISmartPartFactory"/>.
        /// </summary>
        public const string ExpertInfos = "PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.ExpertInfos";
    }
}
