/*
 * An incident entry tied to a client by id and number. Unlike its neighbours it has no
 * SysTimeStamp.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyIncident : IDmsBaseDto
    {
        string Number { get; set; }
        string Description { get; set; }
        string ClientId { get; set; }
        string ClientNumber { get; set; }
        string SysModifyUser { get; set; }
        string SysRowId { get; set; }
        int SysIndexState { get; set; }
    }
}
