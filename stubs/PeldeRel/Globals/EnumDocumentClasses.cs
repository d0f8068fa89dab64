// Stand-in for the new DMS: the kinds of subject ("Knigge") data.
namespace PeldeRel.Globals
{
    public enum EnumDocumentClasses
    {
        Knigges,
        KnigesNote,
    }
}
