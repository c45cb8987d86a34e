/*
 * Wraps one DevExpress bar item (submenu, button, check button or text edit) behind IAhoraTool,
 * picking the concrete BarItem in the constructor from the menu type and forwarding most
 * properties straight to it. Caption, hint, visibility and enabled live only on that item, which
 * is why CopiarPropiedades carries them over when UseLargeIcon swaps a button for one of the other
 * size at the same bar position. Icons flow from IdIcono, which loads an SVG or bitmap through the
 * connection service, into AplicarIcono. The color settings are read only when AplicarIcono runs,
 * so they must be set before IdIcono or ForzarColorIcono to show. Child tools are held in a
 * BelraRex collection.
 */
using DraviVex;
using WelveRia;
using TorvoDex;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using System.Drawing;
using System.Linq;

namespace RalvoVex
{
    /// <summary>
    /// AhoraTool OCX
    /// </summary>
    public class AhoraTool : IAhoraTool
    {
        /// <summary>
        /// Fixed at construction and exposed read-only through Tipo.
        /// </summary>
        private ETipo_Menu mTipo;
        private bool mIniciaGrupo;
        private bool mChecked;
        private bool mUseLargeIcon;
        /// <summary>
        /// Target size for raster icons; AplicarIcono scales Imagen to it before using it as the
        /// glyph.
        /// </summary>
        private Size mTamanoIcono = new Size(16, 16);
        private bool mForzarColorIcono;
        /// <summary>
        /// Zero or negative means no icon; see the IdIcono setter.
        /// </summary>
        private int mIdIcono;
        /// <summary>
        /// Kept alongside Item.Tag, which only receives the ToObject conversion of this value.
        /// </summary>
        private Valor mTag;
        /// <summary>
        /// Child tools of this one, exposed through Childs.
        /// </summary>
        internal BelraRex mChilds = new BelraRex();
        /// <summary>
        /// The DevExpress item every forwarding property acts on; CambiarTamanoBoton can replace it
        /// with a new instance.
        /// </summary>
        private BarItem mItem;
        private SvgImage mSvgIcono;
        private Image mImagen;
        private Color mColorIcono;
        private Color mColorIconoDeshabilitado;
        private Color mColorIconoDefecto;
        private bool mColorearIcono;
        private bool mColorPorEstado;
        private string mIdAhoraProceso;
        private bool mVisibleSeg;
        private string mGroup;
        private IVB6Collection<Valor> mColParametrosProceso;
        /// <summary>
        /// Resolved from GalmeTix.Current in each constructor; stays null when there is no current
        /// locator, and then IdIcono cannot load icons.
        /// </summary>
        protected IConexion pCn;
        private string mBefore;
        private string mPadre;
        private string mBuscadorListado;
        /// <summary>
        /// Setting this only swaps the reference; it does not move bar links or reapply any stored
        /// setting.
        /// </summary>
        internal BarItem Item
        {
            get
            {
                return mItem;
            }

            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// When set, AplicarIcono prefers it over Imagen.
        /// </summary>
        internal SvgImage SvgIcono
        {
            get
            {
                return mSvgIcono;
            }

            set
            {
                mSvgIcono = value;
            }
        }
        /// <summary>
        /// Used by AplicarIcono only while SvgIcono is null.
        /// </summary>
        internal Image Imagen
        {
            get
            {
                return mImagen;
            }

            set
            {
                mImagen = value;
            }
        }
        /// <summary>
        /// Applied to the enabled image when ColorPorEstado is on.
        /// </summary>
        internal Color ColorIcono
        {
            get
            {
                return mColorIcono;
            }

            set
            {
                mColorIcono = value;
            }
        }
        /// <summary>
        /// Applied to the disabled image when ColorPorEstado is on.
        /// </summary>
        internal Color ColorIconoDeshabilitado
        {
            get
            {
                return mColorIconoDeshabilitado;
            }

            set
            {
                mColorIconoDeshabilitado = value;
            }
        }
        /// <summary>
        /// Applied when icons are colored but ColorPorEstado is off.
        /// </summary>
        internal Color ColorIconoDefecto
        {
            get
            {
                return mColorIconoDefecto;
            }

            set
            {
                mColorIconoDefecto = value;
            }
        }
        /// <summary>
        /// When off, AplicarIcono shows the SVG with its own colors.
        /// </summary>
        internal bool ColorearIcono
        {
            get
            {
                return mColorearIcono;
            }

            set
            {
                mColorearIcono = value;
            }
        }
        internal bool ColorPorEstado
        {
            get
            {
                return mColorPorEstado;
            }

            set
            {
                mColorPorEstado = value;
            }
        }
        internal Size TamanoIcono
        {
            get
            {
                return mTamanoIcono;
            }

            set
            {
                mTamanoIcono = value;
            }
        }
        #region "Constructor"
        /// <summary>
        /// Item stays null here, so it must be assigned before any forwarding property such as Name
        /// or Caption is used.
        /// </summary>
        public AhoraTool()
        {
            GalmeTix locator = GalmeTix.Current;
            if (locator != null)
            {
                pCn = locator.GetService<IConexion>()!;
            }
        }

        /// <summary>
        /// Delegates to the main constructor with small icons.
        /// </summary>
        internal AhoraTool(BarManager vMgr, ETipo_Menu pTipo)
            : this(vMgr, pTipo, false)
        {
            GalmeTix locator = GalmeTix.Current;
            if (locator != null)
            {
                pCn = locator.GetService<IConexion>()!;
            }
        }

        internal AhoraTool(BarManager vMgr, ETipo_Menu pTipo, bool pUseLargeIcon)
        {
            GalmeTix locator = GalmeTix.Current;
            if (locator != null)
            {
                pCn = locator.GetService<IConexion>()!;
            }

            mTipo = pTipo;
            mUseLargeIcon = pUseLargeIcon;
            // A type outside the handled cases leaves Item null.
            switch (mTipo)
            {
                case ETipo_Menu.eTipo_Menu_Menu:
                    {
                        // Menu and Combo both become a caption-only BarSubItem; they differ only
                        // in the stored mTipo.
                        var menuItem = new DevExpress.XtraBars.BarSubItem();
                        Item = menuItem;
                        menuItem.PaintStyle = BarItemPaintStyle.Caption;
                        break;
                    }
                case ETipo_Menu.eTipo_Menu_Combo:
                    {
                        var comboItem = new DevExpress.XtraBars.BarSubItem();
                        Item = comboItem;
                        comboItem.PaintStyle = BarItemPaintStyle.Caption;
                        break;
                    }
                case ETipo_Menu.eTipo_Menu_Boton:
                case ETipo_Menu.eTipo_Menu_Check:
                    {
                        // BarLargeButtonItem derives from BarButtonItem, so either size fits the
                        // same variable and the same setup below.
                        DevExpress.XtraBars.BarButtonItem buttonItem = pUseLargeIcon ? new DevExpress.XtraBars.BarLargeButtonItem(vMgr, AhoraConstantes.vbNullString) : new DevExpress.XtraBars.BarButtonItem(vMgr, AhoraConstantes.vbNullString);
                        buttonItem.PaintStyle = BarItemPaintStyle.Caption;
                        if (mTipo == ETipo_Menu.eTipo_Menu_Check)
                        {
                            buttonItem.ButtonStyle = BarButtonStyle.Check;
                        }
                        else
                        {
                            buttonItem.ButtonStyle = BarButtonStyle.Default;
                        }
                        Item = buttonItem;


                        break;
                    }
                case ETipo_Menu.eTipo_Menu_Edit:
                    {
                        var editItem = new DevExpress.XtraBars.BarEditItem(vMgr);
                        Item = editItem;
                        editItem.PaintStyle = BarItemPaintStyle.Caption;
                        // The editor comes from the manager's repository, so the item shares its
                        // lifetime with that manager.
                        editItem.Edit = vMgr.RepositoryItems.Add(AhoraConstantes.COLUMNEDIT_TEXLARGO);
                        break;
                    }
            }
        }
        #endregion
        #region "Propiedades"
        public ETipo_Menu Tipo
        {
            get
            {
                return mTipo;
            }
        }

        /// <summary>
        /// AccessibleName is kept equal to Name; BelraRex.Add uses Name as the key, so set it
        /// before adding the tool there.
        /// </summary>
        public string Name
        {
            get
            {
                return Item.Name;
            }

            set
            {
                Item.Name = value;
                Item.AccessibleName = value;
            }
        }

        /// <summary>
        /// Setting this turns any button item into a check button, so a plain button becomes a
        /// toggle; for other item kinds only the field changes.
        /// </summary>
        public bool Checked
        {
            get
            {
                return mChecked;
            }

            set
            {
                if (Item is DevExpress.XtraBars.BarButtonItem buttonItem)
                {
                    if (buttonItem.ButtonStyle != DevExpress.XtraBars.BarButtonStyle.Check)
                        buttonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;

                    buttonItem.Down = value;
                }

                mChecked = value;
            }
        }

        public string IdAhoraProceso
        {
            get
            {
                return mIdAhoraProceso;
            }

            set
            {
                mIdAhoraProceso = value;
            }
        }

        public bool VisibleSeg
        {
            get
            {
                return mVisibleSeg;
            }

            set
            {
                mVisibleSeg = value;
            }
        }

        public string Caption
        {
            get
            {
                return Item.Caption;
            }

            set
            {
                Item.Caption = value;
            }
        }

        /// <summary>
        /// Only Always counts as visible; any other visibility value reads as false.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Item.Visibility == BarItemVisibility.Always;
            }

