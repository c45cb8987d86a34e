/*
 * Checks that SettingsErp.GuardaConfiguracion drops the nameless connection and the one named "No
 * hay conexiones definidas". It does so from its own list, then writes the remaining connection
 * and the last user as JSON to the local settings file.
 */
using System.IO;
using System.Text.Json;
using DraviVex;
using Xunit;

namespace Tests;

public class SettingsTests {
    [Fact]
    public void GuardaConfiguracionDropsUnnamedConnectionsAndWritesTheUserFile() {
        var previo = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        // FicheroConfiguracionLocal must resolve under dir, so the variable is set before saving.
        // The finally block restores the old value and deletes the folder even when an assert
        // fails.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        try {
            var ajustes = new SettingsErp {
                UltimoUsuario = "ana",
                Conexiones = new List<ConexionSettings> {
                    new ConexionSettings { NombreConexion = "Prod" }, new ConexionSettings(), new ConexionSettings { NombreConexion = "No hay conexiones definidas" }
                }
            };
            ajustes.GuardaConfiguracion();

            // The removal happens in the settings' own list, so it is checked there as well as in
            // the file.
            Assert.Equal("Prod", Assert.Single(ajustes.Conexiones).NombreConexion);
            Assert.StartsWith(dir, SettingsErp.FicheroConfiguracionLocal);
            using var json = JsonDocument.Parse(File.ReadAllText(SettingsErp.FicheroConfiguracionLocal));
            Assert.Equal("ana", json.RootElement.GetProperty("UltimoUsuario").GetString());
            Assert.Equal(1, json.RootElement.GetProperty("Conexiones").GetArrayLength());
        } finally {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previo);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }
}
