/*
 * A single string setting addressed by Key, holding its text in Value and the integer DataPathId
 * it applies to.
 */
namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationSetting
{
    public string Key { get; set; }

    public string Value { get; set; }

    /// <summary>
    /// Used to store the DataPathId for migration settings in order to treat settings per DataPath
    /// </summary>
    public int DataPathId { get; set; }
}
