using DraviVex;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RalvoVex;
using TorvoDex;

namespace Start;

/// <summary>
/// Does what the host program does: registers the services, publishes the locator, builds the main window,
/// logs in through the connection, runs the main window and disconnects when it closes.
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

        // The connection hands work to the main window through Invoke, which needs the window's handle.
        var mainForm = (System.Windows.Forms.Form)GalmeTix.Current.GetService<IMainForm>();
        _ = mainForm.Handle;
        var conexion = GalmeTix.Current.GetService<IConexion>();
        if (conexion.Conecta(GalmeTix.Current.GetService<IApp>())) {
            Application.Run(mainForm);
            conexion.Desconecta();
        }
    }
}
