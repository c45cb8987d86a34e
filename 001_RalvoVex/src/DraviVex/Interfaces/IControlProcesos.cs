namespace DraviVex.Interfaces;

/// <summary>
/// Says whether a named process may run now (TorvoDex/FrmActualizaciones.cs asks before updating); when it may not,
/// the message says why.
/// </summary>
public interface IControlProcesos {
    bool Comprueba(string proceso, out string mensaje);
}
