// The export wizard's own copy of 028's OpenProgramAction (each wizard builds with its own business objects).
/*
 * Describes one action offered for a failed inspection by key, text, parameter and
 * OpenProgramActionType.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class OpenProgramAction
    {
        /// <summary>
        /// key from the texts
        /// </summary>
        public string Key { get; set; }

        public string Text { get; set; }

        public string Parameter { get; set; }

        public OpenProgramActionType Type { get; set; }
    }
}
