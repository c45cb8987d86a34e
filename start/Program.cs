using DraviVex;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RalvoVex;
using TorvoDex;

namespace Start;

/// <summary>
/// Does what the host program does: registers the services, publishes the locator, logs in through the
/// connection and runs the main window.
/// </summary>
internal static class Program {
    [STAThread]
    private static void Main() {
        Application.EnableVisualStyles();
        var services = new ServiceCollection();
        services.AddDraviVexServices();
        services.AddAhoraERPServices();
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        SettingsErp.CreaFicheroConfiguracionLocal();
        services.AddSingleton(System.Text.Json.JsonSerializer.Deserialize<SettingsErp>(File.ReadAllText(SettingsErp.FicheroConfiguracionLocal)));
        services.AddSingleton<ILogger>(LoggerFactory.Create(_ => { }).CreateLogger(nameof(RalvoVex)));
        services.AddSingleton<IMainForm, MainForm>();
        var serviceProvider = services.BuildServiceProvider();
        GalmeTix.SetLocatorProvider(serviceProvider);

        var conexion = GalmeTix.Current.GetService<IConexion>();
        if (conexion.Conecta(GalmeTix.Current.GetService<IApp>())) {
            Application.Run((System.Windows.Forms.Form)GalmeTix.Current.GetService<IMainForm>());
        }
    }
}
