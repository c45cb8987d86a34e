/*
 * Provides a container panel built on the DevExpress GroupControl that serves the IControl family
 * of interfaces by forwarding to the base control. Setting Enabled walks the direct children
 * rather than disabling the panel itself. Estilo, which is re-applied whenever Text changes,
 * decides whether the caption shows, how it is aligned and, for the title style, a caption font
 * shrunk to fit the width. With ResizeInterior on, a lone IControlResizable or ICntTree child is
 * docked to fill; this is re-checked on ControlAdded, ControlRemoved, DockChanged and EndInit.
 * When GalmeTix.Current is null at construction, pDesignMode holds, and event wiring, docking and
 * form auto-resize are all skipped.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Linq;
using WelveRia;
using DraviVex;
using LorlaRo;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel.Design;
using System.Drawing.Design;
using DevExpress.Utils.Svg;
using System.Data.Common;

namespace RalvoVex
{
	[Designer(typeof(CntPanelDesigner))]
	public class CntPanel : GroupControl, ICntPanel, IControl, IControlResizable, IControlArray, IControlFont, IControlTraducible, ISupportInitialize
	{
		protected string pCaption;
		protected bool pResizeEnabled = false;
		/// <summary>
		/// True between BeginInit and EndInit; while set, changing ResizeEnabled does not start the
		/// form auto-resize.
		/// </summary>
		protected bool pInicializando = false;
		protected bool pEnabled;
		/// <summary>
		/// Set once in the constructor. When true, no child events are wired,
		/// AdjustTamañoInteriorControl returns at once, and the ResizeEnabled and ResizeInterior
		/// setters leave the layout alone.
		/// </summary>
		protected bool pDesignMode = false;
		private bool pResizeInterior;
		protected EEstilo_Panel pEstilo = EEstilo_Panel.eEst_Panel_Sinlineas;

		public CntPanel()
		{
			pEnabled = true;
			GroupStyle = DevExpress.Utils.GroupStyle.Inherited;
			// Assigning Estilo runs SetEstilo, which shows the caption only if Text is already
			// non-empty.
			Estilo = EEstilo_Panel.eEst_Panel_Sinlineas;
			// With false, the setter only stores the flag, so running it before pDesignMode is
			// computed has no layout effect.
			ResizeInterior = false;
			GalmeTix oSL = GalmeTix.Current;
			pDesignMode = oSL == null;

			if (!pDesignMode)
			{
				this.ControlAdded += CntPanel_ControlAdded;
				this.ControlRemoved += CntPanel_ControlRemoved;
				// DockChanged is an EventHandler, so it binds to the EventArgs overload of
				// CntPanel_ControlAdded. ControlAdded binds to the ControlEventArgs overload.
				this.DockChanged += CntPanel_ControlAdded;
			}
		}

		#region IComponente

		/// <summary>
		/// Hides Control.Enabled: the panel's own base Enabled is never changed, and the getter
		/// returns only the stored flag. Direct children that implement IControlEnlazable get
		/// ReadOnly set to the inverse, ICntLabel children are left as they are, and all others get
		/// Enabled. Grandchildren are not visited, and children added later do not pick up the
		/// stored value.
		/// </summary>
		new public bool Enabled
		{
			get => pEnabled;
			set
			{
				pEnabled = value;
				foreach (Control oControl in this.Controls)
				{
					if (oControl is IControlEnlazable)
						(oControl as IControlEnlazable).ReadOnly = !value;
					else if (!(oControl is ICntLabel))
						oControl.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Hidden from serialization, so the style the panel ends up with comes from SetEstilo
		/// running through Estilo and Text, not from a stored GroupStyle.
		/// </summary>
		[DefaultValue(GroupStyle.Light), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DevExpress.Utils.GroupStyle GroupStyle
		{
			get => base.GroupStyle;
			set => base.GroupStyle = value;
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ShowCaption
		{
			get => base.ShowCaption;
			set => base.ShowCaption = value;
		}

		/// <summary>
		/// Runs on DockChanged. It re-checks the fill only when ResizeInterior is on and there is
		/// exactly one child, passing that child.
		/// </summary>
		void CntPanel_ControlAdded(object sender, EventArgs e)
		{
			if (ResizeInterior && Controls.Count == 1)
				AdjustTamañoInteriorControl(Controls[0]);
		}

		[DefaultValue(null)]
		public new Image Image { get => ContentImage; set => ContentImage = value; }

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public IBelbeRia Picture 
		{ 
			get => ImageHelper.FromImage(ContentImage); 
			set => ContentImage= value.ToBitmap();
		}
		#endregion IComponente

		#region Resize

		/// <summary>
		/// Hides Control.Resize and is raised from OnSizeChanged after the base handling. Handlers
		/// attached through a CntPanel reference fire on each size change; those attached through a
		/// Control reference get the base event instead.
		/// </summary>
		public new event EventHandler Resize;

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Resize?.Invoke(this, e);
		}

		public override void BeginInit()
		{
			base.BeginInit();
			pInicializando = true;
		}

		/// <summary>
		/// Docking is held back while the designer-generated code is loading, then applied once
		/// here if ResizeInterior is on and the panel ends with a single child.
		/// </summary>
		public override void EndInit()
		{
			base.EndInit();
			pInicializando = false;

			if (ResizeInterior && Controls.Count == 1)
				AdjustTamañoInteriorControl(Controls[0]);
		}

		/// <summary>
		/// Runs after the child is already in Controls. A first valid child is filled, while adding
		/// a second one leaves Count at 2, so Controls[0] is undocked.
		/// </summary>
		private void CntPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			if (ResizeInterior)
				AdjustTamañoInteriorControl(e.Control);
		}

		/// <summary>
		/// Passing null forces the else branch: whichever child is now first loses its Dock, even
		/// when only one remains. Removing the last child leaves nothing to change.
		/// </summary>
		private void CntPanel_ControlRemoved(object sender, ControlEventArgs e)
		{
			if (ResizeInterior)
				AdjustTamañoInteriorControl(null);
		}

		/// <summary>
		/// Docks the given control to fill only when the panel has exactly one child and that child
		/// is IControlResizable or ICntTree. With any other count above zero, Controls[0] goes back
		/// to DockStyle.None. Example: a filled grid followed by an added button gives Count 2, and
		/// the grid, still at index 0, is undocked.
		/// </summary>
		private void AdjustTamañoInteriorControl(Control oControlAdded = null)
		{
			if (pDesignMode)
				return;

			if (Controls.Count == 1 && oControlAdded != null && isValidResize(Controls[0]))
				oControlAdded.Dock = DockStyle.Fill;
			else if (Controls.Count > 0)
				Controls[0].Dock = DockStyle.None;
		}

		private bool isValidResize(Control oControl)
		{
			return oControl is IControlResizable || oControl is ICntTree;
		}

		[DefaultValue(0), Category("Ahora"), Description("Posicionamiento vertical del control para el posicionamiento automático del formulario")]
		public int ResizeV { get; set; }

		[DefaultValue(0), Category("Ahora"), Description("Posicionamiento horizontal del control para el posicionamiento automático del formulario")]
		public int ResizeH { get; set; }

		[DefaultValue(false), Category("Ahora"), Description("Si está activo se tendrá en cuenta este control para el posicionamiento automático del formulario")]
		public bool ResizeEnabled
		{
			get => pResizeEnabled;
			set
			{
				pResizeEnabled = value;
				// Auto-resize runs only at runtime, outside BeginInit/EndInit, and when the panel
				// sits directly on a Form. A panel nested in another container just stores the
				// flag.
				if (!pInicializando && !pDesignMode && Parent is Form)
					CUtil.Form_AutoResize(FindForm() as Form);
			}
		}

		[DefaultValue(false), Category("Ahora"), Description("Si está activo el control se redimensionará en vertical junto al formulario. Sólo puede haber un campo con esta propiedad activa por formulario")]
		public bool ResizeRestanteV { get; set; }

		[DefaultValue(false), Category("Ahora"), Description("Si está activo el control se redimensionará en horizontal junto al formulario. Sólo puede haber un campo con esta propiedad activa por línea de ResizeH")]
		public bool ResizeRestanteH { get; set; }

		[DefaultValue(false), Category("Ahora"), Description("Si está activo el control que se añada ocupará el tamaño del panel")]
		public bool ResizeInterior
		{
			get => pResizeInterior;
			set
			{
				pResizeInterior = value;
				// Turning it on docks an existing sole valid child at once. Turning it off only
				// stores the flag and leaves any Fill dock in place.
				if (value && !pDesignMode && Controls.Count == 1 && isValidResize(Controls[0]))
					Controls[0].Dock = DockStyle.Fill;
			}
		}

		[DefaultValue(false), Browsable(false)]
		public bool Resized { get; set; }

		#endregion Resize

		#region ITag

		/// <summary>
		/// Storage separate from Control.Tag, so a value set through IControl is not seen through
		/// the control's own Tag, and the reverse.
		/// </summary>
		string IControl.Tag { get; set; }

		#endregion ITag

		#region IComponente
		public override string Text { get => base.Text; 
			set {
				base.Text = value;
				// Re-assigning Estilo to itself re-runs SetEstilo, so caption visibility and the
				// title font follow the new text.
				Estilo = Estilo;
			}
		}

		[DefaultValue(0), Category("Ahora"), Description("Identificador del recurso para el texto de la etiqueta")]
		public int CaptionIdRecurso { get; set; }
		
		[DefaultValue(EEstilo_Panel.eEst_Panel_Sinlineas), Category("Ahora"), Description("Determina el estilo del panel")]
		public EEstilo_Panel Estilo
		{
			get => pEstilo;
			set
			{
				pEstilo = value;
				SetEstilo(value);
			}
		}

		/// <summary>
		/// GroupStyle is reset to Inherited first, so a previous title style does not linger. Only
		/// eEst_Panel_Titulo sets the colour and font; the other styles reset only the alignment
		/// and keep any caption font set before.
		/// </summary>
		private void SetEstilo(EEstilo_Panel iEstilo)
		{
			GroupStyle = DevExpress.Utils.GroupStyle.Inherited;
			ShowCaption = !string.IsNullOrEmpty(Text);
			if (iEstilo == EEstilo_Panel.eEst_Panel_Titulo)
			{
				GroupStyle = GroupStyle.Light;
				AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
				AppearanceCaption.ForeColor = ForeColor;
				AppearanceCaption.Font = GetAdjustedFont();
			} else
				AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Default;
		}

		/// <summary>
		/// Tries the base font's name and style at each whole size from 48 down to 8. It returns
		/// the first size whose measured width, rounded, is strictly less than ClientSize.Width.
		/// Example: on a 200 px panel where the text measures 205 at 20pt and 196 at 19pt, the
		/// result is 19pt. When no size fits, as on a zero-width panel, the 8pt font from the last
		/// pass is returned.
		/// </summary>
		public Font GetAdjustedFont()
		{
			Font oAdjustedFont = null;
			Graphics oGraphics = CreateGraphics();
			Font oBaseFont = Appearance.Font;

			int iMaxFontSize = 48;
			int iMinFontSize = 8;
			int iClientSizeWidth = ClientSize.Width;
			string sText = Text;

			for (int iFontSize = iMaxFontSize; iFontSize >= iMinFontSize; iFontSize--)
			{
				oAdjustedFont = new Font(oBaseFont.Name, iFontSize, oBaseFont.Style);
				SizeF oStringSize = oGraphics.MeasureString(sText, oAdjustedFont);

				if (iClientSizeWidth > Convert.ToInt32(oStringSize.Width))
				{
					return oAdjustedFont;
				}
			}

			return oAdjustedFont;
		}

		#endregion

		#region IControlFont

		/// <summary>
		/// Reads and writes Appearance.Font, so Font and the Font* properties below stay in step.
		/// </summary>
		public override Font Font
		{
			get { return Appearance.Font; }
			set { Appearance.Font = value; }
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool FontBold
		{
			get { return Appearance.Font.Bold; }
			// Each style setter swaps in a new Appearance.Font built by CambiaEstilo for one
			// FontStyle flag; the getters read that flag off the current font.
			set { Appearance.Font = Appearance.Font.CambiaEstilo(FontStyle.Bold, value); }
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool FontItalic
		{
			get { return Appearance.Font.Italic; }
			set { Appearance.Font = Appearance.Font.CambiaEstilo(FontStyle.Italic, value); }
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool FontUnderline
		{
			get { return Appearance.Font.Underline; }
			set { Appearance.Font = Appearance.Font.CambiaEstilo(FontStyle.Underline, value); }
		}

		[DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool FontStrikethru
		{
			get { return Appearance.Font.Strikeout; }
			set { Appearance.Font = Appearance.Font.CambiaEstilo(FontStyle.Strikeout, value); }
		}

		[DefaultValue("Tahoma"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string FontName
		{
			get { return Appearance.Font.Name; }
			set { Appearance.Font = Appearance.Font.CambiaFuente(value); }
		}


		[DefaultValue(8.25), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public decimal FontSize
		{
			get { return (decimal)Appearance.Font.Size; }
			// Converted to float for CambiaFuente and back to decimal on read.
			set { Appearance.Font = Appearance.Font.CambiaFuente(nuevoTamanyo: (float)value); }
		}

		#endregion

		#region IControlArray

		[Browsable(false)]
		public int Index => this.GetIndex();

		[Browsable(false)]
		public int LBound => this.GetLBound();

		[Browsable(false)]
		public int UBound => this.GetUBound();

		[Browsable(false)]
		public int Count => this.GetCount();
		#endregion IControlArray

		#region IControl Interface

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CaptionControl { set => Text = value; get => Text; }

		int IControl.Left { get => Left; set => Left = value; }
		string IControl.Name => Name;
		int IControl.Top { get => Top; set => Top = value; }
		int IControl.Width { get => Width; set => Width = value; }
		int IControl.Height {  get => Height; set => Height = value; }
		/// <summary>
		/// Width and height default to 0 and are passed straight to Control.SetBounds, so a call
		/// with only x and y asks for a 0 by 0 size.
		/// </summary>
		void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
		{
			base.SetBounds(x, y, width, height);
		}

		bool IControl.Visible { get => Visible; set => Visible = value; }

		int IControl.TabIndex { get => TabIndex; set => TabIndex = value; }
		bool IControl.TabStop { get => TabStop; set => TabStop = value; }

		Control IControl.Parent { get => Parent; set => Parent = value; }
		System.Windows.Forms.Form IControl.FindForm()
		{
			return base.FindForm();
		}

		void IControl.BringToFront()
		{
			base.BringToFront();
		}
		void IControl.SendToBack() {	base.SendToBack(); }	

		/// <summary>
		/// The explicit IControl events add and remove handlers on the matching base events, so
		/// subscribing through the interface reaches the control's own events.
		/// </summary>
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
		void IControl.Select()
		{
			base.Select();
		}

		#endregion IControl Interface
	}

	/// <summary>
	/// ParentControlDesigner gives the panel container behaviour in the designer, so child controls
	/// can be dropped onto it.
	/// </summary>
	internal class CntPanelDesigner : ParentControlDesigner
	{ 
		public CntPanelDesigner()
		{
		}
	}

}
