using System.ComponentModel;
using System.Text.Json;
using DevExpress.XtraEditors;
using DraviVex;

namespace TorvoDex
{
    /// <summary>
    /// The login's connection profiles: the SettingsErp connection list, one row per profile, to add
    /// to, edit or delete. Accepting writes the list back to the settings and keeps the current row as
    /// Seleccionada; closing any other way leaves the settings as they were and Seleccionada null.
    /// The caller saves the settings.
    /// </summary>
    public class FrmConexiones : XtraForm
    {
        private readonly BindingList<ConexionSettings> lista = new BindingList<ConexionSettings>();
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };
        private readonly SimpleButton btnAceptar = new SimpleButton { Name = nameof(btnAceptar), Text = nameof(DialogResult.OK), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        private SettingsErp settings;

        /// <summary>
        /// The profile of the current row when the list was accepted.
        /// </summary>
        public ConexionSettings Seleccionada { get; private set; }

        public FrmConexiones()
        {
            foreach (var campo in new[] { nameof(ConexionSettings.NombreConexion), nameof(ConexionSettings.Servidor), nameof(ConexionSettings.BaseDeDatos), nameof(ConexionSettings.ApiUrl), nameof(ConexionSettings.Skin) })
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = campo, DataPropertyName = campo, HeaderText = campo });
            }
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = nameof(ConexionSettings.SeguridadWindows), DataPropertyName = nameof(ConexionSettings.SeguridadWindows), HeaderText = nameof(ConexionSettings.SeguridadWindows) });
            grid.DataSource = lista;
            Controls.Add(grid);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            StartPosition = FormStartPosition.CenterParent;
            btnAceptar.Click += (s, e) => Acepta();
        }

        /// <summary>
        /// Lists copies of the profiles, so edits reach the settings only on accepting, and puts the
        /// current row on the last connection used.
        /// </summary>
        public void Carga(SettingsErp settingsErp)
        {
            settings = settingsErp;
            lista.Clear();
            foreach (var conexion in JsonSerializer.Deserialize<List<ConexionSettings>>(JsonSerializer.Serialize(settingsErp.Conexiones)))
            {
                lista.Add(conexion);
            }
            var ultima = lista.FirstOrDefault(c => c.NombreConexion == settingsErp.UltimaConexion);
            if (ultima != null)
            {
                BindingContext[lista].Position = lista.IndexOf(ultima);
            }
        }

        /// <summary>
        /// SettingsErp.GuardaConfiguracion removes nameless profiles in place, so the list written
        /// back is a List.
        /// </summary>
        private void Acepta()
        {
            grid.EndEdit();
            BindingContext[lista].EndCurrentEdit();
            settings.Conexiones = new List<ConexionSettings>(lista);
            Seleccionada = grid.CurrentRow?.DataBoundItem as ConexionSettings;
        }
    }
}
