/*
 * Declares the listing-launch form contract, with Where, Clave and Objeto properties and several
 * print entry points. Those entry points take a file, raw SQL, an object or a named listing.
 */
namespace BelroLor
{
    using TorvoDex;
    using RalvoVex;

    public interface IfrmLanzaListados : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        string Where { get; set; }

        string Clave { get; set; }

        IItemColeccion Objeto { get; set; }

        /// <summary>
        /// Every parameter after aFichero is optional: the strings default to empty, aVer to 0 and
        /// aParentForm to null.
        /// </summary>
        void ImprimirFichero(IItemColeccion aObjeto, string aFichero, string aDescripcion = "", string aWhere = "", int aVer = 0, DraviVex.IForm aParentForm = null, string aImpresora = "", string aListado = "");

        void ImprimirSql(IItemColeccion Objeto, string sql, int Ver = 0);
        
        void ImprimirObjeto(IItemColeccion Objeto, int Ver = 0, string aSql = "");

        void ImprimirListadoVarios(string aListado, string aWhere = "", int aVer = 0, DraviVex.IForm aParentForm = null);
    }

    /// <summary>
    /// With no explicit values the members are 0, 1 and 2, in the order show form, preview and
    /// print.
    /// </summary>
    public enum PrintView
    {
        pShowform,
        pPreview,
        pPrint
    }
}
