// Stand-in for the new DMS's subject ("Knigge") of a document class.
namespace PeldeRel.Business
{
    public interface IKnigge
    {
        int Id { get; }

        string Name { get; }
    }
}
