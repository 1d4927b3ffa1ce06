// Stand-in for the application server's RemotingProxy client: runs the SQL it is given
// on PostgreSQL through Npgsql, in place of the application server and its SQL Server.
using System.Collections;
using System.Data;
using Npgsql;


namespace ApServerProvider
{
    public class RemotingProxy
    {
        public enum RecordStatus { Enabled, Disabled, All }

        private readonly NpgsqlDataSource _dataSource;

        public RemotingProxy(string connectionString)
        {
            _dataSource = NpgsqlDataSource.Create(connectionString);
        }

        public string GetStatusString(RecordStatus status)
        {
            if (status == RecordStatus.All)
            {
                return "enabled=enabled ";
            }
            return status == RecordStatus.Enabled ? "enabled='Y' " : "enabled='N' ";
        }

        public DataTable GetDataTable(string aSql)
        {
            DataTable aTable = new DataTable();
            using (NpgsqlConnection conn = _dataSource.OpenConnection())
            {
                new NpgsqlDataAdapter(aSql, conn).Fill(aTable);
            }
            return aTable;
        }

        public object GetScalar(string aSql, Hashtable aHTable)
        {
            using (NpgsqlCommand cmd = CreateCommand(aSql, aHTable))
            {
                return cmd.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string aSql, Hashtable aHTable)
        {
            using (NpgsqlCommand cmd = CreateCommand(aSql, aHTable))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private NpgsqlCommand CreateCommand(string aSql, Hashtable aHTable)
        {
            NpgsqlCommand cmd = _dataSource.CreateCommand(aSql);
            foreach (DictionaryEntry e in aHTable)
            {
                cmd.Parameters.AddWithValue((string)e.Key, e.Value);
            }
            return cmd;
        }
    }
}
