/*
 * Levels a filing plan node can have, with None as the default value 0.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Denotes a type of a filing plan node level
    /// </summary>
    public enum DmsFilingPlanObjectType
    {
        None,
        Area,
        Folder,
        Register
    }
}
