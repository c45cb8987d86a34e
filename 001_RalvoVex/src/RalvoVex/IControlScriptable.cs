/*
 * Single flag, ActivarScripts, inherited by IComboUsuario, IComboUsuarioMult, ITextoRtf and
 * IEnlaceObjetos.
 */
namespace RalvoVex
{
    public interface IControlScriptable
    {
        bool ActivarScripts { get; set; }
    }
}
