/*
 * Binds one business item (ObjGlobal) to the form's other controls and to child EnlaceObjetos
 * controls, and runs load, save, add, remove and refresh for it. Bound controls are found on the
 * form by an ObjOrigen that matches this control's Name: InicializaForm pushes item values into
 * them, Actualiza_Enlazados copies them back before Update, and AccionarEnlazados repeats each
 * action on linked controls whose ObjPrincipal names this one. Record navigation loads the parent
 * collection's extra SQL on a BackgroundWorker into cTABLAS, and every read of that record set
 * goes through GetBackgroundWorkerApertura, which first waits for the worker. Administrators also
 * get a context menu of debugging, script and trace switches, and files dropped on the icon are
 * attached to the item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.Utils.Text;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;
using WelveRia;
using DraviVex;
using TorvoDex;
using DrariNo;
using BridaLor;
using DraviVex.VBA;
using DraviVex.VB;
using LorlaRo;

namespace RalvoVex
{
    public partial class EnlaceObjetos : XtraUserControl, IEnlaceObjetos, IControlResizable, IControlScriptable, DraviVex.IControlFont, IControlTraducible
    {
        /// <summary>
        /// Actions that AccionarEnlazados applies to the linked EnlaceObjetos; only the names are
        /// switched on, and the numeric values play no part in this class.
        /// </summary>
        private enum EIAC_ACCION
        {
            EIAC_ACTUALIZAR_ENLAZADOS = 4,
            EIAC_CARGAR_ENLAZADOS = 1,
            EIAC_MOSTRAR_ENLAZADOS = 3,
            EIAC_CARGAR_ENLAZADOS_LOCAL = 2,
            EIAC_CLEAR_ENLAZADOS = 5
        }

        #region Private attributes
        /// <summary>
        /// Services resolved from the GalmeTix locator in the constructor; they stay null when no
        /// locator exists, which is the same case pDesignMode records.
        /// </summary>
        private readonly IConexion pConexion;
        readonly ITracer pTracer;
        readonly IObjetos pObjetos;
        protected IDoc pDoc;
        /// <summary>
        /// Becomes true the first time the control is shown; until then Carga calls
        /// ConfigurarControles on the form itself.
        /// </summary>
        protected bool pControlShown = false;
        protected bool pMuestraIcono = false;
        /// <summary>
        /// True when no service locator exists (the designer), which turns on the border in OnPaint
        /// and keeps the runtime handlers unhooked.
        /// </summary>
        protected bool pDesignMode = false;
        protected PopupMenu popupMenu = null;
        /// <summary>
        /// True when the current skin has a coloured SVG palette; it gates every theme recolouring,
        /// the flat button style and the border painting of the arrow buttons.
        /// </summary>
        private bool pTemasPosibles = false;
        /// <summary>
        /// One-shot flag: a right click on the icon sets it before opening the item's own menu, and
        /// barManager_QueryShowPopupMenu clears it and cancels the admin menu once so both menus
        /// don't open.
        /// </summary>
        private bool pFormItemCardShown = false;
        private IForm pForm;
        /// <summary>
        /// Set by InicializaForm; the SoloLectura setter only disables controls once it is true,
        /// otherwise InicializaForm applies the read-only state itself.
        /// </summary>
        private bool pFormInicializado = false;
        private Color pColorSvgMenu;
        private Color pColorSvgEnabled;
        protected Color pColorFondo;
        protected Color pColorCampoDestacado;
        /// <summary>
        /// Backing field for ObjGlobal. Add and Remove write it directly, so the setter's event
        /// wiring, caption refresh and card scripts do not run for those assignments.
        /// </summary>
        private IItem oBJEcTOGLOBAL;
        /// <summary>
        /// Write-only source for Add: a new item is created from this collection only when no
        /// current item exists.
        /// </summary>
        private IColecciones cOLECCIONPav;
        /// <summary>
        /// Set while a background load of cTABLAS is in progress; DoWork returns at once when it is
        /// already set and RunWorkerCompleted ignores completions when it is clear.
        /// </summary>
        private bool pCargandoNavegacion = false;
        /// <summary>
        /// Set while RunWorkerCompleted restarts the worker, so the nested completion pumped by
        /// GetBackgroundWorkerApertura's DoEvents loop returns early instead of re-entering the
        /// position logic.
        /// </summary>
        private bool pRecargandoNavegacion = false;
        private bool pIniciaNav = false;
        private bool pSoloLectura = false;
        /// <summary>
        /// Key of the parent collection that cTABLAS was loaded for; ComprobarCambioPadre drops the
        /// record set when the current item's parent key differs.
        /// </summary>
        private string pClavePadre = "";
        protected Color pColorNavega;
        #endregion

        #region Control events
        /// <summary>
        /// Lays the arrow buttons out right to left from the control's width. Example with the
        /// designer's 21-pixel buttons and width 415: step is 23, so the label sits at 369, last at
        /// 346, next at 323, previous at 300 and first at 277, giving first, previous, next, last
        /// from left to right.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int nBotonWidth = cmdFlecha4.Width + 2;
            // Anchors are reset to Top so the layout engine does not move the buttons again after
            // these explicit Left values are set.
            barLabelDesign.Anchor = AnchorStyles.Top;
            barLabelDesign.Left = this.Size.Width - (nBotonWidth * 2);
            cmdFlecha4.Anchor = AnchorStyles.Top;
            cmdFlecha4.Left = this.Size.Width - (nBotonWidth * 3);
            cmdFlecha1.Anchor = AnchorStyles.Top;
            cmdFlecha1.Left = this.Size.Width - (nBotonWidth * 4);
            cmdFlecha2.Anchor = AnchorStyles.Top;
            cmdFlecha2.Left = this.Size.Width - (nBotonWidth * 5);
            cmdFlecha3.Anchor = AnchorStyles.Top;
            cmdFlecha3.Left = this.Size.Width - (nBotonWidth * 6);
        }
        #endregion

        #region Paintings
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn only in the designer, so the otherwise borderless control is
            // visible while laying out a form.
            if (pDesignMode)
            {
                using (Pen borderpen = new Pen(Color.FromKnownColor(KnownColor.ControlDark)))
                {
                    // One pixel is taken off each dimension because DrawRectangle with a one-pixel
                    // pen covers width + 1 by height + 1 pixels; without it the right and bottom
                    // edges would fall outside the control.
                    Rectangle rectangle = new Rectangle(new Point(0, 0), new Size(this.Size.Width - 1, this.Size.Height - 1));
                    #region PaintRectangle
                    e.Graphics.DrawRectangle(borderpen, rectangle);
                    #endregion
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the control and, at runtime, reads the skin palette and company header colours,
        /// colours the arrow buttons and hooks the mouse, visibility, load and parent handlers. In
        /// the designer only the layout defaults below run.
        /// </summary>
        public EnlaceObjetos()
        {
            InitializeComponent();
            SoloLectura = false;

            DraviVex.GalmeTix serviceLocator = DraviVex.GalmeTix.Current;
            // A missing locator is taken as design time; every service-dependent branch below
            // checks pConexion or serviceLocator for that reason.
            pDesignMode = serviceLocator == null;

            if (serviceLocator != null)
            {
                pConexion = serviceLocator.GetService<IConexion>();
                pTracer = serviceLocator.GetService<ITracer>();
                pObjetos = serviceLocator.GetService<IObjetos>();

                // Each palette colour is read only when the palette defines it, so a missing entry
                // leaves the corresponding field at its default Color value.
                SvgPalette oSvgPalette = CommonSkins.GetSkin(UserLookAndFeel.Default).SvgPalettes[CommonSkins.SvgPaletteColored];
                if (oSvgPalette != null)
                {
                    pTemasPosibles = true;
                    SvgColor oSvColorSvgMenu = oSvgPalette.GetSvgColor(CommonSkins.ssSvgColorMenu, "");
                    if (oSvColorSvgMenu != null) pColorSvgMenu = oSvColorSvgMenu.Value;
                    SvgColor oSvColorSvgEnabled = oSvgPalette.GetSvgColor(CommonSkins.ssSvgColorEnabled, "");
                    if (oSvColorSvgEnabled != null) pColorSvgEnabled = oSvColorSvgEnabled.Value;
                    SvgColor oSvColorSvgNavigate = oSvgPalette.GetSvgColor(CommonSkins.ssSvgColorAccent, "");
                    if (oSvColorSvgNavigate != null) pColorNavega = oSvColorSvgNavigate.Value;

                    SvgColor oSvColorSvgFondo = oSvgPalette.GetSvgColor(CommonSkins.ssSvgColorBackground, "");
                    if (oSvColorSvgFondo != null) pColorFondo = oSvColorSvgFondo.Value;

                    SvgColor oSvColorSvgDestacada = oSvgPalette.GetSvgColor(CommonSkins.ssSvgColorBackground2, "");
                    if (oSvColorSvgDestacada != null) pColorCampoDestacado = oSvColorSvgDestacada.Value;
                }
                else
                {
                    pTemasPosibles = false;
                }

                // These handlers are hooked only at runtime because they rely on the services and
                // the hosting IForm.
                picIcono.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
                this.VisibleChanged += new EventHandler(this.EnlaceObjetos_VisibleChanged);
                
                this.Load += EnlaceObjetos_Load;
                this.ParentChanged += EnlaceObjetos_ParentChanged;                
            }

            ActivarScripts = true;
            picIcono.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            picIcono.LookAndFeel.UseDefaultLookAndFeel = false;
            picIcono.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            picIcono.Properties.NullText = "";
            MuestraIcono = true;
            picIcono.Visible = false;

            if (pTemasPosibles) lblCaptionControl.ForeColor = pColorSvgMenu;

            // Company settings may override the caption colours; each value is stored as a Win32
            // colour integer and is applied only when it is not blank.
            if ((pConexion != null) && (pConexion.Sesion.Empresa != null))
            {
                if (!pConexion.Sesion.Empresa["CAB_COLOR_FNDO"].IsBlank())
                {
                    // A stored white is ignored, so the theme colour set above stays in effect
                    // instead of a white caption background.
                    if (ColorTranslator.FromWin32((int)pConexion.Sesion.Empresa["CAB_COLOR_FNDO"]) != Color.White)
                    {
                        lblCaptionControl.BackColor = ColorTranslator.FromWin32((int)pConexion.Sesion.Empresa["CAB_COLOR_FNDO"]);
                    }
                }
                if (!pConexion.Sesion.Empresa["CAB_COLOR_FRGR"].IsBlank())
                {
                    if (ColorTranslator.FromWin32((int)pConexion.Sesion.Empresa["CAB_COLOR_FRGR"]) != Color.White)
                    {
                        lblCaptionControl.ForeColor = ColorTranslator.FromWin32((int)pConexion.Sesion.Empresa["CAB_COLOR_FRGR"]);
                    }
                }
            }

            // Applies the flat theme style and the border painter to the four navigation buttons
            // before their icons are assigned.
            BotonPaintForm(cmdFlecha4);
            BotonPaintForm(cmdFlecha3);
            BotonPaintForm(cmdFlecha2);
            BotonPaintForm(cmdFlecha1);

            cmdFlecha3.Click += new EventHandler(this.cmdFlecha3_Click);
            cmdFlecha2.Click += new EventHandler(this.cmdFlecha2_Click);
            cmdFlecha1.Click += new EventHandler(this.cmdFlecha1_Click);
            cmdFlecha4.Click += new EventHandler(this.cmdFlecha4_Click);
            // Only the icon handles drag events; both the control and the icon accept drops so the
            // cursor shows a drop effect over the icon.
            picIcono.DragEnter += EnlaceObjetos_DragEnter;
            this.AllowDrop = true;
            picIcono.AllowDrop = true;
            picIcono.DragDrop += EnlaceObjetos_DragDrop;

            // Each button gets its SVG icon by resource id; with a theme the icon is recoloured to
            // the menu colour so it matches the caption.
            if (pConexion != null)
            {
                if (pTemasPosibles)
                {
                    cmdFlecha3.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(pConexion.DameIconoSvg(523), pColorSvgMenu);
                    cmdFlecha2.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(pConexion.DameIconoSvg(468), pColorSvgMenu);
                    cmdFlecha1.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(pConexion.DameIconoSvg(467), pColorSvgMenu);
                    cmdFlecha4.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(pConexion.DameIconoSvg(524), pColorSvgMenu);
                }
                else
                {
                    cmdFlecha3.ImageOptions.SvgImage = pConexion.DameIconoSvg(523);
                    cmdFlecha2.ImageOptions.SvgImage = pConexion.DameIconoSvg(468);
                    cmdFlecha1.ImageOptions.SvgImage = pConexion.DameIconoSvg(467);
                    cmdFlecha4.ImageOptions.SvgImage = pConexion.DameIconoSvg(524);
                }
            }

            // Navigation stays hidden until PintaNavegacion or the worker's completion finds a
            // record set with more than one row.
            NavegacionVisible(false);
            #region LineaHorizontal
            // The separator line is hidden in the designer; at runtime it is brought in front of
            // the docked caption label and takes the palette's accent colour.
            if (pDesignMode)
            {
                lineaHorizontal.Visible = false;
            }
            else
            {
                lineaHorizontal.BringToFront();
                if (pTemasPosibles) lineaHorizontal.LineColor = pColorNavega;
            }
            #endregion
            // Records are written to the object history by default; GrabaHistorico checks this
            // flag first.
            GuardarHistorico = true;
        }
        #region PanelDesign
        /// <summary>
        /// A right click on the icon opens the bound item's own menu and marks it, so the admin
        /// popup that would also open for the same click is cancelled once.
        /// </summary>
        private void Control_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (oBJEcTOGLOBAL != null)
                {
                    pFormItemCardShown = true;
                    oBJEcTOGLOBAL.Menu();
                }
            }
        }
        #endregion
        #region BotonPaintForm
        /// <summary>
        /// With a theme the button becomes flat and uses the palette background for all states
        /// except hover, which uses the highlight colour; the paint handler is attached in every
        /// case but only draws with a theme.
        /// </summary>
        private void BotonPaintForm(SimpleButton oBoton)
        {
            #region BotonPaintFormTheme
            if (pTemasPosibles)
            {
                oBoton.LookAndFeel.UseDefaultLookAndFeel = false;
                oBoton.LookAndFeel.Style = LookAndFeelStyle.Flat;
                oBoton.Appearance.BorderColor = pColorFondo;
                oBoton.Appearance.BackColor = pColorFondo;
                oBoton.AppearanceDisabled.BackColor = pColorFondo;
                oBoton.AppearanceHovered.BackColor = pColorCampoDestacado;
                oBoton.AppearancePressed.BackColor = pColorFondo;
                oBoton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            }
            #endregion
            oBoton.Paint += new PaintEventHandler(this.BotonPaintControl);
        }
        #endregion
        #region PropertyChangedEventArgs
        /// <summary>
        /// In Sincrono mode a property change on the item is pushed straight into the first bound
        /// control whose ObjPOrigen matches the property key, ignoring case. Check boxes and user
        /// text boxes get Value, others get Text, and an item-side modification marks this control
        /// Modificado too.
        /// </summary>
        private void ProvasObj_PropertyChanged(object sender, TorvoDex.PropertyChangedEventArgs e)
        {
            if (Sincrono == true)
            {
                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    if (item.ObjOrigen.ToLower() == this.Name.ToLower())
                    {
                        if (item.ObjPOrigen.ToLower() == e.Propiedad.Key.ToLower())
                        {
                            if ((item is ICheckBoxUser) || (item is ITextoUsuario))
                            {
                                item.Value = e.Propiedad.Value;
                            }
                            else
                            {
                                item.Text = e.Propiedad.Value;
                            }
                            if (e.Propiedad.Modificado == true)
                            {
                                Modificado = true;
                            }
                            // Stops at the first match, so when two controls are bound to the same
                            // property only the first in GetControlesEnlazables order is updated.
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region pmShowToolbar
        /// <summary>
        /// Builds the admin context menu once, on Load. Items are told apart by Name, which
        /// barManager_ItemClick switches on, so renaming an item here requires the same change
        /// there.
        /// </summary>
        private void ShowToolbar()
        {
            this.barManager.ForceInitialize();
            this.barManager.ForceLinkCreate();
            this.barManager.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager_QueryShowPopupMenu);
            popupMenu = new PopupMenu();
            popupMenu.Manager = barManager;

            BarButtonItem barMenuDrag = new BarButtonItem(barManager, "Menú objeto");
            barMenuDrag.Name = "pmMenuDrag";
            barMenuDrag.AccessibleName = barMenuDrag.Name;
            barMenuDrag.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F10);
            popupMenu.AddItem(barMenuDrag);
            BarButtonItem barOpenExplorer = new BarButtonItem(barManager, "Explorador de objetos");
            barOpenExplorer.Name = "pmOpenExplorer";
            barOpenExplorer.AccessibleName = barOpenExplorer.Name;
            barOpenExplorer.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F10);
            popupMenu.AddItem(barOpenExplorer);
            BarButtonItem barRefresh = new BarButtonItem(barManager, "Refrescar pantalla");
            barRefresh.Name = "pmRefresh";
            barRefresh.AccessibleName = barRefresh.Name;
            barRefresh.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F10);
            popupMenu.AddItem(barRefresh);
            // The screen-design entry exists only on forms that implement IfrmDDA_Pantalla, the
            // only case pmDesignForm can handle.
            if (this.FindForm() is IfrmDDA_Pantalla)
            {
                barMenuDrag = new BarButtonItem(barManager, "Diseñar Pantalla");
                barMenuDrag.Name = "pmDesignForm";
                barMenuDrag.AccessibleName = barMenuDrag.Name;
                barMenuDrag.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F11);
                popupMenu.AddItem(barMenuDrag);
            }
            // The second constructor argument is the initial checked state; QueryShowPopupMenu
            // resynchronises it before every display.
            BarCheckItem barCheckScriptsActivo = new BarCheckItem(barManager, pConexion.Sesion.ScriptsActivo);
            barCheckScriptsActivo.Caption = "Scripts desactivados";
            barCheckScriptsActivo.Name = "pmScriptsActivo";
            barCheckScriptsActivo.AccessibleName = barCheckScriptsActivo.Name;
            popupMenu.AddItem(barCheckScriptsActivo);
            // Starts a new separator group at the link just added, which is always the last one in
            // the list.
            popupMenu.ItemLinks[popupMenu.ItemLinks.Count - 1].BeginGroup = true;

            barCheckScriptsActivo = new BarCheckItem(barManager, pTracer.SqlTraceActivo);
            barCheckScriptsActivo.Caption = "Traza de SQL Activa";
            barCheckScriptsActivo.Name = "pmTraceActivo";
            barCheckScriptsActivo.AccessibleName = barCheckScriptsActivo.Name;
            popupMenu.AddItem(barCheckScriptsActivo);
            popupMenu.ItemLinks[popupMenu.ItemLinks.Count - 1].BeginGroup = true;

            barMenuDrag = new BarButtonItem(barManager, "Verificar scripts");
            barMenuDrag.Name = "pmVerifyPrPublished";
            barMenuDrag.AccessibleName = barMenuDrag.Name;
            popupMenu.AddItem(barMenuDrag);
            barMenuDrag = new BarButtonItem(barManager, "Consola para desarrolladores");
            barMenuDrag.Name = "pmConsola";
            barMenuDrag.AccessibleName = barMenuDrag.Name;
            popupMenu.AddItem(barMenuDrag);

            BarSubItem barVSITorrente = new BarSubItem(barManager, "TORRENTES");
            barVSITorrente.Name = "pmVSITorrente";
            barVSITorrente.AccessibleName = barMenuDrag.Name;
            popupMenu.AddItem(barVSITorrente);
            barMenuDrag = new BarButtonItem(barManager, "VSITorrente ON");
            barMenuDrag.Name = "pmVSITorOn";
            barMenuDrag.AccessibleName = barMenuDrag.Name;
            ((BarLinkContainerItem)barVSITorrente).AddItem(barMenuDrag);
            barMenuDrag = new BarButtonItem(barManager, "VSITorrente OFF");
            barMenuDrag.Name = "pmVSITorOff";
            barMenuDrag.AccessibleName = barMenuDrag.Name;
            ((BarLinkContainerItem)barVSITorrente).AddItem(barMenuDrag);

            // Attaches the menu to this control, so it opens on a right click anywhere on it,
            // subject to QueryShowPopupMenu.
            barManager.SetPopupContextMenu(this, popupMenu);
        }
        #endregion
        #region BarManager_QueryShowPopupMenu
        /// <summary>
        /// Runs before each display of the admin menu: cancels it once after the icon's item menu,
        /// refreshes the two check items from the live session and tracer state, and cancels it for
        /// users who are not administrators.
        /// </summary>
        private void barManager_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            #region ShowMenuCard
            if (pFormItemCardShown)
            {
                pFormItemCardShown = false;
                e.Cancel = true;
                return;
            }
            #endregion
            (barManager.Items["pmScriptsActivo"] as BarCheckItem).Checked = pConexion.Sesion.ScriptsActivo;
            (barManager.Items["pmTraceActivo"] as BarCheckItem).Checked = pTracer.SqlTraceActivo;

            if (!pConexion.EsAdmonUser)
            {
                e.Cancel = true;
            }
        }
        #endregion
        #region EnlaceObjetos_VisibleChanged
        /// <summary>
        /// On the first visible transition the hosting IForm configures its controls once; later
        /// show and hide cycles do nothing.
        /// </summary>
        private void EnlaceObjetos_VisibleChanged(object sender, EventArgs e)
        {
            if ((this.Visible) & (!pControlShown))
            {
                IForm oForm = this.FindForm() as IForm;
                if (oForm != null) oForm.ConfigurarControles();
                pControlShown = true;
            }
        }
        #endregion
        #region GetBackgroundWorkerApertura
        /// <summary>
        /// Waits for any running background load by pumping UI messages, then returns cTABLAS,
        /// which is null when no load has run or the parent changed. Because DoEvents runs other
        /// handlers, including the worker's completion, callers may see state changed by those
        /// handlers after this returns.
        /// </summary>
        private RecordSet GetBackgroundWorkerApertura()
        {
            while (bDSWorker.IsBusy == true)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            return cTABLAS;
        }
        #endregion
        #region PaintsBotonEdit
        /// <summary>
        /// Draws a one-pixel rectangle in the background colour around the button's edges to
        /// hide the skin border. Without themes nothing is drawn.
        /// </summary>
        private void BotonPaintControl(object sender, PaintEventArgs e)
        {
            #region PaintBotonEditTheme
            if (pTemasPosibles)
            {
                Graphics graphics = e.Graphics;
                System.Drawing.Rectangle oidrectangle = new System.Drawing.Rectangle(((Control)sender).ClientRectangle.Location, new Size(((Control)sender).ClientRectangle.Width - 1, ((Control)sender).ClientRectangle.Height - 1));
                #region Drawing.BorderRectangle
                graphics.DrawRectangle(new System.Drawing.Pen(pColorFondo), oidrectangle);
                #endregion
            }
            #endregion
        }
        #endregion

        #region NavegacionAdmonModelo
        /// <summary>
        /// Next record; the four arrow handlers move the shared record set and then open the item
        /// for the new current row through LanzaNavegacionAdmonModelo.
        /// </summary>
        private void cmdFlecha1_Click(object sender, EventArgs e)
        {
            GetBackgroundWorkerApertura().MoveNext();
            LanzaNavegacionAdmonModelo();
        }
        private void cmdFlecha2_Click(object sender, EventArgs e)
        {
            GetBackgroundWorkerApertura().MovePrevious();
            LanzaNavegacionAdmonModelo();
        }
        /// <summary>
        /// First record; the button sits leftmost, as OnSizeChanged places it at six button widths
        /// from the right edge.
        /// </summary>
        private void cmdFlecha3_Click(object sender, EventArgs e)
        {
            GetBackgroundWorkerApertura().MoveFirst();
            LanzaNavegacionAdmonModelo();
        }
        private void cmdFlecha4_Click(object sender, EventArgs e)
        {
            GetBackgroundWorkerApertura().MoveLast();
            LanzaNavegacionAdmonModelo();
        }

        /// <summary>
        /// Opens the record under the record set's cursor in the parent form. Unsaved changes are
        /// offered for saving first, and declining simply clears Modificado so they are not asked
        /// about again. Any failure, including a missing record, is reported to the tracer rather
        /// than thrown.
        /// </summary>
        private void LanzaNavegacionAdmonModelo()
        {
            try
            {
                if (Modificado == true)
                {
                    if (Interaction.MsgBox((Valor)pConexion.Traducir(0, "Desea guardar los cambios realizados?"), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, (Valor)pConexion.Traducir(476, "Actualizar"), null) == VbMsgBoxResult.vbYes)
                    {
                        Actualiza(true);
                    }
                    else
                    {
                        Modificado = false;
                    }
                }

                // The parent collection is captured before navigation so the newly loaded item can
                // be attached to the same collection.
                IItemColeccion oPadreOBJ = oBJEcTOGLOBAL.Padre;
                // The first column of the current row holds the record code; a missing record set
                // or an empty code ends navigation without loading anything.
                if ((GetBackgroundWorkerApertura() == null) || (GetBackgroundWorkerApertura()[0] == null) || (GetBackgroundWorkerApertura()[0].Value is null))
                {
                    return;
                }
                // Loads the item of the parent collection's type by its CWICODE field, using the
                // code from the current row.
                IItem oOBJSQL = (IItem)pConexion.Obj.DameObjeto(ObjGlobal.Padre.Tipo, "CWICODE", new Valor[] { GetBackgroundWorkerApertura()[0].Value }, false, false, false);
                if (oOBJSQL == null)
                {
                    throw (new Exception(CUtil.Sprintf(pConexion.Traducir(0, "No se ha encontrado el registro Apertura padre con código '%s'"), new Valor[0])));
                }

                // PriorizaSelectForm is set only while Show runs and reset afterwards; a failure
                // in Show leaves it set, because the reset is not in a finally block.
                IForm oFormPadre = this.FindForm() as IForm;
                if (oFormPadre != null)
                {
                    oFormPadre.PriorizaSelectForm = true;
                }
                oOBJSQL.Padre = oPadreOBJ;
                // Screen-designer forms receive the item into themselves; other forms let Show
                // choose the target by passing null.
                if (this.FindForm() is IfrmDDA_Pantalla)
                {
                    oOBJSQL.Show((IForm)this.FindForm(), false, false);
                }
                else
                {
                    oOBJSQL.Show(null, false, false);
                }
                if (oFormPadre != null)
                {
                    oFormPadre.PriorizaSelectForm = false;
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "AhoraProceso", 0, ex.Message, false);
            }
        }
        #endregion

        #region Carga_Admon_View
        /// <summary>
        /// Shows the arrows and disables the direction that cannot move further. Example with 5
        /// rows: on the first row AbsolutePosition is 1, so first and previous are disabled; on the
        /// last row FilaActual is 4, equal to 5 - 1, so next and last are disabled.
        /// </summary>
        private void CargaAdmonView()
        {
            NavegacionVisible(true);
            cmdFlecha3.Enabled = !(GetBackgroundWorkerApertura().AbsolutePosition == 1);
            cmdFlecha2.Enabled = !(GetBackgroundWorkerApertura().AbsolutePosition == 1);
            cmdFlecha1.Enabled = !(GetBackgroundWorkerApertura().FilaActual == GetBackgroundWorkerApertura().Tabla.Rows.Count - 1);
            cmdFlecha4.Enabled = !(GetBackgroundWorkerApertura().FilaActual == GetBackgroundWorkerApertura().Tabla.Rows.Count - 1);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Setting it to true immediately runs PintaNavegacion; setting it to false only stores the
        /// flag and leaves the buttons as they are.
        /// </summary>
        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si se habilita la navegación con las flechas superiores")]
        public bool HabilitaNavegacion
        {
            get
            {
                return pIniciaNav;
            }
            set
            {
                pIniciaNav = value;
                if (value == true)
                {
                    PintaNavegacion();
                }
            }
        }
        #endregion

        #region PintaNavegacion
        /// <summary>
        /// Shows navigation only for an enabled, already saved item whose parent collection carries
        /// a non-empty extra SQL. A cached record set is reused, otherwise it is loaded in the
        /// background and the buttons appear on completion.
        /// </summary>
        public void PintaNavegacion()
        {
            try
            {
                // The as-cast yields null when the parent is not a Colecciones, which then throws
                // on SqlAdicional; the catch below reports it and the buttons stay hidden.
                if ((HabilitaNavegacion == true) && (ObjGlobal != null) && (ObjGlobal.Padre != null) && (!ObjGlobal.Nuevo) &&
                ((ObjGlobal.Padre as Colecciones).SqlAdicional != null) &&
                ((ObjGlobal.Padre as Colecciones).SqlAdicional.ToString() != ""))
                {
                    NavegacionVisible(false);
                    // Drops the cached record set first if the item now belongs to a different
                    // parent collection, forcing a fresh load below.
                    ComprobarCambioPadre(ObjGlobal);
                    if (GetBackgroundWorkerApertura() == null)
                    {
                        AbrirSQLAdicionalBackground();
                    }
                    else
                    {
                        CargaAdmonView();
                    }
                }
                else
                {
                    NavegacionVisible(false);
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion

        #region AbrirSQLAdicionalBackground
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException when the worker is already busy; that
        /// case is reported to the tracer rather than queued.
        /// </summary>
        private void AbrirSQLAdicionalBackground()
        {
            try
            {
                bDSWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion

        #region NavegacionVisible
        /// <summary>
        /// Shows or hides the four arrows together; the scripts label and separator line keep their
        /// own visibility.
        /// </summary>
        private void NavegacionVisible(bool pShow)
        {
            cmdFlecha3.Visible = pShow;
            cmdFlecha2.Visible = pShow;
            cmdFlecha1.Visible = pShow;
            cmdFlecha4.Visible = pShow;
        }
        #endregion

        #region FormItemActivacion
        /// <summary>
        /// Raised by Carga after the new item is assigned and before the bound controls are filled,
        /// so subscribers see the new ObjGlobal but the old field values.
        /// </summary>
        public event EventHandler CambiaRegistro;
        /// <summary>
        /// Moves the customisation subscription to the new form whenever the control is reparented,
        /// so only the current form's PersonalizacionCargada updates the scripts label.
        /// </summary>
        void EnlaceObjetos_ParentChanged(object sender, EventArgs e)
        {
            if (pDesignMode) return;
            if (pForm != null)
            {
                pForm.PersonalizacionCargada -= pForm_GotPersonalizacion;
                pForm = null;
            }
            if (this.FindForm() is IForm)
            {
                pForm = (IForm)this.FindForm();
                pForm.PersonalizacionCargada += new EventHandler(pForm_GotPersonalizacion);
                PersonalizacionBarLabel();
            }
        }
        #endregion

        #region Public attributes
        /// <summary>
        /// Only 0 shows the scripts label and sets the form icon in Carga; values below 2 propagate
        /// all actions to linked controls, and linked controls above 0 are saved by the parent's
        /// Actualiza.
        /// </summary>
        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Determina el orden en la jerarquía de los diferentes controles EnlaceObjeto del formulario")]
        public int Principal { get; set; }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool ActualizaYa { get; set; }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool Modificado { get; set; }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si el control es actualizable")]
        public bool Actualizable { get; set; }

        /// <summary>
        /// Name of the EnlaceObjetos this one follows; AccionarEnlazados selects children whose
        /// value equals the parent's Name exactly, with case.
        /// </summary>
        [DefaultValue(null)]
        [Category("Ahora")]
        [Description("Nombre del EnlaceObjeto principal")]
        public String ObjPrincipal { get; set; }

        /// <summary>
        /// Carga overwrites this with the loaded item's Tipo; Clear and GetEnlacesObjetos compare
        /// it with a parent's Name.
        /// </summary>
        [DefaultValue(null)]
        [Category("Ahora")]
        [Description("Nombre del objeto control de origen")]
        public String ObjOrigen { get; set; }

        /// <summary>
        /// Write-only; the value is read only by Add.
        /// </summary>
        [Browsable(false)]
        public IColecciones Coleccion
        {
            set
            {
                cOLECCIONPav = value;
            }
        }

        /// <summary>
        /// Replacing the item moves the AfterUpdate and PropertyChanged subscriptions from the old
        /// item to the new one, so only the current item can update the controls. A non-null value
        /// also refreshes the caption and icon and rebuilds the form's listing and process menus;
        /// null only detaches.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public IItem ObjGlobal
        {
            get
            {
                return oBJEcTOGLOBAL;
            }
            set
            {
                if (oBJEcTOGLOBAL != null)
                {
                    oBJEcTOGLOBAL.AfterUpdate -= oBJEcTOGLOBAL_AfterUpdate;
                    oBJEcTOGLOBAL.PropertyChanged -= ProvasObj_PropertyChanged;
                }
                oBJEcTOGLOBAL = value;
                if (oBJEcTOGLOBAL != null)
                {
                    oBJEcTOGLOBAL.AfterUpdate += oBJEcTOGLOBAL_AfterUpdate;
                    oBJEcTOGLOBAL.PropertyChanged += ProvasObj_PropertyChanged;
                    RefrescarControls();
                    EjecutaScriptItemCard();
                }
            }
        }
        #region EjecutaScriptItemCard
        /// <summary>
        /// Lets every menu control on the form rebuild its listing and process entries for the
        /// current item; runs on assignment and after each update of the item.
        /// </summary>
        private void EjecutaScriptItemCard()
        {
            try
            {
                IForm oForm = (IForm)this.FindForm();
                if (oForm != null && ObjGlobal != null)
                {
                    List<ICntMenuFormulario> colControles = new List<ICntMenuFormulario>();
                    colControles.AddRange(oForm.Controls.OfType<ICntMenuFormulario>());
                    foreach (ICntMenuFormulario oControlUsuario in colControles)
                    {
                        oControlUsuario.MenuListados(ObjGlobal);
                        oControlUsuario.MenuProcesos(ObjGlobal);
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion
        #region ComprobarCambioPadre
        /// <summary>
        /// Invalidates cTABLAS when the item's parent collection key differs from the one recorded,
        /// then records the new key.
        /// </summary>
        private void ComprobarCambioPadre(IItem oItem)
        {
            if (oItem != null && oItem.Padre != null && oItem.Padre is IColecciones && oItem.Padre.Clave != pClavePadre)
            {
                cTABLAS = null;
                pClavePadre = oBJEcTOGLOBAL.Padre.Clave;
            }
        }
        #endregion
        #region oBJEcTOGLOBAL_AfterUpdate
        private void oBJEcTOGLOBAL_AfterUpdate(object sender, EventArgs e)
        {
            EjecutaScriptItemCard();
        }
        #endregion
        #region pForm_GotPersonalizacion
        private void pForm_GotPersonalizacion(object sender, EventArgs e)
        {
            PersonalizacionBarLabel();
        }
        #endregion
        #region PersonalizacionBarLabel
        /// <summary>
        /// Hides the label, sets its text from the session script switch, and shows it again only
        /// on the principal control, for an administrator, on a form that has a customisation.
        /// </summary>
        private void PersonalizacionBarLabel()
        {
            barLabelDesign.Visible = false;
            barLabelDesign.Text = pConexion.Sesion.ScriptsActivo ? "SCRIPTS ACTIVOS" : "SCRIPTS DESACTIVADOS";

            if (pForm == null)
            {
                pForm = this.FindForm() as IForm;
            }
            barLabelDesign.Visible = ((this.Principal == 0) && (pConexion.Sesion.EsAdmonUser) && (pForm != null) && (pForm.TienePersonalizacion));
        }
        #endregion
        [Browsable(false)]
        public IItem ObjItem
        {
            get
            {
                return oBJEcTOGLOBAL;
            }
        }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si se actualizará el objeto inmediatamente después de realizar los cambios")]
        public bool Sincrono { get; set; }

        /// <summary>
        /// An empty caption falls back to the item's description; with no item the label stays
        /// empty.
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Ahora")]
        [Description("Texto de título del control")]
        public override String Text
        {
            get
            {
                return lblCaptionControl.Text;
            }
            set
            {
                lblCaptionControl.Text = value;
                if (lblCaptionControl.Text == "" && oBJEcTOGLOBAL != null)
                {
                    lblCaptionControl.Text = oBJEcTOGLOBAL.Descripcion;
                }
            }
        }

        /// <summary>
        /// Declared with new, so it reaches the caption label only through an EnlaceObjetos
        /// reference; code holding a Control reference gets the inherited colour.
        /// </summary>
        [Browsable(false)]
        public new Color ForeColor
        {
            get
            {
                return lblCaptionControl.ForeColor;
            }
            set
            {
                lblCaptionControl.ForeColor = value;
            }
        }
        [Browsable(false)]
        public new Color BackColor
        {
            get
            {
                return lblCaptionControl.BackColor;
            }
            set
            {
                lblCaptionControl.BackColor = value;
            }
        }

        [DefaultValue(0)]
        [Browsable(false)]
        public int CaptionIdRecurso { get; set; }

        /// <summary>
        /// Setting false only records the flag; the icon's visibility is changed later by
        /// RefrescarControls when it loads an icon.
        /// </summary>
        [DefaultValue(true)]
        [Category("Ahora")]
        [Description("Determina si se mostrará o no el icono en el control")]
        public bool MuestraIcono
        {
            get
            {
                return pMuestraIcono;
            }
            set
            {
                pMuestraIcono = value;
                if ((picIcono != null) & (value == true))
                {
                    picIcono.Visible = value;
                }
            }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool MenuItem { get; set; }

        /// <summary>
        /// The getter prefers the SVG image. The setter recolours SVG icons with the enabled colour
        /// under a theme, and converts other icons to a bitmap; null clears the bitmap only.
        /// </summary>
        [Category("Ahora")]
        [Description("Icono a mostrar en el control")]
        public IBelbeRia Icono
        {
            get
            {
                if (picIcono.SvgImage != null) return WelveRia.ImageHelper.FromSvgImage(picIcono.SvgImage);
                return WelveRia.ImageHelper.FromImage(picIcono.Image);
            }
            set
            {
                if (value != null && value.IsSvg)
                {
                    if (pTemasPosibles)
                    {
                        picIcono.SvgImage = SvgImageUtil.ColoreaSvg(value.ToSvg(), pColorSvgEnabled);
                        return;
                    }
                    picIcono.SvgImage = value.ToSvg();
                    return;
                }
                picIcono.Image = value == null ? null : value.ToBitmap();
            }
        }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si se aplicará la seguridad a este control")]
        public bool SeguridadActiva { get; set; }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool EnFormUnload { get; set; }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool CentrarForm { get; set; }

        [DefaultValue(true)]
        [Browsable(false)]
        public bool ActivarScripts { get; set; }

        [DefaultValue(true)]
        [Category("Ahora")]
        [Description("Determina si se grabará el registro que se muestre en el histórico de objetos")]
        public bool GuardarHistorico { get; set; }

        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Posicionamiento vertical del control para el posicionamiento automático del formulario")]
        public int ResizeV { get; set; }

        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Posicionamiento horizontal del control para el posicionamiento automático del formulario")]
        public int ResizeH { get; set; }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Si está activo se tendrá en cuenta este control para el posicionamiento automático del formulario")]
        public bool ResizeEnabled { get; set; }
        
        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Si está activo el control se redimensionará en vertical junto al formulario. Sólo puede haber un campo con esta propiedad activa por formulario")]
        public bool ResizeRestanteV { get; set; }
        
        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Si está activo el control se redimensionará en horizontal junto al formulario. Sólo puede haber un campo con esta propiedad activa por línea de ResizeH")]
        public bool ResizeRestanteH { get; set; }
        
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Resized { get; set; }

        /// <summary>
        /// Stored in the inherited Tag, so a non-string value set through a Control reference makes
        /// this getter's cast fail.
        /// </summary>
        [DefaultValue(null)]
        [Category("Ahora")]
        [Description("Información adicional del control")]
        public new string Tag
        {
            get
            {
                return (string)base.Tag;
            }
            set 
            {
                base.Tag = value;
            }
        }
        #endregion

        #region Public Methods

        #region Actualiza
        /// <summary>
        /// Saves the current item. It returns true with nothing to do when no item is loaded and
        /// false when a script cancels, a required field is empty, Update fails or anything throws.
        /// On success it refreshes the caption, saves linked children, runs the AntesDeNada script
        /// and reapplies read-only mode.
        /// </summary>
        public bool Actualiza(bool generarError = true)
        {
            try
            {
                if (ObjGlobal == null)
                {
                    return true;
                }
                #region Scripts
                // The Actualiza script can veto the save by setting its second argument to true,
                // as EjecutaScriptCancel reads it.
                if (ActivarScripts)
                {
                    if (EjecutaScriptCancel("Actualiza"))
                    {
                        return false;
                    }
                }
                #endregion

                // Required fields are checked only when something changed or the item is new, so a
                // new item with all defaults still needs its required fields filled.
                if (Modificado == true ||
                    ObjGlobal.Modificado == true ||
                    ObjGlobal.Nuevo == true)
                {
                    if (!CompruebaNecesarios())
                    {
                        return false;
                    }
                }

                // A new but unmodified item skips the copy and Update, so it is not written until
                // a field changes.
                if ((Modificado == true) | (ObjGlobal.Modificado == true))
                {
                    Actualiza_Enlazados();	// Actualiza valores de los controles -> ObjGlobal
                    if (!oBJEcTOGLOBAL.Update(generarError, true))
                    {
                        return false;
                    }
                    // Reloads the bound controls from the saved item, which also clears every
                    // Modificado flag, before the history entry is written.
                    InicializaForm();
                    GrabaHistorico(oBJEcTOGLOBAL);
                }

                // Runs even when nothing was saved, so the caption, form title and children are
                // refreshed on every successful call.
                RefrescarControls();
                AccionarEnlazados(EIAC_ACCION.EIAC_ACTUALIZAR_ENLAZADOS);

                #region Scripts
                if (ActivarScripts)
                {
                    EjecutaScript("AntesDeNada");
                }
                #endregion

                #region SoloLectura
                if (SoloLectura)
                {
                    DesactivarControlesForm();
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
                return false;
            }
        }
        #endregion
        
        #region DesactivarControlesForm
        /// <summary>
        /// Read-only mode: disables every bound control and the form's buttons, grids, option
        /// buttons, filters and push buttons. Toolbar tools are disabled except cut, copy and
        /// properties, which remain usable without changing data.
        /// </summary>
        private void DesactivarControlesForm()
        {
            try
            {
                IForm oForm = (IForm)this.FindForm();
                if (oForm == null)
                {
                    return;
                }
                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    item.Enabled = false;
                }
                foreach (BaseBotoneraMenu oBotonera in oForm.Controls.OfType<BaseBotoneraMenu>())
                {
                    foreach (IAhoraTool oBoton in oBotonera.ColTools)
                    {
                        if (oBoton.Name != "tStTBToolStrpCut" &&
                            oBoton.Name != "tStTBToolStrpCopy" &&
                            oBoton.Name != "tStTBToolStrpProperties")
                            {
                                oBoton.Enabled = false;
                            }
                    }
                }
                foreach (ICntGridUsuario oGridUsuario in oForm.Controls.OfType<ICntGridUsuario>())
                {
                    oGridUsuario.Enabled = false;
                }
                foreach (ICntBotonOpcion oBotonOpcion in oForm.Controls.OfType<ICntBotonOpcion>())
                {
                    oBotonOpcion.Enabled = false;
                }
                foreach (ICntBoton oBoton in oForm.Controls.OfType<ICntBoton>())
                {
                    oBoton.Enabled = false;
                }
                foreach (ICntFiltroUsuario oFiltroUsuario in oForm.Controls.OfType<ICntFiltroUsuario>())
                {
                    oFiltroUsuario.Enabled = false;
                }
                foreach (ICntBotonPush oBotonPush in oForm.Controls.OfType<ICntBotonPush>())
                {
                    oBotonPush.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion
        #region AccionarEnlazados
        /// <summary>
        /// Applies one action to every form control whose ObjPrincipal is this control's Name.
        /// Example: with Principal 2 an update or load is not passed on, but a clear still is; with
        /// Principal 0 or 1 every action reaches the children.
        /// </summary>
        private void AccionarEnlazados(EIAC_ACCION tipo)
        {
            try
            {
                bool lanza = false;
                if (tipo != EIAC_ACCION.EIAC_CLEAR_ENLAZADOS && Principal < 2)
                {
                    lanza = true;
                }
                else if (tipo == EIAC_ACCION.EIAC_CLEAR_ENLAZADOS)
                {
                    lanza = true;
                }

                if (lanza == true)
                {
                    List<IEnlaceObjetos> colControlesEnlaces = new List<IEnlaceObjetos>();
                    // Only controls in the form's Controls list are considered, and the match with
                    // Name is case-sensitive.
                    colControlesEnlaces.AddRange((this.FindForm() as IForm).Controls.OfType<IEnlaceObjetos>().Where(x => x.ObjPrincipal == this.Name));
                    foreach (IEnlaceObjetos oControlEnlace in colControlesEnlaces)
                    {
                        switch (tipo)
                        {
                            case EIAC_ACCION.EIAC_ACTUALIZAR_ENLAZADOS:
                                // Only children with Principal above 0 are saved, and their
                                // modification flags are reset afterwards so later checks see them
                                // as clean.
                                if ((oControlEnlace.Principal > 0))
                                {
                                    oControlEnlace.Actualiza(true);
                                    oControlEnlace.InicializaModificado();
                                }
                                break;
                            case EIAC_ACCION.EIAC_CARGAR_ENLAZADOS:
                                // Each child loads the sub-object of the current item stored under
                                // the child's ObjOrigen; a missing key reaches Carga as null,
                                // which returns false.
                                oControlEnlace.Carga((IItem)ObjGlobal.Objetos[oControlEnlace.ObjOrigen], false);
                                break;
                            case EIAC_ACCION.EIAC_MOSTRAR_ENLAZADOS:
                                oControlEnlace.Refresh();
                                break;
                            case EIAC_ACCION.EIAC_CARGAR_ENLAZADOS_LOCAL:
                                oControlEnlace.InicializaCarga((IItem)ObjGlobal.Objetos[oControlEnlace.ObjOrigen]);
                                break;
                            case EIAC_ACCION.EIAC_CLEAR_ENLAZADOS:
                                oControlEnlace.Clear(null);
                                oControlEnlace.InicializaModificado();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion
        #region Refresh
        /// <summary>
        /// Reloads the item from its source and the bound controls from the item, refreshes linked
        /// children and repaints; any unsaved edits in the controls are discarded and Modificado is
        /// cleared.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                if (ObjGlobal != null)
                {
                    ObjGlobal.Refresh(true);
                    InicializaForm();	// Actualiza valores de los controles
                }
                AccionarEnlazados(EIAC_ACCION.EIAC_MOSTRAR_ENLAZADOS);

                base.Refresh();
                Modificado = false;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "AhoraProceso", 0, ex.Message, false);
            }

        }
        #endregion

        #region RefrescarControls
        /// <summary>
        /// Sets caption, form title and icon from the current item: new items show the translated
        /// "Nuevo %s" with the type's description, saved ones their description. The icon is loaded
        /// only while the picture is empty, so it is set once per control rather than per item.
        /// </summary>
        private void RefrescarControls()
        {
            try
            {
                if (oBJEcTOGLOBAL == null)
                {
                    lblCaptionControl.Text = Name;
                    picIcono.Image = null;
                    picIcono.SvgImage = null;
                    picIcono.Visible = false;
                }
                else
                {
                    // The as-cast yields null on a form that is not an IForm, and that exception
                    // is reported by the catch below.
                    lblCaptionControl.Text = (oBJEcTOGLOBAL.Nuevo ? CUtil.Sprintf(pConexion.Traducir(19691, "Nuevo %s"), new Valor[] { pObjetos[oBJEcTOGLOBAL.Tipo]["DES"] }) : oBJEcTOGLOBAL.Descripcion);
                    (this.FindForm() as IForm).Text = lblCaptionControl.Text;

                    if (picIcono.SvgImage == null && picIcono.Image == null)
                    {
                        // The type's ICONO1 resource is tried as SVG first; the 32-pixel icon is
                        // the fallback, and with neither the picture stays empty.
                        SvgImage oSvgImage = pConexion.DameIconoSvg((int)pObjetos[oBJEcTOGLOBAL.Tipo]["ICONO1"]);
                        if (oSvgImage != null)
                        {
                            if (pTemasPosibles)
                            {
                                oSvgImage = SvgImageUtil.ColoreaSvg(oSvgImage, pColorSvgEnabled);
                            }
                            picIcono.SvgImage = oSvgImage;
                        }
                        else
                        {
                            if (pConexion.DameIcono((int)pObjetos[oBJEcTOGLOBAL.Tipo]["ICONO1"], EIcoSize.eIcoSize_32) != null)
                            {
                                picIcono.Image = pConexion.DameIcono((int)pObjetos[oBJEcTOGLOBAL.Tipo]["ICONO1"], EIcoSize.eIcoSize_32).ToBitmap();
                            }
                        }
                        picIcono.Visible = MuestraIcono;
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion

        #region GrabaHistorico
        /// <summary>
        /// Adds the saved item to the session's recent-objects list, removing any older entry for
        /// the same item first so each appears once. Menu definitions are never recorded, and items
        /// in other collections follow their type's GuardarHistorico setting.
        /// </summary>
        private void GrabaHistorico(IItem oLIN)
        {
            try
            {
                if (!GuardarHistorico)
                {
                    return;
                }
                bool grabar = false;
                if (oLIN != null && oLIN.Nuevo == false)
                {                    
                    if (oLIN.Padre != null)
                    {
                        Type type = oLIN.Padre.GetType();
                        // Only the exact Colecciones type is checked; subclasses and other parents
                        // leave grabar false unless the DBNull test below matches.
                        if (type == typeof(Colecciones))
                        {
                            switch (oLIN.Padre.Tipo)
                            {
                                case "AHC_OPC_MEN":
                                case "AHC_MENUS":
                                case "AHC_OPC_MEN_MOV":
                                    {
                                        break;
                                    }
                                default:
                                    {
                                        grabar = pConexion.Obj.Objetos[oLIN.Padre.Tipo].GuardarHistorico;
                                        break;
                                    }
                            }
                        }
                        if (type == typeof(DBNull))
                        {
                            grabar = true;
                        }
                    }
                    else
                    {
                        grabar = true;
                    }
                }

                if (grabar)
                {
                    string oldHistoricoObjeto;

                    // Identity tag of the entry. Example: an item of type X with key 7 gives
                    // "-tipoX7"; the stored entry reads description¬tag¬icon¬parent, and the
                    // lookup below compares the second ¬-separated segment.
                    oldHistoricoObjeto = "-tipo" + oLIN.Tipo + oLIN.Key[0].ToString();
                    string descripcionObjeto = pConexion.Obj.Objetos[oLIN.Tipo]["DES"] + ": " + oLIN.Descripcion;
                    string descripcionPadre = "";

                    // Elimina del histórico el objeto ya existente (no permite repetición de objetos)
                    int i;
                    List<string> oListaHistoricoObjetos = pConexion.Sesion.HistoricoObjetos().ToList();
                    i = oListaHistoricoObjetos.FindIndex(x => x.Split('¬')[1] == oldHistoricoObjeto);
                    if (i >= 0)
                    {
                        // The removal index is the list position plus one, matching the one-based
                        // positions of the session collection.
                        pConexion.Sesion.HistoricoObjetos().Remove(i + 1);
                    }
                    if (oLIN.Padre == null)
                    {
                        // With no parent, the description comes from the first-level menu entry
                        // for the item's type; when not exactly one row matches, the entry is not
                        // written at all.
                        DataView o_dview = new DataView(pConexion.CacheSesion("AHC_OPC_MEN_MOV"), String.Format("AOM_SEQ=1 and AOM_TIPO={0}", LorlaRo.CUtil.SqlString(oLIN.Tipo, true)), "", DataViewRowState.CurrentRows);
                        if (o_dview.Count == 1)
                        {
                            descripcionPadre = o_dview[0]["AOM_DESCRI"].ToString() + "/" + oLIN.Key[0].ToString();
                        }
                        o_dview.Dispose();
                    }
                    else
                    {
                        descripcionPadre = oLIN.Padre.Tipo + "/" + oLIN.Key[0].ToString();
                    }
                    if (descripcionPadre != "")
                    {
                        string newHistoricoObjeto = descripcionObjeto + "¬" + oldHistoricoObjeto + "¬" + pConexion.Obj.Objetos[oLIN.Tipo].Icono1.ToString() + "¬" + descripcionPadre;
                        pConexion.Sesion.HistoricoObjetos().Add(newHistoricoObjeto, newHistoricoObjeto);
                        pConexion.Sesion.GuardarHistoricoObjetos();
                    }
                }                
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "AhoraProceso", 0, ex.Message, false);
            }
        }

        #endregion

        #region Actualiza_Enlazados
        /// <summary>
        /// Copies the values of updatable bound controls into the item before Update; it returns
        /// early when neither the control nor the item is modified, or when nothing is loaded.
        /// </summary>
        private void Actualiza_Enlazados()
        {
            try
            {
                if (!Modificado && ObjGlobal != null && !ObjGlobal.Modificado)
                {
                    return;
                }
                if (!Modificado && ObjGlobal == null)
                {
                    return;
                }

                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    if (item.Actualizable)
                    {
                        if ((item is ICheckBoxUser) || (item is ITextoUsuario))
                        {
                            ((IItemColeccion)oBJEcTOGLOBAL)[item.ObjPOrigen] = item.Value;
                        }
                        else
                        {
                            ((IItemColeccion)oBJEcTOGLOBAL)[item.ObjPOrigen] = item.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion

        #region Add
        /// <summary>
        /// Starts a new record. The current one is saved first unless aGuardar is false, and a
        /// failed save aborts. The new item comes from the current item or, when none is loaded,
        /// from the stored collection; false is returned when neither gives one.
        /// </summary>
        public bool Add(bool aGuardar = true)
        {
            try
            {
                if (aGuardar == true)
                {
                    if (Actualiza(true) == false)
                    {
                        return false;
                    }
                }

                if (oBJEcTOGLOBAL != null)
                {
                    // Assigned to the field, so the AfterUpdate and PropertyChanged handlers are
                    // not attached to the new item; RefrescarControls below updates the caption
                    // instead.
                    oBJEcTOGLOBAL = oBJEcTOGLOBAL.Add();
                }
                else if (cOLECCIONPav != null)
                {
                    oBJEcTOGLOBAL = ((IItemColeccion)cOLECCIONPav).Add(null);
                }

                if (oBJEcTOGLOBAL == null)
                {
                    return false;
                }

                InicializaForm();

                RefrescarControls();
                AccionarEnlazados(EIAC_ACCION.EIAC_CARGAR_ENLAZADOS);
                NavegacionVisible(false);

                #region Scripts
                if (ActivarScripts)
                {
                    EjecutaScript("AntesDeAdd");
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
                return false;
            }
        }

        #endregion

        #region Carga
        /// <summary>
        /// Loads an item into the form. The previous item is saved and the linked children are
        /// cleared first. Then the item is assigned, CambiaRegistro is raised, the controls and
        /// children are filled, the AntesDeCarga script runs, and history and navigation are
        /// updated. False means a null item or an exception.
        /// </summary>
        public bool Carga(IItem objeto, bool descargarSiError = false)
        {
            try
            {
                if (objeto == null)
                {
                    return false;
                }
                if (ObjGlobal != null)
                {
                    // The save result is ignored, so a failed save of the previous item does not
                    // stop the new one from loading.
                    Actualiza(true);
                    AccionarEnlazados(EIAC_ACCION.EIAC_CLEAR_ENLAZADOS);
                }

                // ObjOrigen becomes the item's type, overwriting any designer value.
                ObjOrigen = objeto.Tipo;

                ObjGlobal = objeto;

                CambiaRegistro?.Invoke(this, new EventArgs());

                if (!pControlShown)
                {
                    (this.FindForm() as IForm).ConfigurarControles();
                }

                #region Icono en la barra de opciones
                SvgImage oSvgImage = null;
                Form miform = (Form)this.FindForm();
                // Only the principal control of a form not using the default theme sets the window
                // icon: the type's SVG, else its 16-pixel icon, else a fixed default SVG.
                if (Principal == 0 && miform != null && miform.TemaDefecto == false)
                {
                    #region BarramenuImagenForm
                    if (oBJEcTOGLOBAL != null)
                    {
                        oSvgImage = pConexion.DameIconoSvg((int)pObjetos[oBJEcTOGLOBAL.Tipo]["ICONO1"]);
                    }
                    if (oSvgImage != null)
                    {
                        miform.IconOptions.SvgImage = oSvgImage;
                    }
                    else
                    {
                        if (oBJEcTOGLOBAL != null)
                        {
                            miform.Icon = pConexion.DameIcono((int)pObjetos[oBJEcTOGLOBAL.Tipo]["ICONO1"], EIcoSize.eIcoSize_16);
                        }
                        miform.IconOptions.SvgImage = null;
                    }
                    if (miform.Icon == null && miform.IconOptions.HasSvgImage == false)
                    {
                        miform.IconOptions.SvgImage = pConexion.DameIconoSvg(123);
                    }
                    #endregion
                }
                #endregion
                // Fills the bound controls before the children load, so the children see this
                // control already initialised.
                InicializaForm();
                AccionarEnlazados(EIAC_ACCION.EIAC_CARGAR_ENLAZADOS);

                #region Scripts
                if (ActivarScripts)
                {
                    EjecutaScript("AntesDeCarga");
                }
                #endregion


                GrabaHistorico(ObjGlobal);
                PintaNavegacion();
                pConexion.Sesion.GuardarHistoricoObjetos();
                return true;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
                return false;
            }

        }

        #endregion

        #region Clear
        /// <summary>
        /// Empties every bound control's initial value and clears the EnlaceObjetos linked by
        /// ObjOrigen recursively; when the argument converts to true, the item is saved first.
        /// Clearing does not detach or change ObjGlobal.
        /// </summary>
        public void Clear(Valor actualizarObjeto = null)
        {
            try
            {
                if ((bool)actualizarObjeto)
                {
                    Actualiza(true);
                }
                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    item.Inicializa = (Valor)ValorEmpty.Value;	// Borra el antiguo valor, para que siempre cargue y actualice el nuevo
                }
                // Children are matched by ObjOrigen here, unlike AccionarEnlazados, which matches
                // them by ObjPrincipal.
                foreach (IEnlaceObjetos oControlEnlace in GetEnlacesObjetos())
                {
                    oControlEnlace.Clear(null);
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }

        #endregion
        #region CompruebaNecesarios
        /// <summary>
        /// Returns true when no required bound control has blank text; otherwise it reports every
        /// missing field to the tracer in one message and returns false.
        /// </summary>
        public bool CompruebaNecesarios()
        {
            try
            {
                IEnumerable<IControlEnlazable> colControlesNecesarios = GetControlesEnlazables().Where(a => a.Necesario == true && a.Text.IsBlank());
                if (colControlesNecesarios.Count() == 0)
                {
                    return true;
                }
                // Uses each control's caption, or its name when the caption is empty. Example:
                // captions "Name" and "Date" give "Name<br>Date" inside the message.
                string strControles = string.Join("<br>", colControlesNecesarios.Select(e => string.IsNullOrEmpty(e.CaptionControl) ? e.Name : e.CaptionControl).ToArray());

                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "CompruebaNecesarios", 0, CUtil.Sprintf(pConexion.Traducir(19669, "Campos %s necesarios y vacios"), new Valor[] { strControles }), false);
                return false;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "CompruebaNecesarios", 0, ex.Message, false);
                return false;
            }
        }
        #endregion
        #endregion

        #region Private methods
        #region InicializaCarga
        /// <summary>
        /// Assigns the item and fills the controls without saving the previous item, running
        /// scripts or writing history; used for the local load of linked children.
        /// </summary>
        public void InicializaCarga(IItem ElOj)
        {
            ObjGlobal = ElOj;

            InicializaForm();

            AccionarEnlazados(EIAC_ACCION.EIAC_CARGAR_ENLAZADOS_LOCAL);

            Modificado = false;
        }
        #endregion

        #region Enlazados
        /// <summary>
        /// Finds the form's controls bound to this one: ObjOrigen equal to Name ignoring case, with
        /// a non-empty field name. The order decides which control wins in
        /// ProvasObj_PropertyChanged and in what order values are copied and loaded.
        /// </summary>
        private IEnumerable<IControlEnlazable> GetControlesEnlazables()
        {
            IForm oForm = (IForm)this.FindForm();
            return oForm.Controls.OfType<DraviVex.IControl>().Where(x => x is IControlEnlazable).Cast<IControlEnlazable>()
                .Where(y => y.ObjOrigen != null && y.ObjOrigen.ToLower() == Name.ToLower() && !string.IsNullOrEmpty(y.ObjPOrigen))
                .OrderByDescending(a => !(a is ComboUsuario))
                .OrderBy(b => b is ComboUsuario && ((ComboUsuario)b).Descripcion.Contains(".") && ((ComboUsuario)b).Descripcion.Contains(" "));
        }

        /// <summary>
        /// Child EnlaceObjetos whose ObjOrigen equals Name exactly, with case; Clear uses it to
        /// cascade.
        /// </summary>
        private IEnumerable<IEnlaceObjetos> GetEnlacesObjetos()
        {
            IForm oForm = (IForm)this.FindForm();
            return oForm.Controls.OfType<DraviVex.IControl>().Where(x => x is IEnlaceObjetos).Cast<IEnlaceObjetos>().Where(y => y.ObjOrigen == Name);
        }
        #endregion

        #region InicializaForm
        /// <summary>
        /// Loads every bound control from the current item. Blank captions are filled from the
        /// cached field catalogue, falling back to the field name, and text lengths come from the
        /// item's field definitions. Every Modificado flag is then reset. It needs a non-null
        /// ObjGlobal, otherwise the first control throws and the catch reports it.
        /// </summary>
        public void InicializaForm()
        {
            try
            {
                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    if (LorlaRo.CUtil.IsBlank(item.CaptionControl))
                    {
                        DataView o_dview;
                        // Exactly one catalogue row for this type and field gives the caption;
                        // zero or several rows fall back to the field name.
                        o_dview = new DataView(pConexion.CacheAplicacion("AHC_OPC_MEN_CAMPOS"), String.Format("AMC_TIPO={0} and AMC_CAMPO={1}", LorlaRo.CUtil.SqlString(oBJEcTOGLOBAL.Tipo, true), LorlaRo.CUtil.SqlString(item.ObjPOrigen, true)), "", DataViewRowState.CurrentRows);
                        if (o_dview.Count == 1)
                        {
                            item.CaptionControl = o_dview[0]["DES"].ToString();
                        }
                        else
                        {
                            item.CaptionControl = item.ObjPOrigen;
                        }
                    }
                    
                    // A field length of 0 or less leaves the control's Longitud unchanged.
                    if ((item is ITextoUsuario) && oBJEcTOGLOBAL.Campos(item.ObjPOrigen) != null)
                    {
                        if (oBJEcTOGLOBAL.Campos(item.ObjPOrigen).Length > 0)
                        {
                            ((ITextoUsuario)item).Longitud = oBJEcTOGLOBAL.Campos(item.ObjPOrigen).Length;
                        }
                    }

                    if ((item is ITextoMultilinea) && oBJEcTOGLOBAL.Campos(item.ObjPOrigen) != null)
                    {
                        if (oBJEcTOGLOBAL.Campos(item.ObjPOrigen).Length > 0)
                        {
                            ((ITextoMultilinea)item).Longitud = oBJEcTOGLOBAL.Campos(item.ObjPOrigen).Length;
                        }
                    }
                    if (item is ICampoPintable)
                    {
                        ((ICampoPintable)item).AutorizadoPintadoCampoNecesario = true;
                    }
                    // Setting Inicializa loads the value as the control's starting state, which is
                    // why Modificado is cleared right after it.
                    item.Inicializa = oBJEcTOGLOBAL[item.ObjPOrigen];
                    item.Modificado = false;
                }                
                Modificado = false;
                pFormInicializado = true;
                if (SoloLectura)
                {
                    DesactivarControlesForm();
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }

        }
        #endregion
        #region InicializaModificado
        /// <summary>
        /// Clears only the bound controls' flags; this control's own Modificado is left as it is.
        /// </summary>
        public void InicializaModificado()
        {
            try
            {
                foreach (IControlEnlazable item in GetControlesEnlazables())
                {
                    item.Modificado = false;
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
            }
        }
        #endregion

        #region Remove
        /// <summary>
        /// Deletes the current item. With cargarNuevo a new blank item is created before the delete
        /// so the form can switch to it on success; with cerrarForm the form is closed instead. The
        /// Delete result is returned, or false on an exception.
        /// </summary>
        public bool Remove(bool cerrarForm = false, bool cargarNuevo = true)
        {
            try
            {
                IItem oLINEA = null;
                if (cargarNuevo)
                {
                    oLINEA = ObjGlobal.Add();
                    #region Scripts
                    if (ActivarScripts)
                    {
                        EjecutaScript("AntesDeAdd");
                    }
                    #endregion
                }

                Boolean success = ObjGlobal.Delete(true);
                // The & evaluates both sides; the reset needs a successful delete, no close
                // request and cargarNuevo together.
                if ((success && cerrarForm == false) & cargarNuevo)
                {
                    Clear(null);
                    // Assigned to the field, bypassing the setter, so events stay attached to the
                    // deleted item and the caption is not refreshed here.
                    oBJEcTOGLOBAL = oLINEA;
                    InicializaForm();
                    Modificado = false;
                    NavegacionVisible(false);

                    #region Scripts
                    if (ActivarScripts)
                    {
                        EjecutaScript("AntesDeRemove");
                    }
                    #endregion
                }
                else if (cerrarForm)
                {
                    // Closing happens even when the delete failed, because this branch checks only
                    // cerrarForm.
                    DraviVex.VB.Global.VbUnload((DraviVex.IControl)this.FindForm());	// cierra el formulario al eliminar el registro
                }

                return success;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "RalvoVex", 0, ex.Message, false);
                return false;
            }
        }
        #endregion
        #region AccionSeguridad
        public void AccionarSeguridad()
        {
            (this.FindForm() as IForm).ConfigurarControles();
        }
        #endregion

        #region Scripts

        #region EjecutaScript
        /// <summary>
        /// Runs the named script on the hosting form with no arguments; it fails when the form is
        /// not an IForm.
        /// </summary>
        protected void EjecutaScript(String nombre)
        {
            (this.FindForm() as IForm).EjecutaScript(nombre, null);
        }
        #endregion

        #region EjecutaScriptCancel
        /// <summary>
        /// Passes this control and a false Valor; a script that cancels sets the second argument to
        /// true, which is read back after the call.
        /// </summary>
        protected bool EjecutaScriptCancel(String nombre)
        {
            object[] ArgCLS = { this, new Valor(false) };
            (this.FindForm() as IForm).EjecutaScript(nombre, ArgCLS);
            return (bool)(Valor)ArgCLS[1];
        }
        #endregion

        #region LanzaCargaObjeto
        public void LanzaCargaObjeto()
        {
            if (ActivarScripts)
            {
                EjecutaScript("AntesDeCarga");
            }
        }
        #endregion

        #endregion

        #region barManager_ItemClick
        /// <summary>
        /// Executes an admin menu choice selected by item Name; non-administrators return at once
        /// even if the menu opened. InvalidOperationException is reported to the tracer, other
        /// exceptions are rethrown.
        /// </summary>
        private void barManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (pConexion.Sesion.EsAdmonUser == false)
                {
                    return;
                }
                string strOpcion = e.Item.Name;
                switch (strOpcion)
                {
                    case "pmMenuDrag":
                        {
                            IForm oForm = this.FindForm() as IForm;
                            if (oForm != null)
                            {
                                oForm.ConfigurarFormulario();
                            }
                            break;
                        }
                    case "pmOpenExplorer":
                        {
                            #region aOpenExplorerTraza
                            // When the session already has a debugger, it is shown; otherwise a
                            // new debugging session starts for this form's script.
                            if (pConexion.Sesion.Depurador == null)
                            {
                                IEnlaceDepurador oEnlaceDepurador = DraviVex.GalmeTix.Current.GetService<IEnlaceDepurador>();
                                Form oForm = (Form)this.FindForm();
                                #region ObtenPathForm
                                String strAssembly = oForm.GetType().Assembly.GetName().Name;
                                // Screen-designer forms take their scripts from the fixed assembly
                                // name rather than the form type's assembly.
                                if (oForm is IfrmDDA_Pantalla) strAssembly = "BridaLor";
                                String formName = (oForm is INombreForm) ? ((INombreForm)oForm).NombreForm : oForm.Name;
                                string StrPath = pConexion.Sesion.ScriptPantalla(strAssembly, formName);
                                #endregion
                                // No script path means the form's code is compiled in; a help text
                                // with the project path and file name is passed to the debugger
                                // instead of a path.
                                if (StrPath.Length == 0)
                                {
                                    String sPath = pConexion.Sesion.GetSetting("AhoraLauncher", "Datos", "sPath", "").ToString();

                                    #region StrPathNoSmarterProject
                                    StrPath = $"<No es posible depurar utilizando la integración de DevExpress>\n" +
                                                $"Puedes abrir el proyecto dónde está definido el código de la pantalla con el IDE de visual studio y colocar un punto de interrupción dónde desees\n" +
                                                $"O puedes editar directamente el fichero en un IDE como el Visual Studio Code\n" +
                                                $"El proyecto está situado en la siguiente ruta\n{sPath}\n{strAssembly}\n" +
                                                $"El fichero a editar es {formName}.cs";
                                    #endregion
                                }
                                oEnlaceDepurador.DepurarForm(strAssembly, formName, StrPath);

                            }
                            else
                            {
                                pConexion.Sesion.Depurador.MostrarDepurador();
                            }
                            #endregion
                        }
                        break;
                    case "pmDesignForm":
                        {
                            #region DesignForm
                            if (pConexion.Sesion.Depurador == null)
                            {
                                IEnlaceDepurador oDebugger = DraviVex.GalmeTix.Current.GetService<IEnlaceDepurador>();
                                IfrmDDA_Pantalla oPantallaDDA = this.FindForm() as IfrmDDA_Pantalla;
                                // The record code is the text after the first underscore in the
                                // form name. Example: "frm_42" gives 42; a name that does not
                                // parse throws, and the exception is rethrown.
                                int owicode = System.Convert.ToInt32(oPantallaDDA.Name.Substring(oPantallaDDA.Name.IndexOf('_') + 1));
                                IItem oDDA = (IItem)pConexion.Obj.DameObjeto("ASQ_DDA_FORM", "WICODE", new Valor[] { new Valor(owicode) }, false, false, false);
                                oDebugger.DepurarDDA(oDDA);
                            }
                            else
                            {
                                pConexion.Sesion.Depurador.MostrarDepurador();
                            }

                            #endregion
                        }
                        break;
                    case "pmRefresh":
                        {
                            #region Refresh
                            if (pConexion.Sesion.Depurador == null)
                            {
                                IEnlaceDepurador oDebugger = DraviVex.GalmeTix.Current.GetService<IEnlaceDepurador>();
                                oDebugger.DepurarProyecto();
                            }
                            else
                            {
                                pConexion.Sesion.Depurador.MostrarDepurador();
                            }
                            #endregion
                        }
                        break;
                    case "pmScriptsActivo":
                        {
                            #region ScriptsActivo
                            DevExpress.XtraBars.BarCheckItem oMenuScriptsActivo = e.Item as DevExpress.XtraBars.BarCheckItem;
                            // The check item has already toggled when the click arrives, so its
                            // new state is copied to the session and the label is updated.
                            pConexion.Sesion.ScriptsActivo = oMenuScriptsActivo.Checked;
                            PersonalizacionBarLabel();
                            break;
                            #endregion
                        }
                    case "pmTraceActivo":
                        {
                            #region TraceActivo
                            DevExpress.XtraBars.BarCheckItem oMenuTraceActivo = e.Item as DevExpress.XtraBars.BarCheckItem;
                            pTracer.SqlTraceActivo = oMenuTraceActivo.Checked;
                            break;
                            #endregion
                        }
                    case "pmVerifyPrPublished":
                        {
                            #region VerifyPrPublished
                            // Starts the named process with no arguments; its cancel output is not
                            // used.
                            pConexion.AhoraProceso("VERIFICA_SCRIPTS_PUBLICADOS", out bool cancel, Array.Empty<object>());
                            #endregion
                            break;
                        }
                    case "pmConsola":
                        {
                            IFrmConsola oFormConsola = DraviVex.GalmeTix.Current.GetService<IFrmConsola>();
                            (oFormConsola as System.Windows.Forms.Form).Show();
                            oFormConsola.Carga();
                            break;
                        }
                    // The ON item passes false because the parameter means "deactivate".
                    case "pmVSITorOn":
                        {
                            TorrenteOnOff(false);
                            break;
                        }
                    case "pmVSITorOff":
                        {
                            TorrenteOnOff(true);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (System.InvalidOperationException ex)
            {
                String strMensaje = pConexion.Traducir(0, "El programa no ha podido realizar el acceso a la ubicación intentada y ha producuido el siguiente error:") + System.Environment.NewLine;
                strMensaje += pConexion.Traducir(0, "Sección de importación desde archivos de Excel") + System.Environment.NewLine + System.Environment.NewLine;
                strMensaje += "<b>" + ex.Message + "</b>";
                pConexion.Tr.Trace(TracerOrigen.TError, "cImportaFicheroExcel", "generaxmlstreamimportar", 0, strMensaje, false);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Activates or deactivates the feature for the hosting form; failures are reported to the
        /// tracer.
        /// </summary>
        private void TorrenteOnOff(bool desactivar)
        {
            try
            {
                if (desactivar)
                {
                    TorrenteForm.Desactivar(pConexion, this.FindForm() as IForm);
                }
                else
                {
                    TorrenteForm.Activar(pConexion, this.FindForm() as IForm);
                }
            }
            catch (System.Exception exlTorride)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "lTorrideONOFF", 0, exlTorride.Message, false);
            }
        }
        #endregion

        #region EnlaceObjetos_Load
        /// <summary>
        /// Builds the admin menu and, when ParentChanged did not already attach to a form,
        /// subscribes to its customisation event and sets the scripts label.
        /// </summary>
        private void EnlaceObjetos_Load(object sender, EventArgs e)
        {
            ShowToolbar();
            if ((pForm == null) && (this.FindForm() is IForm))
            {
                pForm = (IForm)this.FindForm();
                pForm.PersonalizacionCargada += new EventHandler(pForm_GotPersonalizacion);
                PersonalizacionBarLabel();
            }
        }
        #endregion

        #region Drag
        /// <summary>
        /// Virtual files carrying a file group descriptor are offered Copy; any other data is
        /// offered all effects.
        /// </summary>
        private void EnlaceObjetos_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Attaches dropped files to the current saved item through the file creation process. Real
        /// files come from the doc manager; when none are found, virtual files are written to the
        /// temp folder first. Errors, including dropping on an unsaved item, are reported to the
        /// tracer.
        /// </summary>
        private void EnlaceObjetos_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                bool importado = false;
                if (oBJEcTOGLOBAL == null)
                {
                    throw new Exception(pConexion.Traducir(0, "No se ha establecido aún el objeto padre del documento AH4"));
                }
                // A new item has no stored key, so attachments are refused until it is saved.
                if (ObjGlobal == null || ObjGlobal != null && ObjGlobal.Nuevo == true)
                {
                    throw new Exception(pConexion.Traducir(27324, "No se puede adjuntar AH4 a la línea nueva"));
                }
                if (DraviVex.GalmeTix.Current != null)
                {
                    pDoc = (IDoc)pConexion.Obj.DameObjStr("AHI_FICHEROS", true);
                }
                clsDocManager docManager = new clsDocManager(e.Data, this, pDoc, false);
                // The doc manager's file list is indexed from 1 to Count, as this loop uses it.
                for (int i = 1; i <= docManager.Files.Count; i++)
                {
                    string path = docManager.Files[i];
                    if (Path.GetFileName(path).Length > 0)
                    {
                        importado = true;
                        IItemColeccion oFIC = pConexion.Obj.DameObjStr("AHI_FICHEROS", true);
                        pConexion.AhoraProceso("AHI_CREA_FICHERO.FICH", out bool cancel, oFIC, path, oBJEcTOGLOBAL, "", 0, false);
                    }
                }
                // This branch runs only when no real file was imported, such as for attachments
                // dragged out of a mail client.
                if (importado == false)
                {
                    MemoryStream contents = (MemoryStream)e.Data.GetData("FileGroupDescriptor");
                    if (contents != null)
                    {
                        String[] filenames = ObtenNombresFicheros(contents);
                        OutlookDataObject doj = new OutlookDataObject(e.Data);

                        if (doj != null)
                        {
                            MemoryStream[] filesContents = (MemoryStream[])doj.GetData("FileContents");
                            // Names and contents are paired by position, so the i-th name is saved
                            // with the i-th contents stream.
                            for (int i = 0; i < filenames.Length; i++)
                            {
                                String filename = filenames[i];
                                MemoryStream filecontents = filesContents[i];

                                String limpiarFilename = CUtil.DameNombreFicheroValido(filename);
                                // The name is made valid for the file system first, then written
                                // to the temp folder, overwriting any file of that name.
                                String filepath = Path.Combine(Path.GetTempPath(), limpiarFilename);
                                FileStream outstream = File.Create(filepath);
                                filecontents.WriteTo(outstream);
                                outstream.Close();
                                if (File.Exists(filepath))
                                {
                                    IItemColeccion oFIC = pConexion.Obj.DameObjStr("AHI_FICHEROS", true);
                                    pConexion.AhoraProceso("AHI_CREA_FICHERO.FICH", out bool cancel, oFIC, filepath, oBJEcTOGLOBAL, "", 0, false);
                                }
                                else
                                {
                                    throw new Exception(pConexion.Traducir(0, "No se pudo agregar el archivo adjunto"));
                                }
                            }
                        }
                        else
                        {
                            throw new Exception(pConexion.Traducir(0, "No se pudo abrir OutlookDataObject"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, "EnlaceObjetos", "AhoraProceso", 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Reads names from fixed 332-byte blocks: 260 bytes starting at offset 76 of each block,
        /// with trailing NUL characters removed. Example: the second block's name starts at byte
        /// 408. Blank names are skipped, so indices can drift out of step with the contents array
        /// when one is blank.
        /// </summary>
        private string[] ObtenNombresFicheros(MemoryStream contents)
        {
            byte[] datos = contents.ToArray();
            List<string> nombres = new List<string>();
            // The loop stops when a name field would run past the data. Example: for a 700-byte
            // buffer, blocks at 0 and 332 are read (332 + 336 = 668 ≤ 700), and the block at 664
            // is not.
            for (int i = 0; i + 76 + 260 <= datos.Length; i += 332)
            {
                string nombre = Encoding.Default.GetString(datos, i + 76, 260).TrimEnd('\0');
                if (!string.IsNullOrWhiteSpace(nombre))
                {
                    nombres.Add(nombre);
                }
            }
            return nombres.ToArray();
        }
        #endregion

        #endregion

        #region Fuentes
        /// <summary>
        /// Font and the style properties below all act on the caption label, not on the control's
        /// own font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return lblCaptionControl.Font;
            }
            set
            {
                lblCaptionControl.Font = value;
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontBold
        {
            get
            {
                return lblCaptionControl.Font.Bold;
            }
            set
            {
                lblCaptionControl.Font = ExtensionFont.CambiaEstilo(lblCaptionControl.Font, FontStyle.Bold, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontItalic
        {
            get
            {
                return lblCaptionControl.Font.Italic;
            }
            set
            {
                lblCaptionControl.Font = ExtensionFont.CambiaEstilo(lblCaptionControl.Font, FontStyle.Italic, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontUnderline
        {
            get
            {
                return lblCaptionControl.Font.Underline;
            }
            set
            {
                lblCaptionControl.Font = ExtensionFont.CambiaEstilo(lblCaptionControl.Font, FontStyle.Underline, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontStrikethru
        {
            get
            {
                return lblCaptionControl.Font.Strikeout;
            }
            set
            {
                lblCaptionControl.Font = ExtensionFont.CambiaEstilo(lblCaptionControl.Font, FontStyle.Strikeout, value);
            }
        }

        [DefaultValue("Tahoma")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string FontName
        {
            get
            {
                return lblCaptionControl.Font.Name;
            }
            set
            {
                // Rebuilds the caption font through CambiaFuente with only the name argument
                // given; FontSize does the same with only the size argument.
                lblCaptionControl.Font = ExtensionFont.CambiaFuente(lblCaptionControl.Font, value, 0f, null);
            }
        }

        [DefaultValue(8.25)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public decimal FontSize
        {
            get
            {
                return (decimal)lblCaptionControl.Font.Size;
            }
            set
            {
                lblCaptionControl.Font = ExtensionFont.CambiaFuente(lblCaptionControl.Font, null, (float)value, null);
            }
        }
        #endregion

        #region Traducción y seguridad
        /// <summary>
        /// Alias for Text, so an empty caption falls back to the item description in the same way.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CaptionControl
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Setting true disables the form's controls at once when the form is already loaded;
        /// otherwise InicializaForm and Actualiza apply it later. Setting false does not re-enable
        /// anything.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SoloLectura
        {
            get
            {
                return pSoloLectura;
            }
            set
            {
                pSoloLectura = value;
                if (value && pFormInicializado)
                {
                    DesactivarControlesForm();
                }
            }
        }
        #endregion

        #region Navegación en segundo plano
        /// <summary>
        /// Runs on the worker thread: rebuilds the parent's extra SQL as SELECT * with the same
        /// FROM, WHERE and ORDER BY parts, and stores the result in cTABLAS. The column list is
        /// replaced so the first column can be read as the record code.
        /// </summary>
        private void bDSWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (pCargandoNavegacion)
            {
                return;
            }
            pCargandoNavegacion = true;
            CadenaSqlSelect oSql = CadenaSqlSelect.ParseSql((ObjGlobal.Padre as Colecciones).SqlAdicional.ToString());
            string strSql = $"SELECT * {oSql.From} {oSql.Where} {oSql.OrderBy}";
            cTABLAS = (RecordSet)pConexion.OpenResultSet(strSql, Array.Empty<Valor>());
        }

        /// <summary>
        /// Runs on the UI thread after a load and positions the record set on the current item's
        /// row. It returns when the control is disposed, when no load is marked or while a reload
        /// is in progress.
        /// </summary>
        private void bDSWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed || !pCargandoNavegacion || pRecargandoNavegacion)
            {
                return;
            }
            // Navigation is shown only with more than one row and a non-null item key.
            if (GetBackgroundWorkerApertura() != null && GetBackgroundWorkerApertura().RecordCount() > 1 && oBJEcTOGLOBAL.Key[0] is not null)
            {
                NavegacionVisible(true);
                int codigo = (int)oBJEcTOGLOBAL.Key[0];
                // The current item is found by comparing its first key with each row's first
                // column as integers; no match gives -1.
                int posicion = GetBackgroundWorkerApertura().Tabla.Rows.IndexOf(GetBackgroundWorkerApertura().Tabla.AsEnumerable().FirstOrDefault(x => (int)x[0] == codigo));
                if (posicion == -1)
                {
                    // A missing row triggers one reload; the flag makes the nested completion,
                    // pumped by GetBackgroundWorkerApertura's wait, return early.
                    pRecargandoNavegacion = true;
                    AbrirSQLAdicionalBackground();
                    posicion = GetBackgroundWorkerApertura().Tabla.Rows.IndexOf(GetBackgroundWorkerApertura().Tabla.AsEnumerable().FirstOrDefault(x => (int)x[0] == codigo));
                    pRecargandoNavegacion = false;
                }
                // The found row becomes current so the arrows move from the item on screen, and
                // CargaAdmonView sets the buttons for that position.
                GetBackgroundWorkerApertura().FilaActual = posicion;
                CargaAdmonView();
            }
            pCargandoNavegacion = false;
        }
        #endregion
    }
}
