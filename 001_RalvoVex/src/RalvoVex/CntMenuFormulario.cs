/*
 * Builds a form's DevExpress menu from session-cached permission rows and exposes it through the
 * IControl, resizable and scriptable interfaces. MenuFormulario sets the order: I() creates the
 * BarManager and main bar once, and CrearMenu turns each matching CACHE_MENU_DATOS row into a
 * tool. MenuListados and MenuProcesos then add listing and process submenus for the current
 * object. Last, each permitted CACHE_MENU_BOTONES row places an already created tool on a second
 * bar. Tools are found by name through Boton and pColTools, so anything that refers to a tool by
 * name needs it created first.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using DraviVex;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using TorvoDex;
using System.Drawing;
using LorlaRo;
using Microsoft.VisualBasic;
using DevExpress.LookAndFeel;
using System.Data;

namespace RalvoVex;
using Strings = Microsoft.VisualBasic.Strings;
[ToolboxItem(true)]
public partial class CntMenuFormulario : BaseBotoneraMenu, ICntMenuFormulario {
        private bool pReady = false;
        /// <summary>
        /// pVisible is shared by Visible and MenuVisible. I() reads it when it first creates
        /// barMenu, so a value set before the bar exists is still applied.
        /// </summary>
        private bool pVisible = true;
        /// <summary>
        /// barMenuBotonera starts null so that MenuFormulario creates the button bar only when a
        /// permitted button row arrives. TabStop false keeps Tab navigation from stopping on the
        /// menu strip.
        /// </summary>
        public CntMenuFormulario()
        {
            InitializeComponent();
            this.TabStop = false;
            NoMostrar = false;
            barMenuBotonera = null;
        }

        /// <summary>
        /// Devuelve la herramienta del menú con el nombre indicado
        /// </summary>
        public IAhoraTool Tools(string aName)
        {
            return Boton(aName);
        }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool Ready
        {
            get
            {
                return pReady;
            }
            // Every assignment resizes the form and, when ActivarScripts is on, runs the
            // PROC_EVT_READY script, even if the value is unchanged. Setting Ready twice therefore
            // runs the script twice.
            set
            {
                pReady = value;
                CUtil.Form_AutoResize((Form)FindForm());
                if (ActivarScripts)
                {
                    EjecutaScript(PROC_EVT_READY);
                }
            }
        }

        /// <summary>
        /// Only stores the flag it shares with MenuVisible; unlike MenuVisible, it leaves an
        /// existing barMenu as it is.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return pVisible;
            }
            set
            {
                pVisible = value;
            }
        }

        [DefaultValue(true)]
        [Category("Ahora")]
        [Description("Determina si el menú es visible")]
        public bool MenuVisible {
            get {
            	return pVisible;
            	}
            // barMenu is null until I() runs. The value is still kept in pVisible, and I() applies
            // it when it creates the bar.
            set {
                pVisible = value;
                if (barMenu != null)
                {
                    barMenu.Visible = value;
                }
            }
        }

        /// <summary>
        /// Becomes true once MenuListados has added listings, which makes later calls return at
        /// once. Nothing here resets it, so listings are added at most once per control.
        /// </summary>
        private bool pListados = false;

        /// <summary>
        /// Set to the button bar as soon as one button row passes the security check.
        /// MenuFormulario then uses a height of 54 scaled units instead of 24.
        /// </summary>
        [Browsable(false)]
        internal Bar b_ { get; set; }

        /// <summary>
        /// When true, MenuFormulario skips the main menu, listings, processes and skin selector but
        /// still places button rows, and it returns false without resizing the form.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool NoMostrar { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Outlines the control's bounds in the designer. Width and height are reduced by one
            // because DrawRectangle covers Width + 1 by Height + 1 pixels, so a 200 by 24 control
            // gets a rectangle whose edges fall at x 199 and y 23.
            if (pDesignMode)
            {
                using Pen aPen = new Pen(Color.FromKnownColor(KnownColor.ControlDark));
                Rectangle aRectangle = new Rectangle(new Point(0, 0), new Size(base.Size.Width - 1, base.Size.Height - 1));
                e.Graphics.DrawRectangle(aPen, aRectangle);
            }
        }
        #region "Menu Principal"
        /// <summary>
        /// Metodo Cargar Los Listados del Objeto Seleccionado
        /// </summary>
        public void MenuListados(IItem aObj)
        {
            // After listings have been added once, calls for any other object add nothing.
            if (pListados)
            {
                return;
            }
            IAhoraTool aToolListado = null;
            if (pColTools.ContainsKey(ACV_MENU_PROC_4))
            {
                aToolListado = Boton(ACV_MENU_PROC_4);
            }
            // Listings come from one of two sources. If a tool named ACV_MENU_PROC_4 has a
            // non-empty Tag, they come from the collection that Tag names, run through process
            // ACV_MENU_PROC_9; otherwise they come from the object's own Listados rows. In this
            // first branch pListados is set even when the collection holds no objects.
            if (aToolListado != null && aToolListado.Tag is not null && aToolListado.Tag.ToString().Length > 0)
            {
                var aColObjs = pCn.Obj.DameColNothing((string)aToolListado.Tag);
                IColecciones aCol = (IColecciones)pCn.AhoraProceso(ACV_MENU_PROC_9, out var aRes, pCn, aColObjs);
                foreach (IItem aObjItem in aCol.Objetos)
                {
                    // Each tool is named ACV_MENU_PROC_10 followed by the object's CLF_NOM value,
                    // so names stay distinct only while those values do.
                    var aTool = MenuItemAdd(aObjItem.Descripcion, ACV_MENU_PROC_10 + aObjItem[CLF_NOM], ACV_MENU_PROC_4,
                                            ETipo_Menu.eTipo_Menu_Boton, false, false, (Valor)aObjItem.Tipo,
                                            ACV_MENU_PROC_4, ACV_MENU_PROC_4);
                    // The tag given at creation is replaced by the object's CID_OBJETO value.
                    aTool.Tag = aObjItem[CID_OBJETO];
                    aTool.Group = ACV_MENU_PROC_4;
                }
                pListados = true;
            }
            else
            {
                // A null or new object leaves pListados false, so a later call with a saved object
                // can still add its listings.
                if (aObj != null && !aObj.Nuevo)
                {
                    foreach (DataRowView dbr in aObj.Listados())
                    {
                        // The parent submenu is created on the first row only, so an object with
                        // no listings gets no empty submenu.
                        if (Boton(ACV_MENU_PROC_4) == null)
                        {
                            BotonAdd(ACV_MENU_PROC_11, ACV_MENU_PROC_4, ACV_MENU_PROC_4, ETipo_Menu.eTipo_Menu_Menu, false, null, ACV_MENU_PROC_4);
                        }
                        // BarActual is reset to the main bar because MenuFormulario leaves it on
                        // the button bar once a button row has been placed.
                        BarActual = barMenu;
                        var aTool = BotonAdd(dbr["LST_NOM"].ToString(), ACV_MENU_PROC_10 + dbr[CLF_NOM].ToString(), ACV_MENU_PROC_4,
                                             ETipo_Menu.eTipo_Menu_Boton, false, (Valor)pObj[CLF_NOM].Icono1, ACV_MENU_PROC_4, 0, ACV_MENU_PROC_4);
                        aTool.Group = ACV_MENU_PROC_4;
                        aTool.Tag = (Valor)dbr[CID_OBJETO].ToString();
                    }
                    pListados = true;
                }
            }
        }

        /// <summary>
        /// Metodo Cargar los Procesos del Objeto Seleccionado
        /// </summary>
        public void MenuProcesos(IItem aObj)
        {
            bool crear = false;
            // For a null or new object nothing is done, and the submenu keeps whatever visibility
            // it had.
            if (aObj != null && !aObj.Nuevo)
            {
                BarActual = barMenu;
                pObjProcesos = aObj;
                if (Boton(TORVODEX_PCC) == null)
                {
                    BotonAdd(ACV_MENU_PROC_12, TORVODEX_PCC, ACV_MENU_PROC_4, ETipo_Menu.eTipo_Menu_Menu, false, null, ACV_MENU_PROC_4);
                }
                // Hidden here; ActualizaVisibilidadProcesos at the end shows it again when the
                // object has process rows or visible child links.
                Boton(TORVODEX_PCC).Visible = false;
                // Maps a process name (PCO_NOM) to the tool representing it during this call, so
                // rows that repeat a name share one tool.
                var toolsCreated = new Dictionary<string, IAhoraTool>();
                // When the mnu_proc_sep tool is absent, tools are created for positions that have
                // none. Otherwise only tools that already exist at a position, or were taken for a
                // repeated name, are used.
                crear = Boton("mnu_proc_sep") == null;
                int ixItem = 0;
                foreach (DataRowView dbr in aObj.Procesos())
                {
                    ixItem += 1;
                    bool visibleByState = false;
                    string jkey = dbr["PCO_NOM"].ToString();
                    // A repeated name is skipped only when its tool is already enabled. A disabled
                    // one continues, so a later row with the same name can enable it.
                    if (toolsCreated.ContainsKey(jkey) && toolsCreated[jkey].Enabled)
                    {
                        continue;
                    }

                    // The object's state comes from the ACV_MENU_PROC_13 key when the object has
                    // one and from Estado() otherwise. A row is enabled when its PCO_EST equals
                    // that state or equals 99. With state 2, rows at 2 or 99 are enabled and a row
                    // at 3 is disabled.
                    if (aObj.Claves.ContainsKey(ACV_MENU_PROC_13))
                    {
                        visibleByState = int.Parse(dbr["PCO_EST"].ToString()) == aObj[ACV_MENU_PROC_13] || int.Parse(dbr["PCO_EST"].ToString()) == 99;
                    }
                    else
                    {
                        visibleByState = int.Parse(dbr["PCO_EST"].ToString()) == aObj.Estado() || int.Parse(dbr["PCO_EST"].ToString()) == 99;
                    }

                    IAhoraTool aTool = null;
                    // Tools are named by row position (ACV_MENU_PROC_15 + index +
                    // ACV_MENU_PROC_16), not by process name. An existing tool at position n is
                    // therefore reused for whatever process is now row n.
                    if (Boton(ACV_MENU_PROC_15 + Strings.Trim(ixItem.ToString()) + ACV_MENU_PROC_16) == null)
                    {
                        if (crear || (!crear && toolsCreated.ContainsKey(jkey)))
                        {
                            // Example with crear true and state 2, rows A at 1, B at 2, A at 2.
                            // Tool 1 is created for A, disabled, and tool 2 for B, enabled. The
                            // third row finds A disabled, takes tool 1 instead of making tool 3,
                            // and enables it.
                            aTool = toolsCreated.ContainsKey(jkey) ? toolsCreated[jkey]
                                        : BotonAdd(dbr[CDB_PERM_TEXTO].ToString(), ACV_MENU_PROC_15 + Strings.Trim(ixItem.ToString()) + ACV_MENU_PROC_16,
                                                   TORVODEX_PCC, ETipo_Menu.eTipo_Menu_Boton, false,
                                                   (Valor)pObj["PRO_PAIS_PCO"].Icono1, ACV_MENU_PROC_4, 0, ACV_MENU_PROC_4);
                            aTool.Group = TORVODEX_PCC;
                            aTool.Tag = (Valor)jkey;
                            aTool.Enabled = visibleByState;
                            // Keyed by the Tag just set, which equals jkey.
                            toolsCreated[(string)aTool.Tag] = aTool;
                            continue;
                        }
                    }

                    // Handles a tool that already exists at this position: it gets this row's
                    // state. toolsCreated then records either the earlier tool for this name or
                    // this tool, under that tool's own Tag.
                    Boton(ACV_MENU_PROC_15 + Strings.Trim(ixItem.ToString()) + ACV_MENU_PROC_16).Enabled = visibleByState;
                    aTool = toolsCreated.ContainsKey(jkey) ? toolsCreated[jkey] : Boton(ACV_MENU_PROC_15 + Strings.Trim(ixItem.ToString()) + ACV_MENU_PROC_16);
                    toolsCreated[(string)aTool.Tag] = aTool;
                }
                // True whenever the object returned any process rows, even if every one of them
                // ended disabled.
                TieneProcesosObjeto = ixItem > 0;
                ActualizaVisibilidadProcesos();
            }
        }

        /// <summary>
        /// Actualiza Dinamicamente cuantos procesos estan visibles
        /// </summary>
        public void ActualizaVisibilidadProcesos()
        {
            try
            {
                DevExpress.XtraBars.BarItemLinkCollection aColumnas = Enlaces(TORVODEX_PCC);
                // The submenu is examined only when it exists and at least one link places it on a
                // bar.
                if (Boton(TORVODEX_PCC) != null && aColumnas != null && aColumnas.Count >= 1)
                {
                    int aCantVisibles = 0;
                    DevExpress.XtraBars.BarSubItem aItemMenu = (pColTools[TORVODEX_PCC] as AhoraTool).Item as DevExpress.XtraBars.BarSubItem;
                    if (aItemMenu != null)
                    {
                        // Counts the child links that are visible and whose item's visibility is
                        // Always.
                        foreach (DevExpress.XtraBars.LinkPersistInfo lp in aItemMenu.LinksPersistInfo)
                        {
                            DevExpress.XtraBars.BarItemLink link = lp.Link;
                            DevExpress.XtraBars.BarItem aItem = link.Item;
                            if (link.Visible && aItem.Visibility == BarItemVisibility.Always)
                            {
                                aCantVisibles += 1;
                            }
                        }
                    }
                    // The submenu shows when the object has process rows or any child was counted
                    // above.
                    Boton(TORVODEX_PCC).Visible = TieneProcesosObjeto || aCantVisibles > 0;
                }
            }
            catch (Exception e)
            {
                // Errors are traced and not rethrown, so a failure here leaves only a trace entry.
                pTr.Trace(TracerOrigen.TError, ACV_MENU_PROC_21, ACV_MENU_PROC_22, 0, pCn.Traducir(0, ACV_MENU_PROC_19 + e.ToString()),false);
            }
        }

        public void PopupMenu(string aTool, Valor aFlags = null, Valor aX = null, Valor aY = null)
        {
            if (Boton(aTool) != null)
            {
                // A new PopupMenu is built on each call. It holds new links to the same items as
                // the named submenu's links, not the submenu itself.
                DevExpress.XtraBars.PopupMenu aPopMenu = new DevExpress.XtraBars.PopupMenu();
                foreach (DevExpress.XtraBars.BarItemLink obj in (((AhoraTool)Boton(aTool)).Item as DevExpress.XtraBars.BarSubItem).ItemLinks)
                {
                    aPopMenu.ItemLinks.Add(obj.Item);
                }
                aPopMenu.Manager = barManager;
                // Missing coordinates default to the current cursor position, which is in screen
                // coordinates.
                if (aX is null)
                {
                    aX = Cursor.Position.X;
                }
                if (aY is null)
                {
                    aY = Cursor.Position.Y;
                }
                var aForm = base.FindForm();
                // The popup is the form's context menu only while ShowPopup runs and is unset
                // right afterwards.
                barManager.SetPopupContextMenu(aForm, aPopMenu);
                aPopMenu.ShowPopup(barManager, new Point((int)aX, (int)aY));
                barManager.SetPopupContextMenu(aForm, null);
            }
        }

        public void EjecutaMenuProceso(string aProceso, IItem aObj, object EObjeto = null)
        {
            // Any name other than ACV_MENU_PROC_4 is looked up as ACV_MENU_PROC_17 + name under
            // ACV_MENU_PROC_12. The process runs against aObj only when both the process object
            // and aObj are non-null.
            if (aProceso != ACV_MENU_PROC_4)
            {
                IItem oP = (IItem)pCn.Obj.DameObjeto(ACV_MENU_PROC_12, ACV_MENU_PROC_17 + aProceso, false, false, false);
                if (oP != null && aObj != null)
                {
                    pCn.Obj.EjecutaProceso(oP, aObj);
                }
            }
        }
        #endregion
        #region "Popup Menu"
        public IAhoraTool MenuItemAdd(string aCaption, string aName, string aPadre, ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, bool aIniciaGrupo = false, bool aChecked = false, Valor aResId = null, string aBefore = "", string aIdAhoraProceso = "", int aIdTecla = 0)
        {
            // I() runs first so a tool can be added before MenuFormulario has built the bar
            // manager.
            this.I();
            return BotonAdd(aCaption, aName, aPadre, aTipo, aIniciaGrupo, aResId, aBefore, aIdTecla, aIdAhoraProceso);
        }

        public bool MenuItemDel(string aName)
        {
            try
            {
                DevExpress.XtraBars.BarItemLinkCollection aColumnas = null;
                aColumnas = Enlaces(aName);
                // Clearing the links takes the tool off every bar and menu it is placed on before
                // its name is dropped from pColTools; the BarItem itself is not removed from the
                // manager here.
                if (aColumnas != null)
                {
                    aColumnas.Clear();
                }
                pColTools.Remove(aName);
                return true;
            }
            catch (Exception e)
            {
                // Any failure is traced and reported to the caller as false.
                pTr.Trace(TracerOrigen.TError, ACV_MENU_PROC_21, ACV_MENU_PROC_23, 0, pCn.Traducir(0, ACV_MENU_PROC_19 + e.ToString()),false);
            }
            return false;
        }


        private DevExpress.XtraBars.BarItemLinkCollection Enlaces(string aName)
        {
            try
            {
                // Returns null for an unknown name or on error, so callers check for null. The
                // links returned are the places the tool's item appears, not its children.
                if (Boton(aName) == null)
                {
                    return null;
                }
                return ((AhoraTool)pColTools[aName]).Item.Links;
            }
            catch (Exception e)
            {
                pTr.Trace(TracerOrigen.TError, ACV_MENU_PROC_21, ACV_MENU_PROC_24, 0, pCn.Traducir(0, ACV_MENU_PROC_19 + e.ToString()),false);
            }
            return null;
        }

        public void EjecutaMenu(string aName)
        {
            try
            {
                // A missing tool throws only to reach the catch below, so the caller sees no
                // exception and the failure appears only in the trace.
                if (Boton(aName) == null)
                {
                    throw new ArgumentNullException(ACV_MENU_PROC_25 + aName + ACV_MENU_PROC_26);
                }

                ((AhoraTool)Boton(aName)).Execute();
            }
            catch (Exception e)
            {
                pTr.Trace(TracerOrigen.TError, ACV_MENU_PROC_21, ACV_MENU_PROC_27, 0, pCn.Traducir(0, ACV_MENU_PROC_19 + e.ToString()),false);
            }
        }
        #endregion
        #region "AhoraForm"
        /// <summary>
        /// Metodo que devuelve tamaño del area cliente al Form
        /// </summary>
        public void GetClientRect(ref int Left, ref int Top, ref int Right, ref int Bottom)
        {
            int aTop;
            CUtil.GetClientRect(this, out Left, out aTop, out Right, out Bottom);
            // Left, Right and Bottom come from CUtil, and its top value is discarded. Top is set
            // to this control's height so the client area starts below the menu.
            Top = base.Height;
        }
        /// <summary>
        /// Metodo para crear Menus del Formulario Segun el Tipo, retorna si lo hizo o no.
        /// </summary>
        public bool MenuFormulario(string aLib = "", string aFrmName = "")
        {
            try
            {
                // Returns false without touching the menu when the control is not on a form or
                // aLib equals ACV_MENU_PROC_4.
                if (base.FindForm() != null && aLib != ACV_MENU_PROC_4)
                {
                    bool aRes = false;
                    if (!NoMostrar)
                    {
                        I();
                        var dt = pCn.CacheSesion(CACHE_MENU_DATOS);
                        if (dt != null)
                        {
                            // Rows are filtered by library and form name through the
                            // ACV_MENU_PROC_28 format and sorted by ACV_MENU_PROC_2. The same
                            // filter is applied to the button rows below, so both sets match the
                            // same form.
                            var sqlFilter = string.Format(ACV_MENU_PROC_28, aLib, aFrmName);
                            var dv = new DataView(dt, sqlFilter, ACV_MENU_PROC_2, DataViewRowState.CurrentRows);
                            foreach (DataRowView vr in dv)
                            {
                                CrearMenu(vr);
                            }
                        }
                        // Listings and processes are added after the permission rows, so a listing
                        // source tool created from those rows is already present for MenuListados
                        // to find.
                        MenuListados(Objeto);
                        MenuProcesos(Objeto);
                        Dock = DockStyle.Top;
                        Height = GetScaledHeight(24);
                        aRes = true;
                        // Selector de Temas
                        if (DraviVex.GalmeTix.Current.GetService<SettingsErp>().SelectorSkin)
                        {
                            // The skin selector is right-aligned on the main bar. Its icon is
                            // tinted with the menu text colour when a palette is in use.
                            var skinButton = new SkinDropDownButtonItem();
                            SkinHelper.InitDropDownSkinGallery(skinButton);
                            skinButton.Alignment = BarItemLinkAlignment.Right;
                            var link = barMenu.ItemLinks.Add(skinButton);
                            if (pTenemosPaleta)
                            {
                                link.ImageOptions.SvgImage = WelveRia.SvgImageUtil.ColoreaSvg(pCn.DameIconoSvg(123), pColorTextoMenus);
                            }
                            else
                            {
                                link.ImageOptions.SvgImage = pCn.DameIconoSvg(123);
                            }

                            UserLookAndFeel.Default.StyleChanged += SkinProvider_RepaintHandler;
                            AxpSkin = true;
                        }
                    }
                    // Button rows are processed whether or not NoMostrar is set.
                    var dtb = pCn.CacheSesion(CACHE_MENU_BOTONES);
                    if (dtb != null)
                    {
                        var filterBoton = string.Format(ACV_MENU_PROC_28, aLib, aFrmName);
                        var dv = new DataView(dtb, filterBoton, ACV_MENU_PROC_3, DataViewRowState.CurrentRows);
                        foreach (DataRowView vr in dv)
                        {
                            // Admin users get every row; other users skip rows whose
                            // CDB_PERM_SEGURIDAD value equals ACV_MENU_PROC_18.
                            string granual = vr[CDB_PERM_SEGURIDAD].ToString();
                            // Each row gets its own BeginUpdate and EndUpdate pair. The finally
                            // block ends the update even when AmpliaMenu throws, before the outer
                            // catch traces the error.
                            barManager.BeginUpdate();
                            try
                            {
                            if (pCn.Sesion.EsAdmonUser || (!pCn.Sesion.EsAdmonUser && granual != ACV_MENU_PROC_18))
                            {
                                // The button bar is created on the first permitted row. It sits at
                                // DockRow 1, below the main bar at row 0, and fills its row.
                                if (barMenuBotonera is null)
                                {
                                    barMenuBotonera = new DevExpress.XtraBars.Bar(barManager, ACV_MENU_PROC_4);
                                    barMenuBotonera.DockRow = 1;
                                    barMenuBotonera.BarItemVertIndent = 5;
                                    barMenuBotonera.BarItemHorzIndent = 10;
                                    barMenuBotonera.OptionsBar.DisableCustomization = true;
                                    barMenuBotonera.OptionsBar.UseWholeRow = true;
                                    barMenuBotonera.OptionsBar.DrawDragBorder = false;
                                    barMenuBotonera.DockStyle = BarDockStyle.Top;
                                }
                                // BarActual stays on the button bar after this, which is why
                                // MenuListados resets it.
                                b_ = barMenuBotonera; base.BarActual = barMenuBotonera;
                                AmpliaMenu(vr);
                            }
                            }
                            finally
                            {
                                barManager.EndUpdate();
                            }
                        }
                    }
                    // aRes is true only when the main menu was built, so with NoMostrar the method
                    // returns false and skips the resize even if buttons were placed. Once b_ is
                    // set, the height becomes 54 scaled units instead of 24.
                    if (aRes)
                    {
                        if (b_ != null)
                        {
                            Height = GetScaledHeight(54);
                        }
                        CUtil.Form_AutoResize((Form)FindForm());
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                pTr.Trace(TracerOrigen.TError, ACV_MENU_PROC_21, ACV_MENU_PROC_29, 0, pCn.Traducir(0, ACV_MENU_PROC_19 + e.ToString()),false);
                return false;
            }
        }

        private void SkinProvider_RepaintHandler(object sender, EventArgs e)
        {
            if (AxpSkin)
            {
                AxpSkin = false;
            }
        }

        private void CrearMenu(System.Data.DataRowView aRow)
        {
            // Maps one permission row to a tool: CDB_PERM_TAG names the parent, CDB_PERM_TOOL the
            // tool's own name, and CDB_PERM_TIPOASPECTO its integer menu type.
            string aPadre = aRow[CDB_PERM_TAG].ToString();
            Valor AObjGrupo = aRow[CDB_PERM_ANDGRP].ToString();
            Valor aTag = (Valor)(aRow[CDB_PERM_TAG2].ToString() == ACV_MENU_PROC_4 ? null : aRow[CDB_PERM_TAG2].ToString());
            // A non-numeric, non-empty tag is treated as a key of pObj and replaced by that
            // entry's LLAVE value; a numeric tag is kept as given.
            if (!aTag.IsNumeric() && aTag.ToString().Length > 0)
            {
                    aTag = pObj[aTag]["LLAVE"];
            }
            // A parent process id equal to ACV_MENU_PROC_4 becomes 0. Any other value must parse
            // as an integer, or int.Parse throws out to MenuFormulario's catch.
            Valor aidProcPadre = (Valor)(aRow[CDB_PERM_IDPR].ToString() == ACV_MENU_PROC_4 ? 0 : int.Parse(aRow[CDB_PERM_IDPR].ToString()));
            Valor aidBusqueda = (Valor)aRow[CDB_PERM_IDBUS].ToString();
            ETipo_Menu aTipo = (ETipo_Menu)Convert.ToInt32(aRow[CDB_PERM_TIPOASPECTO]);
            string aCaption = aRow[CDB_PERM_TEXTO].ToString();
            // The caption is translated only when the row has a culture id and the session
            // language is not 0.
            if (!aRow[CDB_PERM_ID_CULTURA].Equals(System.DBNull.Value) && pCn.Sesion.IdIdioma != 0)
            {
                aCaption = pCn.Traducir(Convert.ToInt32(aRow[CDB_PERM_ID_CULTURA]), aCaption);
            }
            var aTool = BotonAdd(aCaption, aRow[CDB_PERM_TOOL].ToString(), aPadre, aTipo, AObjGrupo, aTag, ACV_MENU_PROC_4, (int)aidProcPadre, aidBusqueda, ACV_MENU_PROC_4);
            Valor visible = (Valor)aRow["FT_VISIBLE"].ToString();
            Valor visibleSeg = (Valor)aRow["SEG_PERM_VISIBLE"].ToString();
            Valor aBtnScript = (Valor)aRow["FT_SCRIPT_BUTTON"].ToString();
            if (aTool.Tipo == ETipo_Menu.eTipo_Menu_Check)
            {
                // Only check tools read FT_CHECKED, and the cast needs a boolean value in that
                // column.
                aTool.Checked = (bool)aRow["FT_CHECKED"];
            }
            aTool.VisibleSeg = visibleSeg;
            // A tool is visible only when both FT_VISIBLE and SEG_PERM_VISIBLE are true.
            aTool.Visible = (bool)visible && (bool)visibleSeg;
            // Tag is overwritten with the script value, so after this line it no longer holds
            // aTag.
            aTool.Tag = aBtnScript;
            aTool.BuscadorListado = aRow["FT_LISTADOTAG"].ToString();
            // Object security is checked only when the tool is still visible, an object is set and
            // OBJ_SEGURIDAD differs from ACV_MENU_PROC_4. VisibleSeg turns false when that item's
            // permission is ePerm_NotShow.
            if (aTool.Visible && pObj != null && aRow["OBJ_SEGURIDAD"].ToString()!=ACV_MENU_PROC_4)
            {
                    aTool.VisibleSeg = pCn.Obj.Items[aRow["OBJ_SEGURIDAD"].ToString()].Permision != EPermUsu.ePerm_NotShow;
            }
        }

        private void AmpliaMenu(System.Data.DataRowView aRow)
        {
            // Places the tool that CrearMenu created under the same CDB_PERM_TOOL name on the
            // button bar, so its item is shared with the main menu rather than copied.
            var aTool = Boton(aRow[CDB_PERM_TOOL].ToString());
            barMenuBotonera.InsertItem(null, ((AhoraTool)aTool).Item);
            return;
        }

        public void Inicializar()
        {
        }
        #endregion

        #region "AhoraMenu"

        /// <summary>
        /// Crea el Menu Principal del Formulario
        /// </summary>
        internal void I()
        {
            // Setup runs once. A bar manager supplied earlier through MenuBarManager also skips
            // creating barMenu and attaching the event handlers.
            if (barManager == null)
            {
                barManager = new BarManager();
                barManager.CustomDrawItem += this.BarManager_CustomDrawItem_MenuFormulario;
                barManager.Form = base.FindForm();
                barManager.BeginUpdate();
                barManager.AllowQuickCustomization = false;
                barManager.AllowCustomization = false;
                barManager.AllowShowToolbarsPopup = false;
                // The main bar is the manager's MainMenu, docked at row 0, limited to the top
                // edge, and visible according to pVisible.
                barMenu = new DevExpress.XtraBars.Bar(barManager, ACV_MENU_PROC_4);
                barMenu.DockStyle = BarDockStyle.Top;
                barMenu.DockRow = 0;
                this.barManager.MainMenu = barMenu;
                barMenu.Visible = pVisible;
                barMenu.OptionsBar.DrawDragBorder = false;
                barMenu.CanDockStyle = BarCanDockStyle.Top;
                barMenu.OptionsBar.AllowQuickCustomization = false;
                BarActual = barMenu;
                barManager.EndUpdate();
                // The click and highlight handlers are attached after EndUpdate; the custom-draw
                // handler was attached before BeginUpdate.
                barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(BarManager_ItemClick);
                barManager.HighlightedLinkChanged += this.BarManager_HighlightedLinkChanged;
                this.Dock = DockStyle.Top;
                Height = GetScaledHeight(24);
            }
        }

        internal BarManager MenuBarManager
        {
            get
            {
                return barManager;
            }
            set
            {
                barManager = value;
            }
        }

        private void BarManager_HighlightedLinkChanged(object s, HighlightedLinkChangedEventArgs ea2)
        {
            // Moving the highlight onto a submenu this control knows is passed to MenuClick as a
            // synthesized click, so submenu logic also runs on hover.
            if (ea2.Link != null && ea2.Link.Item !=null)
            {
                if (ea2.Link.Item is DevExpress.XtraBars.BarSubItem)
                {
                    if (this.Boton(ea2.Link.Item.Name) != null)
                        MenuClick(new DevExpress.XtraBars.ItemClickEventArgs(ea2.Link.Item, ea2.Link));
                }
            }
        }

        /// <summary>
        /// Set by MenuProcesos and read by ActualizaVisibilidadProcesos; hidden from the designer
        /// so it is not serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TieneProcesosObjeto { get; set; } = false;
        #endregion
        #region "AhoraGrid - FindForm - XtraForm"
        /// <summary>
        /// The IControl members are explicit, so they are reached only through an IControl
        /// reference. Each one forwards to the base control's own member.
        /// </summary>
        void DraviVex.IControl.BringToFront()
        {
            base.BringToFront();
        }

        bool DraviVex.IControl.Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }
        int DraviVex.IControl.Left
        {
            get => base.Left;
            set => base.Left = value;
        }

        /// <summary>
        /// Name is read-only through IControl.
        /// </summary>
        string DraviVex.IControl.Name
        {
            get => base.Name;
        }

        Control DraviVex.IControl.Parent
        {
            get => base.Parent;
            set => base.Parent = value;
        }

        int DraviVex.IControl.TabIndex
        {
            get => base.TabIndex;
            set => base.TabIndex = value;
        }

        bool DraviVex.IControl.TabStop
        {
            get => base.TabStop;
            set => base.TabStop = value;
        }
        int DraviVex.IControl.Top
        {
            get => base.Top;
            set => base.Top = value;
        }
        void DraviVex.IControl.Select()
        {
            base.Select();
        }
        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return base.FindForm();
        }

        void DraviVex.IControl.SendToBack()
        {
            base.SendToBack();
        }

        /// <summary>
        /// Width and height default to 0 and are passed on unchanged. A call with only left and top
        /// therefore also sets the size to 0 by 0, within any minimum size.
        /// </summary>
        void DraviVex.IControl.SetBounds(int left, int top, int width = 0, int height = 0)
        {
            base.SetBounds(left, top, width, height);
        }

        int DraviVex.IControl.Width
        {
            get => base.Width;
            set => base.Width = value;
        }
        int DraviVex.IControl.Height
        {
            get => base.Height;
            set => base.Height = value;
        }

        /// <summary>
        /// Adding a handler through IControl subscribes it to the control's own event, so the same
        /// delegate can be removed through either path.
        /// </summary>
        event EventHandler DraviVex.IControl.Click
        {
            add => base.Click += value;
            remove => base.Click -= value;
        }

        event EventHandler DraviVex.IControl.DoubleClick
        {
            add => base.DoubleClick += value;
            remove => base.DoubleClick -= value;
        }

        event EventHandler DraviVex.IControl.Enter
        {
            add => base.Enter += value;
            remove => base.Enter -= value;
        }

        event EventHandler DraviVex.IControl.Leave
        {
            add => base.Leave += value;
            remove => base.Leave -= value;
        }

        event EventHandler DraviVex.IControl.LostFocus
        {
            add => base.LostFocus += value;
            remove => base.LostFocus -= value;
        }

        event KeyEventHandler DraviVex.IControl.KeyDown
        {
            add => base.KeyDown += value;
            remove => base.KeyDown -= value;
        }

        event KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add => base.KeyPress += value;
            remove => base.KeyPress -= value;
        }

        event KeyEventHandler DraviVex.IControl.KeyUp
        {
            add => base.KeyUp += value;
            remove => base.KeyUp -= value;
        }

        event MouseEventHandler DraviVex.IControl.MouseDown
        {
            add => base.MouseDown += value;
            remove => base.MouseDown -= value;
        }

        event MouseEventHandler DraviVex.IControl.MouseMove
        {
            add => base.MouseMove += value;
            remove => base.MouseMove -= value;
        }

        event MouseEventHandler DraviVex.IControl.MouseUp
        {
            add => base.MouseUp += value;
            remove => base.MouseUp -= value;
        }

        event EventHandler DraviVex.IControl.Resize
        {
            add => base.Resize += value;
            remove => base.Resize -= value;
        }
        #endregion
}
