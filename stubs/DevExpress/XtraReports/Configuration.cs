// Stand-in for DevExpress.XtraReports.Configuration (DevExpress WinForms, not served): the report settings the program sets.
namespace DevExpress.XtraReports.Configuration {
    public class Settings {
        public static Settings Default { get; } = new Settings();
        public StorageOptions StorageOptions { get; } = new StorageOptions();
    }

    public class StorageOptions {
        public string RootDirectory { get; set; }
    }
}
