/*
 * One field of an archive's definition (DDC).
 */
namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDdcField
    {
        string Name { get; }
    }
}
