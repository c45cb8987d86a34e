/*
 * A WinForms control that hosts a DevExpress toolbar. It builds one BarManager and one Bar holding
 * the standard maintenance buttons, then docks that bar in a StandaloneBarDockControl on the
 * hosting form. That dock control follows this control's location, size, dock and visibility.
 * HabilitaBotones is the central routine. It sets button visibility from the BotonesMantenimiento
 * flags and the object's menu mask, adds the related-records, translate and sign buttons from the
 * application caches, and collects agent and help rows for the hosting form. DescargarAsociados
 * removes the related-records menu so the next HabilitaBotones rebuilds it. ToolClickedEventArgs
 * carries a clicked tool.
 */
using DraviVex;
using AhoraScript;
using TorvoDex;
using LorlaRo;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Botonera
    /// </summary>
    [ToolboxItem(true)]
    public class CntBotonera : BaseBotoneraMenu,  ICntBotonera, IControl, IControlResizable, IControlScriptable, IControlArray
    {
        #region Propiedades

        // Captions of the translate and sign buttons: hidden strings. Each reads its own slot of the vault (aou/atu.3.cs),
        // which throws while its byte block is empty.
        private static string DescrTraducir => aou.atu.ewp[6067] ?? aou.atu.ewq(6067, 243576, 0);
        private static string DescrFirmar => aou.atu.ewp[6068] ?? aou.atu.ewq(6068, 243576, 0);

        /// <summary>
        /// Integer codes set in the constructor and passed to BotonAdd as its sixth argument when
        /// CreaBarManager creates the standard, agent and help buttons.
        /// </summary>
        private int cntIBuscar;
        private int cntIAceptar;
        private int cntINuevo;
        private int cntIEliminar;
        private int cntICancelar;
        private int cntICarpeta;
        private int cntICerrar;
        private int cntIVer;
        private int cntIAyuda;
        private int cntIAgente;
        /// <summary>
        /// True once the form's object type has any visible related collection. While this,
        /// pBotTradAdd or pBotFirma is true and pBotAsoClean is false, HabilitaBotones skips its
        /// default-options block, so the extra buttons are worked out only once.
        /// </summary>
        private bool pBotAsocAdd;
        /// <summary>
        /// The switch behind BotAsociados, true from the constructor. While it is false
        /// HabilitaBotones does not build the related-records menu.
        /// </summary>
        private bool pBotAsociados;
        /// <summary>
        /// Set only when the session parameter MuestraConsultasGuardadas is on and a parent object
        /// exists. It is true when the dbNTNoTocar cache has current rows whose Entidad equals the
        /// parent's key, and it drives the BtnTraducir button.
        /// </summary>
        private bool pBotTradAdd;
        /// <summary>
        /// True when the dbNTTraducciones cache returns any row for the form's type; it drives the
        /// BotonFirma button.
        /// </summary>
        private bool pBotFirma;
        private EBotonesMant pBotonesMant;
        private EMenu pSeguridadObjeto;
        /// <summary>
        /// Empty at first. DescargarAsociados stores the removed menu's Before value here, and the
        /// rebuilt BtnAsociados receives it as BotonAdd's seventh argument.
        /// </summary>
        private string pBefore;
        /// <summary>
        /// Set by DescargarAsociados to force the default-options block to run again. It is cleared
        /// only after the related-records menu is rebuilt.
        /// </summary>
        private bool pBotAsoClean;
        /// <summary>
        /// Created once in AsignaDockControl. The bar is drawn inside it, and the handlers below
        /// copy this control's bounds and dock style onto it.
        /// </summary>
        internal StandaloneBarDockControl pStandaloneBarDockControl;
        /// <summary>
        /// State behind this class's Visible property; the setter passes it to the bar and the dock
        /// control rather than to the base control.
        /// </summary>
        private bool pVisible;
        private IContainer components;

        /// <summary>
        /// Fields are set before InitializeComponent wires the handlers. AsignaDockControl acts
        /// only if barBotonera already exists, and otherwise the dock control is created later by
        /// HabilitaBotones.
        /// </summary>
        public CntBotonera()
        {
            cntIBuscar = 1035;
            cntIAceptar = 1034;
            cntINuevo = 1036;
            cntIEliminar = 1037;
            cntICancelar = 1032;
            cntICarpeta = 1033;
            cntICerrar = 1031;
            cntIVer = 1038;
            cntIAyuda = 7000;
            cntIAgente = 8027;
            pSeguridadObjeto = EMenu.eMenusTodos;
            pBefore = string.Empty;

            InitializeComponent();

            MetodoObjeto = atu.Ew;
            // The height goes through GetScaledHeight: 60 with text below the icons, otherwise 30,
            // the same values UpdateIconsTextMode uses.
            Height = GetScaledHeight(pShowTextBelowIcons ? 60 : 30);
            AsignaDockControl();
            pVisible = true;
            pBotAsociados = true;
        }

        /// <summary>
        /// Método de dibujado del control
        /// </summary>
        /// <param name="pEvent"></param>
        protected override void OnPaint(PaintEventArgs pEvent)
        {
            // Base painting runs first so the design-time frame is drawn on top.
            base.OnPaint(pEvent);

            if (pDesignMode)
            {
                var pen1 = new Pen(Color.FromKnownColor(KnownColor.ControlDark));

                // Width and height are reduced by one so the right and bottom lines stay inside
                // the control: for a 200x30 control the rectangle spans x 0 to 199 and y 0 to 29.
                var rect = new Rectangle(new Point(0, 0),
                    new Size(Size.Width - 1, Size.Height - 1));

                pEvent.Graphics.DrawRectangle(pen1, rect);
                pen1.Dispose();
            }
        }

        /// <summary>
        /// Asigna el formulario del Bar Manager al cambiar el contenedor.
        /// </summary>
        private void CntBotonera_ParentChanged(object sender, EventArgs e)
        {
            // The manager has to exist before its Form is read below.
            if (barManager == null)
            {
                CreaBarManager();
            }

            // Only an unset Form is assigned, so the first parent wins. A form parent ties the
            // manager to the containing form and stops there; a control parent ties it to that
            // control.
            if (Parent != null && Parent is IForm && barManager.Form == null)
            {
                barManager.Form = FindForm();
                return;
            }

            if (Parent != null && Parent is IControl && barManager.Form == null)
            {
                barManager.Form = Parent;
            }
        }

        /// <summary>
        /// Ajusta la posición y el tamaño de la barra acoplada.
        /// </summary>
        private void CntBotonera_LocationSizeChanged(object sender, EventArgs e)
        {
            // Shared by LocationChanged and SizeChanged, and ignored until the dock control
            // exists. Copying the bounds keeps the bar drawn exactly over this control.
            if (pStandaloneBarDockControl != null)
            {
                pStandaloneBarDockControl.Location = Location;
                pStandaloneBarDockControl.Size = Size;
            }
        }

        /// <summary>
        /// Ajusta el acoplamiento de la barra acoplada.
        /// </summary>
        private void CntBotonera_DockChanged(object sender, EventArgs e)
        {
            if (pStandaloneBarDockControl != null)
            {
                // Keeps the dock control's Dock equal to this control's, so a docked botonera
                // keeps its bar in the same place.
                pStandaloneBarDockControl.Dock = Dock;
            }
        }

        /// <summary>
        /// Seguridad de los botones estándar a mostrar en la botonera
        /// </summary>
        [Category("Ahora")]
        [DefaultValue(EMenu.eMenusTodos)]
        [Description("Determina la seguridad de los botones a mostrar")]
        public EMenu SeguridadObjeto
        {
            get => pSeguridadObjeto;
            set
            {
                // The field is set before HabilitaBotones runs, but HabilitaBotones may replace it
                // with a mask derived from the object's state.
                pSeguridadObjeto = value;
                HabilitaBotones();
            }
        }

     
        /// <summary>
        /// Indica si muestra la barra de botones
        /// </summary>
        [Category("Ahora")]
        [DefaultValue(true)]
        [Description("Determina la visibilidad del control")]
        public bool Visible
        {
            // Returns the stored flag, not the base control's visibility.
            get => pVisible;

            set
            {
                pVisible = value;
                if (barBotonera != null)
                {
                    // The bar is hidden or shown too, when it already exists.
                    barBotonera.Visible = value;
                }

                if (value && barBotonera != null && barBotonera.StandaloneBarDockControl != null)
                {
                    // Si es visible, traerlo hacia delante para que no se quede oculto detrás de otros controles
                    ((Control)barBotonera.StandaloneBarDockControl).BringToFront();
                }

                // Botonera propagada bajo botonera del padre.
                if (pStandaloneBarDockControl != null)
                {
                    ((Control)pStandaloneBarDockControl).Visible = value;
                }
            }
        }

        /// <summary>
        /// Texto bajo los iconos de la botonera
        /// </summary>	
        [Browsable(false), DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowTextBelowIcons
        {
            get => pShowTextBelowIcons;
            set
            {
                // UpdateIconsTextMode runs only when the value changes, so setting the same value
                // does not loop over the tools or change the height again.
                var previousShowText = pShowTextBelowIcons;
                pShowTextBelowIcons = value;
                if (value != previousShowText)
                {
                    UpdateIconsTextMode();
                }
            }
        }


        /// <summary>
        /// Objeto al que llamarán los métodos del formulario.
        /// </summary>
        [Category("Ahora")]
        [DefaultValue("EObjeto.ObjGlobal")]
        [Description("Determina el alcance del método del objeto al que llamará")]
        public string MetodoObjeto
        {
            // Stored in the base field pMetodoObjeto; the constructor sets it to atu.Ew.
            get => pMetodoObjeto;
            set => pMetodoObjeto = value;
        }

        /// <summary>
        /// Botones de mantenimiento gestionados por el formulario.
        /// </summary>
        [DefaultValue(EBotonesMant.eBotMant_Ninguno)]
        [Category("Ahora")]
        [Description("Botones de mantenimiento")]
        public EBotonesMant BotonesMantenimiento
        {
            get => pBotonesMant;
            set
            {
                // The flags are re-evaluated at once through HabilitaBotones; it only decides
                // visibility for Ver, Aceptar, Cancelar and part of Cerrar.
                pBotonesMant = value;
                HabilitaBotones();
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Muestra / Oculta los botones asociados.
        /// </summary>
        public bool BotAsociados
        {
            get => pBotAsociados;
            set
            {
                // If the menu does not exist yet, only the flag is stored, and HabilitaBotones
                // then builds the menu only while the flag is true.
                if (Boton("BtnAsociados") != null)
                {
                    Boton("BtnAsociados").Visible = value;
                }
                pBotAsociados = value;
            }
        }


        /// <summary>
        /// Habilita o inhabilita los botones de la botonera.
        /// </summary>
        public void HabilitaBotones(bool aNuevo = false)
        {
            // Any exception is traced rather than thrown, so a failed refresh leaves the bar
            // partly updated but the form running.
            try
            {
                // The dock control needs a form to attach to, so nothing happens until the control
                // has a parent.
                if (Parent == null)
                {
                    return;
                }

                // Both calls create their objects only on the first pass; later calls just rebind
                // and show the bar.
                CreaBarManager();
                AsignaDockControl();

                bool nuevoPrevio = false;
                // Si tenemos un objeto asignado
                //Leemos la seguridad de este
                //Necesitamos la seguridad actualizada para mostrar los campos correctos (los debemos ocultar)
                if (Objeto != null && Objeto.Entorno.ValoresMenu(Objeto.Estado()) != EMenu.eMenuRefrescar && SeguridadObjeto != EMenu.eMenuNinguno)
                {
                    // Written to the field, not the property, so the setter does not call this
                    // method again. Bits of eMenusTodos that are present in the state mask are
                    // cleared. For example, if the state mask is eMenuBorrar, the result is every
                    // option except delete.
                    pSeguridadObjeto = EMenu.eMenusTodos ^ Objeto.Entorno.ValoresMenu(Objeto.Estado());
                    // Cuando el objeto nuevo esté guardado, mostraremos siempre los botones Buscar (Asociados) y Traducir
                    nuevoPrevio = Objeto.Nuevo;
                }

                // Matched by EndUpdate further down, so the manager applies all visibility changes
                // in one layout pass.
                barManager.BeginUpdate();

                // Botones Estandar
                // Visibles
                btnVer.Visible = (BotonesMantenimiento & EBotonesMant.eBotMant_Ver) == EBotonesMant.eBotMant_Ver;
                btnAceptar.Visible = (BotonesMantenimiento & EBotonesMant.eBotMant_Aceptar) == EBotonesMant.eBotMant_Aceptar;
                btnCancelar.Visible = (BotonesMantenimiento & EBotonesMant.eBotMant_Cancelar) == EBotonesMant.eBotMant_Cancelar;

                // For a new record that was just saved (nuevoPrevio true), Guardar shows whatever
                // the mask says, while Nuevo, Eliminar and Imprimir are hidden.
                btnGuardar.Visible = ((SeguridadObjeto & EMenu.eMenuGuardar) == EMenu.eMenuGuardar) || nuevoPrevio;
                btnNuevo.Visible = ((SeguridadObjeto & EMenu.eMenuAñadir) == EMenu.eMenuAñadir) && !nuevoPrevio;
                btnEliminar.Visible = ((SeguridadObjeto & EMenu.eMenuBorrar) == EMenu.eMenuBorrar) && !nuevoPrevio;
                btnImprimir.Visible = ((SeguridadObjeto & EMenu.eMenuImprimir) == EMenu.eMenuImprimir) && !nuevoPrevio;
                // Cerrar shows when its flag is set. It also shows when there is some security,
                // the object is not new, and the mask lacks eMenuGuardar, so for example a
                // read-only mask gets a close button instead of save.
                btnCerrar.Visible = (BotonesMantenimiento & EBotonesMant.eBotMant_Cerrar) == EBotonesMant.eBotMant_Cerrar
                                    || (SeguridadObjeto != EMenu.eMenuNinguno && !nuevoPrevio && (SeguridadObjeto & EMenu.eMenuGuardar) != EMenu.eMenuGuardar);

                // The parent object is the first registered object whose child collection type
                // equals the form's type; its key filters the cached rows and the excluded
                // collections.
                IObjeto padre = null;
                var formulario = ObjetoFormulario;
                if (formulario != null)
                {
                    // No object with this form's type as its child collection leaves padre null.
                    padre = pObj.Objetos.FirstOrDefault(aObj => aObj.HijoColeccion == formulario.Tipo);
                }

                // Opciones por defecto
                if (!pBotAsocAdd && !pBotTradAdd && !pBotFirma || pBotAsoClean)
                {
                    // Obtiene si tiene o no datos asociados el objeto
                    if (formulario != null)
                    {
                        // True if any entry of the type's Visibles collection is true.
                        pBotAsocAdd = pObj.Objetos[formulario.Tipo].Visibles.Any(aVisible => aVisible);
                        if (pCn.Sesion.ParametroBool(EParametroSesion.MuestraConsultasGuardadas) && padre != null)
                        {
                            // The filter compares Entidad with the parent's key in double quotes
                            // and counts only current rows.
                            var dv = new DataView(pCn.CacheAplicacion(EDataBase.dbNTNoTocar), string.Format("Entidad=\"{0}\"", padre.Clave), atu.Nm, DataViewRowState.CurrentRows);
                            pBotTradAdd = (dv.Count > 0);
                        }
                        // The filter is atu.ModuloT followed by the form type as a SQL string
                        // literal; any returned row enables the sign button.
                        var traducciones = pCn.CacheAplicacion(EDataBase.dbNTTraducciones).Select(atu.ModuloT + LorlaRo.CUtil.SqlString(formulario.Tipo, true), atu.Nm);
                        pBotFirma = traducciones.Count() > 0;

                        // Opciones por defecto
                        // --> Botón Asocidados/Generar informes.
                        if (pBotAsocAdd && pBotAsociados )
                        {
                            // Carga en el objeto los menús de los objetos utilizados
                            // Determina si crea el menú Informes o Asociados y carga el menú con la lista de informes / asociados
                            var pTextIW = pCn != null ? pCn.Traducir(4595, "&Asociados...") : "&Asociados...";
                            // Created once and reused on later passes; pBefore carries the Before
                            // value of a menu removed by DescargarAsociados.
                            if (btnAsociados == null)
                            {
                                btnAsociados = BotonAdd(pTextIW, "BtnAsociados", string.Empty, ETipo_Menu.eTipo_Menu_Menu, false, null, pBefore, 0, string.Empty, string.Empty);
                            }
                            // Disabled while the form's object is still new.
                            btnAsociados.Enabled = !formulario.Nuevo;

                            // Recorre todos los objetos informes
                            // Informes de lineas
                            foreach (string claveHijo in pObj.Objetos[formulario.Tipo].Adicionales)
                            {
                                if (pObj.Objetos[formulario.Tipo].Visibles[claveHijo])
                                {
                                    IObjeto objHijo = pObj.Objetos[claveHijo];
                                    // Comprobar que no está ocultos para este formulario
                                    if (objHijo.Permision != EPermUsu.ePerm_NotShow && !pObj.Objetos[formulario.Tipo].ColeccionExcluida(padre?.Clave, claveHijo))
                                    {
                                        // Items are added under the BtnAsociados menu, and their
                                        // Group is set so DescargarAsociados can find and remove
                                        // them.
                                        var item = BotonAdd((string)objHijo[atu.DescrW], objHijo.Clave.ToString(), "BtnAsociados", ETipo_Menu.eTipo_Menu_Boton,
                                                  false, objHijo[atu.Nm].ToString(), string.Empty, 0, string.Empty, string.Empty);
                                        item.Group = "BtnAsociados";
                                    }
                                }
                            }
                            // Cleared only here, so while the menu is not rebuilt the
                            // default-options block keeps running on every call.
                            pBotAsoClean = false;
                        }

                        // --> Botón Traducir.
                        // Like the related-records menu, these buttons are added only once.
                        if (pBotTradAdd)
                        {
                            // The translate button is created once and kept on later calls.
                            if (btnTraducir == null)
                            {
                                btnTraducir = BotonAdd(DescrTraducir, "BtnTraducir", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, null, string.Empty, 0, string.Empty, string.Empty);
                            }
                            btnTraducir.Enabled = !formulario.Nuevo;
                            btnTraducir.Group = "BtnTraducir";
                        }

                        // --> Botón ABHSign para ficheros firmados.
                        if (pBotFirma)
                        {
                            // The sign button is created once; its name is set again on each pass
                            // through this block.
                            if (btnABHSign == null)
                            {
                                btnABHSign = BotonAdd(DescrFirmar, "BotonFirma", string.Empty, ETipo_Menu.eTipo_Menu_Boton, true, null, string.Empty, 0, string.Empty, string.Empty);
                            }
                            btnABHSign.Enabled = !formulario.Nuevo;
                            btnABHSign.Name = "BotonFirma";
                        }
                    }
                }

                // These three checks run on every call, even when the block above is skipped, so
                // the buttons are enabled once a new object is saved.
                if (pBotAsocAdd && Objeto != null && btnAsociados != null)
                {
                    btnAsociados.Enabled = !Objeto.Nuevo;
                }

                if (pBotTradAdd && Objeto != null && btnTraducir != null)
                {
                    btnTraducir.Enabled = !Objeto.Nuevo;
                }

                if (pBotFirma && Objeto != null && btnABHSign != null)
                {
                    btnABHSign.Enabled = !Objeto.Nuevo;
                }

                // Botón Agentes 
                btnAgente.Visible = false;
                //Primero cargamos la lista de agentes si el formulario tiene
                if (FindForm() != null && FindForm() is IForm)
                {
                    var form = FindForm() as IForm;
                    // The lookup key is the assembly name, a dot and the form name, for example
                    // "Ventas.FrmPedido" for form FrmPedido in assembly Ventas.
                    string nomClase = form.GetType().Assembly.GetName().Name + "." + form.Name;
                    // Añadir Caché de aplicación para que no espere
                    var rows = pCn.CacheAplicacion(EDataBase.dbNTAgentes)?.Select("AgtNombreForm = '" + nomClase + "'");
                    // Rows count only when the botonera sits directly on the form. If the cache
                    // returns null, the ?. call is skipped and rows stays null.
                    if (rows != null && rows.Length > 0  && Parent == form)
                    {
                        btnAgente.Visible = false;

                        foreach (DataRow row in rows)
                            form.AgentesIA.Add(row["AgrNomAgente"].ToString());

                        form.AgenteAsociado = true;
                    }

                }
                // Información Extendida
                btnAyuda.Visible = false;
                // The same lookup as for agents, against the help cache. When rows match, the help
                // icon is shown and the help nodes are added to the form.
                if (FindForm() != null && FindForm() is IForm)
                {
                    var form = FindForm() as IForm;
                    string nomClase = form.GetType().Assembly.GetName().Name + "." + form.Name;
                    // Añadir Caché de aplicación para que no espere
                    var rows = pCn.CacheAplicacion(EDataBase.dbNTAyudas)?.Select("AgtNombreForm = '" + nomClase + "'");

                    if (rows != null && rows.Length > 0 && Parent == form)
                    {
                        btnAyuda.Visible = true;

                        foreach (DataRow row in rows)
                            form.NodosAyuda.Add(row["AyfNodoHelp"].ToString());

                        form.AyudaAsociada = true;
                    }
                }

                // Replaces the indent of 10 set when the bar was created.
                barBotonera.BarItemHorzIndent = 6;
                
                barManager.AllowQuickCustomization = false;
                // Scripts run after EndUpdate, so a pre-botonera script sees the final visibility
                // and can still change it.
                barManager.EndUpdate();

                if (ActivarScripts)
                {
                    EjecutaScript(Entorno.Script.Scripts(EScript.pEscPreBotonera));
                }
            }
            catch (Exception exc)
            {
                pTr.Trace(TracerOrigen.TError, ETraceId.ETrace_General, atu.Errores, 0, pCn.Traducir(0, atu.MessageErr + exc.ToString()), false);
            }
        }

        /// <summary>
        /// Crea el Bar Manager asociado a la botonera.
        /// </summary>
        public void CreaBarManager()
        {
            // Everything below runs once per control. Later calls find the manager and return.
            if (barManager == null)
            {
                barManager = new BarManager();
                barManager.CustomDrawItem += new BarItemCustomDrawEventHandler(BarManager_CustomDrawItem_Botonera);
                // Docking and every customization option are off, so users cannot move or edit the
                // bar.
                barManager.DockingEnabled = false;
                barManager.AllowCustomization = false;
                barManager.AllowQuickCustomization = false;
                barManager.AllowShowToolbarsPopup = false;
                barManager.BeginUpdate();

                // Barra principal + posición y separación
                barBotonera = new Bar(barManager, "Botonera");
                barBotonera.DockRow = 0;
                barBotonera.BarItemVertIndent = 5;
                barBotonera.BarItemHorzIndent = 10;
                barBotonera.OptionsBar.DisableCustomization = true;
                barBotonera.OptionsBar.UseWholeRow = true;
                barBotonera.OptionsBar.DrawDragBorder = false;

                // Makes this bar the target of the BotonAdd calls that follow.
                BarActual = barBotonera;

                // Botón GUARDAR
                // --> Creamos el botón + Añadimos a la colección de botones + Añadimos a la barra de botones estandard + Le asociamos su Tag
                var pTextIW = pCn != null ? pCn.Traducir(1887, "Guardar&!F2") : "Guardar&!F2";
                btnGuardar = BotonAdd(pTextIW, "Guardar", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIBuscar, string.Empty, -7, string.Empty, string.Empty);
                // Each standard button is also registered in pColTools under its own name.
                pColTools.Add(btnGuardar, btnGuardar.Name);

                // Botón NUEVO
                pTextIW = pCn != null ? pCn.Traducir(1500, "&Nuevo &F4") : "&Nuevo &F4";
                btnNuevo = BotonAdd(pTextIW, "Nuevo", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIAceptar, string.Empty, -8, string.Empty, string.Empty);
                pColTools.Add(btnNuevo, btnNuevo.Name);

                // Botón ELIMINAR
                pTextIW = pCn != null ? pCn.Traducir(1306, "&Eliminar") : "&Eliminar";
                btnEliminar = BotonAdd(pTextIW, "Eliminar", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntINuevo, string.Empty, -9, string.Empty, string.Empty);
                pColTools.Add(btnEliminar, btnEliminar.Name);

                // Botón IMPRIMIR
                pTextIW = pCn != null ? pCn.Traducir(1760, "I&mprimir") : "I&mprimir";
                btnImprimir = BotonAdd(pTextIW, "Imprimir", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIEliminar, string.Empty, -10, string.Empty, string.Empty);
                pColTools.Add(btnImprimir, btnImprimir.Name);

                // Botón ACEPTAR
                pTextIW = pCn != null ? pCn.Traducir(981, "&Aceptar") : "&Aceptar";
                btnAceptar = BotonAdd(pTextIW, "Aceptar", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntICancelar, string.Empty, 0, string.Empty, string.Empty);
                pColTools.Add(btnAceptar, btnAceptar.Name);

                // Botón CANCELAR
                pTextIW = pCn != null ? pCn.Traducir(10426, "C&ancelar") : "C&ancelar";
                btnCancelar = BotonAdd(pTextIW, "Cancelar", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntICarpeta, string.Empty, 0, string.Empty, string.Empty);
                pColTools.Add(btnCancelar, btnCancelar.Name);

                // Botón CERRAR
                pTextIW = pCn != null ? pCn.Traducir(1602, "&Cerrar") : "&Cerrar";
                btnCerrar = BotonAdd(pTextIW, "Cerrar", string.Empty, ETipo_Menu.eTipo_Menu_Boton, true, cntICerrar, string.Empty, -11, string.Empty, string.Empty);
                pColTools.Add(btnCerrar, btnCerrar.Name);

                // Botón VER
                pTextIW = pCn != null ? pCn.Traducir(1315, "&Ver") : "&Ver";
                btnVer = BotonAdd(pTextIW, "Ver", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIVer, string.Empty, 0, string.Empty, string.Empty);
                pColTools.Add(btnVer, btnVer.Name);

                // Botón Agente
                btnAgente = BotonAdd(string.Empty, "WallP", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIAgente, string.Empty, 0, string.Empty, string.Empty);
                // The agent and help icons are aligned to the right end of the bar. Their hints
                // are not translated in design mode.
                btnAgente.ForzarColorIcono = true;
                (btnAgente as AhoraTool).Item.Alignment = BarItemLinkAlignment.Right;
                (btnAgente as AhoraTool).Item.Hint = pDesignMode ? string.Empty : pCn.Traducir(0, "Ayuda Agente IA para este formulario");

                pColTools.Add(btnVer, btnAgente.Name);

                // Información Extendida Ctrl+F1
                btnAyuda = BotonAdd(string.Empty, "Extend", string.Empty, ETipo_Menu.eTipo_Menu_Boton, false, cntIAyuda, string.Empty, 0, string.Empty, string.Empty);
                btnAyuda.ForzarColorIcono = true;
                (btnAyuda as AhoraTool).Item.Alignment = BarItemLinkAlignment.Right;
                (btnAyuda as AhoraTool).Item.Hint = pDesignMode ? string.Empty : pCn.Traducir(0, "Ayuda en este formulario (Ctrl + F1)");

                pColTools.Add(btnVer, btnAyuda.Name);

                // The click handler is attached only after the initial items exist.
                barManager.EndUpdate();

                // Se asocia el evento del control principal
                barManager.ItemClick += new ItemClickEventHandler(BarManager_ItemClick);
                // Por defecto está oculto
                barBotonera.Visible = false;
            }
        }

        /// <summary>
        /// Acopla la barra de botones en un control independiente del formulario.
        /// </summary>
        private void AsignaDockControl()
        {
            // Nothing happens until CreaBarManager has built the bar.
            if (barBotonera != null)
            {
                barBotonera.DockStyle = BarDockStyle.Standalone;
                // The dock control is created and registered with the manager only once.
                if (pStandaloneBarDockControl == null)
                {
                    pStandaloneBarDockControl = new StandaloneBarDockControl();
                    barManager.DockControls.Add(pStandaloneBarDockControl);
                    barBotonera.StandaloneBarDockControl = pStandaloneBarDockControl;
                    if (barManager.Form == null)
                    {
                        // If ParentChanged has not already set the manager's Form, the containing
                        // form is used.
                        barManager.Form = FindForm();
                    }
                    // A WinForms control has one parent, so each later Controls.Add moves it. It
                    // ends inside a PanelControl parent when there is one, and otherwise on the
                    // form.
                    barManager.Form.Controls.Add(pStandaloneBarDockControl);
                    pStandaloneBarDockControl.CausesValidation = false;
                    barBotonera.Manager = barManager;
                    barBotonera.DockStyle = BarDockStyle.Standalone;
                    pStandaloneBarDockControl.Dock = Dock;
                    pStandaloneBarDockControl.Location = Location;
                    pStandaloneBarDockControl.Size = Size;
                    FindForm().Controls.Add(pStandaloneBarDockControl);
                    ((Control)pStandaloneBarDockControl).Visible = true;
                    if (Parent is PanelControl panel)
                    {
                        panel.Controls.Add(pStandaloneBarDockControl);
                    }
                }
                // Runs on every call, so the bar is rebound to the dock control and shown again
                // even after it was hidden.
                barBotonera.StandaloneBarDockControl = pStandaloneBarDockControl;
                barBotonera.Visible = true;
            }
        }

        /// <summary>
        /// Descarga los botones asociados de la botonera.
        /// </summary>
        public void DescargarAsociados()
        {
            // With no menu the only effect is the flag at the end, which still makes
            // HabilitaBotones rebuild the default options.
            if (btnAsociados != null)
            {
                if ((btnAsociados as AhoraTool).Childs != null)
                {
                    (btnAsociados as AhoraTool).Childs.Clear();
                }

                // Walked from the end, so removing an item does not skip the one after it.
                for (int i = pColTools.Count; i >= 1; i--)
                {
                    if (pColTools[(Valor)i].Group == "BtnAsociados")
                    {
                        (pColTools[(Valor)i] as AhoraTool).Item.Links.Clear();
                        pColTools.Items.Remove((Valor)i);
                    }
                }

                // A second pass removes the BtnAsociados menu item itself, after its grouped
                // children are gone.
                for (int i = pColTools.Count; i >= 1; i--)
                {
                    if (pColTools[(Valor)i].Name == "BtnAsociados")
                    {
                        (pColTools[(Valor)i] as AhoraTool).Item.Links.Clear();
                        pColTools.Items.Remove((Valor)i);
                    }
                }

                // The menu's Before value is kept so the rebuilt menu is created with the same
                // value, and the null reference makes HabilitaBotones create it again.
                pBefore = btnAsociados.Before;
                btnAsociados = null;
            }
            pBotAsoClean = true;
        }

        /// <summary>
        /// Actualiza el modo de texto de los iconos y la altura de la botonera.
        /// </summary>
        private void UpdateIconsTextMode()
        {
            // Every tool switches to large icons when text is shown below them, and the height is
            // then recalculated.
            foreach (IAhoraTool tool in ColTools)
            {
                tool.UseLargeIcon = pShowTextBelowIcons;
            }
            Height = GetScaledHeight(pShowTextBelowIcons ? 60 : 30);
        }

        /// <summary>
        /// Control-array members; each one delegates to ExtensionControl with this control.
        /// </summary>
        [Browsable(false)]
        public int Index => ExtensionControl.GetIndex(this);

        [Browsable(false)]
        public int LBound => ExtensionControl.GetLBound(this);

        [Browsable(false)]
        public int UBound => ExtensionControl.GetUBound(this);

        [Browsable(false)]
        public int Count => ExtensionControl.GetCount(this);

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, then lets the base
            // class release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only wires the handlers: location and size changes share one handler that copies the
        /// bounds to the dock control.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CntBotonera));
            SuspendLayout();
            ResumeLayout(false);
            ParentChanged += new EventHandler(CntBotonera_ParentChanged);
            DockChanged += new EventHandler(CntBotonera_DockChanged);
            LocationChanged += new EventHandler(CntBotonera_LocationSizeChanged);
            SizeChanged += new EventHandler(CntBotonera_LocationSizeChanged);
        }
        #endregion

        #region Implementacion Interface IControl

        /// <summary>
        /// The explicit IControl members forward to the base Control, so code that uses the
        /// interface reads and changes the same state as direct access.
        /// </summary>
        int IControl.Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }
        string IControl.Name
        {
            get { return base.Name; }
        }
        int IControl.Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }
        int IControl.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }
        int IControl.Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }
        void IControl.SetBounds(int aX, int aY, int aWidth = 0, int aHeight = 0)
        {
            base.SetBounds(aX, aY, aWidth, aHeight);
        }
        bool IControl.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        int IControl.TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        bool IControl.TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Setting Parent through the interface raises ParentChanged, which attaches the bar
        /// manager to the new form or control.
        /// </summary>
        Control IControl.Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }
        System.Windows.Forms.Form IControl.FindForm()
        {
            return base.FindForm();
        }
        void IControl.BringToFront()
        {
            base.BringToFront();
        }
        void IControl.SendToBack()
        {
            base.SendToBack();
        }
        event EventHandler IControl.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }
        event EventHandler IControl.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }
        event EventHandler IControl.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }
        event EventHandler IControl.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }
        event EventHandler IControl.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }
        event KeyEventHandler IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }
        event KeyPressEventHandler IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }
        event KeyEventHandler IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }
        event MouseEventHandler IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }
        event MouseEventHandler IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }
        event MouseEventHandler IControl.MouseUp
        {
            add { base.MouseUp += value; }
            remove { base.MouseUp -= value; }
        }
        event EventHandler IControl.Resize
        {
            add { base.Resize += value; }
            remove { base.Resize -= value; }
        }
        void IControl.Select()
        {
            base.Select();
        }
        #endregion
    }

    /// <summary>
    /// Evento de click sobre el enlace
    /// </summary>
    public class ToolClickedEventArgs : EventArgs
    {
        /// <summary>
        /// The tool passed to the constructor; the public setter can replace it later.
        /// </summary>
        private IAhoraTool pTool;

        /// <summary>
        /// Referencia a la barra de herramientas del botón enlace pulsado.
        /// </summary>
        public IAhoraTool ATool
        {
            get => pTool;
            set => pTool = value;
        }

        /// <summary>
        /// Constructor del elemento.
        /// </summary>
        /// <param name="atool">Herramienta de la barra de botones</param>
        public ToolClickedEventArgs(IAhoraTool atool)
        {
            // Assigned through the property, so the constructor and later assignments store the
            // tool the same way.
            this.ATool = atool;
        }
    }
}
