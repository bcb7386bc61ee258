// Stand-in for the client of the plant's report service, which runs SQL on the plant's Oracle database.
// This one runs the SQL for real on a SQLite database file, whose schema (intex.sql) it creates where missing.
public class IntexReptServBLClient {
    string connectionString;
    public IntexReptServBLClient(string databaseFile) {
        connectionString = "Data Source=" + databaseFile;
        using(var reader = new System.IO.StreamReader(typeof(IntexReptServBLClient).Assembly.GetManifestResourceStream("intex.sql")))
        using(var connection = new Mono.Data.Sqlite.SqliteConnection(connectionString)) {
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = reader.ReadToEnd();
            command.ExecuteNonQuery();
        }
    }
    public System.Data.DataSet Query(string sql) {
        var result = new System.Data.DataSet();
        using(var adapter = new Mono.Data.Sqlite.SqliteDataAdapter(sql, connectionString))
            adapter.Fill(result);
        return result;
    }
}
