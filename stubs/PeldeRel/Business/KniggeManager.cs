// Stand-in for the new DMS: the subjects ("Knigge") in the data path's DOKORG database, TORDEREL.u_dok_knigge
// (kniggeid, name, dokumentklasse, standardOrdner, standardRegister). A subject file (the classic export's) holds one
// element per subject below its root, with id, name, document class and default folder and register as attributes
// or elements (Id/KniggeId, Name/Bezeichnung, Dokumentklasse, StandardOrdner, StandardRegister).
namespace PeldeRel.Business
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    /// <summary>
    /// Keeps subjects in the TORDEREL.u_dok_knigge table. Every read runs one SELECT over the whole
    /// table and filters the rows in memory. Saving deletes the row with the same id and then
    /// inserts it again. An import takes each child element of the file's root as one subject, with
    /// 0 where the id or class is missing or not a number; a missing or empty file gives no
    /// subjects. GetKniggeByDocumentClass does not use its two include flags.
    /// </summary>
    [Service(typeof(IKniggeManager))]
    public class KniggeManager : IKniggeManager
    {
        private readonly ConnectionController connectionController;

        public KniggeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public IKniggeCollection GetKniggeByDocumentClass(int documentClass, bool includeInactive, bool includeHidden) =>
            new KniggeCollection(this.Read().Where(k => k.DocumentClass == documentClass));

        public IKniggeCollection GetKnigge(string filter) =>
            new KniggeCollection(this.Read().Where(k => (k.Name ?? string.Empty).StartsWith(filter ?? string.Empty, System.StringComparison.CurrentCultureIgnoreCase)));

        public void Delete(IKnigge knigge)
        {
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "DELETE FROM TORDEREL.u_dok_knigge WHERE kniggeid = @id";
                command.Parameters.AddWithValue("@id", knigge.Id);
                command.ExecuteNonQuery();
            }
        }

        public void SaveKnigge(IKnigge knigge)
        {
            var full = knigge as KniggeItem ?? new KniggeItem { Id = knigge.Id, Name = knigge.Name };
            this.Delete(full);
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_dok_knigge (kniggeid, name, dokumentklasse, standardOrdner, standardRegister) VALUES (@id, @name, @class, @folder, @register)";
                command.Parameters.AddWithValue("@id", full.Id);
                command.Parameters.AddWithValue("@name", (object)full.Name ?? System.DBNull.Value);
                command.Parameters.AddWithValue("@class", full.DocumentClass);
                command.Parameters.AddWithValue("@folder", (object)full.DefaultFolder ?? System.DBNull.Value);
                command.Parameters.AddWithValue("@register", (object)full.DefaultRegister ?? System.DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        public IEnumerable<IKnigge> ReadKniggeListFromXml(string fileName)
        {
            if (!File.Exists(fileName) || new FileInfo(fileName).Length == 0)
            {
                return Enumerable.Empty<IKnigge>();
            }

            string Value(XElement e, params string[] names) =>
                names.Select(n => (string)e.Attribute(n) ?? (string)e.Element(n)).FirstOrDefault(v => v != null);

            return XElement.Load(fileName).Elements().Select(e => (IKnigge)new KniggeItem
            {
                Id = int.TryParse(Value(e, "id", "Id", "KniggeId"), out var id) ? id : 0,
                Name = Value(e, "name", "Name", "Bezeichnung"),
                DocumentClass = int.TryParse(Value(e, "Dokumentklasse", "DocumentClass"), out var documentClass) ? documentClass : 0,
                DefaultFolder = Value(e, "StandardOrdner"),
                DefaultRegister = Value(e, "StandardRegister"),
            }).ToList();
        }

        public void ImportXmlKnigge(Torderel.Framework.PresentationModel.UIWorkItem workItem, string fileName)
        {
            foreach (var knigge in this.ReadKniggeListFromXml(fileName))
            {
                this.SaveKnigge(knigge);
            }
        }

        private List<KniggeItem> Read()
        {
            var kniggen = new List<KniggeItem>();
            using (var command = this.Open().CreateCommand())
            {
                command.CommandText = "SELECT kniggeid, name, dokumentklasse, standardOrdner, standardRegister FROM TORDEREL.u_dok_knigge";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        kniggen.Add(new KniggeItem { Id = System.Convert.ToInt32(reader[0]), Name = reader[1] as string, DocumentClass = System.Convert.ToInt32(reader[2]), DefaultFolder = reader[3] as string, DefaultRegister = reader[4] as string });
                    }
                }
            }

            return kniggen;
        }

        private System.Data.SqlClient.SqlConnection Open() => DokorgTables.Ensure(this.connectionController);
    }
}
