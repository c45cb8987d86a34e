namespace RalvoVex
{
    /// <summary>
    /// Multi-line text box; Longitud is its maximum length, and it extends the bound control
    /// contract like ITextoUsuario.
    /// </summary>
    public interface ITextoMultilinea : IBaseTextoUsuario, IControlEnlazable
    {
        int Longitud { get; set; }
    }
}
