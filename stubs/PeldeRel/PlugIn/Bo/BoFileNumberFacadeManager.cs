// Stand-in for the new DMS's business-object plug-in: creates file numbers from migrated data as rows of
// TORDEREL.u_bo_aktenzeichen (new external key; area, creator, completer and person by their keys) in the DOKORG database.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoFileNumberFacadeManager))]
    public class BoFileNumberFacadeManager : IBoFileNumberFacadeManager
    {
        private readonly ConnectionController connectionController;

        public BoFileNumberFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoFileNumberDto AddBoFileNumber(BoMigrationFileNumberDto fileNumber)
        {
            var dto = new BoFileNumberDto
            {
                Externerschluessel = Guid.NewGuid(),
                Aktenzeichen = fileNumber.FileNumber,
                AktenzeichenBereich = new BoFileNumberAreaDto { Externerschluessel = fileNumber.FileNumberAreaId },
                SyncTime = DateTime.Now,
            };
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_aktenzeichen (externerschluessel, aktenzeichen, bereichschluessel, zusatz, bezeichnung, erstellerid, erledigerid, erledigtvon, erledigungsdatum, loeschdatum, personid, synczeit) "
                    + "VALUES (@key, @number, @area, @addition, @description, @creator, @user, @program, @completion, @deletion, @person, @sync)";
                command.Parameters.AddWithValue("@key", dto.Externerschluessel.ToString());
                command.Parameters.AddWithValue("@number", BoTypeTable.Value(fileNumber.FileNumber));
                command.Parameters.AddWithValue("@area", BoTypeTable.Value(fileNumber.FileNumberAreaId));
                command.Parameters.AddWithValue("@addition", BoTypeTable.Value(fileNumber.Addition));
                command.Parameters.AddWithValue("@description", BoTypeTable.Value(fileNumber.Description));
                command.Parameters.AddWithValue("@creator", BoTypeTable.Value(fileNumber.CreationUserId));
                command.Parameters.AddWithValue("@user", BoTypeTable.Value(fileNumber.UserId));
                command.Parameters.AddWithValue("@program", BoTypeTable.Value(fileNumber.CompletionProgram));
                command.Parameters.AddWithValue("@completion", BoTypeTable.Value(fileNumber.CompletionDate));
                command.Parameters.AddWithValue("@deletion", BoTypeTable.Value(fileNumber.PlannedDeletionDate));
                command.Parameters.AddWithValue("@person", BoTypeTable.Value(fileNumber.PersonId));
                command.Parameters.AddWithValue("@sync", dto.SyncTime);
                command.ExecuteNonQuery();
            }

            return dto;
        }
    }
}
