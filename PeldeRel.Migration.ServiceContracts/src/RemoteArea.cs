/*
 * Provides the id, name and standard-area flag that both old and new area types inherit.
 */
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteArea
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsStandardArea { get; set; }
    }
}
