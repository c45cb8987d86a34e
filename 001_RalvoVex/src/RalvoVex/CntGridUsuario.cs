/*
 * Wraps a DevExpress grid control and its grid view in a WinForms user control. The constructor
 * pulls connection, tracer and object services from GalmeTix.Current, and treats a missing
 * GalmeTix.Current as design mode. It then reads the current skin's SVG palette into cached
 * colours, configures the view, registers a combo box and a text editor repository item, and,
 * outside design mode, builds the menu and reads session parameters. The constructor, SetColores
 * and the Enabled setter all share the cached colours; Enabled also toggles the view's read-only
 * flag. Row height and widths scale by the ratio between the autoscale dimensions recorded at
 * first scaling and the current ones, and user configuration is saved when the handle is
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using TorvoDex;
using LorlaRo;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace RalvoVex
{
	public partial class CntGridUsuario : XtraUserControl, ICntGridUsuario, IControl, IControlResizable, IControlScriptable, IControlArray, IControlFont
	{
		/// <summary>
		/// Resolved in the constructor from GalmeTix.Current. They stay null when that is null,
		/// which is the case the code treats as design mode, so any use of them must be guarded by
		/// pDesignMode.
		/// </summary>
		protected IConexion pCn;
		protected ITracer pTr;
		protected IObjetos pObj;

		#region Propiedades

		protected bool pSoloArray;

		protected bool pRefresca;

		protected bool pNoUsarIdDocs;

		protected bool pAgregar = true;

		protected bool pEditar = true;

		protected bool pEliminar = true;

		protected bool pCargaObjetos;

		protected bool pEditarPorObjeto;

		protected bool pEditarPorObjetoYVista;

		protected string pFrom = aou.atu.c();

		protected string pTablaObjeto = aou.atu.c();

		protected string pAlias = aou.atu.c();

		protected string pWhere = aou.atu.c();

		protected string pOrden = aou.atu.c();

		protected string pOrdenMultiple = aou.atu.c();

		protected string pNombreGrid;

		protected bool pLimitar = true;

		protected int pLimite = 20000;

		protected bool pConcatenaCaption = true;

		protected bool pMuestraCaption = true;

		protected BelraRex pMenu = new BelraRex();

		protected BelraRex pColToolsUser = new BelraRex();

		protected Dictionary<string, ICntScriptControl> pScript = new Dictionary<string, ICntScriptControl>();

		protected Dictionary<string, string> pErroresDevueltosReglaColor = new Dictionary<string, string>();

		protected bool pSortInfoPorArray;

		protected int pLastFetchRowNumber = -1;

		protected DividerStyleConstants pRowDivider = DividerStyleConstants.dbgLightGrayLine;

		protected bool pExtendRightColumn;

		protected string pColumnaEscalada;

		protected bool pEditandoNuevaFila;

		protected bool pInBeforeInsertEvent;

		protected bool pProcesandoDoubleClick;

		protected DateTime pLastDoubleClick;

		protected bool pReposicionando;

		protected bool pProcesandoCambioFoco;

		protected bool pSettingBookmark;

		protected bool pSettingValueInternal;

		protected bool pSorting;

		protected bool pSortingByIdDoc;

		protected bool pLimpiandoGrid;

		protected string pCampoFiltro;

		protected Dictionary<string, ConfCampoFiltro> pFiltros = new Dictionary<string, ConfCampoFiltro>();

		protected TorvoDex.IColecciones pColeccion;

		protected TorvoDex.IColecciones pNuevaColeccion;

		protected TorvoDex.IItem pObjetoTipo;

		protected TorvoDex.IItem pObjeto;

		protected IVB6Collection<IItemColeccion> pObjetos;

		protected int pDestinationCol = -1;

		protected bool pHayPersonalizacion;

		protected string pSql;

		protected IXArrayDB pArray;

		/// <summary>
		/// Starts as DBNull here, but the constructor replaces it with ValorEmpty.Value, so a
		/// constructed control holds the empty value, not DBNull.
		/// </summary>
		protected Valor pBookmark = (Valor)DBNull.Value;

		protected Valor pLastRow = (Valor)DBNull.Value;

		protected bool pMoveFirstAfterLoad = true;

		protected int pIdGrid = -1;

		protected bool pConfigurable = true;

		private List<ICntGridUsuarioColumn> pColumnasOrdenadas = new List<ICntGridUsuarioColumn>();

		protected List<string> pLockedCells = new List<string>();

		protected bool pEnabled = true;

		protected DataTable pLockedRefreshArray;

		protected decimal pGridHeadLines = Decimal.One;

		/// <summary>
		/// Set to true both here and again in the constructor's non-design branch, so it is true
		/// after construction in either mode.
		/// </summary>
		private bool _initialized = true;

		protected string pCaptionBase = aou.atu.c();

		private RepositoryItemComboBox repositoryItemComboBox;

		private RepositoryItemTextEdit repositoryItemTextEdit;

		protected string pCnError;

		protected bool pCustomDisplayText;

		protected bool pCustomDrawCell;

		protected bool pCustomRowCellEditor;

		protected bool pMostrarEtiquetaConfiguracion;

		protected BaseEdit pCurrentEditor;

		/// <summary>
		/// Holds the autoscale dimensions recorded on the first OnScaleControl call. While it is
		/// empty, EscalaAlto and EscalaAncho return their base values unscaled.
		/// </summary>
		protected SizeF pInitialAutoScaleDimensions;

		protected bool pPegarTexto;

		protected string pPegarTextoAPegar;

		protected AppearanceObject pLastFetchRowAppearance;

		protected bool pEjecutandoScriptBeforeLoad;

		protected Valor[] pSqlParams;

		protected DividerStyleConstants pColDivider;

		private Color _appearancePrintBackColor;

		private Color _appearancePrintForeColor;

		private Color _appearancePrintFooterForeColor;

		private Color _appearancePrintBackColor2;

		private Color _appearancePrintLineColor;

		private Color _appearancePrintFooterBackColor;

		/// <summary>
		/// Despite its name, this holds the view's Row back colour captured in the constructor, and
		/// SetColores writes it back to Appearance.Row.
		/// </summary>
		private Color _viewCaptionBackColor;

		private Color _viewCaptionForeColor;

		/// <summary>
		/// True only when the skin has the SVG palette the constructor looks up. It gates
		/// SetColores and the disabled-row colours in the Enabled setter.
		/// </summary>
		private bool _customLightThemeColors;

		private bool _customDarkThemeColors;

		protected Valor pFirstRow;

		protected int pCurrentRow;

		protected int pCurrentCol;

		protected Valor pDestRow;

		protected int pDestCol;

		protected int pLastCol;

		protected bool pColumnFootersGroupTotals;

		protected bool pCambiaFilaYColumna;

		protected bool pRowValidatedBeforeRowUpdated;

		protected bool pGuardandoCambios;

		protected bool pErrorGuardandoCambios;

		protected bool pCargandoDatos;

		protected bool pDesignMode;

		protected bool pCreandoColumna;

		protected bool pMostrado;

		protected bool pExportando;

		protected GridHitInfo pGridHitInfo;

		protected bool pRefrescarConfiguracion;

		protected bool pAplicandoConfiguracion;

		protected bool pMenuDDAVisible;

		protected ICampoGrid pCampoFetchRowStyle;

		internal bool enValidatingCntGridGrouping;

		private bool _ABMLista;

		private bool pSesionPermiteGuardarConfiguracion;

		private bool _HayErroresProceso;

		private string _Caption;

		private bool _SoloErrores;

		private string _captionFiltro;

		private bool datosAgrupados;

		private string _columnaOrden;

		private bool _bottomPanel;

		private bool _validrow;

		private bool _imprimiendoGrid;

		private bool _tieneCamposDeTipoOFL;

		private string _textoError;

		private bool _borrandoErroresProcesoCopia;

		private bool _copiadoErroresProceso;

		public event ICntGridUsuario.ItemSelectedHandler ItemSelected;

		public event ICntGridUsuario.ItemUpdatedHandler ItemUpdated;

		public event ICntGridUsuario.ItemDeletedHandler ItemDeleted;

		public event ICntGridUsuario.GridAfterColEditHandler GridAfterColEdit;

		public event ICntGridUsuario.GridAfterColMoveHandler GridAfterColMove;

		public event ICntGridUsuario.GridAfterColUpdateHandler GridAfterColUpdate;

		public event EventHandler GridAfterDelete;

		public event EventHandler GridAfterInsert;

		public event EventHandler GridAfterUpdate;

		public event ICntGridUsuario.GridBeforeColEditHandler GridBeforeColEdit;

		public event ICntGridUsuario.GridBeforeColUpdateHandler GridBeforeColUpdate;

		public event ICntGridUsuario.GridBeforeDeleteHandler GridBeforeDelete;

		public event ICntGridUsuario.GridBeforeInsertHandler GridBeforeInsert;

		public event ICntGridUsuario.GridBeforeRowChangeHandler GridBeforeRowChange;

		public event ICntGridUsuario.GridBeforeUpdateHandler GridBeforeUpdate;

		public event ICntGridUsuario.GridButtonClickHandler GridButtonClick;

		public event EventHandler GridClick;

		public event ICntGridUsuario.GridColResizeHandler GridColResize;

		private ICntGridUsuario.GridComboSelectHandler GridComboSelectEvent;

		private ICntGridUsuario.GridComboCloseHandler GridComboCloseEvent;

		private EventHandler GridDblClickEvent;

		private ICntGridUsuario.GridFetchCellStyleHandler GridFetchCellStyleEvent;

		private ICntGridUsuario.GridFetchCellTipsHandler GridFetchCellTipsEvent;

		private ICntGridUsuario.GridFetchRowStyleHandler GridFetchRowStyleEvent;

		private EventHandler GridGotFocusEvent;

		private ICntGridUsuario.GridHeadClickHandler GridHeadClickEvent;

		private KeyEventHandler GridKeyDownEvent;

		private ICntGridUsuario.GridKeyPressHandler GridKeyPressEvent;

		private EventHandler GridLostFocusEvent;

		private EventHandler GridOnAddNewEvent;

		private ICntGridUsuario.GridMouseDownHandler GridMouseDownEvent;

		private EventHandler GridRowResizeEvent;

		private ICntGridUsuario.GridRowColChangeHandler GridRowColChangeEvent;

		private ICntGridUsuario.GridRowChangeHandler GridRowChangeEvent;

		private EventHandler OLECompleteDragEvent;

		private ICntGridUsuario.PropiedadValorHandler PropiedadValorEvent;

		private ICntGridUsuario.BeforeGridLoadHandler BeforeGridLoadEvent;

		private ICntGridUsuario.DropDownOpenHandler DropDownOpenEvent;

		private ICntGridUsuario.GridComboSelChangeHandler GridComboSelChangeEvent;

		private ICntGridUsuario.GridBeforeShowMenuEventHandler BeforeShowMenuEvent;

		private ICntGridUsuario.GridMenuClickEventHandler MenuClickEvent;

		private ICntGridUsuario.CntGridUsuarioOLEStartDragEventHandler GridOLEStartDragEvent;

		private ICntGridUsuario.CntGridUsuarioOLEDragOverEventHandler OLEDragOverEvent;

		private EventHandler GridLoadEvent;

		private EventHandler GridSelChangeEvent;

		public event ICntGridUsuario.CntGridUsuarioOLEDragDropEventHandler OLEDragDrop;

		public event ICntGridUsuario.CntGridUsuarioOLECompleteDragEventHandler OLECompleteDrag;

		public event ICntGridUsuario.CntGridUsuarioGridOLECompleteDragEventHandler GridOLECompleteDrag;

		public new event ICntGridUsuario.CntGridUsuarioDragDropEventHandler DragDrop;

		public event ICntGridUsuario.CntGridUsuarioGridDragCellEventHandler GridDragCell;

		public event ICntGridUsuario.CntGridUsuarioGridOLEDragDropEventHandler GridOLEDragDrop;

		private double _altoDataError;

		private string _columnaIcono;

		private bool pPegarTextoRespetarEstructuraArbol;

		private Color pColorSeleccionado;

		private ECellTipPresentationConstants pTipoPresentacionToolTip;

		private bool _AllowDrop;

		private bool pMuestraPanelCarga;

		private bool pPrevaleceEstiloSobreFoco;

		private IContainer components;

		protected CntGridControl gridControl;

		protected GridView gridView;

		private BackgroundWorker backgroundWorker1;

		private BarManager _handle;

		private ToolTipController toolTipController;

		#endregion

		#region ICntGridUsuario.Options

		[Browsable(false)]
		public ICntGridUsuarioColumns Columns
		{
			get
			{
				// Builds a fresh collection on every read, keyed by each column's Nombre. The
				// foreach casts every view column to ICntGridUsuarioColumn, so every column added
				// to gridView must implement that interface or an InvalidCastException is thrown.
				CntGridUsuarioColumns columsCol = new CntGridUsuarioColumns();
				foreach (ICntGridUsuarioColumn column in ((ColumnView)gridView).Columns)
				{
					columsCol.Add(column, column.Nombre);
				}
				return columsCol;
			}
		}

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

		[Browsable(false)]
		[DefaultValue(false)]
		public bool Resized { get; set; }
		#endregion

		public CntGridUsuario()
		{
			InitializeComponent();
			GalmeTix current = GalmeTix.Current;
			// A null GalmeTix.Current means no services are available, and the rest of the
			// constructor treats that as design mode.
			pDesignMode = current == null;
			if (current != null)
			{
				pCn = current.GetService<IConexion>();
				pTr = current.GetService<ITracer>();
				pObj = current.GetService<IObjetos>();
			}
			// Each colour is copied from this palette only when the palette holds that key. A
			// missing key leaves the cached field at its default colour.
			SvgPalette svgPalette = CommonSkins.GetSkin((ISkinProvider)UserLookAndFeel.Default).SvgPalettes[aou.atu.ET()];
			if (svgPalette != null)
			{
				if (svgPalette.GetSvgColor(aou.atu.wG(), aou.atu.c()) != null)
				{
					_appearancePrintBackColor = svgPalette.GetSvgColor(aou.atu.wG(), aou.atu.c()).Value;
				}
				SvgColor svgColor = svgPalette.GetSvgColor(aou.atu.Et(), aou.atu.c());
				if (svgColor != null)
				{
					_appearancePrintForeColor = svgColor.Value;
				}
				// Like the other palette lookups, a palette that lacks this colour leaves the
				// cached value at its default.
				svgColor = svgPalette.GetSvgColor(aou.atu.CQ(), aou.atu.c());
				if (svgColor != null)
				{
					_appearancePrintFooterForeColor = svgColor.Value;
				}
				svgColor = svgPalette.GetSvgColor(aou.atu.wg(), aou.atu.c());
				if (svgColor != null)
				{
					_appearancePrintBackColor2 = svgColor.Value;
				}
				if (svgPalette.GetSvgColor(aou.atu.wH(), aou.atu.c()) != null)
				{
					_appearancePrintFooterBackColor = svgPalette.GetSvgColor(aou.atu.wH(), aou.atu.c()).Value;
				}
				// Uses the same palette key as the header back colour above, so HeaderPanel and
				// EvenRow get the same colour whenever that key exists.
				if (svgPalette.GetSvgColor(aou.atu.wG(), aou.atu.c()) != null)
				{
					_appearancePrintLineColor = svgPalette.GetSvgColor(aou.atu.wG(), aou.atu.c()).Value;
				}
				// With the palette, custom colours are used and the grid stops following the
				// default look and feel. Without it, the grid follows the application default and
				// SetColores changes nothing.
				_customLightThemeColors = true;
				((EditorContainer)gridControl).LookAndFeel.UseDefaultLookAndFeel = false;
			}
			else
			{
				_customLightThemeColors = false;
				((EditorContainer)gridControl).LookAndFeel.UseDefaultLookAndFeel = true;
			}
			gridView.OptionsNavigation.AutoFocusNewRow = true;
			gridView.OptionsNavigation.EnterMoveNextColumn = true;
			((ColumnViewOptionsSelection)gridView.OptionsSelection).MultiSelect = true;
			gridView.OptionsView.ColumnAutoWidth = false;
			gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
			((ColumnViewOptionsBehavior)gridView.OptionsBehavior).EditorShowMode = EditorShowMode.Click;
			((ColumnViewOptionsBehavior)gridView.OptionsBehavior).KeepFocusedRowOnUpdate = false;
			// Captured before SetColores runs, so the Row colour that SetColores writes back is
			// the view's own initial one.
			_viewCaptionBackColor = gridView.Appearance.Row.BackColor;
			SetColores();
			// Uses the base height of 24 when no scaling has been recorded yet; otherwise
			// EscalaAlto scales it by the recorded ratio.
			gridView.RowHeight = EscalaAlto();
			gridView.OptionsView.EnableAppearanceEvenRow = true;
			((ColumnViewAppearances)gridView.Appearance).ViewCaption.FontStyleDelta = FontStyle.Bold;
			((EditorContainer)gridControl).ToolTipController.AutoPopDelay = int.MaxValue;
			AplicarOpcionesGrid();
			repositoryItemComboBox = new RepositoryItemComboBox();
			((RepositoryItem)repositoryItemComboBox).Name = aou.atu.wh();
			((EditorContainer)gridControl).RepositoryItems.Add(repositoryItemComboBox);
			repositoryItemTextEdit = new RepositoryItemTextEdit();
			((RepositoryItem)repositoryItemTextEdit).Name = aou.atu.wI();
			((EditorContainer)gridControl).RepositoryItems.Add(repositoryItemTextEdit);
			((Control)gridControl).AllowDrop = true;
			// pCn is resolved only outside design mode, so menu setup and session parameter reads
			// have to stay inside this branch.
			if (!pDesignMode)
			{
				SetMenu();
				_initialized = true;
				pSesionPermiteGuardarConfiguracion = pCn.Sesion.ParametroBool(aou.atu.wi(), null);
				MuestraPanelCarga = pCn.Sesion.ParametroBool(aou.atu.wJ(), null);
				// Column moving and quick column hiding follow the same flag that governs saving
				// the user's grid configuration.
				gridView.OptionsCustomization.AllowColumnMoving = PermitirGuardarConfiguracionUsuario;
				gridView.OptionsCustomization.AllowQuickHideColumns = PermitirGuardarConfiguracionUsuario;
				gridView.OptionsPrint.PrintHorzLines = false;
				gridView.OptionsPrint.PrintVertLines = false;
			}
			ConcatenaCaption = true;
			MenuImprimir = true;
			ImprimirExp = true;
			// These assignments override the field initializers, so both values start as
			// ValorEmpty rather than DBNull.
			pFirstRow = (Valor)ValorEmpty.Value;
			pBookmark = (Valor)ValorEmpty.Value;
			pRefrescarConfiguracion = true;
			ColumnFootersGroupTotals = false;
			ShowFilterMenu = true;
			// Tightens the margins of the footer panel and footer cell skin elements taken from
			// the view's grid skin.
			Skin val = GridSkins.GetSkin((ISkinProvider)gridView);
			val[GridSkins.SkinFooterPanel].ContentMargins.All = 1;
			SkinElement val2 = val[GridSkins.SkinFooterCell];
			val2.ContentMargins.Bottom = 1;
			val2.ContentMargins.Top = 1;
			val2.ContentMargins.Right = 5;
			// Read after the caption font and the other view settings are applied, so this is the
			// caption colour the view actually ends up with.
			_viewCaptionForeColor = ((ColumnViewAppearances)gridView.Appearance).ViewCaption.ForeColor;
		}



		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Saves the user configuration before the base handler runs. In WinForms a handle can
			// be destroyed more than once if it is recreated, and each time triggers a save.
			GuardarConfiguracionUsuario();
			base.OnHandleDestroyed(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Auto-resize runs only when this control opts in, its handle exists, its parent
			// implements IForm, and at least one control of that form has ResizeEnabled. If the
			// parent is not a Form, Parent as Form passes null.
			if (ResizeEnabled && IsHandleCreated && Parent is IForm && ((IEnumerable<IControl>)((IForm)Parent).Controls).Where((IControl x) => (x as IControlResizable)?.ResizeEnabled == true).Count() > 0)
			{
				CUtil.Form_AutoResize(Parent as Form, null);
			}
		}

		protected override void OnScaleControl()
		{
			// Only the first scaling is recorded, so later rescaling is always measured against
			// the original dimensions rather than the previous step.
			if (pInitialAutoScaleDimensions.IsEmpty)
			{
				pInitialAutoScaleDimensions = AutoScaleDimensions;
			}
			base.OnScaleControl();
		}

		protected override void OnEnter(EventArgs e)
		{
			// Moves focus from the user control to the inner grid and its view, so keyboard input
			// reaches the grid rather than the container.
			base.OnEnter(e);
			((Control)gridControl).Select();
			((DevExpress.XtraGrid.Views.Base.BaseView)gridView).Focus();
		}


		/// <summary>
		/// Scales a base row height of 24 by the vertical ratio. For example, with an initial
		/// height of 13 and a current height of 20, 24 × 20/13 = 36.92, which Convert.ToInt32
		/// rounds to 37. It returns 24 when nothing has been recorded yet.
		/// </summary>
		private int EscalaAlto()
		{
			int num = 24;
			if (pInitialAutoScaleDimensions.IsEmpty)
			{
				return num;
			}
			return Convert.ToInt32((float)num * (CurrentAutoScaleDimensions.Height / pInitialAutoScaleDimensions.Height));
		}

		/// <summary>
		/// Scales a width by the horizontal ratio, rounding to the nearest integer. For example,
		/// 100 with an initial width of 6 and a current width of 9 gives 100 × 1.5 = 150. The value
		/// passes through unchanged while no dimensions are recorded.
		/// </summary>
		private int EscalaAncho(int AnchoFuente)
		{
			if (pInitialAutoScaleDimensions.IsEmpty)
			{
				return AnchoFuente;
			}
			return Convert.ToInt32((float)AnchoFuente * (CurrentAutoScaleDimensions.Width / pInitialAutoScaleDimensions.Width));
		}

		private void SetColores()
		{
			// Without custom theme colours this does nothing, leaving the look and feel's own
			// appearance in place.
			if (_customLightThemeColors)
			{
				gridView.Appearance.HeaderPanel.BackColor = _appearancePrintBackColor;
				gridView.Appearance.HeaderPanel.ForeColor = _appearancePrintForeColor;
				gridView.Appearance.FocusedRow.BackColor = _appearancePrintBackColor2;
				gridView.Appearance.Row.BackColor = _viewCaptionBackColor;
				gridView.Appearance.EvenRow.BackColor = _appearancePrintLineColor;
			}
		}

		#region Método de implementación personalizada

		public bool Enabled
		{
			get
			{
				return pEnabled;
			}
			set
			{
				// Enabling restores the custom colours through SetColores. Disabling with custom
				// colours paints both Row and EvenRow with the line colour, which removes the
				// striping. Without custom colours, only the read-only flag changes.
				if (value)
				{
					SetColores();
				}
				else if (_customLightThemeColors)
				{
					gridView.Appearance.Row.BackColor = _appearancePrintLineColor;
					gridView.Appearance.EvenRow.BackColor = _appearancePrintLineColor;
				}
				pEnabled = value;
				((ColumnViewOptionsBehavior)gridView.OptionsBehavior).ReadOnly = !value;
			}
		}

		[Browsable(false)]
		[DefaultValue(false)]
		public bool LogActivo { get; set; }


		[DefaultValue(false)]
		[Browsable(false)]
		public bool Preparada => ((CollectionBase)((ColumnView)gridView).Columns).Count > 0;

		internal GridView ObtenerGridView()
		{
			return gridView;
		}

		public bool Agregar
		{
			get
			{
				return pAgregar;
			}
			set
			{
				// The flag is stored before AplicarOpcionesGrid is called, the same call the
				// constructor makes, so that call sees the new value.
				pAgregar = value;
				AplicarOpcionesGrid();
			}
		}
		#endregion
	}
}
