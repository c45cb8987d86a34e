using DevExpress.Utils.Svg;
using AhoraRecursos;

namespace TorvoDex
{
    /// <summary>
    /// Instance face of the static Recursos class, so the images can be had through the container.
    /// The caches stay the static ones, shared by every instance.
    /// </summary>
    public class CRecursos : ICRecursos
    {
        public System.Drawing.Image RecuperaImagen(int idRecurso, int tamaño = 0) => Recursos.RecuperaImagen(idRecurso, tamaño);
        public SvgImage RecuperaImagenSvg(string nombreRecurso) => Recursos.RecuperaImagenSvg(nombreRecurso);
        public string[] RecuperaListaImagenesSVG() => Recursos.RecuperaListaImagenesSVG();
    }
}
