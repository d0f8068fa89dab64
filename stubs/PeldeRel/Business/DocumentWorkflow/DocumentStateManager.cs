// Stand-in for the new DMS: the document states in the data path's DOKORG database, TORDEREL.u_dok_dokumentstatus
// (statusid, bezeichnung, kontextmenue, kontextlink, reihenfolge), the values assigned to each (document classes and
// lock reasons, u_dok_dokumentstatus_zuordnung) and the states a document may not move to from it
// (u_dok_dokumentstatus_verboten). A new state gets the next free id.
namespace PeldeRel.Business.DocumentWorkflow
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDocumentStateManager))]
    public class DocumentStateManager : IDocumentStateManager
    {
        private readonly ConnectionController connectionController;

        public DocumentStateManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public IList<DocumentState> GetDocumentStates()
        {
            var states = new List<DocumentState>();
            using (var command = this.Command("SELECT statusid, bezeichnung, kontextmenue, kontextlink FROM TORDEREL.u_dok_dokumentstatus ORDER BY reihenfolge, statusid"))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    states.Add(new DocumentState { Id = System.Convert.ToInt32(reader[0]), Label = reader[1] as string, ContextMenu = System.Convert.ToInt32(reader[2]) == 1, ContextLink = System.Convert.ToInt32(reader[3]) == 1 });
                }
            }

            return states;
        }

        public IList<DocumentClass> GetDocumentClassesAssignedToState(DocumentState state)
        {
            var classes = new List<DocumentClass>();
            foreach (var id in this.Ids("SELECT zuordnung FROM TORDEREL.u_dok_dokumentstatus_zuordnung WHERE statusid = @id", state.Id))
            {
                classes.Add(new DocumentClass { Id = id });
            }

            return classes;
        }

        public ICollection<int> GetForbiddenTargetStates(int stateId) =>
            this.Ids("SELECT zielstatus FROM TORDEREL.u_dok_dokumentstatus_verboten WHERE statusid = @id", stateId);

        public DocumentState CreateNewDocumentState(string label, ICollection<int> assigned, bool contextMenu, bool contextLink, List<int> forbiddenTargetStates, int sortOrder)
        {
            int id;
            using (var command = this.Command("SELECT MAX(statusid) FROM TORDEREL.u_dok_dokumentstatus"))
            {
                var max = command.ExecuteScalar();
                id = max is System.DBNull || max == null ? 1 : System.Convert.ToInt32(max) + 1;
            }

            using (var command = this.Command("INSERT INTO TORDEREL.u_dok_dokumentstatus (statusid, bezeichnung, kontextmenue, kontextlink, reihenfolge) VALUES (@id, @label, @menu, @link, @order)"))
            {
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@label", label);
                command.Parameters.AddWithValue("@menu", contextMenu ? 1 : 0);
                command.Parameters.AddWithValue("@link", contextLink ? 1 : 0);
                command.Parameters.AddWithValue("@order", sortOrder);
                command.ExecuteNonQuery();
            }

            var state = new DocumentState { Id = id, Label = label, ContextMenu = contextMenu, ContextLink = contextLink };
            this.UpdateDocumentState(state, assigned, forbiddenTargetStates);
            return state;
        }

        public void UpdateDocumentState(DocumentState state, ICollection<int> assigned, ICollection<int> forbiddenTargetStates)
        {
            using (var command = this.Command("UPDATE TORDEREL.u_dok_dokumentstatus SET bezeichnung = @label, kontextmenue = @menu, kontextlink = @link WHERE statusid = @id"))
            {
                command.Parameters.AddWithValue("@id", state.Id);
                command.Parameters.AddWithValue("@label", state.Label);
                command.Parameters.AddWithValue("@menu", state.ContextMenu ? 1 : 0);
                command.Parameters.AddWithValue("@link", state.ContextLink ? 1 : 0);
                command.ExecuteNonQuery();
            }

            this.Replace("u_dok_dokumentstatus_zuordnung", "zuordnung", state.Id, assigned);
            this.Replace("u_dok_dokumentstatus_verboten", "zielstatus", state.Id, forbiddenTargetStates);
        }

        private void Replace(string table, string column, int stateId, ICollection<int> values)
        {
            using (var command = this.Command("DELETE FROM TORDEREL." + table + " WHERE statusid = @id"))
            {
                command.Parameters.AddWithValue("@id", stateId);
                command.ExecuteNonQuery();
            }

            foreach (var value in new HashSet<int>(values ?? new int[0]))
            {
                using (var command = this.Command("INSERT INTO TORDEREL." + table + " (statusid, " + column + ") VALUES (@id, @value)"))
                {
                    command.Parameters.AddWithValue("@id", stateId);
                    command.Parameters.AddWithValue("@value", value);
                    command.ExecuteNonQuery();
                }
            }
        }

        private List<int> Ids(string sql, int stateId)
        {
            var ids = new List<int>();
            using (var command = this.Command(sql))
            {
                command.Parameters.AddWithValue("@id", stateId);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ids.Add(System.Convert.ToInt32(reader[0]));
                    }
                }
            }

            return ids;
        }

        private SqlCommand Command(string sql)
        {
            var command = DokorgTables.Ensure(this.connectionController).CreateCommand();
            command.CommandText = sql;
            return command;
        }
    }
}
