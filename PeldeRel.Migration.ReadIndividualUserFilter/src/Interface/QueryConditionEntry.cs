/*
 * One flat table row per filter condition: the owning query's id, name and description, the
 * owner's names, and the field, comparison, value and link to the next condition.
 */
namespace PeldeRel.Migration.ReadIndividualUserFilter.Interface
{
    public class QueryConditionEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FullName { get; set; }
        public string DisplayName { get; set; }
        public string Field { get; set; }
        public string Condition { get; set; }
        public string Value { get; set; }
        public string Operator { get; set; }
    }
}
