/*
 * A DevExpress user control that keeps two image stores, one for raster images and one for SVG
 * images, and hands both to a single ListImages collection object built in the constructor. That
 * collection also gets a key dictionary that it shares with the control. Image width and height
 * are written to both stores together, so the two stay the same size. The control also implements
 * DraviVex.IControl by passing each interface property, method and event through to the matching
 * WinForms Control member. Tag is the one exception and is kept in its own string field.
 */
using DevExpress.Utils;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace RalvoVex
{
    public class CntImageList : DevExpress.XtraEditors.XtraUserControl, ICntImageList, DraviVex.IControl
    {
        readonly ImageCollection images = new ImageCollection();

        readonly SvgImageCollection svgImages = new SvgImageCollection();

        /// <summary>
        /// Built once in the constructor and never replaced, so every caller of ListImages gets
        /// this same object.
        /// </summary>
        readonly CntImageListImageCollection listImages;

        /// <summary>
        /// Maps string keys to DraviVex.Valor values. It is created here and passed to the list
        /// collection, so the control and that collection share one dictionary instance.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, DraviVex.Valor> imageKeys = new System.Collections.Generic.Dictionary<string, DraviVex.Valor>();

        private string tag;

        public CntImageList()
        {
            InitializeComponent();

            // Field initializers have already run by this point, so the stores and dictionary
            // passed in are the same instances this control keeps in its fields.
            listImages = new CntImageListImageCollection(this, images, svgImages, imageKeys);
        }

        /// <summary>
        /// Returns true when the SVG store holds at least one image, and false when it is empty.
        /// </summary>
        internal bool HasSvgImages()
        {
            if (svgImages.Count > 0)
            {
                return true;
            }

            return false;
        }

        [DefaultValue(16)]
        [Category("Renravia")]
        [Description("Ancho de las imágenes. Por defecto es 16, el máximo es 256")]

        public int ImageWidth
        {
            get
            {
                if (HasSvgImages())
                {
                    return images.ImageSize.Width;
                }

                return svgImages.ImageSize.Width;
            }

            // Writes the new width into both stores and keeps each store's current height. For
            // example, setting 32 on 16x16 stores gives 32x16 in both. The value is not
            // range-checked here.
            set
            {
                images.ImageSize = new System.Drawing.Size(value, images.ImageSize.Height);

                svgImages.ImageSize = new System.Drawing.Size(value, svgImages.ImageSize.Height);
            }
        }

        [DefaultValue(16)]
        [Category("Renravia")]
        [Description("Alto de las imágenes. Por defecto es 16, el máximo es 256")]

        public int ImageHeight
        {
            get
            {
                if (HasSvgImages())
                {
                    return images.ImageSize.Height;
                }

                return svgImages.ImageSize.Height;
            }

            // Writes the new height into both stores and keeps each store's current width, so both
            // stores stay the same size.
            set
            {
                images.ImageSize = new System.Drawing.Size(images.ImageSize.Width, value);

                svgImages.ImageSize = new System.Drawing.Size(svgImages.ImageSize.Width, value);
            }
        }

        [DefaultValue(null)]
        [Category("Renravia")]
        [Description("Colección con las imágenes asignadas")]

        public ICntImageListImageCollection ListImages
        {
            // There is no setter, so the collection can be read and changed but never swapped for
            // another instance.
            get
            {
                return listImages;
            }
        }

        /// <summary>
        /// Backed by the private tag field, not by Control.Tag. A string set through the interface
        /// does not show up in the control's own Tag property, and the reverse is also true.
        /// </summary>
        string DraviVex.IControl.Tag
        {
            get
            {
                return tag;
            }

            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Returns the control's own raster store rather than a copy, so changes made through it
        /// affect this control's images.
        /// </summary>
        [Browsable(false)]
        internal ImageCollection GetImageCollection()
        {
            return images;
        }

        /// <summary>
        /// Returns the control's own SVG store, the same instance that HasSvgImages checks.
        /// </summary>
        [Browsable(false)]
        internal SvgImageCollection GetSvgImageCollection()
        {
            return svgImages;
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent only on an explicit dispose, then
        /// lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the components container that Dispose releases and turns on DPI-based
        /// auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Each IControl property from here on reads or writes the Control property of the same
        /// name, so changes made through the interface act on this control directly.
        /// </summary>
        int DraviVex.IControl.Left
        {
            get
            {
                return Left;
            }

            set
            {
                Left = value;
            }
        }

        /// <summary>
        /// Exposed read-only through the interface, though the control's own Name stays writable.
        /// </summary>
        string DraviVex.IControl.Name
        {
            get
            {
                return Name;
            }
        }

        int DraviVex.IControl.Top
        {
            get
            {
                return Top;
            }

            set
            {
                Top = value;
            }
        }

        int DraviVex.IControl.Width
        {
            get
            {
                return Width;
            }

            set
            {
                Width = value;
            }
        }

        int DraviVex.IControl.Height
        {
            get
            {
                return Height;
            }

            set
            {
                Height = value;
            }
        }

        /// <summary>
        /// Passes all four values to Control.SetBounds. Because t and u default to 0, a call with
        /// two arguments such as (10, 20) moves the control to 10,20 and also sets its width and
        /// height to 0.
        /// </summary>
        void DraviVex.IControl.SetBounds(int r, int s, int t = 0, int u = 0)
        {
            SetBounds(r, s, t, u);
        }

        bool DraviVex.IControl.Enabled
        {
            get
            {
                return Enabled;
            }

            set
            {
                Enabled = value;
            }
        }

        bool DraviVex.IControl.Visible
        {
            get
            {
                return Visible;
            }

            set
            {
                Visible = value;
            }
        }

        int DraviVex.IControl.TabIndex
        {
            get
            {
                return TabIndex;
            }

            set
            {
                TabIndex = value;
            }
        }

        bool DraviVex.IControl.TabStop
        {
            get
            {
                return TabStop;
            }

            set
            {
                TabStop = value;
            }
        }

        System.Windows.Forms.Control DraviVex.IControl.Parent
        {
            get
            {
                return Parent;
            }

            set
            {
                Parent = value;
            }
        }

        /// <summary>
        /// Returns the form that contains this control, found through the normal Control lookup.
        /// </summary>
        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return FindForm();
        }

        void DraviVex.IControl.BringToFront()
        {
            BringToFront();
        }

        void DraviVex.IControl.SendToBack()
        {
            SendToBack();
        }

        /// <summary>
        /// Each interface event adds and removes handlers on the control's own event of the same
        /// name. A handler attached through IControl is raised by this control, and the same
        /// delegate detaches it from either side.
        /// </summary>
        event System.EventHandler DraviVex.IControl.Click
        {
            add
            {
                Click += value;
            }

            remove
            {
                Click -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.DoubleClick
        {
            add
            {
                DoubleClick += value;
            }

            remove
            {
                DoubleClick -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.Enter
        {
            add
            {
                Enter += value;
            }

            remove
            {
                Enter -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.Leave
        {
            add
            {
                Leave += value;
            }

            remove
            {
                Leave -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.LostFocus
        {
            add
            {
                LostFocus += value;
            }

            remove
            {
                LostFocus -= value;
            }
        }

        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyDown
        {
            add
            {
                KeyDown += value;
            }

            remove
            {
                KeyDown -= value;
            }
        }

        event System.Windows.Forms.KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add
            {
                KeyPress += value;
            }

            remove
            {
                KeyPress -= value;
            }
        }

        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyUp
        {
            add
            {
                KeyUp += value;
            }

            remove
            {
                KeyUp -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseDown
        {
            add
            {
                MouseDown += value;
            }

            remove
            {
                MouseDown -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseMove
        {
            add
            {
                MouseMove += value;
            }

            remove
            {
                MouseMove -= value;
            }
        }

        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseUp
        {
            add
            {
                MouseUp += value;
            }

            remove
            {
                MouseUp -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.Resize
        {
            add
            {
                Resize += value;
            }

            remove
            {
                Resize -= value;
            }
        }

        /// <summary>
        /// Forwards to Control.Select, which activates this control.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            Select();
        }
    }
}
