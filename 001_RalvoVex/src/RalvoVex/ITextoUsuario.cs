/*
 * Text-box contract combining IBaseTextoUsuario, IControlArray and IControlEnlazable, adding
 * length, selection, alignment and password-character settings.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ITextoUsuario : IBaseTextoUsuario, IControlArray, IControlEnlazable
    {
        int Longitud { get; set; }

        void SelectAll();

        AlignmentConstants AlineacionTexto { get; set; }

        string PasswordChar { get; set; }

        int SelStart { get; set; }

        int SelLength { get; set; }

        /// <summary>
        /// Returns IBaseTextoUsuario rather than ITextoUsuario, so a caller must cast to reach
        /// members declared here.
        /// </summary>
        IBaseTextoUsuario CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width, int height,
            IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex);
    }
}
