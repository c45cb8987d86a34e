/*
 * Declares the listing business-object contract, covering search customisation, user filters,
 * editing, and several printing paths. The printing paths take an object, a physical listing name,
 * a named listing or a printer. It also exports to base64.
 */
using DraviVex;

namespace BelroLor
{
    using TorvoDex;
    using DraviVex;

    public interface IListado : IItem, IItemColeccion, ICapturador
    {
        int BuscadorPersonalizado();

        Valor ConfigurarFiltrosUsuario();

        bool Editar();

        bool FiltraListado(IListado aListado, ref string aFiltro, int aIdConsulta);

        /// <summary>
        /// aVer, aSql, aParentForm and aIdConsulta default to 0, empty, null and 0.
        /// </summary>
        void ImprimirListado(IItemColeccion aObjeto, int aVer = 0, string aSql = "", IForm aParentForm = null, int aIdConsulta = 0);

        void ImprimirListadoImpresora(IItemColeccion aObjeto, int aVer = 0, string aSql = "", IForm aParentForm = null, int aIdConsulta = 0, string aImpresora = "");

        /// <summary>
        /// aParentForm is typed object here, while the sibling print methods take IForm.
        /// </summary>
        void ImprimirListadoIndependiente(string aNombreFisicoListado, string aWhereSQL, int aVer = 0, object aParentForm = null);

        void ImprimirListadoObjetoVarios(string aListado, string aWhereSQL, int aVer = 0, IForm aParentForm = null);

        void ImprimirObjeto(IItemColeccion Objeto, int Ver = 0, string aSql = "");

        void PersonalizarBusqueda();

        void RestablecerBusqueda(bool MsgOn = true);

        void SeleccionarFiltro();

        /// <summary>
        /// aFileName is passed by reference, so a file name can be returned to the caller.
        /// </summary>
        void ExportToBase64(int aIdDocListado, string aWhere, IItemColeccion aObjeto, ref string aFileName);
    }
}
