/*
 * Builds and runs a toolbar or form menu on top of a DevExpress bar manager, and serves as the
 * shared base for the button bar and the form-menu controls. At construction it takes the
 * connection, tracer and object services from the service locator and, when the skin has an SVG
 * palette, reads its colours for later icon tinting and custom drawing. BotonAdd creates each tool
 * and registers it in pColTools by id. It then places the tool on the current bar, under a parent
 * item, or before another tool. Bar clicks enter through BarManager_ItemClick, which routes them
 * to MenuClick or CntBotonera_ToolClick; these look the tool up again in pColTools, fire the
 * ToolClick or ToolClicked events, and run the processes, scripts or searches configured on the
 * tool.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RalvoVex
{
    /// <summary>
    /// Clase básica de BotoneraMenu y MenuFormulario
    /// </summary>
    [ToolboxItem(false)]
    public class BaseBotoneraMenu : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The connection, tracer and object services come from the service locator in the
        /// constructor and stay null when there is no locator; most catch blocks below call pTr and
        /// pCn, so they expect these to be set.
        /// </summary>
        protected TorvoDex.IConexion pCn;
        protected TorvoDex.ITracer pTr;
        protected TorvoDex.IObjetos pObj;
        protected DevExpress.XtraBars.BarManager barManager;
        protected DevExpress.XtraBars.Bar barBotonera;
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraBars.Bar barMenu;
        protected DevExpress.XtraBars.Bar barMenuBotonera;
        /// <summary>
        /// Every tool created by BotonAdd is registered here under its id; Boton, MenuClick and
        /// CntBotonera_ToolClick look tools up by the clicked item's name, so a tool's Name and its
        /// key are the same string.
        /// </summary>
        protected BelraRex pColTools = new BelraRex();
        protected bool pTenemosPaleta = false;
        /// <summary>
        /// Id of the last top-level tool added other than Printer and Imprimir; BotonAdd uses it to
        /// place a later Printer or Imprimir tool before it.
        /// </summary>
        protected string pUltBotonAdd = "";
        /// <summary>
        /// Object used by the "Executes" group in MenuClick when Objeto returns null.
        /// </summary>
        protected TorvoDex.IItem pObjProcesos = null;
        /// <summary>
        /// Passed to every AhoraTool that BotonAdd creates.
        /// </summary>
        protected bool pShowTextBelowIcons = false;
        /// <summary>
        /// Recorded on the first ScaleControl call and used as the baseline DPI by GetScaledHeight;
        /// SizeF.Empty means not yet recorded.
        /// </summary>
        protected SizeF pInitialAutoScaleDimensions;
        protected bool pDesignMode;
        /// <summary>
        /// Set after the first scaling pass on an IfrmDDA_Pantalla form so that ScaleControl skips
        /// any later pass on such a form.
        /// </summary>
        protected bool pResizedDDA = false;

        /// <summary>
        /// Palette colours read in the constructor; each stays at the default Color when its
        /// palette entry is missing, and all of them are used only while pTenemosPaleta is true.
        /// </summary>
        protected Color pColorBotoneraMenu;
        protected Brush pBrushBotoneraMenu;
        protected Color pColorCampoNormal;
        protected Color pColorCampoDestacado;
        protected Color pColorTextoMenus;
        protected Color pColorTextoMenusSeleccionado;
        protected Color pColorFondoMenusSeleccionado;
        protected Color pColorImagenBotonesMenus;
        protected Color pColorFondoBotoneraSeleccionado;
        protected Color pColorIconosDesactivados;
        /// <summary>
        /// Name path that ObjetoFormulario resolves; within this class it is assigned only by the
        /// Objeto getter, so a direct read of ObjetoFormulario uses whatever value was left from
        /// the last Objeto access.
        /// </summary>
        protected string pMetodoObjeto = "";

        /// <summary>
        /// Standard tools; BotonAdd reads Aceptar, Cancelar, Cerrar and Ver to choose an insertion
        /// point, and CntBotonera_ToolClick compares clicked names against their Name properties.
        /// </summary>
        protected IAhoraTool btnVer;
        protected IAhoraTool btnAceptar;
        protected IAhoraTool btnCancelar;
        protected IAhoraTool btnCerrar;
        protected IAhoraTool btnGuardar;
        protected IAhoraTool btnNuevo;
        protected IAhoraTool btnEliminar;
        protected IAhoraTool btnImprimir;
        protected IAhoraTool btnAsociados;
        protected IAhoraTool btnTraducir;
        protected IAhoraTool btnABHSign;
        protected IAhoraTool btnAgente;
        protected IAhoraTool btnAyuda;

        /// <summary>
        /// Raised by MenuClick; for tools with an empty Group, a handler that sets Handled stops
        /// the default "AhoraToolClick" process.
        /// </summary>
        public event ICntMenuFormulario.ToolClickHandler ToolClick;
        /// <summary>
        /// Raised by CntBotonera_ToolClick once per handled click, after the Before script has had
        /// the chance to cancel it.
        /// </summary>
        public event ICntBotonera.ToolClickedHandler ToolClicked;

        public BaseBotoneraMenu()
        {
            InitializeComponent();

            // A missing locator is taken as design mode, so services, palette and brush are all
            // left unset and pTenemosPaleta stays false.
            DraviVex.GalmeTix aSIServiceLocator = DraviVex.GalmeTix.Current;
            pDesignMode = aSIServiceLocator == null;
            if (aSIServiceLocator != null)
            {
                pCn = aSIServiceLocator.GetService<TorvoDex.IConexion>();
                pTr = aSIServiceLocator.GetService<TorvoDex.ITracer>();
                pObj = aSIServiceLocator.GetService<TorvoDex.IObjetos>();

                // Palette of the default skin, indexed by its default palette name; only when it
                // exists are colours read and pTenemosPaleta set.
                DevExpress.Utils.Svg.SvgPalette aPaletaXLF = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[DevExpress.Skins.Skin.DefaultSkinPaletteName];
                if (aPaletaXLF != null)
                {
                    DevExpress.Utils.Svg.SvgColor aSvgColor;
                    // Each colour is looked up by its palette key and assigned only when the entry
                    // exists, so a missing entry leaves that field at its default value.
                    aSvgColor = aPaletaXLF.GetSvgColor("fdfdfd", "");
                    if (aSvgColor != null)
                    {
                        pColorCampoNormal = aSvgColor.Value;
                        pColorTextoMenus = aSvgColor.Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("373838", "");
                    if (aSvgColor != null)
                    {
                        pColorCampoDestacado = aSvgColor.Value;
                        pColorTextoMenusSeleccionado = aSvgColor.Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("4f9f2e", "");
                    if (aSvgColor != null)
                    {
                        pColorBotoneraMenu = aSvgColor.Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("EE762F", "");
                    if (aSvgColor != null)
                    {
                        pColorFondoMenusSeleccionado = aSvgColor.Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("FDB278", "");
                    if (aSvgColor != null)
                    {
                        // This colour alone goes through ColorDesdeHexa instead of using the
                        // palette value directly.
                        pColorImagenBotonesMenus = LorlaRo.CUtil.ColorDesdeHexa(aSvgColor, true).Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("D32B18", "");
                    if (aSvgColor != null)
                    {
                        pColorFondoBotoneraSeleccionado = aSvgColor.Value;
                    }
                    aSvgColor = aPaletaXLF.GetSvgColor("378f1c", "");
                    if (aSvgColor != null)
                    {
                        pColorIconosDesactivados = aSvgColor.Value;
                    }
                    // The brush is built even if the lookup above failed, in which case it uses
                    // the default colour; it is only painted with while pTenemosPaleta is true.
                    pBrushBotoneraMenu = new System.Drawing.SolidBrush(pColorBotoneraMenu);
                    this.pTenemosPaleta = true;
                }
                else
                {
                    this.pTenemosPaleta = false;
                }

            }

            // The control starts hidden.
            Visible = false;

        }

        #region Properties

        /// <summary>
        /// ResizeV: Posicionamiento vertical del control para el posicionamiento automático del formulario
        /// </summary>
        [CategoryAttribute("Ahora"), Description("Posicionamiento vertical del control para el posicionamiento automático del formulario"), DefaultValueAttribute(0)]
        public int ResizeV
        {
            // ResizeV, ResizeH, ResizeEnabled, ResizeRestanteV and ResizeRestanteH are only stored
            // here; nothing in this class reads them.
            get { return _ResizeV; }
            set { _ResizeV = value; }
        }
        private int _ResizeV = 0;

        /// <summary>
        /// ResizeH: Posicionamiento horizontal del control para el posicionamiento automático del formulario
        /// </summary>
        [CategoryAttribute("Ahora"), Description("Posicionamiento horizontal del control para el posicionamiento automático del formulario"), DefaultValueAttribute(0)]
        public int ResizeH
        {
            get { return _ResizeH; }
            set { _ResizeH = value; }
        }
        private int _ResizeH = 0;

        /// <summary>
        /// ResizeEnabled: Si está activo se tendrá en cuenta este control para el posicionamiento automático del formulario.
        /// </summary>
        [CategoryAttribute("Ahora"), Description("Si está activo se tendrá en cuenta este control para el posicionamiento automático del formulario"), DefaultValueAttribute(false)]
        public bool ResizeEnabled
        {
            get { return _ResizeEnabled; }
            set { _ResizeEnabled = value; }
        }
        private bool _ResizeEnabled = false;

        /// <summary>
        /// ResizeRestanteV: si está activo el control se redimensionará en vertical junto al formulario. Sólo puede haber un campo con esta propiedad activa por formulario.
        /// </summary>
        [CategoryAttribute("Ahora"), Description("Si está activo el control se redimensionará en vertical junto al formulario. Sólo puede haber un campo con esta propiedad activa por formulario"), DefaultValueAttribute(false)]
        public bool ResizeRestanteV
        {
            get { return _ResizeRestanteV; }
            set { _ResizeRestanteV = value; }
        }
        private bool _ResizeRestanteV = false;

        /// <summary>
        /// ResizeRestanteH: si está activo el control se redimensionará en horizontal junto al formulario. Sólo puede haber un campo con esta propiedad activa por línea de ResizeH
        /// </summary>
        [CategoryAttribute("Ahora"), Description("Si está activo el control se redimensionará en horizontal junto al formulario. Sólo puede haber un campo con esta propiedad activa por línea de ResizeH"), DefaultValueAttribute(false)]
        public bool ResizeRestanteH
        {
            get { return _ResizeRestanteH; }
            set { _ResizeRestanteH = value; }
        }
        private bool _ResizeRestanteH = false;

        /// <summary>
        /// Resized
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public bool Resized
        {
            // Stored only; not read anywhere in this class.
            get { return _Resized; }
            set { _Resized = value; }
        }
        private bool _Resized = false;

        /// <summary>
        /// ColTools
        /// </summary>
        [Browsable(false)]
        public IBelraRex ColTools
        {
            get
            {
                // Returns the same collection that BotonAdd fills, exposed through its interface.
                return pColTools;
            }
        }

        /// <summary>
        /// Tag
        /// </summary>
        [Category("Ahora"), Description("Información adicional del control"), DefaultValue(null)]
        public string Tag
        {
            get { return (string)base.Tag; }
            set { base.Tag = value; }
        }

        /// <summary>
        /// Objeto
        /// </summary>
        /// <returns>El objeto del QBusiness</returns>
        public TorvoDex.IItem Objeto
        {
            // Setting pMetodoObjeto first makes ObjetoFormulario look for a control named "Objeto"
            // and then for the form's own "objeto" property, skipping the exact-name reflection
            // step.
            get { pMetodoObjeto = "Objeto"; return ObjetoFormulario; }
        }

        /// <summary>
        /// Boton
        /// </summary>
        /// <param name="aId">aId</param>
        /// <returns>El botón seleccionado</returns>
        public IAhoraTool Boton(string aId)
        {
            // Returns null for an unknown id rather than throwing, so callers such as BotonExecute
            // must cope with null.
            if (!pColTools.ContainsKey(aId))
                return null;
            else
                return pColTools[aId];
        }
        #endregion

        #region Internal members
        /// <summary>
        /// Bar that receives top-level tools in BotonAdd and is searched first for a parent item;
        /// while it is null, top-level tools are not inserted into any bar and get a random Id.
        /// </summary>
        private DevExpress.XtraBars.Bar _barActual = null;
        protected DevExpress.XtraBars.Bar BarActual
        {
            get
            { return _barActual; }
            set
            { _barActual = value; }
        }

        /// <summary>
        /// ObjetoFormulario
        /// </summary>
        /// <returns>Objeto asociado al formulario</returns>
        protected TorvoDex.IItem ObjetoFormulario
        {
            get
            {
                // Resolution order: form controls named by pMetodoObjeto's segments, then a form
                // property whose name equals pMetodoObjeto exactly, then any form property named
                // "objeto" in any case; the first non-null result wins, and it is returned only if
                // it is an IItem.
                try
                {
                    // If the form does not implement IControl, the cast throws and the catch below
                    // returns null.
                    DraviVex.IControl aForm = (DraviVex.IControl)this.FindForm();
                    if (aForm == null)
                    {
                        return null;
                    }
                    object retorno = null;

                    // For a path such as "A.B", both segments are matched against the form's
                    // IEnlaceObjetos controls, and the last segment that names a control decides
                    // the result; a segment with no match leaves the previous value.
                    string[] nombres = pMetodoObjeto.Split('.');
                    foreach (string nombre in nombres)
                    {
                        List<IEnlaceObjetos> lstControles = new List<IEnlaceObjetos>();
                        lstControles.AddRange(((DraviVex.IForm)aForm).Controls.OfType<IEnlaceObjetos>());
                        foreach (var control in lstControles)
                        {
                            if (control.Name == nombre)
                            {
                                retorno = control.ObjGlobal;
                                break;
                            }
                        }
                    }

                    // The exact-name property lookup is skipped for "Objeto" because the fallback
                    // below already covers it without regard to case.
                    if ((retorno == null) && (pMetodoObjeto != "Objeto"))
                    {
                        var property = aForm.GetType()
                                            .GetProperties()
                                            .FirstOrDefault(p => p != null && p.Name == pMetodoObjeto);
                        if (property != null)
                        {
                            retorno = property.GetValue(aForm);
                        }
                    }

                    if (retorno == null)
                    {
                        var property = aForm.GetType()
                                            .GetProperties()
                                            .FirstOrDefault(p => p != null && p.Name.ToLower() == "objeto");
                        if (property != null)
                        {
                            retorno = property.GetValue(aForm);
                        }
                    }

                    // A value of any other type, including one found by reflection, yields null.
                    if (retorno is TorvoDex.IItem)
                    {
                        return (TorvoDex.IItem)retorno;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is traced and reported as no object.
                    pTr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotoneraMenu - Objeto", "Error inesperado", 0, pCn.Traducir(0, "Excepción: #" + ex.ToString()));
                    return null;
                }
            }
        }

        /// <summary>
        /// Fills the first empty slot of two; a third key is dropped. Example: Control then Alt
        /// fill both slots, so a following function key is ignored and the shortcut becomes
        /// Control|Alt.
        /// </summary>
        private void DameValorTecla(Keys aTecla, ref Keys aValorTecla1, ref Keys aValorTecla2)
        {
            if (aValorTecla1 == Keys.None)
            {
                aValorTecla1 = aTecla;
            }
            else if (aValorTecla2 == Keys.None)
            {
                aValorTecla2 = aTecla;
            }
        }


        #endregion Internal members
        #region Métodos
        /// <summary>
        /// BotonAdd: Añade un nuevo botón al menú o botonera
        /// </summary>
        /// <param name="aCaption">aCaption</param>
        /// <param name="aId">aId</param>
        /// <param name="aPadre">aPadre</param>
        /// <param name="aTipo">aTipo</param>
        /// <param name="aNuevoGrupo">aNuevoGrupo</param>
        /// <param name="aResId">aResId</param>
        /// <param name="aBefore">aBefore</param>
        /// <param name="aIdTecla">aIdTecla</param>
        /// <param name="aIdAhoraProceso">aIdAhoraProceso</param>
        /// <param name="aBuscadorListado">aBuscadorListado</param>
        /// <returns>La herramienta creada</returns>
        public IAhoraTool BotonAdd(string aCaption, string aId, string aPadre = "", ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, bool aNuevoGrupo = false, DraviVex.Valor aResId = null, string aBefore = "", int aIdTecla = 0, string aIdAhoraProceso = "", string aBuscadorListado = "")
        {
            // Tracks whether BeginUpdate ran so the catch can end the update only when it was
            // started.
            bool aUpdateIniciado = false;
            try
            {
                // A resource id given as a non-empty, non-numeric value is taken as an object key:
                // its Id_ResObjeto is used when greater than 0, otherwise 0. Null skips this step
                // and also skips icon loading below.
                if (aResId is not null)
                {
                    if (!aResId.IsNumeric())
                    {
                        if (aResId.ToString().Length > 0)
                        {
                            int iResId = (int)pObj[aResId]["Id_ResObjeto"];
                            if (iResId > 0)
                                aResId = iResId;
                            else
                                aResId = 0;
                        }
                    }
                }

                // barManager must exist before BeginUpdate; for the two derived control types it
                // is set up by their own methods.
                if ((this is CntBotonera) && (barManager == null))
                {
                    CntBotonera cnt = this as CntBotonera;
                    cnt.CreaBarManager();
                }
                if ((this is CntMenuFormulario) && (barManager == null))
                {
                    CntMenuFormulario cnt = this as CntMenuFormulario;
                    cnt.I();
                }

                // BeginUpdate is paired with the EndUpdate further down. An exception in between
                // goes to the catch, which ends the update and returns null.
                barManager.BeginUpdate();
                aUpdateIniciado = true;

                #region Calculamos el botón "Before"
                // An insertion point is chosen automatically only for top-level tools with none
                // given, and never for the four Eklavubot ids.
                if ((aBefore == "") && (aPadre == "") && (aId != "Eklavubot1") && (aId != "Eklavubot2") && (aId != "Eklavubot3") && (aId != "Eklavubot4"))
                {
                    // Printer or Imprimir goes before the last top-level tool added, which keeps
                    // it ahead of that tool; this runs first so the checks below cannot override
                    // it.
                    if ((aId == "Printer") || (aId == "Imprimir"))
                    {
                        if ((pUltBotonAdd != ""))
                        {
                            aBefore = pUltBotonAdd;
                        }
                    }

                    // Otherwise the tool goes before the first visible of Aceptar, Cancelar,
                    // Cerrar and Ver, checked in that order. Example: with Aceptar hidden and
                    // Cancelar visible, aBefore becomes Cancelar's name.
                    if (btnAceptar != null)
                    {
                        if (btnAceptar.Visible)
                        {
                            if (aBefore == "")
                            {
                                aBefore = btnAceptar.Name;
                            }
                        }
                    }
                    if (btnCancelar != null)
                    {
                        if (btnCancelar.Visible)
                        {
                            if (aBefore == "")
                            {
                                aBefore = btnCancelar.Name;
                            }
                        }
                    }
                    if (btnCerrar != null)
                    {
                        if (btnCerrar.Visible)
                        {
                            if (aBefore == "")
                            {
                                aBefore = btnCerrar.Name;
                            }
                        }
                    }

                    if (btnVer != null)
                    {
                        if (btnVer.Visible)
                        {
                            if (aBefore == "")
                            {
                                aBefore = btnVer.Name;
                            }
                        }
                    }
                }
                #endregion

                #region Calculamos el objeto real de aPadre
                // The parent is searched recursively inside BarActual first and then by name
                // across every item of the bar manager; if neither finds it, aPadreReal stays null
                // and the tool is treated as top-level.
                object aPadreReal = null;
                if (aPadre != "")
                {
                    aPadreReal = AhoraGetObjectName(aPadre, BarActual);
                    if (aPadreReal == null)
                    {
                        // si no localizamos el padre en el Bar Actual, buscaremos en todos lo MENUS.
                        if (barManager.Items.Count > 0)
                        {
                            foreach (DevExpress.XtraBars.BarItem crtItem in barManager.Items)
                            {
                                if (crtItem.Name == aPadre)
                                {
                                    aPadreReal = crtItem;
                                    break;
                                }
                            }
                        }
                    }
                    // From here on aPadre is empty whether or not a parent was given; the parent
                    // is carried by aPadreReal, so the later aPadre checks and the stored Padre
                    // all see an empty string.
                    aPadre = "";
                }
                #endregion

                #region Calculamos la tecla
                DevExpress.XtraBars.BarShortcut aTeclaAccesoDirectoBar = null;
                // The shortcut is read from the cached "TecladoTools" table; an id of 0 or a
                // missing connection means no shortcut.
                if ((aIdTecla != 0) && (pCn != null))
                {
                    DataTable aDt = pCn.CacheAplicacion("TecladoTools");
                    if (aDt != null)
                    {
                        // If no row matches IdTecla, indexing the empty view throws and the outer
                        // catch returns null, so no tool is created.
                        DataView aDv = new DataView(aDt, "IdTecla = " + aIdTecla, "", DataViewRowState.CurrentRows);
                        DataRowView drV = aDv[0];
                        if (drV != null)
                        {
                            aTeclaAccesoDirectoBar = new DevExpress.XtraBars.BarShortcut();

                            // Control, Alt and Shift are offered in that order to the two key
                            // slots through DameValorTecla, followed by the key itself.
                            Keys aValorTecla1 = Keys.None;
                            Keys aValorTecla2 = Keys.None;
                            Keys aModificadores = Keys.None;

                            // Control
                            if (Convert.ToBoolean(drV["Control"].ToString()) == true)
                            {
                                aModificadores = Keys.Control;
                                this.DameValorTecla(aModificadores, ref aValorTecla1, ref aValorTecla2);
                            }
                            // Alt
                            if (Convert.ToBoolean(drV["Alt"].ToString()) == true)
                            {
                                aModificadores = Keys.Alt;
                                this.DameValorTecla(aModificadores, ref aValorTecla1, ref aValorTecla2);
                            }
                            // Shift
                            if (Convert.ToBoolean(drV["Shift"].ToString()) == true)
                            {
                                aModificadores = Keys.Shift;
                                this.DameValorTecla(aModificadores, ref aValorTecla1, ref aValorTecla2);
                            }
                            if (Convert.ToBoolean(drV["F"].ToString()) == true)
                            {
                                // An empty IdFTecla counts as 0, which fails the range check so no
                                // function key is added.
                                Int64 aIdFTecla = (drV["IdFTecla"].ToString() == "") ? 0 : Int64.Parse(drV["IdFTecla"].ToString());
                                if ((aIdFTecla > 0) && (aIdFTecla <= 12))
                                {
                                    KeysConverter converter = new KeysConverter();
                                    // The cached number is shifted by 111 and parsed by
                                    // KeysConverter from its decimal text, so IdFTecla 3 becomes
                                    // the Keys value 114; only values 1 to 12 pass the check
                                    // above.
                                    aIdFTecla = 111 + aIdFTecla;
                                    aModificadores = (Keys)converter.ConvertFrom(aIdFTecla.ToString());
                                    this.DameValorTecla(aModificadores, ref aValorTecla1, ref aValorTecla2);
                                }
                            }
                            else
                            {
                                // Without the F flag, the IdFTecla text is handed directly to
                                // KeysConverter and its result fills the next free slot.
                                KeysConverter converter = new KeysConverter();
                                aModificadores = (Keys)converter.ConvertFrom(drV["IdFTecla"].ToString());
                                this.DameValorTecla(aModificadores, ref aValorTecla1, ref aValorTecla2);
                            }
                            // Example: Control plus a function key with IdFTecla 5 fills both
                            // slots and gives the shortcut Control|Keys value 116; a single filled
                            // slot gives a one-key shortcut, and none leaves the shortcut created
                            // at 481 with no keys.
                            if ((aValorTecla1 != Keys.None) && (aValorTecla2 != Keys.None))
                                aTeclaAccesoDirectoBar = new DevExpress.XtraBars.BarShortcut(aValorTecla1 | aValorTecla2);
                            else if (aValorTecla1 != Keys.None)
                                aTeclaAccesoDirectoBar = new DevExpress.XtraBars.BarShortcut(aValorTecla1);
                        }
                    }
                }
                #endregion

                #region Calculamos el enlace de aBefore
                // The insertion point is the first link of the registered tool named by aBefore;
                // an unknown id gives a null link.
                DevExpress.XtraBars.BarItemLink aLinkBefore = null;
                if (aBefore != "")
                {
                    AhoraTool aHerramientaBefore = null;
                    if (pColTools.ContainsKey(aBefore))
                    {
                        aHerramientaBefore = (AhoraTool)pColTools[aBefore];
                    }
                    if (aHerramientaBefore != null)
                    {
                        aLinkBefore = aHerramientaBefore.Item.Links.FirstOrDefault();
                    }
                }
                #endregion

                AhoraTool aForm = new AhoraTool(barManager, aTipo, pShowTextBelowIcons);

                aForm.SvgIcono = null;
                aForm.Imagen = null;
                // Icon tinting follows whether the palette was found.
                aForm.ColorearIcono = pTenemosPaleta;
                #region Calculamos Resource32
                // An SVG icon is preferred; if the connection has none for this id, a 16-pixel
                // raster image is tried instead.
                if ((aResId is not null) && (pCn != null))
                {
                    DevExpress.Utils.Svg.SvgImage aSvgImage = pCn.DameIconoSvg((int)aResId);
                    if (aSvgImage != null)
                    {
                        aForm.SvgIcono = aSvgImage;
                        aForm.Item.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
                        // Top-level buttons of the button bar get tinted normal and disabled
                        // images and colour by state; the menu control tints with the menu text
                        // colour; other cases tint only the disabled image and keep the original
                        // SVG.
                        if ((this is CntBotonera) && (aPadre == ""))
                        {
                            aForm.ColorPorEstado = true;
                            if (pTenemosPaleta)
                            {
                                aForm.Item.ImageOptions.SvgImage = WelveRia.SvgImageUtil.ColoreaSvg(aSvgImage, pColorImagenBotonesMenus);
                                aForm.Item.ImageOptions.DisabledSvgImage = WelveRia.SvgImageUtil.ColoreaSvg(aSvgImage, pColorIconosDesactivados);
                                aForm.ColorIcono = pColorImagenBotonesMenus;
                                aForm.ColorIconoDeshabilitado = pColorIconosDesactivados;
                            }
                            else
                            {
                                aForm.Item.ImageOptions.SvgImage = aSvgImage;
                            }
                        }
                        else if (this is CntMenuFormulario)
                        {
                            aForm.ColorPorEstado = false;
                            if (pTenemosPaleta)
                            {
                                aForm.Item.ImageOptions.SvgImage = WelveRia.SvgImageUtil.ColoreaSvg(aSvgImage, pColorTextoMenus);
                                aForm.ColorIconoDefecto = pColorTextoMenus;
                            }
                            else
                            {
                                aForm.Item.ImageOptions.SvgImage = aSvgImage;
                            }
                        }
                        else
                        {
                            if (pTenemosPaleta)
                            {
                                aForm.Item.ImageOptions.DisabledSvgImage = WelveRia.SvgImageUtil.ColoreaSvg(aSvgImage, pColorIconosDesactivados);
                                aForm.ColorIconoDeshabilitado = pColorIconosDesactivados;
                            }
                            aForm.Item.ImageOptions.SvgImage = aSvgImage;
                        }
                    }
                    else
                    {
                        // Raster images are redrawn at the tool's icon size as the glyph.
                        Image aImage32 = pCn.DameImagen((int)aResId, WelveRia.EIcoSize.eIcoSize_16);

                        if (aImage32 != null)
                        {
                            aForm.Imagen = aImage32;
                            aForm.Item.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
                            aForm.Item.Glyph = new Bitmap(aImage32, aForm.TamanoIcono);
                        }
                    }
                }
                #endregion

                aForm.Caption = aCaption;
                // Example: with 4 links already on BarActual, the new item gets Id 5; without a
                // current bar the Id comes from the hash of a new Guid.
                if (BarActual == null)
                {
                    aForm.Item.Id = System.Guid.NewGuid().GetHashCode();
                }
                else
                {
                    aForm.Item.Id = BarActual.ItemLinks.Count + 1;
                }
                aForm.Name = aId;
                if (aTeclaAccesoDirectoBar != null)
                {
                    aForm.Item.ItemShortcut = aTeclaAccesoDirectoBar;
                }
                // "ninguno", in any case, means no process is attached.
                if (aIdAhoraProceso.ToLower() == "ninguno")
                {
                    aIdAhoraProceso = "";
                }
                aForm.IdAhoraProceso = aIdAhoraProceso;
                aForm.Before = aBefore;
                aForm.IdIcono = (int)aResId;
                aForm.Padre = aPadre;
                aForm.BuscadorListado = aBuscadorListado;

                aForm.Item.ItemAppearance.SetFont(DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont);
                aForm.Item.ItemAppearance.Normal.Options.UseFont = true;
                aForm.Item.CausesValidation = true;

                // The tool is registered before insertion, so it stays in pColTools even when it
                // ends up on no bar.
                this.pColTools.Add(aForm, aId);

                // With no parent and no current bar, the tool is registered but not shown.
                if (aPadreReal == null)
                {
                    if (BarActual != null)
                    {
                        BarActual.InsertItem(aLinkBefore, aForm.Item);
                    }
                }
                else
                {
                    if (aPadreReal is DevExpress.XtraBars.BarSubItem)
                    {
                        DevExpress.XtraBars.BarSubItem aSubItem = (DevExpress.XtraBars.BarSubItem)aPadreReal;
                        aSubItem.InsertItem(aLinkBefore, aForm.Item);
                    }
                    else
                    {
                        // A parent that is neither a BarSubItem nor a button with a popup dropdown
                        // leaves the new tool uninserted, because aPopUp is null.
                        DevExpress.XtraBars.BarButtonItem aButton = (DevExpress.XtraBars.BarButtonItem)aPadreReal;
                        DevExpress.XtraBars.PopupMenu aPopUp = (DevExpress.XtraBars.PopupMenu)aButton.DropDownControl;
                        if (aPopUp != null)
                        {
                            aPopUp.InsertItem(aLinkBefore, aForm.Item);
                        }
                    }
                }

                aForm.IniciaGrupo = aNuevoGrupo;

                // The flag is cleared first so that an exception raised by EndUpdate cannot make
                // the catch call EndUpdate a second time.
                aUpdateIniciado = false;
                barManager.EndUpdate();

                // Since aPadre is always empty by now, every tool except Printer and Imprimir
                // updates pUltBotonAdd.
                if (aPadre == "")
                    if ((aId != "Printer") && (aId != "Imprimir"))
                        pUltBotonAdd = aId;


                return aForm;
            }
            catch (Exception ex)
            {
                // Closes an open update so the bar manager is not left suspended, then traces and
                // returns null.
                if (aUpdateIniciado)
                    barManager.EndUpdate();
                pTr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotoneraMenu - BotonAdd", "Error inesperado", 0, pCn.Traducir(0, "Excepción: #" + ex.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Wraps the tool's item and its first link in click arguments so the call follows the same
        /// path as a menu click.
        /// </summary>
        private void BarManager_ItemLinkClick(object sender, EventArgs e)
        {
            DevExpress.XtraBars.BarItem aItemBar = ((AhoraTool)sender).Item;
            DevExpress.XtraBars.ItemClickEventArgs aEData = new DevExpress.XtraBars.ItemClickEventArgs(aItemBar, aItemBar.Links.First());
            MenuClick(aEData);
        }

        /// <summary>
        /// Depth-first search below aObject for an item whose Name equals aName; returns the first
        /// match or null.
        /// </summary>
        private object AhoraGetObjectName(string aName, object aObject)
        {
            try
            {
                if (aObject == null) { return null; }

                // The switch compares the exact runtime type name, so subclasses with other type
                // names fall to default and are not searched.
                switch (aObject.GetType().Name)
                {
                    case "Bar":
                        foreach (DevExpress.XtraBars.BarItemLink crt in ((DevExpress.XtraBars.Bar)aObject).ItemLinks)
                        {
                            object aObjectRetorno = AhoraGetObjectName(aName, crt.Item);
                            if (aObjectRetorno != null)
                            {
                                return aObjectRetorno;
                            }
                        }
                        return null;

                    case "BarSubItem":
                        foreach (DevExpress.XtraBars.BarItemLink crt in ((DevExpress.XtraBars.BarCustomContainerItem)aObject).ItemLinks)
                        {
                            object aObjectRetorno = AhoraGetObjectName(aName, crt.Item);
                            if (aObjectRetorno != null)
                            {
                                return aObjectRetorno;
                            }
                        }
                        return null;

                    // Only buttons with a dropdown are considered here; such a button matches by
                    // name itself, or its popup's links are searched.
                    case "BarButtonItem":
                        DevExpress.XtraBars.BarButtonItem aButton = (DevExpress.XtraBars.BarButtonItem)aObject;
                        if (aButton.DropDownControl != null)
                        {
                            if (aButton.Name == aName)
                            {
                                return aButton;
                            }

                            foreach (DevExpress.XtraBars.BarItemLink crt in ((DevExpress.XtraBars.PopupMenu)aButton.DropDownControl).ItemLinks)
                            {
                                object aObjectRetorno = AhoraGetObjectName(aName, crt.Item);
                                if (aObjectRetorno != null)
                                {
                                    return aObjectRetorno;
                                }
                            }
                        }

                        return null;
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotoneraMenu - AhoraGetObjectName", "Error inesperado", 0, pCn.Traducir(0, "Excepción: #" + ex.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Checks the item's own name first, so any item can match here, including a plain button;
        /// otherwise it continues into the object overload to search its children.
        /// </summary>
        private object AhoraGetObjectName(string aName, DevExpress.XtraBars.BarItem aObject)
        {
            if (aObject.Name == aName)
            {
                return aObject;
            }
            object aObjectRetorno = AhoraGetObjectName(aName, (object)aObject);
            if (aObjectRetorno != null)
            {
                return aObjectRetorno;
            }
            return null;
        }

        /// <summary>
        /// Entry point for bar clicks: focuses the bar manager's form, then routes the click to the
        /// button-bar handler and/or the menu handler; exceptions from either are traced here.
        /// </summary>
        protected void BarManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Form frm = (Form)this.FindForm();
            Guid aIdUltClick = new System.Guid();
            try
            {
                ((DevExpress.XtraBars.BarManager)sender).Form.Focus();

                if ((barBotonera != null))
                {
                    // The id is in the form's pendingTaskIds while the button-bar handler runs and
                    // is removed in the finally block, whether or not the handler throws.
                    frm.pendingTaskIds.Add(aIdUltClick);
                    CntBotonera_ToolClick(e);
                }

                // When both bars exist, both handlers run for the same click.
                if ((barMenu != null))
                {
                    MenuClick(e);
                }
            }
            catch (Exception ex)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotoneraMenu - BarManager_ItemClick", "Error inesperado", 0, pCn.Traducir(0, "Excepción: #" + ex.ToString()));
            }
            finally
            {
                frm.pendingTaskIds.Remove(aIdUltClick);
            }
        }

        /// <summary>
        /// Clicks on items not registered in pColTools are ignored.
        /// </summary>
        protected void MenuClick(DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!pColTools.ContainsKey(e.Item.Name))
                return;

            IAhoraTool aForm = pColTools[e.Item.Name];

            if (ActivarScripts)
            {
                // A Before script that sets its third argument to true cancels the rest of the
                // click, including the After script.
                if (EjecutaScriptCancel("BeforeToolClick", aForm))
                    return;
            }

            // A check tool's Checked state is copied from the button's Down state before any
            // handler sees it.
            if (aForm.Tipo == ETipo_Menu.eTipo_Menu_Check)
            {
                DevExpress.XtraBars.BarButtonItem aBut = (DevExpress.XtraBars.BarButtonItem)e.Item;
                aForm.Checked = aBut.Down;
            }

            switch (aForm.Group)
            {
                case "":
                    {
                        ToolClickEventArgs aToolClickArgs = new ToolClickEventArgs(aForm);
                        ToolClick?.Invoke(this, aToolClickArgs);
                        if (!aToolClickArgs.Handled)
                        {
                            // Runs only when no ToolClick handler set Handled; the process
                            // receives the connection, the form object and the tool's Tag.
                            pCn.AhoraProceso("AhoraToolClick", out _, new object[] { pCn, this.Objeto, aForm.Tag });
                        }
                        break;
                    }
                case "Executes":
                    {
                        // For "Executes", Tag holds the process suffix; the process object is
                        // looked up by that name and run against Objeto, or pObjProcesos when
                        // Objeto is null. An empty suffix or no object does nothing.
                        string aMetodoEjecutar = (string)aForm.Tag;
                        TorvoDex.IItem aObjeto = this.Objeto ?? pObjProcesos;
                        if (aMetodoEjecutar != "" && aObjeto != null)
                        {
                            TorvoDex.IItem aObjItem = (TorvoDex.IItem)pCn.Obj.DameObjeto("AhoraObjetos.Proceso", "ads.Proceso.ADS_ExecuteProceso_" + aMetodoEjecutar, false, false, false);
                            if (aObjItem != null)
                            {
                                pCn.Obj.EjecutaProceso(aObjItem, aObjeto);
                            }
                        }
                        break;
                    }
                default:
                    ToolClick?.Invoke(this, new ToolClickEventArgs(aForm));
                    break;
            }
            // The attached process runs after the group handling. Example: with two stored
            // parameters, the array holds Parent followed by both parameters, three entries in
            // all.
            if (aForm.IdAhoraProceso.Length > 0)
            {
                if (aForm.ColParametrosProceso == null)
                {
                    pCn.AhoraProceso(aForm.IdAhoraProceso, out _, this.Parent);
                }
                else
                {
                    object[] aParametros = new object[aForm.ColParametrosProceso.Count + 1];
                    aParametros[0] = this.Parent;
                    for (int i = 0; i < aForm.ColParametrosProceso.Count; i++)
                    {
                        aParametros[i + 1] = aForm.ColParametrosProceso[i];
                    }
                    pCn.AhoraProceso(aForm.IdAhoraProceso, out _, aParametros);
                }
            }

            // A tool with a search list code also runs that search.
            if (aForm.BuscadorListado.Length > 0)
            {
                AhoraBuscadorListado_Ejecuta((AhoraTool)aForm);
            }

            if (ActivarScripts)
                EjecutaScriptTool("AfterToolClick", aForm);
        }

        /// <summary>
        /// Click handler for the button bar: each path raises ToolClicked once and runs the After
        /// script if scripts are enabled.
        /// </summary>
        private void CntBotonera_ToolClick(DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarButtonItem aBut = null;
            AhoraTool aForm;
            DevExpress.XtraBars.BarEditItem aBarEditItem = null;

            // Submenu headers only raise the event; their Before script may cancel it.
            if (e.Item is DevExpress.XtraBars.BarSubItem)
            {
                AhoraTool crtItem = (AhoraTool)pColTools[e.Item.Name];
                if (crtItem != null)
                {
                    if (ActivarScripts)
                    {
                        if (EjecutaScriptCancel("BeforeToolClicked", crtItem))
                            return;
                    }
                    ToolClicked?.Invoke(this, new ToolClickedEventArgs(crtItem));
                    if (ActivarScripts)
                    {
                        EjecutaScriptTool("AfterToolClicked", crtItem);
                    }
                }
                return;
            }

            aBut = e.Item as DevExpress.XtraBars.BarButtonItem;
            // Unnamed items are ignored.
            if (string.IsNullOrEmpty(e.Item.Name))
            {
                return;
            }
            aForm = (AhoraTool)pColTools[e.Item.Name];
            aBarEditItem = e.Item as DevExpress.XtraBars.BarEditItem;

            if (ActivarScripts)
            {
                if (EjecutaScriptCancel("BeforeToolClicked", aForm))
                    return;
            }
            // Selects this control before the handlers run.
            base.Select();

            if (aBut != null)
            {

                // The standard buttons only raise the event and return, skipping the group and
                // check-state handling below.
                if ((aBut.Name == btnGuardar.Name) || (aBut.Name == btnNuevo.Name) || (aBut.Name == btnEliminar.Name) || (aBut.Name == btnCerrar.Name) || (aBut.Name == btnAceptar.Name) || (aBut.Name == btnCancelar.Name) || (aBut.Name == btnImprimir.Name))
                {
                    ToolClicked?.Invoke(this, new ToolClickedEventArgs(aForm));
                    if (ActivarScripts)
                        EjecutaScriptTool("AfterToolClicked", aForm);
                    return;
                }
            }

            if (aBut != null)
            {
                if (aBut.Name == btnAyuda.Name)
                {
                    ToolClicked?.Invoke(this, new ToolClickedEventArgs(aForm));
                    if (ActivarScripts)
                        EjecutaScriptTool("AfterToolClicked", aForm);

                    DraviVex.IForm frm = (this.FindForm() as DraviVex.IForm);
                    if (frm != null)
                    {
                        frm.MuestraAyuda(true);
                    }
                    return;
                }
            }

            if (aBut != null)
            {
                if (aBut.Name == btnAgente.Name)
                {
                    // The agent button passes btnAgente to the event, and then opens the form's
                    // agent panel.
                    ToolClicked?.Invoke(this, new ToolClickedEventArgs(btnAgente));
                    if (ActivarScripts)
                        EjecutaScriptTool("AfterToolClicked", aForm);

                    DraviVex.IForm frm = (this.FindForm() as DraviVex.IForm);
                    if (frm != null)
                    {
                        frm.MuestraAgente(true);
                    }
                    return;
                }
            }

            // Edit items only raise the event.
            if (aBarEditItem != null)
            {
                ToolClicked?.Invoke(this, new ToolClickedEventArgs(aForm));
                if (ActivarScripts)
                    EjecutaScriptTool("AfterToolClicked", aForm);
                return;
            }

            if (aBut != null)
            {
                // Eklavubot1 shows the child collection named after the tool, and only for an
                // object that is not new; a missing collection throws, and that exception is
                // traced by BarManager_ItemClick.
                if (aForm.Group == "Eklavubot1")
                {
                    if (!ObjetoFormulario.Nuevo)
                    {
                        TorvoDex.IItemColeccion aColItem = ObjetoFormulario.Objetos[aForm.Name];
                        if (aColItem != null)
                        {
                            aColItem.Show(null, true);
                        }
                        else
                        {

                            throw new ArgumentNullException(e.Item.Name.ToString(), "No está definida la tabla en el diccionario de datos");
                        }
                    }

                }
                if (aForm.Group == "Eklavubot2")
                {
                    pCn.AhoraProceso("AhoraConfigurarFicha", out _, this.ObjetoFormulario);
                }
                // Printing runs only if the cached companies include the current company with
                // Impresion set; otherwise a translated error is traced.
                if (aForm.Name == "Printer")
                {
                    DataTable aDt = pCn.CacheAplicacion("Empresas");
                    if (aDt.Select("Id_Empresa = " + pCn.IdEmpresa + " AND Impresion = true", "").Count() > 0)
                    {
                        pCn.AhoraProceso("AhoraImpresionObjeto", out _, this.Objeto);
                    }
                    else
                    {
                        pCn.Tr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotoneraMenu.cs", "CntBotonera_ToolClick", 0, pCn.Traducir(0, "No tienes ninguna empresa sin licencia para imprimir"));
                    }
                }
            }
            // Reached only after the button checks above; for a check tool, aBut is dereferenced
            // to read Down.
            if (aForm.Tipo == ETipo_Menu.eTipo_Menu_Check)
            {
                aForm.Checked = aBut.Down;
            }

            ToolClicked?.Invoke(this, new ToolClickedEventArgs(aForm));
            if (ActivarScripts)
                EjecutaScriptTool("AfterToolClicked", aForm);
        }

        /// <summary>
        /// An unknown id makes Boton return null, and the resulting exception is traced here rather
        /// than thrown.
        /// </summary>
        public void BotonExecute(string aId)
        {
            try
            {
                this.Boton(aId).Execute();
            }
            catch (Exception ex)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "BaseBotonera - BotonExecute", "Error inesperado", 0, pCn.Traducir(0, "Excepción: #" + ex.ToString()));
            }
        }

        /// <summary>
        /// Bars named "MenuFormulario" are painted by hand; the others only get palette colours.
        /// </summary>
        protected void BarManager_CustomDrawItem_MenuFormulario(object sender, DevExpress.XtraBars.BarItemCustomDrawEventArgs e)
        {
            if ((e.LinkInfo != null) && (e.LinkInfo.Bar != null) && (e.LinkInfo.Bar.BarName == "MenuFormulario"))
            {
                Rectangle aRect = e.Bounds;
                // The background rectangle is stretched to the full form width, so the menu colour
                // fills the whole row.
                aRect.Width = FindForm().Width;
                if (pTenemosPaleta)
                {
                    e.Cache.FillRectangle(this.pBrushBotoneraMenu, aRect);
                }
                e.DrawArrow();
                e.DrawBorder();
                e.DrawCheckBox();
                e.DrawGlyph();
                e.DrawText();
                // Marking the event handled skips the default painting, so the parts drawn above
                // are all that show.
                e.Handled = true;
                if (pTenemosPaleta)
                {
                    e.LinkInfo.Bar.BarAppearance.Normal.BackColor = pColorBotoneraMenu;
                    e.LinkInfo.Bar.BarAppearance.Normal.ForeColor = pColorCampoNormal;
                    e.LinkInfo.Bar.BarAppearance.Hovered.ForeColor = pColorCampoDestacado;
                }
            }
            else
                if ((e.LinkInfo != null) && (e.LinkInfo.Bar != null))
            {
                // Other bars get the palette's text, hover and pressed colours.
                if (pTenemosPaleta)
                {
                    e.LinkInfo.Bar.BarAppearance.Normal.ForeColor = pColorTextoMenus;
                    e.LinkInfo.Bar.BarAppearance.Hovered.ForeColor = pColorTextoMenusSeleccionado;
                    e.LinkInfo.Bar.BarAppearance.Hovered.BackColor = pColorFondoMenusSeleccionado;
                    e.LinkInfo.Bar.BarAppearance.Pressed.ForeColor = pColorTextoMenusSeleccionado;
                    e.LinkInfo.Bar.BarAppearance.Pressed.BackColor = pColorFondoMenusSeleccionado;
                }
            }
        }

        /// <summary>
        /// Only the hover background is changed, and only when the palette was found.
        /// </summary>
        protected void BarManager_CustomDrawItem_Botonera(object sender, DevExpress.XtraBars.BarItemCustomDrawEventArgs e)
        {
            if (((e.LinkInfo != null) && (e.LinkInfo.Bar != null)))
            {
                if (pTenemosPaleta)
                {
                    e.LinkInfo.Bar.BarAppearance.Hovered.BackColor = pColorFondoBotoneraSeleccionado;
                }
            }
        }
        /// <summary>
        /// Off by default; when off, no Before or After tool scripts run.
        /// </summary>
        private bool _ActivarScripts = false;
        /// <summary>
        /// ActivarScripts
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public bool ActivarScripts
        {
            get { return _ActivarScripts; }
            set { _ActivarScripts = value; }
        }

        /// <summary>
        /// Runs the named form script with this control as its only argument, and does nothing when
        /// the form does not implement IForm.
        /// </summary>
        protected void EjecutaScript(string nombre)
        {
            object[] Args = { this };
            if (this.FindForm() is DraviVex.IForm frm)
            {
                frm.EjecutaScript(nombre, Args);
            }
        }
        /// <summary>
        /// Passes this control and the tool to the form script; a disposed control runs nothing.
        /// </summary>
        protected void EjecutaScriptTool(string nombre, IAhoraTool tool)
        {
            object[] args = { this, tool };
            if (!this.IsDisposed)
            {
                (this.FindForm() as DraviVex.IForm).EjecutaScript(nombre, args);
            }
        }
        /// <summary>
        /// The third argument starts as a false Valor that the script may change; it is read back
        /// through Valor's conversion to bool, and true means cancel.
        /// </summary>
        protected bool EjecutaScriptCancel(string nombre, IAhoraTool tool)
        {
            object[] args = { this, tool, new DraviVex.Valor(false) };
            (this.FindForm() as DraviVex.IForm).EjecutaScript(nombre, args);
            return (bool)(DraviVex.Valor)args[2];
        }

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Sets a 96 DPI design baseline with DPI scaling; ScaleControl records this baseline on
        /// its first call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseBotoneraMenu));
            this.SuspendLayout();
            // 
            // BaseBotoneraMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "BaseBotoneraMenu";
            this.ResumeLayout(false);
        }
        #endregion
        #region Búsquedas por Etiqueta de formulario

        /// <summary>
        /// Ejecuta un buscador listado asociado a un control Textbox.
        /// </summary>
        /// <param name="aBuscadorListadoTF">aBuscadorListadoTF</param>
        public void EjecutaBuscadorListadoTF(string aBuscadorListadoTF)
        {
            // Single quotes are doubled so the code stays one literal in the filter; a null code
            // produces an empty-string filter.
            DataView aBusListadosDV = new DataView(pCn.CacheSesion("BusListados"), "CodBusListado = '" + aBuscadorListadoTF?.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
            if (aBusListadosDV != null)
            {
                if (aBusListadosDV.Count >= 1)
                {
                    // A new tool carrying only the search code is enough for
                    // AhoraBuscadorListado_Ejecuta.
                    AhoraTool aHerramienta = new AhoraTool();
                    aHerramienta.BuscadorListado = aBuscadorListadoTF;
                    AhoraBuscadorListado_Ejecuta(aHerramienta);
                }
            }
        }

        /// <summary>
        /// Ejecuta un buscador listado asociado a un boton de la Botonera o a un Textbox
        /// </summary>
        /// <param name="aAhoraTool">aAhoraTool</param>
        private void AhoraBuscadorListado_Ejecuta(AhoraTool aAhoraTool)
        {
            // The search runs through a link object created from the code with "abl1.BusListados",
            // and nothing happens when the code is empty.
            if (aAhoraTool.BuscadorListado.Length > 0)
            {
                AhoraObjLinks.IItem_Link aOB;
                aOB = (AhoraObjLinks.IItem_Link)pCn.Obj.DameObjeto("AhoraObjLinks.ItemVarLink", "abl1.BusListados", new DraviVex.Valor[] { aAhoraTool.BuscadorListado }, false, false, false);
                aOB.Ejecutar(null, false, false);
            }
        }
        #endregion
        #region Propiedades calculadas de forma previa (InitialAutoScaleDimensions)
        /// <summary>
        /// Keeps the first AutoScaleDimensions as the baseline and makes sure the handle exists on
        /// IfrmDDA_Pantalla forms before any scaling happens.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (pInitialAutoScaleDimensions == SizeF.Empty)
            {
                pInitialAutoScaleDimensions = this.AutoScaleDimensions;
            }
            if (!pInitialAutoScaleDimensions.IsEmpty && !this.IsHandleCreated)
            {
                if (this.FindForm() is not null && this.FindForm() is BridaLor.IfrmDDA_Pantalla)
                {
                    this.CreateHandle();
                }
            }
            if (!pInitialAutoScaleDimensions.IsEmpty)
            {
                if (this.FindForm() is not null)
                {
                    // On IfrmDDA_Pantalla forms only the first scaling pass reaches the base
                    // class; later passes return early.
                    if (this.FindForm() is BridaLor.IfrmDDA_Pantalla)
                    {
                        if (pResizedDDA == true)
                            return;
                        else
                            pResizedDDA = true;
                    }
                }
            }
            base.ScaleControl(factor, specified);
        }
        /// <summary>
        /// Scales a height by the ratio of current to initial DPI. Example: initial 96, current 144
        /// and height 20 give 1.5 × 20 = 30; with no baseline recorded, the height is returned
        /// unchanged.
        /// </summary>
        protected int GetScaledHeight(int height)
        {
            if (pInitialAutoScaleDimensions.IsEmpty)
            {
                return height;
            }
            int scaledHeight = Convert.ToInt32(this.CurrentAutoScaleDimensions.Height / pInitialAutoScaleDimensions.Height * height);
            return scaledHeight;
        }
        #endregion
    }
}
