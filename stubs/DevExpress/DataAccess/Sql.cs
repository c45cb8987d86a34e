// Stand-in for DevExpress.DataAccess.Sql (DevExpress WinForms, not served): the SQL data source, its connection and queries, holding plain values; nothing reaches a database.
using System.ComponentModel;
using DevExpress.DataAccess.ConnectionParameters;

namespace DevExpress.DataAccess.Sql {
    public class DBSchema { }

    public class DataRetrievalException : Exception { }

    public class QueryParameter {
        public QueryParameter(string name, Type type, object value) { Name = name; Type = type; Value = value; }
        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }

    public abstract class SqlQuery {
        public string Name { get; set; }
    }

    public class CustomSqlQuery : SqlQuery {
        public string Sql { get; set; }
        public List<QueryParameter> Parameters { get; } = new List<QueryParameter>();
    }

    // The query's tables and columns are not held here, so there is no SQL to build from them.
    public class SelectQuery : SqlQuery {
        public string FilterString { get; set; }
        public string GetSql(DBSchema schema) => throw new NotSupportedException();
    }

    public class SqlQueryCollection : List<SqlQuery> {
        public bool ContainsName(string name) => this.Any(q => q.Name == name);
    }

    public class SqlDataConnection {
        public SqlDataConnection(string connectionString) { ConnectionString = connectionString; }
        public string ConnectionString { get; set; }
        public bool StoreConnectionNameOnly { get; set; }
        public void Open() { }
        public void BlackoutCredentials() { }
        public DBSchema GetDBSchema() => new DBSchema();
    }

    public class ConnectionOptions {
        public int DbCommandTimeout { get; set; }
    }

    public class ValidateCustomSqlQueryEventArgs : EventArgs {
        public ValidateCustomSqlQueryEventArgs(CustomSqlQuery customSqlQuery) { CustomSqlQuery = customSqlQuery; }
        public CustomSqlQuery CustomSqlQuery { get; }
        public bool Valid { get; set; }
    }

    public class SqlDataSource : Component {
        public SqlDataSource(DataConnectionParametersBase connectionParameters) { Connection = new SqlDataConnection((connectionParameters as CustomStringConnectionParameters)?.ConnectionString); }
        public string Name { get; set; }
        public string ConnectionName { get; set; }
        public SqlDataConnection Connection { get; }
        public ConnectionOptions ConnectionOptions { get; } = new ConnectionOptions();
        public SqlQueryCollection Queries { get; } = new SqlQueryCollection();
        public event EventHandler<ValidateCustomSqlQueryEventArgs> ValidateCustomSqlQuery;
        public void Fill() { }
        public void RebuildResultSchema() { }
    }
}
