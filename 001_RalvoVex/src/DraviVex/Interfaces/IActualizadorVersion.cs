namespace DraviVex.Interfaces;

/// <summary>
/// Told by the update screen (TorvoDex/FrmActualizaciones.cs), through its connection, that the program file now
/// holds another version. The flag is false when the update came with a notice the user has just been shown, true
/// when it did not.
/// </summary>
public interface IActualizadorVersion {
    void CambiaVersion(Version version, bool sinAviso);
}
