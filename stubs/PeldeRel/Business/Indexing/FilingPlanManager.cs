// Stand-in for the new DMS: the filing plan in the data path's DOKORG database: the domains' configuration (name,
// master-data type, shown or not) in TORDEREL.u_dok_bereiche, the folders of each domain in TORDEREL.u_dok_ordner
// (a domain's all-documents folder has alledokumente = 1).
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using PeldeRel.Base.Interface;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IFilingPlanManager))]
    public class FilingPlanManager : IFilingPlanManager
    {
        private readonly ConnectionController connectionController;

        public FilingPlanManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public EnumDomainConfigurationError UpdateDomainConfiguration(EnumDomains domain, string name, EnumMasterDataType masterDataType)
        {
            this.SetDomain(domain, "name = @name, stammdatentyp = @type", "@name", name, "@type", masterDataType.ToString());
            return EnumDomainConfigurationError.NoError;
        }

        public void SetDomainVisible(EnumDomains domain, bool visible) => this.SetDomain(domain, "sichtbar = @visible", "@visible", visible ? 1 : 0);

        public IList<Folder> GetFolders(int domainId)
        {
            var folders = new List<Folder>();
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "SELECT ordnerid, text, alledokumente FROM TORDEREL.u_dok_ordner WHERE bereich = @domain";
                command.Parameters.AddWithValue("@domain", domainId);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        folders.Add(new Folder { Id = System.Convert.ToInt32(reader[0]), DomainId = domainId, Text = reader[1] as string, IsAllDocumentsFolder = System.Convert.ToInt32(reader[2]) == 1 });
                    }
                }
            }

            return folders;
        }

        public void DeleteFolder(int folderId)
        {
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "DELETE FROM TORDEREL.u_dok_ordner WHERE ordnerid = @id";
                command.Parameters.AddWithValue("@id", folderId);
                command.ExecuteNonQuery();
            }
        }

        private void SetDomain(EnumDomains domain, string assignments, params object[] parameters)
        {
            var connection = this.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM TORDEREL.u_dok_bereiche WHERE bereich = @domain";
                command.Parameters.AddWithValue("@domain", domain.ToString());
                if (System.Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    command.CommandText = "INSERT INTO TORDEREL.u_dok_bereiche (bereich, sichtbar) VALUES (@domain, 0)";
                    command.ExecuteNonQuery();
                }

                for (var i = 0; i < parameters.Length; i += 2)
                {
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                }

                command.CommandText = "UPDATE TORDEREL.u_dok_bereiche SET " + assignments + " WHERE bereich = @domain";
                command.ExecuteNonQuery();
            }
        }

        private System.Data.SqlClient.SqlConnection Open() => DokorgTables.Ensure(this.connectionController);
    }
}
