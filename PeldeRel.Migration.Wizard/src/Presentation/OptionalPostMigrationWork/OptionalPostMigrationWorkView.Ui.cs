/*
 * Holds the texts for one follow-up task entry, the key that selects its visibility rule, and its
 * visible flag.
 */
using PeldeRel.Migration.Wizard.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork
{
	public class UiOptionalPostMigrationWork : UiCaptionBase
	{
		public string Key { get; set; }

		public string DescriptionText { get; set; }

		public string InstructionText { get; set; }

		public string ButtonText { get; set; }

		public bool Visible { get; set; }
	}
}
