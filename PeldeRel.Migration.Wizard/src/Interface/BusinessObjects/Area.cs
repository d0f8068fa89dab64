/*
 * Base data for an area: numeric id, name and standard-area flag.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class Area
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsStandardArea { get; set; }
    }
}
