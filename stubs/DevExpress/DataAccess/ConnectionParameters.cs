// Stand-in for DevExpress.DataAccess.ConnectionParameters (DevExpress WinForms, not served): connection parameters given as a plain connection string.
namespace DevExpress.DataAccess.ConnectionParameters {
    public abstract class DataConnectionParametersBase { }

    public class CustomStringConnectionParameters : DataConnectionParametersBase {
        public CustomStringConnectionParameters(string connectionString) { ConnectionString = connectionString; }
        public string ConnectionString { get; set; }
    }
}
