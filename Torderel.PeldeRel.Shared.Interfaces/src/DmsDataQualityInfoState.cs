/*
 * States of a data-quality (protocol) record as IDataQualityInfo.State holds them: Update for a record of
 * changed values; the recycle bin writes 10 (moved) and 12 (index tables only).
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public enum DmsDataQualityInfoState : short
    {
        Update = 1,
    }
}
