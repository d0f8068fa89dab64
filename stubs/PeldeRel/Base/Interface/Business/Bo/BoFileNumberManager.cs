// Stand-in for the new DMS: the store of file numbers, TORDEREL.u_bo_aktenzeichen of the data path's DOKORG database
// (the facade, BoFileNumberFacadeManager, adds them; each names its area by the area's external key); saving sets the
// number's area and stamps its synchronization time.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using System.Linq;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoFileNumberManager))]
    public class BoFileNumberManager : IBoFileNumberManager
    {
        private readonly ConnectionController connectionController;

        public BoFileNumberManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoFileNumberDto GetBoFileNumbersByName(string aktenzeichen)
        {
            BoFileNumberDto fileNumber;
            string area;
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT externerschluessel, aktenzeichen, bereichschluessel, synczeit FROM TORDEREL.u_bo_aktenzeichen WHERE aktenzeichen = @name";
                command.Parameters.AddWithValue("@name", (object)aktenzeichen ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }

                    fileNumber = new BoFileNumberDto
                    {
                        Externerschluessel = new Guid(reader[0].ToString()),
                        Aktenzeichen = reader[1] as string,
                        SyncTime = reader[3] is DateTime time ? time : DateTime.MinValue,
                    };
                    area = reader[2] as string;
                }
            }

            fileNumber.AktenzeichenBereich = area == null
                ? new BoFileNumberAreaDto()
                : BoFileNumberAreaManager.Find(this.connectionController, "externerschluessel", area).FirstOrDefault() ?? new BoFileNumberAreaDto { Externerschluessel = new Guid(area) };
            return fileNumber;
        }

        public void SaveBoFileNumber(BoFileNumberDto boFileNumber)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "UPDATE TORDEREL.u_bo_aktenzeichen SET bereichschluessel = @area, synczeit = @time WHERE externerschluessel = @key";
                command.Parameters.AddWithValue("@area", boFileNumber.AktenzeichenBereich == null ? DBNull.Value : PeldeRel.PlugIn.Bo.BoTypeTable.Value(boFileNumber.AktenzeichenBereich.Externerschluessel));
                command.Parameters.AddWithValue("@time", boFileNumber.SyncTime);
                command.Parameters.AddWithValue("@key", boFileNumber.Externerschluessel.ToString());
                command.ExecuteNonQuery();
            }
        }
    }
}