            set
            {
                Item.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        public Valor Tag
        {
            get
            {
                return mTag;
            }

            set
            {
                mTag = value;
                Item.Tag = value.ToObject();
            }
        }

        public bool Enabled
        {
            get
            {
                return Item.Enabled;
            }

            set
            {
                Item.Enabled = value;
            }
        }
        /// <summary>
        /// Rebuilds the button only when the value actually changes.
        /// </summary>
        public bool UseLargeIcon
        {
            get => mUseLargeIcon;
            set
            {
                var anterior = mUseLargeIcon;
                mUseLargeIcon = value;
                if (anterior != value)
                {
                    CambiarTamanoBoton();
                }
            }
        }

        /// <summary>
        /// Works on the item's first link only and returns without change when the item is not
        /// linked or the link has no bar.
        /// </summary>
        private void CambiarTamanoBoton()
        {
            var link = Item.Links.FirstOrDefault();
            if (link is null)
            {
                return;
            }

            var bar = link.Bar;
            if (bar is null)
            {
                return;
            }

            // New Id is one above the highest ItemId in the bar, e.g. links with ids 3, 7 and 5
            // give 8.
            int nuevoId = bar.ItemLinks.Max(l => l.ItemId) + 1;
            if (mUseLargeIcon)
            {
                // Only button items can change size; submenus and edit items are left as they are.
                if (!(Item is DevExpress.XtraBars.BarButtonItem botonActual))
                {
                    return;
                }

                if (botonActual is DevExpress.XtraBars.BarLargeButtonItem)
                {
                    return;
                }

                DevExpress.XtraBars.BarButtonItem botonGrande = new DevExpress.XtraBars.BarLargeButtonItem(Item.Manager, AhoraConstantes.vbNullString);
                botonGrande.Id = nuevoId;
                CopiarPropiedades(botonActual, botonGrande);
                // Inserting the new item at the old link before removing that link keeps the
                // button in the same place on the bar.
                bar.InsertItem(link, botonGrande);
                bar.RemoveLink(link);
                // Later property calls now reach the replacement item.
                Item = botonGrande;
            }
            else if (Item is DevExpress.XtraBars.BarLargeButtonItem botonGrandeActual)
            {
                DevExpress.XtraBars.BarButtonItem botonNormal = new DevExpress.XtraBars.BarButtonItem(Item.Manager, AhoraConstantes.vbNullString);
                botonNormal.Id = nuevoId;
                CopiarPropiedades(botonGrandeActual, botonNormal);
                bar.InsertItem(link, botonNormal);
                bar.RemoveLink(link);
                Item = botonNormal;
            }
        }

        /// <summary>
        /// Copies name, state, text, visibility, paint style, hint, shortcut and images, the values
        /// this class otherwise forwards to the item.
        /// </summary>
        private void CopiarPropiedades(DevExpress.XtraBars.BarButtonItem pOld, DevExpress.XtraBars.BarButtonItem pNew)
        {
            pNew.Name = pOld.Name;
            pNew.AccessibleName = pOld.AccessibleName;
            pNew.ButtonStyle = pOld.ButtonStyle;
            pNew.Down = pOld.Down;
            pNew.Caption = pOld.Caption;
            pNew.Visibility = pOld.Visibility;
            pNew.Enabled = pOld.Enabled;
            pNew.PaintStyle = pOld.PaintStyle;
            pNew.Hint = pOld.Hint;
            pNew.ItemShortcut = pOld.ItemShortcut;
            pNew.ImageOptions.SvgImage = pOld.ImageOptions.SvgImage;
            pNew.ImageOptions.DisabledSvgImage = pOld.ImageOptions.DisabledSvgImage;
            pNew.Glyph = pOld.Glyph;
        }

        public string Group
        {
            get
            {
                return mGroup;
            }

            set
            {
                mGroup = value;
            }
        }

        internal void PerformClick()
        {
            Item.PerformClick();
        }

        /// <summary>
        /// Returns the editor's formatted display text rather than the raw EditValue; other item
        /// kinds read as the empty constant and ignore writes.
        /// </summary>
        public string EditText
        {
            get
            {
                if (Item is DevExpress.XtraBars.BarEditItem)
                {
                    var editItem = (DevExpress.XtraBars.BarEditItem)(Item);
                    return editItem.Edit.GetDisplayText(editItem.EditValue);
                }

                return AhoraConstantes.vbNullString;
            }

            set
            {
                if (Item is DevExpress.XtraBars.BarEditItem)
                {
                    ((DevExpress.XtraBars.BarEditItem)Item).EditValue = value;
                }
            }
        }

        /// <summary>
        /// False for anything but an edit item; writes to other kinds are ignored.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return Item is DevExpress.XtraBars.BarEditItem && (Item as DevExpress.XtraBars.BarEditItem)!.Edit.ReadOnly;
            }

