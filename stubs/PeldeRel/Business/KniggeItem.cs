// Stand-in for the new DMS: a subject ("Knigge") of a document class.
namespace PeldeRel.Business
{
    public class KniggeItem : IKnigge
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int DocumentClass { get; set; }

        public string DefaultFolder { get; set; }

        public string DefaultRegister { get; set; }
    }
}
