namespace DraviVex
{
    /// <summary>
    /// Base of the DDA screens, whose C# source the connection compiles at run time
    /// (IConexion.FormularioDDA); the compiled screen class derives from it and is reached through
    /// BridaLor.IfrmDDA_Pantalla.
    /// </summary>
    public class FrmDDA_Pantalla : RalvoVex.Form
    {
    }
}
