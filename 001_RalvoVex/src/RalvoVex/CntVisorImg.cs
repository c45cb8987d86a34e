/*
 * Shows either a picture or a file in one of four child viewers: a picture editor for images, or
 * PDF, rich-text and spreadsheet viewers that are created the first time they are needed. Carga,
 * reached through FileName and Recargar, picks the viewer from the file extension, hides the
 * others and loads the file; Clear then empties whichever viewer that choice recorded. The Picture
 * setter takes in-memory images instead. It can first run the image editor dialog in crop mode and
 * write an edited result to the current file name, and then PonerImagen shrinks the bitmap to fit.
 * Clicks on any child are raised again as this control's own Click and DoubleClick, and colours
 * from the skin palette drive the drawn outlines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelveRia;
using TorvoDex;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ImageEditor;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using DraviVex;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode;
using PopupMenuShowingEventArgs = DevExpress.XtraEditors.Events.PopupMenuShowingEventArgs;

namespace RalvoVex
{
	public class CntVisorImg : XtraUserControl, ICntVisorImg, IControlResizable, DraviVex.IControl, IControlArray
	{
		private readonly IConexion conexion;

		private readonly ITracer tracer;

		private readonly IObjetos objetos;

		protected Color pColorFondo;

		protected Color pColorBorde;

		/// <summary>
		/// Source image set through Picture. PonerImagen rebuilds the shown bitmap from it on every
		/// size change; SVG sources bypass it and go straight to SvgImage.
		/// </summary>
		private IBelbeRia picture;

		/// <summary>
		/// Set only in the constructor, and only when the skin palette lookup returns a palette;
		/// both paint handlers draw nothing while it is false.
		/// </summary>
		private bool hayPaleta;

		private Size tamanoImagen;

		private Image imagenResultado;

		private ImageEditorControl imageEditor;

		private ImageEditorDialogForm imageEditorForm;

		/// <summary>
		/// Cleared just before the modal editor dialog opens and set by ImageEditor_Save only when
		/// the edited result differs from the loaded bitmap; the Picture setter reads it after the
		/// dialog returns.
		/// </summary>
		private bool imagenModificada;

		/// <summary>
		/// Raised when the context menu opens. PictureEdit_PropertiesChanged acts only while it is
		/// set and clears it, so only property changes made after a menu opening are mapped back to
		/// zoomMode.
		/// </summary>
		private bool menuMostrado;

		private PdfViewer pdfViewer;

		private RichEditControl richEdit;

		private SpreadsheetControl spreadsheet;

		/// <summary>
		/// Recorded by Carga so that Clear knows which viewer to empty; until a file has been
		/// loaded it keeps the type's default value.
		/// </summary>
		private global::A.q tipoDocumento;

		/// <summary>
		/// Compared against the lower-cased Path.GetExtension result, which includes the leading
		/// dot. Carga tests the PDF, text and spreadsheet lists in that order and the last match
		/// wins, so an extension listed twice is treated as the later kind.
		/// </summary>
		internal string[] extensionesPdf = new string[1] { aou.atu.ES() };

		internal string[] extensionesTexto = new string[6] { aou.atu.ER(), aou.atu.Er(), aou.atu.Ep(), aou.atu.aBd(), aou.atu.aBE(), aou.atu.aBe() };

		internal string[] extensionesHoja = new string[3] { aou.atu.Eq(), aou.atu.bf(), aou.atu.EQ() };

		private ViewerZoomMode zoomMode = ViewerZoomMode.Zoom100;

		private int resizeV;

		private int resizeH;

		private bool resizeEnabled;

		private bool resizeRestanteV;

		private bool resizeRestanteH;

		private bool resized;

		private string toolTipText;

		/// <summary>
		/// Shared by FileName and FileNameInternal: setting FileName loads the file, while setting
		/// FileNameInternal only stores the path.
		/// </summary>
		private string fileName = aou.atu.c();

		private bool muestraEditor;

		private IContainer components;

		private PictureEdit pictureEdit;

		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				return pictureEdit.Image;
			}
			set
			{
				pictureEdit.Image = value;
			}
		}

		[DefaultValue(EBorderStyles.NoBorder)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Determina el formato del borde del control")]
		public EBorderStyles BorderStyle
		{
			get
			{
				return (EBorderStyles)pictureEdit.BorderStyle;
			}
			set
			{
				pictureEdit.BorderStyle = (DevExpress.XtraEditors.Controls.BorderStyles)value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IBelbeRia Picture
		{
			get
			{
				return picture;
			}
			set
			{
				// The stored size is reset on every assignment and given a value again only for
				// SVG sources.
				tamanoImagen = default(Size);
				// Null clears both the raster and the SVG image and skips the editor and
				// PonerImagen.
				if (value == null)
				{
					picture = null;
					pictureEdit.Image = null;
					pictureEdit.SvgImage = null;
					return;
				}
				// SVG sources are shown as vector images at any size, so they skip the editor and
				// the bitmap scaling in PonerImagen.
				if (value.IsSvg)
				{
					picture = value;
					pictureEdit.Image = null;
					pictureEdit.SvgImage = value.ToSvg();
					tamanoImagen = base.Size;
					return;
				}
				// With MuestraEditor on, the bitmap is put into pictureEdit and the editor dialog
				// is shown modally; PictureEdit_ImageEditorDialogShowing cuts that dialog down to
				// the crop command.
				if (MuestraEditor)
				{
					Image image = value.ToBitmap();
					pictureEdit.Image = image;
					imagenModificada = false;
					pictureEdit.ShowImageEditorDialog();
					// Only a Save that changed pixels (ImageEditor_Save) leads here; otherwise the
					// new value is simply stored and nothing is written to disk.
					if (imagenModificada)
					{
						// The clone keeps the edited result alive after pictureEdit.Image is
						// disposed further down.
						Image image2 = (Image)pictureEdit.Image.Clone();
						if (picture != null)
						{
							// Disposes the bitmap returned by the old picture's ToBitmap and drops
							// the reference before FileNameInternal is written.
							picture.ToBitmap().Dispose();
							picture = null;
						}
						try
						{
							image2.Save(FileNameInternal);
						}
						catch (ExternalException ex)
						{
							// For this error code a translated message is traced and the setter
							// returns, with picture left null and the edited image still in
							// pictureEdit. Any other ExternalException is swallowed and the steps
							// below still run.
							if (ex.ErrorCode == -2147467259)
							{
								tracer.Trace(TracerOrigen.TError, aou.atu.aBI(), aou.atu.aBj(), 0, conexion.Traducir(0, aou.atu.aBK()), false);
								return;
							}
						}
						// Detaches and disposes the editor's image and the first bitmap, saves the
						// clone again, then wraps it as the new picture so later resizes start
						// from the edited version.
						pictureEdit.Image.Dispose();
						pictureEdit.Image = null;
						pictureEdit.Refresh();
						image.Dispose();
						image2.Save(FileNameInternal);
						picture = ImageHelper.FromImage(image2);
						pictureEdit.Image = image2;
					}
					else
					{
						picture = value;
					}
				}
				else
				{
					picture = value;
				}
				// Reached on every non-SVG path; it replaces pictureEdit.Image with a possibly
				// shrunk copy of picture.
				PonerImagen();
			}
		}

		[DefaultValue(0)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Posicionamiento vertical del control para el posicionamiento automático del formulario")]
		public int ResizeV
		{
			get
			{
				return resizeV;
			}
			set
			{
				resizeV = value;
			}
		}

		[DefaultValue(0)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Posicionamiento horizontal del control para el posicionamiento automático del formulario")]
		public int ResizeH
		{
			get
			{
				return resizeH;
			}
			set
			{
				resizeH = value;
			}
		}

		[DefaultValue(false)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Si está activo se tendrá en cuenta este control para el posicionamiento automático del formulario")]
		public bool ResizeEnabled
		{
			get
			{
				return resizeEnabled;
			}
			set
			{
				resizeEnabled = value;
			}
		}

		[DefaultValue(false)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Si está activo el control se redimensionará en vertical junto al formulario. Sólo puede haber un campo con esta propiedad activa por formulario")]
		public bool ResizeRestanteV
		{
			get
			{
				return resizeRestanteV;
			}
			set
			{
				resizeRestanteV = value;
			}
		}

		[DefaultValue(false)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Si está activo el control se redimensionará en horizontal junto al formulario. Sólo puede haber un campo con esta propiedad activa por línea de ResizeH")]
		public bool ResizeRestanteH
		{
			get
			{
				return resizeRestanteH;
			}
			set
			{
				resizeRestanteH = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Resized
		{
			get
			{
				return resized;
			}
			set
			{
				resized = value;
			}
		}

		public int Index => ExtensionControl.GetIndex(this);

		public int LBound => ExtensionControl.GetLBound(this);

		public int UBound => ExtensionControl.GetUBound(this);

		[Browsable(false)]
		public int Count => ExtensionControl.GetCount(this);

		[DefaultValue(ViewerZoomMode.Zoom100)]
		public ViewerZoomMode ZoomMode
		{
			get
			{
				return zoomMode;
			}
			set
			{
				zoomMode = value;
				// The new mode is pushed to pictureEdit at once; only the image viewer is
				// affected.
				AplicarZoom();
			}
		}

		[DefaultValue(null)]
		[Category("Ahora")]
		[System.ComponentModel.Description("Información adicional del control")]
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue("")]
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
				Carga(fileName);
				// Toggling to Stretch and refreshing forces a repaint after the load. As a result,
				// a FileName assignment always leaves the editor in Zoom size mode, whatever
				// ZoomMode holds; Recargar, which calls Carga directly, does not do this.
				pictureEdit.Properties.SizeMode = PictureSizeMode.Stretch;
				pictureEdit.Refresh();
				pictureEdit.Properties.SizeMode = PictureSizeMode.Zoom;
			}
		}

		[DefaultValue(null)]
		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}
			set
			{
				toolTipText = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowMenu
		{
			get
			{
				return pictureEdit.Properties.ShowMenu;
			}
			set
			{
				pictureEdit.Properties.ShowMenu = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool MuestraEditor
		{
			get
			{
				return muestraEditor;
			}
			set
			{
				muestraEditor = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FileNameInternal
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// The explicit DraviVex.IControl members below forward one to one to the matching base
		/// Control members and events.
		/// </summary>
		int DraviVex.IControl.Left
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

		string DraviVex.IControl.Name => base.Name;

		int DraviVex.IControl.Top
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

		int DraviVex.IControl.Width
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

		int DraviVex.IControl.Height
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

		bool DraviVex.IControl.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		bool DraviVex.IControl.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		int DraviVex.IControl.TabIndex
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

		bool DraviVex.IControl.TabStop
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

		Control DraviVex.IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		event EventHandler DraviVex.IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}

		event EventHandler DraviVex.IControl.DoubleClick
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

		event EventHandler DraviVex.IControl.Enter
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

		event EventHandler DraviVex.IControl.Leave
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

		event EventHandler DraviVex.IControl.LostFocus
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

		event KeyEventHandler DraviVex.IControl.KeyDown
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

		event KeyPressEventHandler DraviVex.IControl.KeyPress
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

		event KeyEventHandler DraviVex.IControl.KeyUp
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

		event MouseEventHandler DraviVex.IControl.MouseDown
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

		event MouseEventHandler DraviVex.IControl.MouseMove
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

		event MouseEventHandler DraviVex.IControl.MouseUp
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

		event EventHandler DraviVex.IControl.Resize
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

		void DraviVex.IControl.SetBounds(int x, int y, int width, int height)
		{
			base.SetBounds(x, y, width, height);
		}

		System.Windows.Forms.Form DraviVex.IControl.FindForm()
		{
			return base.FindForm();
		}

		void DraviVex.IControl.BringToFront()
		{
			base.BringToFront();
		}

		void DraviVex.IControl.SendToBack()
		{
			base.SendToBack();
		}

		void DraviVex.IControl.Select()
		{
			base.Select();
		}

		/// <summary>
		/// Created on the first call, docked to fill this control and added to Controls; later
		/// calls return the same instance. Its clicks are forwarded through ControlHijo_Click and
		/// ControlHijo_DoubleClick.
		/// </summary>
		private PdfViewer ObtenerPdfViewer()
		{
			if (pdfViewer == null)
			{
				pdfViewer = new PdfViewer();
				pdfViewer.Dock = DockStyle.Fill;
				pdfViewer.Location = new Point(0, 0);
				pdfViewer.Name = aou.atu.vO();
				pdfViewer.Size = new Size(136, 117);
				pdfViewer.TabIndex = 0;
				pdfViewer.TabStop = false;
				pdfViewer.Click += ControlHijo_Click;
				pdfViewer.DoubleClick += ControlHijo_DoubleClick;
				Controls.Add(pdfViewer);
			}
			return pdfViewer;
		}

		private RichEditControl ObtenerRichEdit()
		{
			if (richEdit == null)
			{
				richEdit = new RichEditControl();
				richEdit.Dock = DockStyle.Fill;
				richEdit.Location = new Point(0, 0);
				richEdit.Name = aou.atu.aBF();
				richEdit.Size = new Size(136, 117);
				richEdit.TabIndex = 0;
				richEdit.TabStop = false;
				richEdit.ReadOnly = true;
				richEdit.Click += ControlHijo_Click;
				richEdit.DoubleClick += ControlHijo_DoubleClick;
				Controls.Add(richEdit);
			}
			return richEdit;
		}

		/// <summary>
		/// Built like the other two viewers but read-only and with no click forwarding. Carga calls
		/// all three getters in every case, so the first successful load creates every viewer, even
		/// for an image.
		/// </summary>
		private SpreadsheetControl ObtenerSpreadsheet()
		{
			if (spreadsheet == null)
			{
				spreadsheet = new SpreadsheetControl();
				spreadsheet.Dock = DockStyle.Fill;
				spreadsheet.Location = new Point(0, 0);
				spreadsheet.Name = aou.atu.aBf();
				spreadsheet.Size = new Size(136, 117);
				spreadsheet.TabIndex = 0;
				spreadsheet.TabStop = false;
				spreadsheet.ReadOnly = true;
				Controls.Add(spreadsheet);
			}
			return spreadsheet;
		}

		public CntVisorImg()
		{
			InitializeComponent();
			base.Margin = new Padding(0);
			pictureEdit.Visible = true;
			pictureEdit.Click += ControlHijo_Click;
			pictureEdit.DoubleClick += ControlHijo_DoubleClick;
			pictureEdit.PopupMenuShowing += PictureEdit_PopupMenuShowing;
			pictureEdit.PropertiesChanged += PictureEdit_PropertiesChanged;
			// When GalmeTix.Current is null, the three service fields stay null.
			GalmeTix current = GalmeTix.Current;
			if (current != null)
			{
				conexion = current.GetService<IConexion>();
				tracer = current.GetService<ITracer>();
				objetos = current.GetService<IObjetos>();
			}
			// The colours are taken from the palette one at a time and only when it returns them.
			// The editor's own border is switched off so that the drawn outlines take its place.
			SvgPalette skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[aou.atu.ET()];
			if (skin != null)
			{
				hayPaleta = true;
				SvgColor svgColor = skin.GetSvgColor(aou.atu.Eu(), aou.atu.c());
				if (svgColor != null)
				{
					pColorFondo = svgColor.Value;
				}
				SvgColor svgColor2 = skin.GetSvgColor(aou.atu.wH(), aou.atu.c());
				if (svgColor2 != null)
				{
					pColorBorde = svgColor2.Value;
				}
				pictureEdit.BorderStyle = BorderStyles.NoBorder;
			}
			pictureEdit.Properties.AllowZoom = DefaultBoolean.True;
			pictureEdit.Properties.ShowEditMenuItem = DefaultBoolean.False;
			pictureEdit.Properties.ShowZoomSubMenu = DefaultBoolean.True;
			pictureEdit.Properties.ShowScrollBars = true;
			pictureEdit.Properties.ShowMenu = false;
			pictureEdit.Properties.ZoomingOperationMode = (ZoomingOperationMode)1;
			// The NullText set on the next line is what pictureEdit shows when no image is
			// present.
			pictureEdit.SvgImageColorizationMode = SvgImageColorizationMode.CommonPalette;
			((RepositoryItem)pictureEdit.Properties).NullText = aou.atu.D();
			Paint += CntVisorImg_Paint;
			MuestraEditor = false;
			// The dialog hook is what turns the plain editor dialog into the crop-only flow used
			// by the Picture setter.
			pictureEdit.ImageEditorDialogShowing += PictureEdit_ImageEditorDialogShowing;
			pictureEdit.Paint += PictureEdit_Paint;
		}

		private void PictureEdit_PropertiesChanged(object sender, EventArgs e)
		{
			try
			{
				if (!menuMostrado)
				{
					return;
				}
				menuMostrado = false;
				// This is the reverse of AplicarZoom's mapping. The field is written directly
				// instead of through ZoomMode, so AplicarZoom does not run again. Size modes not
				// listed here, such as Stretch, leave zoomMode as it was, and any exception is
				// swallowed.
				switch (pictureEdit.Properties.SizeMode)
				{
				case PictureSizeMode.Zoom:
					zoomMode = ViewerZoomMode.ZoomFitToControl;
					break;
				case PictureSizeMode.Clip:
					zoomMode = ViewerZoomMode.Zoom100;
					break;
				case PictureSizeMode.Squeeze:
					zoomMode = ViewerZoomMode.ZoomToControl;
					break;
				case PictureSizeMode.StretchHorizontal:
					zoomMode = ViewerZoomMode.ZoomWidthControl;
					break;
				case PictureSizeMode.StretchVertical:
					zoomMode = ViewerZoomMode.ZoomHeightControl;
					break;
				}
			}
			catch
			{
			}
		}

		private void PictureEdit_Paint(object sender, PaintEventArgs e)
		{
			// The border is drawn only when a skin palette was found and BorderStyle is not its
			// zero value. The rectangle is one pixel smaller so that the right and bottom edges
			// stay inside the editor.
			if (hayPaleta && BorderStyle != 0)
			{
				Graphics graphics = e.Graphics;
				Rectangle rect = new Rectangle(pictureEdit.ClientRectangle.Location, new Size(pictureEdit.ClientRectangle.Width - 1, pictureEdit.ClientRectangle.Height - 1));
				graphics.DrawRectangle(new Pen(pColorBorde), rect);
			}
		}

		private void PictureEdit_ImageEditorDialogShowing(object sender, ImageEditorDialogShowingEventArgs e)
		{
			// Only when the dialog offers a crop command is it changed: the command list is
			// cleared, the editor control is found by name, Shown is hooked, and the crop command
			// runs against that editor. Without a crop command the dialog opens unchanged.
			CropGraphicOperationCommand cropGraphicOperationCommand = (CropGraphicOperationCommand)e.Commands.Where((IGraphicCommand command) => command is CropGraphicOperationCommand).FirstOrDefault();
			if (cropGraphicOperationCommand != null)
			{
				e.Commands.Clear();
				imageEditorForm = e.Form;
				imageEditor = (ImageEditorControl)((Control)imageEditorForm).Controls.Find(aou.atu.aBG(), searchAllChildren: true).FirstOrDefault();
				imageEditorForm.Shown += ImageEditorForm_Shown;
				cropGraphicOperationCommand.Execute(imageEditor);
			}
		}

		private void ImageEditorForm_Shown(object sender, EventArgs e)
		{
			try
			{
				imageEditorForm = sender as ImageEditorDialogForm;
				// Three buttons are looked up by name. Clicking button2 also clicks button, and
				// clicking simpleButton closes the form. A missing button simply gets no handler.
				SimpleButton button = (SimpleButton)((Control)imageEditorForm).Controls.Find(aou.atu.aBg(), searchAllChildren: true).FirstOrDefault();
				SimpleButton simpleButton = (SimpleButton)((Control)imageEditorForm).Controls.Find(aou.atu.aBH(), searchAllChildren: true).FirstOrDefault();
				SimpleButton button2 = (SimpleButton)((Control)imageEditorForm).Controls.Find(aou.atu.aBh(), searchAllChildren: true).FirstOrDefault();
				if (button2 != null)
				{
					((Control)button2).Click += delegate
					{
						((BaseButton)button).PerformClick();
					};
				}
				if (simpleButton != null)
				{
					((Control)simpleButton).Click += delegate
					{
						imageEditorForm.Close();
					};
				}
				// Hooking Save here means the comparison in ImageEditor_Save runs only for dialogs
				// that went through the crop flow.
				imagenResultado = imageEditor.GetResultImage();
				imageEditor.Save += ImageEditor_Save;
			}
			catch (Exception ex)
			{
				tracer.Trace(TracerOrigen.TError, aou.atu.aBI(), aou.atu.aBi(), 0, ex.Message, false);
			}
		}

		private void ImageEditor_Save(object sender, EventArgs e)
		{
			try
			{
				// Compares the bitmap loaded before the dialog with the editor's current result.
				// The flag is only ever set here, never cleared, so one changed save in a session
				// is enough.
				if (!ImagenesIguales(pictureEdit.Image, imageEditor.GetResultImage()))
				{
					imagenModificada = true;
				}
			}
			catch (Exception ex)
			{
				tracer.Trace(TracerOrigen.TError, aou.atu.aBI(), aou.atu.aBJ(), 0, ex.Message, false);
			}
		}

		private static bool ImagenesIguales(Image image1, Image image2)
		{
			// A size mismatch returns false at once. Otherwise both images are copied to Bitmap so
			// GetPixel works for any Image type. The loop stops at the first pixel whose Color
			// differs; for example, two identical 100×50 images take 5000 comparisons.
			if (image1.Width != image2.Width || image1.Height != image2.Height)
			{
				return false;
			}
			Bitmap bitmap = new Bitmap(image1);
			Bitmap bitmap2 = new Bitmap(image2);
			for (int i = 0; i < image1.Width; i++)
			{
				for (int j = 0; j < image1.Height; j++)
				{
					if (bitmap.GetPixel(i, j) != bitmap2.GetPixel(i, j))
					{
						return false;
					}
				}
			}
			return true;
		}

		private void PictureEdit_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Menu items whose Tag is a StringId in this set are removed; items with other tags or
			// no tag stay.
			HashSet<StringId> hashSet = new HashSet<StringId>
			{
				(StringId)24,
				(StringId)27,
				(StringId)28,
				(StringId)29,
				(StringId)25,
				(StringId)26
			};
			// Walking from the last index down keeps RemoveAt from shifting items that have not
			// been checked yet.
			for (int num = ((System.Collections.CollectionBase)e.PopupMenu.Items).Count - 1; num >= 0; num--)
			{
				StringId item;
				object tag = e.PopupMenu.Items[num].Tag;
				if (tag is StringId)
				{
					item = (StringId)tag;
					if (hashSet.Contains(item))
					{
						((System.Collections.CollectionBase)e.PopupMenu.Items).RemoveAt(num);
					}
				}
			}
			menuMostrado = true;
		}

		private void CntVisorImg_Paint(object sender, PaintEventArgs e)
		{
			// Draws the outline in the background colour, one pixel inside the client area so the
			// right and bottom edges stay visible.
			if (hayPaleta)
			{
				Graphics graphics = e.Graphics;
				Rectangle rect = new Rectangle(ClientRectangle.Location, new Size(ClientRectangle.Width - 1, ClientRectangle.Height - 1));
				graphics.DrawRectangle(new Pen(pColorFondo), rect);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			System.Windows.Forms.Form form = FindForm();
			// Re-renders the picture at the new size, except when the control has no form yet or
			// the form is minimized.
			if (form != null && form.WindowState != FormWindowState.Minimized)
			{
				PonerImagen();
			}
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			// Keeps the child editor's background in step with this control's.
			pictureEdit.BackColor = BackColor;
		}

		private void ControlHijo_Click(object sender, EventArgs e)
		{
			// Calling base.OnClick raises this control's own Click, so handlers attached to the
			// container also see clicks made on child viewers.
			base.OnClick(e);
		}

		private void ControlHijo_DoubleClick(object sender, EventArgs e)
		{
			base.OnDoubleClick(e);
		}

		private void PonerImagen()
		{
			// There is nothing to rebuild when no picture is set or when the picture is SVG, which
			// the Setter already handed to SvgImage.
			if (picture == null || picture.IsSvg)
			{
				return;
			}
			Image image = picture.ToBitmap();
			// In these two modes pictureEdit scales the full bitmap itself.
			if (ZoomMode == ViewerZoomMode.ZoomCustom || ZoomMode == ViewerZoomMode.ZoomFitToControl)
			{
				pictureEdit.Image = image;
				return;
			}
			// In the other modes the bitmap is only ever shrunk. If it is at least as wide or as
			// tall as the editor, it is redrawn at the editor size minus 4 in each direction,
			// without keeping its aspect ratio. Example: editor 136×117 and bitmap 400×100 gives
			// 132×113; a 100×80 bitmap is shown as it is.
			if (image != null && (image.Size.Width >= pictureEdit.Size.Width || image.Size.Height >= pictureEdit.Size.Height) && pictureEdit.Size.Width > 0 && pictureEdit.Size.Height > 0)
			{
				image = ResizeImage(image, pictureEdit.Size.Width - 4, pictureEdit.Size.Height - 4);
			}
			pictureEdit.Image = image;
		}

		public void Carga(string fileName)
		{
			try
			{
				// The path is stored before it is checked. An empty path or a missing file returns
				// silently and leaves the current view as it is.
				this.fileName = fileName;
				if (string.IsNullOrEmpty(this.fileName) || !File.Exists(this.fileName))
				{
					return;
				}
				// A file with no extension gives an empty string, matches no list and is treated
				// as an image.
				string item = Path.GetExtension(fileName).ToLower();
				tipoDocumento = global::A.q.A;
				if (extensionesPdf.Contains(item))
				{
					tipoDocumento = global::A.q.a;
				}
				if (extensionesTexto.Contains(item))
				{
					tipoDocumento = global::A.q.B;
				}
				if (extensionesHoja.Contains(item))
				{
					tipoDocumento = global::A.q.b;
				}
				switch (tipoDocumento)
				{
				case global::A.q.A:
					pictureEdit.Visible = true;
					ObtenerPdfViewer().Visible = false;
					ObtenerRichEdit().Visible = false;
					ObtenerSpreadsheet().Visible = false;
					pictureEdit.ToolTip = ToolTipText;
					// The image loads asynchronously, so it may appear after Carga returns. The
					// tooltip is applied only on this image path.
					pictureEdit.LoadAsync(fileName);
					AplicarZoom();
					break;
				case global::A.q.a:
					pictureEdit.Visible = false;
					ObtenerPdfViewer().Visible = true;
					ObtenerRichEdit().Visible = false;
					ObtenerSpreadsheet().Visible = false;
					ObtenerPdfViewer().LoadDocument(fileName);
					AjustarZoomPdf();
					break;
				case global::A.q.B:
					pictureEdit.Visible = false;
					ObtenerPdfViewer().Visible = false;
					ObtenerRichEdit().Visible = true;
					ObtenerSpreadsheet().Visible = false;
					ObtenerRichEdit().LoadDocument(fileName);
					break;
				case global::A.q.b:
					pictureEdit.Visible = false;
					ObtenerPdfViewer().Visible = false;
					ObtenerRichEdit().Visible = false;
					ObtenerSpreadsheet().Visible = true;
					ObtenerSpreadsheet().LoadDocument(fileName);
					break;
				}
			}
			catch (Exception ex)
			{
				// Any load failure is traced with the exception message, and the viewer visibility
				// set before the failure stays.
				tracer.Trace(TracerOrigen.TError, aou.atu.aBI(), aou.atu.aBj(), 0, ex.Message, false);
			}
		}

		private void AjustarZoomPdf()
		{
			// Applied after every PDF load, so each document opens with the same zoom mode.
			ObtenerPdfViewer().ZoomMode = (PdfZoomMode)4;
		}

		private void AplicarZoom()
		{
			// Every mode turns zooming on. Only Zoom100 also resets ZoomPercent, and ZoomCustom
			// shares Zoom with ZoomFitToControl, so after a menu round trip it comes back as
			// ZoomFitToControl.
			pictureEdit.Properties.AllowZoom = DefaultBoolean.True;
			switch (zoomMode)
			{
			case ViewerZoomMode.ZoomFitToControl:
			case ViewerZoomMode.ZoomCustom:
				pictureEdit.Properties.SizeMode = PictureSizeMode.Zoom;
				break;
			case ViewerZoomMode.Zoom100:
				pictureEdit.Properties.SizeMode = PictureSizeMode.Clip;
				pictureEdit.Properties.ZoomPercent = 100.0;
				break;
			case ViewerZoomMode.ZoomToControl:
				pictureEdit.Properties.SizeMode = PictureSizeMode.Squeeze;
				break;
			case ViewerZoomMode.ZoomWidthControl:
				pictureEdit.Properties.SizeMode = PictureSizeMode.StretchHorizontal;
				break;
			case ViewerZoomMode.ZoomHeightControl:
				pictureEdit.Properties.SizeMode = PictureSizeMode.StretchVertical;
				break;
			}
		}

		public void Clear()
		{
			// Acts only on the viewer chosen by the last Carga. fileName is left as it was, so
			// Recargar loads the same file again.
			switch (tipoDocumento)
			{
			case global::A.q.A:
				pictureEdit.Image = null;
				break;
			case global::A.q.a:
				ObtenerPdfViewer().CloseDocument();
				ObtenerPdfViewer().DocumentFilePath = null;
				break;
			case global::A.q.B:
				ObtenerRichEdit().CreateNewDocument(false);
				break;
			case global::A.q.b:
				ObtenerSpreadsheet().CreateNewDocument();
				break;
			}
		}

		public void Recargar()
		{
			Carga(fileName);
		}

		public void Save()
		{
			// Writes only the image viewer's current content to fileName and does nothing when no
			// image is present.
			if (pictureEdit.Image != null)
			{
				pictureEdit.Image.Save(fileName);
			}
		}

		public void WaterMark(string text, int left, int top, int fontSize, decimal angulo = 0m, int fontStyle = 0, Color color = default(Color), string fontName = "Arial", bool antiAlias = false, Color backColor = default(Color))
		{
			// default(Color) is Color.Empty, so a call without a colour draws in red. The
			// operation is applied to the image currently in pictureEdit, with repeat set, and the
			// result replaces that image.
			if (color == default(Color))
			{
				color = Color.Red;
			}
			new ImageEditorControl().pictureEdit.LoadAsync(fileName);
			WatermarkGraphicOperation watermarkGraphicOperation = new WatermarkGraphicOperation(text, color, fontSize, repeat: true);
			pictureEdit.Image = watermarkGraphicOperation.Apply(pictureEdit.Image);
		}

		public static Bitmap ResizeImage(Image image, int width, int height)
		{
			// Scales the whole source into exactly width × height, so the aspect ratio is not
			// kept, and copies the source's DPI. SourceCopy overwrites the target pixels instead
			// of blending them, and TileFlipXY stops edge pixels from blending with empty space
			// during interpolation. The caller owns the returned bitmap.
			Rectangle rect = new Rectangle(0, 0, width, height);
			Bitmap bitmap = new Bitmap(width, height);
			bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.CompositingMode = CompositingMode.SourceCopy;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				using (ImageAttributes imageAttributes = new ImageAttributes())
				{
					imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
					graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
				}
			}
			return bitmap;
		}

		public bool EsVisualizable(string fichero)
		{
			// Relative paths are rejected before any file access; for example, a bare "foo.png"
			// returns false.
			if (string.IsNullOrEmpty(fichero) || !Path.IsPathRooted(fichero))
			{
				return false;
			}
			string item = Path.GetExtension(fichero).ToLower();
			// A listed document extension counts as viewable without opening the file. Any other
			// file is tried first as a raster image, disposed at once, and then as SVG; a file
			// that neither loader can read returns false.
			if (extensionesPdf.Contains(item) || extensionesTexto.Contains(item) || extensionesHoja.Contains(item))
			{
				return true;
			}
			try
			{
				using (Image.FromFile(fichero))
				{
				}
				return true;
			}
			catch
			{
			}
			try
			{
				SvgImage.FromFile(fichero);
				return true;
			}
			catch
			{
			}
			return false;
		}

		public bool EsExtensionNoImagenAceptable(string fichero)
		{
			// Checks the extension only, with no rooted-path or existence test. An empty or null
			// name returns false.
			if (string.IsNullOrEmpty(fichero))
			{
				return false;
			}
			string item = Path.GetExtension(fichero).ToLower();
			if (!extensionesPdf.Contains(item) && !extensionesTexto.Contains(item))
			{
				return extensionesHoja.Contains(item);
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			// Child viewers added to Controls are disposed by the base Control disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The editor starts in Stretch size mode. zoomMode starts at Zoom100, but AplicarZoom does
		/// not run until ZoomMode is set or an image file is loaded.
		/// </summary>
		private void InitializeComponent()
		{
			pictureEdit = new PictureEdit();
			SuspendLayout();
			pictureEdit.Dock = DockStyle.Fill;
			pictureEdit.Location = new Point(0, 0);
			pictureEdit.Name = aou.atu.aBk();
			pictureEdit.Size = new Size(136, 117);
			pictureEdit.TabIndex = 0;
			pictureEdit.TabStop = false;
			pictureEdit.Properties.SizeMode = PictureSizeMode.Stretch;
			((ContainerControl)this).AutoScaleDimensions = new SizeF(96f, 96f);
			((ContainerControl)this).AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(pictureEdit);
			base.Name = aou.atu.aBI();
			base.Size = new Size(136, 117);
			ResumeLayout(false);
		}
	}
}
