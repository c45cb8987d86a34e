/*
 * Abstract base class for form scripts. It holds five settable references: the form, a connection,
 * a screen form, an auxiliary script form and a support object. It also declares virtual hooks for
 * the form lifecycle, record load/new/update/delete, grid, menu, button bar, text, combo, check,
 * payment and filter events. Every hook has an empty body, so a subclass overrides only the hooks
 * it needs, and any hook it leaves alone does nothing. The five properties are plain get/set
 * wrappers over private fields with no null check, so a hook reads null from any property that was
 * never assigned. The class keeps no other state.
 */
using System.Windows.Forms;






namespace RalvoVex
{
    public abstract class AhoraBaseScript
    {

        /// <summary>
        /// Backing field for gForm; stays null until a value is assigned.
        /// </summary>
        private DraviVex.IForm mForm;
        public DraviVex.IForm gForm
        {
            get
            { return mForm; }
            set
            { mForm = value; }
        }


        /// <summary>
        /// Backing field for gCn; nothing here opens, checks or closes the connection, it only
        /// stores the reference it is given.
        /// </summary>
        private TorvoDex.IConexion mCn;
        public TorvoDex.IConexion gCn
        {
            get
            { return mCn; }
            set
            { mCn = value; }
        }


        private BridaLor.IfrmDDA_Pantalla mFormDDA;
        public BridaLor.IfrmDDA_Pantalla gFormDDA
        {
            get
            { return mFormDDA; }
            set
            { mFormDDA = value; }
        }


        private CalvoVik.IfrmScript_Generico mFrmAux;
        public CalvoVik.IfrmScript_Generico frmAux
        {
            get
            { return mFrmAux; }
            set
            { mFrmAux = value; }
        }


        private CalvoVik.IScript_Apoyo mApoyo;
        public CalvoVik.IScript_Apoyo CEESI_Apoyo
        {
            get
            { return mApoyo; }
            set
            { mApoyo = value; }
        }


        /// <summary>
        /// Lifecycle hooks from here to EliminaObjeto take no arguments and return nothing, so an
        /// override can act only through the properties above.
        /// </summary>
        public virtual void Show()
        {
        }

        public virtual void Shown()
        {
        }

        public virtual void Initialize()
        {
        }


        public virtual void CargaObjeto()
        {
        }

        public virtual void NuevoObjeto()
        {
        }

        /// <summary>
        /// aCancel is passed by reference, so assigning it in an override changes the caller's
        /// variable; an override that never touches it leaves the caller's value as it was.
        /// </summary>
        public virtual void Before_ActualizaObjeto(IEnlaceObjetos aEObjeto, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void ActualizaObjeto()
        {
        }

        public virtual void EliminaObjeto()
        {
        }


        /// <summary>
        /// Grid hooks receive the grid control as an argument, so one override can serve several
        /// grids by checking which aGrid it was given.
        /// </summary>
        public virtual void Grid_AfterUpdate(ICntGridUsuario aGrid)
        {
        }

        public virtual void Grid_AfterDelete(ICntGridUsuario aGrid)
        {
        }

        public virtual void Grid_BeforeUpdate(ICntGridUsuario aGrid, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Grid_BeforeDelete(ICntGridUsuario aGrid, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Grid_BeforeInsert(ICntGridUsuario aGrid, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Grid_AfterColUpdate(ICntGridUsuario aGrid, DraviVex.Valor aColIndex)
        {
        }

        /// <summary>
        /// aColIndex is an int here but an DraviVex.Valor in Grid_AfterColUpdate, so overrides
        /// must match each signature exactly.
        /// </summary>
        public virtual void Grid_BeforeColUpdate(ICntGridUsuario aGrid, int aColIndex, DraviVex.Valor aOldValue, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Grid_AfterLoad(ICntGridUsuario aGrid)
        {
        }

        public virtual void Grid_BeforeLoad(ICntGridUsuario aGrid)
        {
        }

        public virtual void Grid_DblClick(ICntGridUsuario aGrid)
        {
        }

        /// <summary>
        /// LastRow and LastCol are passed by value; assigning them inside an override does not
        /// reach the caller.
        /// </summary>
        public virtual void Grid_RowColChange(ICntGridUsuario aGrid, DraviVex.Valor LastRow, DraviVex.Valor LastCol)
        {
        }

        /// <summary>
        /// The After hooks here and below have no ref parameter, so nothing an override does in
        /// them is handed back through the signature.
        /// </summary>
        public virtual void Grid_MenuAfterExecute(ICntGridUsuario aGrid, IAhoraTool aMenuItem)
        {
        }

        public virtual void Grid_MenuBeforeExecute(ICntGridUsuario aGrid, IAhoraTool aMenuItem, ref DraviVex.Valor aCancel)
        {
        }


        public virtual void Menu_AfterExecute(ICntMenuFormulario aMenu, IAhoraTool aMenuItem)
        {
        }

        public virtual void Menu_BeforeExecute(ICntMenuFormulario aMenu, IAhoraTool aMenuItem, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Menu_Ready(ICntMenuFormulario aMenu)
        {
        }


        public virtual void Botonera_AfterExecute(ICntBotonera aBotonera, IAhoraTool aBoton)
        {
        }

        public virtual void Botonera_BeforeExecute(ICntBotonera aBotonera, IAhoraTool aBoton, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Botonera_HabilitaBotones(ICntBotonera aBotonera)
        {
        }


        public virtual void Text_AfterUpdate(ITextoUsuario aTexto)
        {
        }

        public virtual void Text_CaptionClick(ITextoUsuario aTexto, ref DraviVex.Valor aCancel)
        {
        }


        public virtual void Combo_AfterUpdate(IComboUsuario aCombo)
        {
        }

        public virtual void Combo_CaptionClick(IComboUsuario aCombo, ref DraviVex.Valor aCancel)
        {
        }

        /// <summary>
        /// Here the ref value is aDescripcion rather than a cancel flag; an override assigns it to
        /// pass a value back to the caller.
        /// </summary>
        public virtual void Combo_Descripcion(IComboUsuario aCombo, ref DraviVex.Valor aDescripcion)
        {
        }


        public virtual void Check_Click(ICheckBoxUser aCheckBox)
        {
        }


        public virtual void FormaPago_AfterUpdate(ICntFormaPago aFormaPago)
        {
        }

        /// <summary>
        /// aIndex arrives by value and only aCancel can flow back; the matching Filtro_AfterClick
        /// receives the same index without any ref parameter.
        /// </summary>
        public virtual void Filtro_BeforeClick(ICntBotonFiltro aBotFiltro, DraviVex.Valor aIndex, ref DraviVex.Valor aCancel)
        {
        }

        public virtual void Filtro_AfterClick(ICntBotonFiltro aBotFiltro, DraviVex.Valor aIndex)
        {
        }
    }
}
