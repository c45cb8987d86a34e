namespace RalvoVex
{
    /// <summary>
    /// Text control built on BaseTextoUsuario, as handed back by CrearNuevoControl; callers cast it
    /// to ITextoUsuario or ITextoMultilinea for the rest.
    /// </summary>
    public interface IBaseTextoUsuario : DraviVex.IControl
    {
    }
}
