namespace DraviVex.Enumerations;

// Hidden strings: the names (ids and captions) of the update screen's buttons (TorvoDex/FrmActualizaciones.cs).
// Every one is a case label there, so each is a constant whose value is its own name.
internal static class EBotones {
    public const string eBot_AbrirCarpeta = nameof(eBot_AbrirCarpeta);
    public const string eBot_Actualizar = nameof(eBot_Actualizar);
    public const string eBot_Close = nameof(eBot_Close);
    public const string eBot_DescargarActualizar = nameof(eBot_DescargarActualizar);
    public const string eBot_Ini = nameof(eBot_Ini);
    public const string eBot_ProximaFase = nameof(eBot_ProximaFase);
}
