/*
 * Single-property contract exposing a settable TipoBusquedaCombo, inherited by IComboUsuario.
 */
namespace RalvoVex
{
    public interface IComboBuscable
    {
        ETipoBusquedaCombos TipoBusquedaCombo
        { get; set; }
    }
}