            set
            {
                if (Item is DevExpress.XtraBars.BarEditItem)
                {
                    (Item as DevExpress.XtraBars.BarEditItem)!.Edit.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Standard maps to Image, Caption to Caption, and every other paint style, such as
        /// CaptionGlyph, to CaptionImage.
        /// </summary>
        public ETipo_Estilo Estilo
        {
            get
            {
                var paintStyle = Item.PaintStyle;
                switch (paintStyle)
                {
                    case BarItemPaintStyle.Standard:
                        {
                            return ETipo_Estilo.eTipo_Estilo_Image;
                        }

                    case BarItemPaintStyle.Caption:
                        {
                            return ETipo_Estilo.eTipo_Estilo_Caption;
                        }

                    default:
                        {
                            return ETipo_Estilo.eTipo_Estilo_CaptionImage;
                        }
                }
            }

            // Values other than the three handled styles leave the paint style unchanged.
            set
            {
                {
                    var estilo = value;
                    if (estilo == ETipo_Estilo.eTipo_Estilo_Caption)
                    {
                        Item.PaintStyle = BarItemPaintStyle.Caption;
                    }
                    else if (estilo == ETipo_Estilo.eTipo_Estilo_Image)
                    {
                        Item.PaintStyle = BarItemPaintStyle.Standard;
                    }
                    else if (estilo == ETipo_Estilo.eTipo_Estilo_CaptionImage)
                    {
                        Item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    }
                }
            }
        }

        public string ToolTipText
        {
            get
            {
                return Item.Hint;
            }

            set
            {
                Item.Hint = value;
            }
        }

        public IVB6Collection<Valor> ColParametrosProceso
        {
            get
            {
                return mColParametrosProceso;
            }

            set
            {
                mColParametrosProceso = value;
            }
        }

        /// <summary>
        /// Only the first link gets BeginGroup; if the item is not linked yet, just the field is
        /// stored.
        /// </summary>
        public bool IniciaGrupo
        {
            get
            {
                return mIniciaGrupo;
            }

            set
            {
                mIniciaGrupo = value;
                if ((Item.Links.Count > 0))
                {
                    Item.Links[0].BeginGroup = value;
                }
            }
        }

        public string Before
        {
            get
            {
                return mBefore;
            }

            set
            {
                mBefore = value;
            }
        }

        /// <summary>
        /// A positive id with a connection loads the SVG first and falls back to a 16-pixel image;
        /// otherwise the item's SVG and glyph are cleared while the stored SvgIcono and Imagen
        /// fields stay.
        /// </summary>
        public int IdIcono
        {
            get
            {
                return mIdIcono;
            }

            set
            {
                mIdIcono = value;
                if (value > 0 && pCn != null)
                {
                    var svgIcono = pCn.DameIconoSvg(mIdIcono);
                    if (svgIcono is not null)
                        SvgIcono = svgIcono;
                    else
                        Imagen = pCn.DameImagen(mIdIcono, EIcoSize.eIcoSize_16);
                    AplicarIcono();
                }
                else
                {
                    Item.ImageOptions.SvgImage = null;
                    Item.Glyph = null;
                }
            }
        }

        public string Padre
        {
            get
            {
                return mPadre;
            }

            set
            {
                mPadre = value;
            }
        }

        public IBelraRex Childs
        {
            get
            {
                return mChilds;
            }
        }

        public string BuscadorListado
        {
            get
            {
                return mBuscadorListado;
            }

            set
            {
                mBuscadorListado = value;
            }
        }

        /// <summary>
        /// Reapplies the icon at once, unlike the color properties.
        /// </summary>
        public bool ForzarColorIcono
        {
            get
            {
                return mForzarColorIcono;
            }

            set
            {
                mForzarColorIcono = value;
                AplicarIcono();
            }
        }

        /// <summary>
        /// Returns -1 for anything but an edit item; writes to other kinds are ignored.
        /// </summary>
        public int Width
        {
            get
            {
                if (Item is DevExpress.XtraBars.BarEditItem)
                    return (Item as DevExpress.XtraBars.BarEditItem)!.EditWidth;
                return -1;
            }

            set
            {
                if (Item is DevExpress.XtraBars.BarEditItem)
                    (Item as DevExpress.XtraBars.BarEditItem)!.EditWidth = value;
            }
        }
        #endregion

        #region "Metodos"

        /// <summary>
        /// Order of choice: forced shows the raw SVG, ColorPorEstado builds separate enabled and
        /// disabled recolored copies, otherwise one copy in the default color; with coloring off
        /// the raw SVG is used.
        /// </summary>
        private void AplicarIcono()
        {
            if (SvgIcono != null && ColorearIcono)
            {
                if (mForzarColorIcono)
                    Item.ImageOptions.SvgImage = SvgIcono;
                else if (ColorPorEstado)
                {
                    Item.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(SvgIcono, ColorIcono);
                    Item.ImageOptions.DisabledSvgImage = SvgImageUtil.ColoreaSvg(SvgIcono, ColorIconoDeshabilitado);
                }
                else
                {
                    Item.ImageOptions.SvgImage = SvgImageUtil.ColoreaSvg(SvgIcono, ColorIconoDefecto);
                    ColorIconoDefecto = ColorIconoDefecto;
                }
            }
            else if (SvgIcono != null)
                Item.ImageOptions.SvgImage = SvgIcono;

            // Raster images are used only when there is no SVG, and are scaled, e.g. a 32x32 image
            // becomes 16x16 with the default TamanoIcono.
            if (SvgIcono == null && Imagen != null)
                Item.Glyph = new Bitmap(Imagen, TamanoIcono);
        }

        /// <summary>
        /// New objects show caption only; otherwise a public method named by Notas_Existen is
        /// looked up by reflection and the image appears when it returns true.
        /// </summary>
        public void CheckNotas(IItem aObj)
        {
            if (aObj.Nuevo)
            {
                Estilo = ETipo_Estilo.eTipo_Estilo_Caption;
                return;
            }

            if (aObj.GetType().GetMethod(AhoraConstantes.Notas_Existen) != null)
            {
                // Invoked with no arguments; the result is cast to bool.
                if ((bool)aObj.GetType().GetMethod(AhoraConstantes.Notas_Existen)!.Invoke(aObj, null))
                {
                    Estilo = ETipo_Estilo.eTipo_Estilo_CaptionImage;
                }
                else
                {
                    Estilo = ETipo_Estilo.eTipo_Estilo_Caption;
                }
            }
            else
            {
                Estilo = ETipo_Estilo.eTipo_Estilo_Caption;
            }
        }
        #endregion
        #region "Buscar Elementos"

        /// <summary>
        /// Focuses the first link of the item.
        /// </summary>
        public void SetFocus()
        {
            if (Item == null)
            {
                return;
            }

            Item.Links[0].Focus();
        }

        /// <summary>
        /// Same click as PerformClick, but does nothing when Item is null.
        /// </summary>
        public void Execute()
        {
            if (Item != null)
            {
                Item.PerformClick();
            }
        }
        #endregion
    }
}
