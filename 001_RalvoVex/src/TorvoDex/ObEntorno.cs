using DraviVex;
using BelroLor;
using RalvoVex;
using WelveRia;

namespace TorvoDex
{
    /// <summary>
    /// The look and rights of one object type: Carga reads them from the type's definition in the
    /// catalogue; permissions are the session's, menus follow them, and printing and the popup menu
    /// go through the forms the container supplies.
    /// </summary>
    public class ObEntorno : IObEntorno
    {
        public event EntornoMenuObjetoEventHandler MenuObjeto;

        private readonly IConexion conexion;
        private readonly IObjetos objetos;
        private string tipo;
        private string tabla;
        private string tablaOtra;
        private string formAsociado;

        public ObEntorno(IConexion conexion, IObjetos objetos)
        {
            this.conexion = conexion;
            this.objetos = objetos;
        }

        /// <summary>
        /// An unknown type leaves the previous values in place.
        /// </summary>
        public void Carga(string Tipo)
        {
            IObjeto definicion = objetos[Tipo];
            if (definicion == null) return;
            tipo = Tipo;
            tabla = definicion.Tabla;
            tablaOtra = definicion.TablaOtra;
            Icono1 = definicion.Icono1;
            formAsociado = (string)definicion[AppNames.FormularioPropio];
            // A type whose definition names a child collection can be opened into it.
            Expandible = !string.IsNullOrEmpty(definicion.HijoColeccion);
        }

        public string Tabla => tabla;
        public string TablaOtra => tablaOtra;
        public string FormAsociado => formAsociado;

        public int Icono1 { get; set; }

        public IBelbeRia Icono1Icono => Icono1 == 0 ? null : conexion.DameIcono(Icono1, EIcoSize.eIcoSize_32);

        public bool Expandible { get; set; }

        public int EstadoMenu { get; set; } = (int)EOB_Estado.en_Activo;

        public void LanzaEvento(EEvtMenuObj menu, Valor param) => MenuObjeto?.Invoke(this, menu, param);

        /// <summary>
        /// Security switched off and administrators may do anything; anyone else may do what the
        /// type's definition does not take away from the session's user.
        /// </summary>
        public bool Permiso(IItemColeccion objeto, EPerms permiso, bool deshabilitarSeguridad = false)
        {
            if (deshabilitarSeguridad || conexion.Sesion.EsAdmonUser) return true;
            IObjeto definicion = objetos[objeto.Tipo];
            if (definicion == null) return true;
            return (definicion.Permision & Quitados(permiso)) == 0;
        }

        /// <summary>
        /// The removed-rights flags that deny a permission; ePerm_All is denied by any of its three.
        /// </summary>
        private static EPermUsu Quitados(EPerms permiso)
        {
            EPermUsu quitados = 0;
            if ((permiso & EPerms.ePerm_Change) != 0) quitados |= EPermUsu.ePerm_NotChange;
            if ((permiso & EPerms.ePerm_Show) != 0) quitados |= EPermUsu.ePerm_NotShow;
            if ((permiso & EPerms.ePerm_Del) != 0) quitados |= EPermUsu.ePerm_NotDel;
            if ((permiso & EPerms.ePerm_Add) != 0) quitados |= EPermUsu.ePerm_NotAdd;
            return quitados;
        }

        /// <summary>
        /// An object out of its active state may only be refreshed. An active one gets every option
        /// but those the type's removed rights take away.
        /// </summary>
        public EMenu ValoresMenu(int estado = 1)
        {
            if (estado != (int)EOB_Estado.en_Activo) return EMenu.eMenuRefrescar;
            EMenu menu = EMenu.eMenusTodos;
            EPermUsu quitados = tipo == null || objetos[tipo] == null ? 0 : objetos[tipo].Permision;
            if ((quitados & EPermUsu.ePerm_NotShow) != 0) menu &= ~(EMenu.eMenuVer | EMenu.eMenuVer2);
            if ((quitados & EPermUsu.ePerm_NotAdd) != 0) menu &= ~EMenu.eMenuAñadir;
            if ((quitados & EPermUsu.ePerm_NotDel) != 0) menu &= ~EMenu.eMenuBorrar;
            if ((quitados & EPermUsu.ePerm_NotChange) != 0) menu &= ~EMenu.eMenuGuardar;
            return menu;
        }

        /// <summary>
        /// The menu form is loaded with the object; with presentar false it is prepared but not
        /// shown.
        /// </summary>
        public void VerMenu(IItemColeccion objeto, string menu, int estado = 1, bool presentar = true, EMenu aValor = EMenu.eMenuNinguno, string colName = null)
        {
            EstadoMenu = estado;
            IFrmMenu frmMenu = GalmeTix.Current.GetScopedService<IFrmMenu>();
            frmMenu.Instancia = objeto;
            if (presentar) frmMenu.PopupMenu(menu);
        }

        /// <summary>
        /// Prints through the listings form: a named listing, the given SQL, or the object itself.
        /// ver shows a preview instead of printing directly.
        /// </summary>
        public void Imprimir(IItemColeccion objeto, string listado = null, bool ver = true, string sql = null)
        {
            IfrmLanzaListados listados = GalmeTix.Current.GetScopedService<IfrmLanzaListados>();
            int modo = (int)(ver ? PrintView.pPreview : PrintView.pPrint);
            if (!string.IsNullOrEmpty(listado))
                listados.ImprimirFichero(objeto, listado, aWhere: sql ?? string.Empty, aVer: modo);
            else if (!string.IsNullOrEmpty(sql))
                listados.ImprimirSql(objeto, sql, modo);
            else
                listados.ImprimirObjeto(objeto, modo);
        }
    }
}
