using DevExpress.Utils.Svg;

namespace TorvoDex
{
    /// <summary>
    /// The images held in the resources library, reachable through the service container.
    /// </summary>
    public interface ICRecursos
    {
        /// <summary>
        /// tamaño is 0, 1 or 2 (small, medium, large); id 0 or a missing image gives null.
        /// </summary>
        System.Drawing.Image RecuperaImagen(int idRecurso, int tamaño = 0);
        SvgImage RecuperaImagenSvg(string nombreRecurso);
        string[] RecuperaListaImagenesSVG();
    }
}
