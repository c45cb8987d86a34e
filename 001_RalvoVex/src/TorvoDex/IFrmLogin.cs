using DraviVex;

namespace TorvoDex
{
    /// <summary>
    /// The result of the login form: the connection that was chosen and the settings that go with
    /// it.
    /// </summary>
    public interface IFrmLogin
    {
        /// <summary>
        /// El item seleccionado por el usuario
        /// </summary>
        ConexionSettings ConexionSeleccionada { get; }
        /// <summary>
        /// El settings unificado del ERP o del Sensei
        /// </summary>
        SettingsErp Settings { get; }
    }
}
