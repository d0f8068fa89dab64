// The export wizard's own copy of 028's OptionalPostMigrationWorkContentItem (each wizard builds with its own business objects).
/*
 * Holds the texts of one optional post migration work step read from its XML file. These are a
 * key, a caption and a description for the grid, an instruction headline and the text of the
 * execute button.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class OptionalPostMigrationWorkContentItem
    {
        /// <summary>
        /// key from the texts
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Title for optional post migration work in grid
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// description on the optional post migration work in grid
        /// </summary>
        public string DescriptionText { get; set; }

        /// <summary>
        /// Headline for the instruction text
        /// </summary>
        public string InstructionText { get; set; }

        /// <summary>
        /// Title for optional post migration work execute button
        /// </summary>
        public string ButtonText { get; set; }
    }
}
