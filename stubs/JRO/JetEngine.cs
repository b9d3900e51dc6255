// Stand-in for the Jet compaction COM object (JRO), which can't run here: it compacts the
// SQLite database named by the source connection string into the destination file with
// VACUUM INTO, and like Jet fails when the destination already exists.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace JRO
{
    public interface JetEngine
    {
        void CompactDatabase(string SourceConnection, string Destconnection);
    }

    public class JetEngineClass : JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            using (SqliteConnection source = new SqliteConnection("Data Source=" + DataSource(SourceConnection)))
            {
                source.Open();
                using (SqliteCommand command = new SqliteCommand("VACUUM INTO @target", source))
                {
                    command.Parameters.AddWithValue("@target", DataSource(Destconnection));
                    command.ExecuteNonQuery();
                }
            }
        }

        private static string DataSource(string connection)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connection;
            return (string)builder["Data Source"];
        }
    }
}
