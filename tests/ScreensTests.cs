using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using TorvoDex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The screens that can be built without a hidden string.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        private static SettingsErp Settings(out List<ConexionSettings> perfiles)
        {
            perfiles = new List<ConexionSettings>
            {
                new ConexionSettings { NombreConexion = "A", Servidor = "srv-a", BaseDeDatos = "db-a" },
                new ConexionSettings { NombreConexion = "B", Servidor = "srv-b", BaseDeDatos = "db-b", SeguridadWindows = true }
            };
            return new SettingsErp { Conexiones = perfiles, UltimaConexion = "B" };
        }

        // The login's connection profiles (opened by FrmLogin's connections button): accepting writes
        // the edited profiles back as a new List, which SettingsErp.GuardaConfiguracion needs to remove
        // nameless ones in place, and hands back the current row, which opens on the last connection.
        [Fact]
        public void FrmConexiones_Accepting_WritesEditedCopiesBackAndSelectsLastConnection()
        {
            var settings = Settings(out var perfiles);
            using (var frm = new FrmConexiones())
            {
                frm.Carga(settings);
                frm.Show();
                Application.DoEvents();
                var grid = frm.Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                grid.Rows[0].Cells[nameof(ConexionSettings.Servidor)].Value = "srv-nuevo";

                frm.AcceptButton.PerformClick();

                Assert.Equal("B", frm.Seleccionada.NombreConexion);
                var escritas = Assert.IsType<List<ConexionSettings>>(settings.Conexiones);
                Assert.NotSame(perfiles, escritas);
                Assert.Equal(new[] { "A", "B" }, escritas.Select(c => c.NombreConexion));
                Assert.Equal("srv-nuevo", escritas[0].Servidor);
                Assert.True(escritas[1].SeguridadWindows);
                Assert.Equal("srv-a", perfiles[0].Servidor);
            }
        }

        // Closing without accepting leaves the settings' list and its profiles as they were, and
        // there is no selection, so FrmLogin keeps its last connection.
        [Fact]
        public void FrmConexiones_ClosingWithoutAccepting_LeavesSettingsAndNoSelection()
        {
            var settings = Settings(out var perfiles);
            using (var frm = new FrmConexiones())
            {
                frm.Carga(settings);
                frm.Show();
                Application.DoEvents();
                frm.Controls.OfType<DataGridView>().Single().Rows[1].Cells[nameof(ConexionSettings.NombreConexion)].Value = "C";
                frm.Close();

                Assert.Null(frm.Seleccionada);
                Assert.Same(perfiles, settings.Conexiones);
                Assert.Equal("B", perfiles[1].NombreConexion);
            }
        }
    }
}
