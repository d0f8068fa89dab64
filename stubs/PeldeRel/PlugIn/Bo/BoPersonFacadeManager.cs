// Stand-in for the new DMS's business-object plug-in: creates persons from migrated data as rows of
// TORDEREL.u_bo_personen (new external key) and person types by name (u_bo_personentypen) in the DOKORG database.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoPersonFacadeManager))]
    public class BoPersonFacadeManager : IBoPersonFacadeManager
    {
        private readonly ConnectionController connectionController;

        public BoPersonFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoPersonDto AddBoPerson(BoMigrationPersonDto person)
        {
            var dto = new BoPersonDto { Externerschluessel = Guid.NewGuid(), SyncTime = DateTime.Now };
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_personen (externerschluessel, personid, kennnummer, name, ort, strasse, debitor, typid, mitglied, loeschdatum, quelle, synczeit) "
                    + "VALUES (@key, @personid, @code, @name, @city, @street, @debtor, @type, @member, @deletion, @source, @sync)";
                command.Parameters.AddWithValue("@key", dto.Externerschluessel.ToString());
                command.Parameters.AddWithValue("@personid", BoTypeTable.Value(person.PersonId));
                command.Parameters.AddWithValue("@code", BoTypeTable.Value(person.CodeNumber));
                command.Parameters.AddWithValue("@name", BoTypeTable.Value(person.Name));
                command.Parameters.AddWithValue("@city", BoTypeTable.Value(person.City));
                command.Parameters.AddWithValue("@street", BoTypeTable.Value(person.Street));
                command.Parameters.AddWithValue("@debtor", BoTypeTable.Value(person.Debtor));
                command.Parameters.AddWithValue("@type", person.TypeId.ToString());
                command.Parameters.AddWithValue("@member", person.IsMember ? 1 : 0);
                command.Parameters.AddWithValue("@deletion", BoTypeTable.Value(person.PlannedDeletionDate));
                command.Parameters.AddWithValue("@source", BoTypeTable.Value(person.Source));
                command.Parameters.AddWithValue("@sync", dto.SyncTime);
                command.ExecuteNonQuery();
            }

            return dto;
        }

        public Guid GetOrAddPersonTypeIdFromPersonTypeName(string personTypeName) =>
            BoTypeTable.GetOrAdd(this.connectionController, "u_bo_personentypen", personTypeName);
    }
}
