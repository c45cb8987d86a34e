/*
 * AhoraTab is a DevExpress tab page that exposes itself through the application's IAhoraTab and
 * IControl interfaces, mostly by forwarding to the inherited page and control members. The
 * constructor takes a connection service from GalmeTix.Current. The Image setter later uses that
 * service to load the tab icon. Child-control add and remove events feed one docking routine,
 * which fills the page with its first child only when that child is alone. Selected and Move reach
 * the page's parent as a CntTab, so they expect the page to sit inside one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraviVex;
using WelveRia;
using DevExpress.Utils.Svg;
using DevExpress.XtraTab;

namespace RalvoVex
{
    /// <summary>
    /// Implements IAhoraTab and IControl explicitly where member names clash, so callers going
    /// through an interface may reach different storage than callers using the page directly.
    /// </summary>
    public class AhoraTab : XtraTabPage, IAhoraTab, IControl, IControlTraducible
    {

        /// <summary>
        /// El pcn de la aplicación 
        /// </summary>
        protected TorvoDex.IConexion pCn;
        /// <summary>
        /// Icon id; the constructor sets -1, and any value of zero or less means the tab shows no
        /// image.
        /// </summary>
        private int                 pImage;
        /// <summary>
        /// Stored only; nothing in this class reads it to position the page.
        /// </summary>
        private int                 pIndex;
        private string              pTag;
        /// <summary>
        /// Backs IAhoraTab.Tag, which is kept apart from the string in pTag behind IControl.Tag.
        /// </summary>
        private Valor               pValipTag;
        /// <summary>
        /// Kept only for callers; the caption text is not resolved from this id here.
        /// </summary>
        private int                 pIdRecursoCaption;


        /// <summary>
        /// Inicializar una nueva instancia de la clase AhoraTab
        /// </summary>
        public AhoraTab()
        {
            // When there is no current GalmeTix instance, pCn stays null.
            GalmeTix sl = GalmeTix.Current;
            if (sl != null)
            {
                this.pCn = sl.GetService<TorvoDex.IConexion>();
            }

            // Agregar eventos a los changed
            this.ControlAdded += AhoraTab_ControlAdded;
            // Both handlers run after WinForms has changed the Controls collection, so Count
            // already includes an added child or excludes a removed one.
            this.ControlRemoved += AhoraTab_ControlRemoved;
            // Matches the DefaultValue(-1) on Image, so the designer treats a new tab as having no
            // icon.
            this.pImage = -1;
        }

        /// <summary>
        /// Evento que salta cuando se elimina un control
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pE"></param>
        void AhoraTab_ControlRemoved(object pSender, ControlEventArgs pE)
        {
            // No control is passed on removal, so only the second and third branches of
            // CustomSetControlDock can apply.
            this.CustomSetControlDock();
        }

        /// <summary>
        /// Evento que salta cuando se añade un control
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pE"></param>
        void AhoraTab_ControlAdded(object pSender, ControlEventArgs pE)
        {
            // Passes the new child, so a lone first child is filled whatever its type.
            this.CustomSetControlDock(pE.Control);
        }

        /// <summary>
        /// Se encarga del DOCK del control (solo manipula el primero, si existe)
        /// </summary>
        /// <param name="pControl"></param>
        private void CustomSetControlDock(Control pControl = null)
        {
            // Adding the first child gives Count 1, so that child is filled. Adding a second gives
            // Count 2, so the first child gets DockStyle.None and the new one keeps its dock.
            // Removing back to one child fills it only if it is IControlResizable, otherwise it
            // becomes None. Removing the last child does nothing.
            if (base.Controls.Count == 1 && pControl != null)
            {
                pControl.Dock = DockStyle.Fill;
            }
            else if (base.Controls.Count == 1 && base.Controls[0] is IControlResizable)
            {
                base.Controls[0].Dock = DockStyle.Fill;
            }
            else if (base.Controls.Count > 0 && base.Controls[0] != null)
            {
                base.Controls[0].Dock = DockStyle.None;
            }
        }

        /// <summary>
        /// Obtener o establecer el origen 
        /// </summary>
        public int Index
        {
            get
            {
                return this.pIndex;
            }
            set
            {
                this.pIndex = value;
            }
        }

        /// <summary>
        /// Mover la pestaña de posición
        /// </summary>
        /// <param name="pTo"></param>
        void IAhoraTab.Move(int pTo)
        {
            (base.Parent as CntTab).TabPages.Move(pTo + 1, this);
        }

        /// <summary>
        /// Devuelve true si la pestaña está seleccionada
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get
            {
                // The parent is cast with as and used at once, so this needs the page to be hosted
                // in a CntTab.
                return (base.Parent as CntTab).SelectedTabPage == this;
            }
            set
            {
                // Assigning false is ignored; it does not move the selection to another tab.
                if (value == true && base.Parent != null)
                {
                    (base.Parent as CntTab).SelectedTabPage = this;
                }
            }
        }
        /// <summary>
        /// Obtiene o establece un valor que determina si la página es visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.PageVisible;
            }
            set
            {
                // The previous state is compared so the event is raised only on a real change; it
                // is raised with null arguments, so handlers must not read the EventArgs.
                bool lastState = this.PageVisible;
                this.PageVisible = value;
                if (value != lastState)
                    this.OnVisibleChanged(null);
            }
        }
        /// <summary>
        /// Obtiene o establece un valor que determina si la página está disponible.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.PageEnabled;
            }
            set
            {
                this.PageEnabled = value;
            }
        }
        /// <summary>
        /// Evento Visible Changed
        /// </summary>
        event EventHandler IAhoraTab.VisibleChanged
        {
            add
            {
                // Routes interface subscribers to the inherited VisibleChanged event, which the
                // Visible setter fires through OnVisibleChanged.
                base.VisibleChanged += value;
            }
            remove
            {
                base.VisibleChanged -= value;
            }
        }

        #region IAhoraControl
        /// <summary>
        /// Explicit implementation, so this string is separate from the inherited object Tag of the
        /// control.
        /// </summary>
        [Browsable(false)]
        string IControl.Tag
        {
            get
            {
                return this.pTag;
            }
            set
            {
                this.pTag = value;
            }
        }
        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Información adicional del control")]
        Valor IAhoraTab.Tag
        {
            get
            {
                return pValipTag;
            }
            set
            {
                pValipTag = value;
            }
        }
        #endregion

        /// <summary>
        /// Obtener o establecer el ID de la imagen
        /// </summary>
        [DefaultValue(-1)]
        public int Image
        {
            get
            {
                return this.pImage;
            }
            set
            {
                // Both image slots are cleared first, so an SVG and a bitmap never remain
                // together. For example, Image = 5 with no SVG for id 5 loads the 16-pixel bitmap
                // instead, and Image = 0 or -1 leaves the tab without an icon.
                this.pImage = value;
                this.ImageOptions.Image = null;
                this.ImageOptions.SvgImage = null;
                if (this.pImage > 0)
                {
                    SvgImage pIco = this.pCn.DameIconoSvg(this.pImage);
                    if (pIco != null)
                    {
                        // The SVG is rendered at 16x16 to match the size of the bitmap fallback.
                        this.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
                        this.ImageOptions.SvgImage = pIco;
                    }
                    else
                    {
                        this.ImageOptions.Image = this.pCn.DameImagen(this.pImage, EIcoSize.eIcoSize_16);
                    }
                }
                else
                {
                    this.ImageOptions.Image = null;
                    this.ImageOptions.SvgImage = null;
                }
            }
        }

        /// <summary>
        /// Obtener o establecer el control de contenido en la pestaña
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IControl ControlContenido
        {
            get
            {
                // Returns null both when the page is empty and when its first child does not
                // implement IControl.
                if (base.Controls.Count != 0)
                {
                    return base.Controls[0] as IControl;
                }
                return null;
            }
            set
            {
                // Content can only be set on an empty page; assigning again does not replace the
                // current child. The add raises ControlAdded, which fills the page because the new
                // child is alone.
                if (base.Controls.Count == 0)
                {
                    base.Controls.Add(value as Control);
                }
            }
        }

        /// <summary>
        /// Obtener o establecer el ID de recurso para del caption
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CaptionIdRecurso
        {
            get
            {
                return this.pIdRecursoCaption;
            }
            set
            {
                this.pIdRecursoCaption = value;
            }
        }
        /// <summary>
        /// Obtener o establecer el caption
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CaptionControl
        {
            get
            {
                // Maps straight to the page Text, which is the tab header caption.
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        #region Implementación de IControl

        /// <summary>
        /// This region only forwards each IControl member to the matching inherited member of the
        /// page, with no extra logic.
        /// </summary>
        int IControl.Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        string IControl.Name
        {
            get
            {
                return base.Name;
            }
        }

        int IControl.Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }

        int IControl.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        int IControl.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        void IControl.SetBounds(int px, int py, int pnw = 0, int pnh = 0)
        {
            // The size arguments default to 0, so calling SetBounds(10, 20) through the interface
            // also sets width and height to zero.
            base.SetBounds(px, py, pnw, pnh);
        }

        int IControl.TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

        bool IControl.TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        Control IControl.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // Reparenting through the interface is allowed, but Selected and Move still expect
                // the new parent to be a CntTab.
                base.Parent = value;
            }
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

        event System.EventHandler IControl.Click
        {
            add
            {
                // Forwarding means handlers added through IControl and directly on the page share
                // the same invocation list, so removing through either route detaches them.
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }

        event System.EventHandler IControl.DoubleClick
        {
            add
            {
                base.DoubleClick += value;
            }
            remove
            {
                base.DoubleClick -= value;
            }
        }

        event System.EventHandler IControl.Enter
        {
            add
            {
                base.Enter += value;
            }
            remove
            {
                base.Enter -= value;
            }
        }

        event System.EventHandler IControl.Leave
        {
            add
            {
                base.Leave += value;
            }
            remove
            {
                base.Leave -= value;
            }
        }

        event System.EventHandler IControl.LostFocus
        {
            add
            {
                base.LostFocus += value;
            }
            remove
            {
                base.LostFocus -= value;
            }
        }

        event System.Windows.Forms.KeyEventHandler IControl.KeyDown
        {
            add
            {
                base.KeyDown += value;
            }
            remove
            {
                base.KeyDown -= value;
            }
        }

        event System.Windows.Forms.KeyPressEventHandler IControl.KeyPress
        {
            add
            {
                base.KeyPress += value;
            }
            remove
            {
                base.KeyPress -= value;
            }
        }

        event System.Windows.Forms.KeyEventHandler IControl.KeyUp
        {
            add
            {
                base.KeyUp += value;
            }
            remove
            {
                base.KeyUp -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseDown
        {
            add
            {
                base.MouseDown += value;
            }
            remove
            {
                base.MouseDown -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseMove
        {
            add
            {
                base.MouseMove += value;
            }
            remove
            {
                base.MouseMove -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler IControl.MouseUp
        {
            add
            {
                base.MouseUp += value;
            }
            remove
            {
                base.MouseUp -= value;
            }
        }

        event System.EventHandler IControl.Resize
        {
            add
            {
                base.Resize += value;
            }
            remove
            {
                base.Resize -= value;
            }
        }

        void IControl.Select()
        {
            // Forwards to the inherited Select, which activates the page as a control but does not
            // change the selected tab of the parent; setting Selected does that.
            base.Select();
        }

        #endregion
    }
}
