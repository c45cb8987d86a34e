/*
 * Implements a configuration dialog for an existing user grid. Carga receives the grid, loads its
 * permission properties and stored column definitions into two editable grids, mirrors the grid's
 * query properties into read-only fields and shows the form. grdCampos lists the stored column
 * rows for the grid's id, and grdCamposNew lists the rows picked by its own filters over the same
 * table. Menu and button handlers insert, reorder, reload or purge those rows through SQL and then
 * refresh the affected grid, while the optSql options save pending edits and show the configured
 * grid's generated Select, Update or Delete text. moGrid and mIdGrid are the state the menu,
 * button and option handlers read, so Carga must run before them.
 */
namespace RalvoVex
{
	public partial class FrmConfigurarGrid
		: Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Grid being configured. Carga sets it only after its checks pass, and Form_Unload clears
		/// it, so every handler that calls DameIdGrid on it depends on Carga having stored it
		/// first.
		/// </summary>
		private ICntGridUsuario moGrid;
		/// <summary>
		/// Permission flags that Carga reads from the grid's stored properties and copies to the
		/// matching checkboxes; the code shown never writes them back.
		/// </summary>
		private bool mbAgregar;
		private bool mbEditar;
		private bool mbBorrar;
		private bool mbImprimir;
		private bool mbConfBasica;
		/// <summary>
		/// Database id of the configured grid, reread from moGrid.DameIdGrid in Carga, in both grid
		/// loaders and after creating the header. A value of zero means no header exists yet: the
		/// field grids are disabled and the create-header button is enabled.
		/// </summary>
		private int mIdGrid;
		/// <summary>
		/// mbConfigurar and mbVerDDA are also filled in Carga from stored properties; only mbVerDDA
		/// is copied to a checkbox.
		/// </summary>
		private bool mbConfigurar = false;
		private bool mbVerDDA = false;
		/// <summary>
		/// Designer-created controls. The Prop fields on the Info Control tab are read-only mirrors
		/// of the configured grid's properties filled in Carga, and txtPropSQL receives the SQL
		/// text picked with the optSql buttons.
		/// </summary>
		public CntBotonOpcion optSql_0;		public CheckBoxUser chkPropAgregar;		public TextoUsuario txtPropColeccion;		public TextoMultilinea txtPropWhere;		public TextoUsuario txtPropAlias;		public TextoUsuario txtPropTablaObjeto;		public CheckBoxUser chkPropEditar;		public CheckBoxUser chkPropEliminar;		public CheckBoxUser chkPropEditarPorObjeto;		public CheckBoxUser chkPropEditorPorObjetoYVista;		public TextoMultilinea txtPropFrom;		public CheckBoxUser chkPropSoloArray;		public CheckBoxUser chkPropRefresca;		public TextoMultilinea txtPropSQL;		public CntBotonOpcion optSql_1;		public CntBotonOpcion optSql_2;		public TextoUsuario txtPropOrden;		public TextoUsuario txtPropOrdenMultiple;		public CntPanel SSPanel2;		public CntGridUsuario grdCamposNew;		public CntGridUsuario grdCampos;		public CntSplitter SplitMain;		public CntSplitterPane SplitMain_Pane_A;		public CntSplitterPane SplitMain_Pane_B;		public CntPanel SSPanel1;		public CntTab tabDatos;		public CommonDialogUsuario CmDialog;		public CntMenuFormulario cntMenu;		public CntBotonera Botonera;		public EnlaceObjetos panCaption;		public CheckBoxUser ChkImprimir;		public CheckBoxUser ChkConfBasica;		public CheckBoxUser chkVerDDA;		public CntLabel Label;		public CntLabel Label1_3;		public CntLabel Label1_4;		public CntPanel FraPErmisos;		public CheckBoxUser ChkAgregar;		public CheckBoxUser chkEditar;		public CheckBoxUser ChkBorrar;		public CntLabel Label1_0;		public CntLabel Label1_1;		public CntLabel Label1_2;		public CntPanel PnlEdicion;		public CheckBoxUser chkConfigurarEdicion;		public CntLabel Label1_5;		public CntPanel FraGrid;
		/// <summary>
		/// Page 0 holds the two field grids inside the splitter, page 1 holds the property mirrors
		/// and the SQL text.
		/// </summary>
		public AhoraTab tabDatosTabPage_0;
		public AhoraTab tabDatosTabPage_1;
		/// <summary>
		/// Releases the designer container's components when disposing, then lets the base form
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the control tree with layout suspended, so the many property changes cause no
		/// intermediate layouts. The permission frames FraPErmisos and FraGrid and the Delete
		/// option start hidden, and the three optSql buttons share optSql_Click. grdCampos goes
		/// into the first split panel and grdCamposNew into the second.
		/// </summary>
		private void InitializeComponent()
		{
			optSql_0 = new CntBotonOpcion();
			chkPropAgregar = new CheckBoxUser();
			txtPropColeccion = new TextoUsuario();
			txtPropWhere = new TextoMultilinea();
			txtPropAlias = new TextoUsuario();
			txtPropTablaObjeto = new TextoUsuario();
			chkPropEditar = new CheckBoxUser();
			chkPropEliminar = new CheckBoxUser();
			chkPropEditarPorObjeto = new CheckBoxUser();
			chkPropEditorPorObjetoYVista = new CheckBoxUser();
			txtPropFrom = new TextoMultilinea();
			chkPropSoloArray = new CheckBoxUser();
			chkPropRefresca = new CheckBoxUser();
			txtPropSQL = new TextoMultilinea();
			optSql_1 = new CntBotonOpcion();
			optSql_2 = new CntBotonOpcion();
			txtPropOrden = new TextoUsuario();
			txtPropOrdenMultiple = new TextoUsuario();
			SSPanel2 = new CntPanel();
			grdCamposNew = new CntGridUsuario();
			grdCampos = new CntGridUsuario();
			SplitMain = new CntSplitter();
			SSPanel1 = new CntPanel();
			tabDatos = new CntTab();
			CmDialog = new CommonDialogUsuario();
			cntMenu = new CntMenuFormulario();
			Botonera = new CntBotonera();
			panCaption = new EnlaceObjetos();
			ChkImprimir = new CheckBoxUser();
			ChkConfBasica = new CheckBoxUser();
			chkVerDDA = new CheckBoxUser();
			Label = new CntLabel();
			Label1_3 = new CntLabel();
			Label1_4 = new CntLabel();
			FraPErmisos = new CntPanel();
			ChkAgregar = new CheckBoxUser();
			chkEditar = new CheckBoxUser();
			ChkBorrar = new CheckBoxUser();
			Label1_0 = new CntLabel();
			Label1_1 = new CntLabel();
			Label1_2 = new CntLabel();
			PnlEdicion = new CntPanel();
			chkConfigurarEdicion = new CheckBoxUser();
			Label1_5 = new CntLabel();
			FraGrid = new CntPanel();
			tabDatosTabPage_0 = new AhoraTab();
			tabDatosTabPage_1 = new AhoraTab();
			((System.Windows.Forms.Control)SSPanel2).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)SplitMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)SplitMain.Panel1).BeginInit();
			((System.Windows.Forms.Control)SplitMain.Panel1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)SplitMain.Panel2).BeginInit();
			((System.Windows.Forms.Control)SplitMain.Panel2).SuspendLayout();
			((System.Windows.Forms.Control)SplitMain).SuspendLayout();
			((System.Windows.Forms.Control)SSPanel1).SuspendLayout();
			((System.Windows.Forms.Control)tabDatos).SuspendLayout();
			((System.Windows.Forms.Control)FraPErmisos).SuspendLayout();
			((System.Windows.Forms.Control)PnlEdicion).SuspendLayout();
			((System.Windows.Forms.Control)FraGrid).SuspendLayout();
			((System.Windows.Forms.Control)tabDatosTabPage_0).SuspendLayout();
			((System.Windows.Forms.Control)tabDatosTabPage_1).SuspendLayout();
			base.SuspendLayout();
			((System.Windows.Forms.Control)optSql_0).Location = new System.Drawing.Point(18, 426);
			((System.Windows.Forms.Control)optSql_0).Name = "optSql";
			((System.Windows.Forms.Control)optSql_0).AccessibleName = "optSql";
			((System.Windows.Forms.Control)optSql_0).Size = new System.Drawing.Size(88, 16);
			((System.Windows.Forms.Control)optSql_0).TabIndex = 38;
			optSql_0.Caption = "Select";
			optSql_0.Value = true;
			((System.Windows.Forms.Control)optSql_0).Click += new System.EventHandler(optSql_Click);
			((System.Windows.Forms.Control)chkPropAgregar).Location = new System.Drawing.Point(18, 21);
			((System.Windows.Forms.Control)chkPropAgregar).Name = "chkPropAgregar";
			((System.Windows.Forms.Control)chkPropAgregar).AccessibleName = "chkPropAgregar";
			((System.Windows.Forms.Control)chkPropAgregar).Size = new System.Drawing.Size(96, 16);
			chkPropAgregar.CaptionControl = "chkPropAgregar";
			chkPropAgregar.CaptionVisible = true;
			chkPropAgregar.CaptionWidth = 80;
			((System.Windows.Forms.Control)chkPropAgregar).TabIndex = 29;
			chkPropAgregar.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropColeccion).Location = new System.Drawing.Point(375, 63);
			((System.Windows.Forms.Control)txtPropColeccion).Name = "txtPropColeccion";
			((System.Windows.Forms.Control)txtPropColeccion).AccessibleName = "txtPropColeccion";
			((System.Windows.Forms.Control)txtPropColeccion).Size = new System.Drawing.Size(319, 22);
			txtPropColeccion.CaptionControl = "txtPropColeccion";
			txtPropColeccion.CaptionVisible = true;
			txtPropColeccion.CaptionWidth = 130;
			((System.Windows.Forms.Control)txtPropColeccion).TabIndex = 25;
			txtPropColeccion.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropWhere).Location = new System.Drawing.Point(18, 168);
			((System.Windows.Forms.Control)txtPropWhere).Name = "txtPropWhere";
			((System.Windows.Forms.Control)txtPropWhere).AccessibleName = "txtPropWhere";
			((System.Windows.Forms.Control)txtPropWhere).Size = new System.Drawing.Size(718, 73);
			txtPropWhere.CaptionControl = "txtPropWhere";
			txtPropWhere.CaptionVisible = true;
			txtPropWhere.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropWhere).TabIndex = 26;
			txtPropWhere.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropAlias).Location = new System.Drawing.Point(18, 249);
			((System.Windows.Forms.Control)txtPropAlias).Name = "txtPropAlias";
			((System.Windows.Forms.Control)txtPropAlias).AccessibleName = "txtPropAlias";
			((System.Windows.Forms.Control)txtPropAlias).Size = new System.Drawing.Size(319, 22);
			txtPropAlias.CaptionControl = "txtPropAlias";
			txtPropAlias.CaptionVisible = true;
			txtPropAlias.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropAlias).TabIndex = 27;
			txtPropAlias.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropTablaObjeto).Location = new System.Drawing.Point(18, 276);
			((System.Windows.Forms.Control)txtPropTablaObjeto).Name = "txtPropTablaObjeto";
			((System.Windows.Forms.Control)txtPropTablaObjeto).AccessibleName = "txtPropTablaObjeto";
			((System.Windows.Forms.Control)txtPropTablaObjeto).Size = new System.Drawing.Size(319, 22);
			txtPropTablaObjeto.CaptionControl = "txtPropTablaObjeto";
			txtPropTablaObjeto.CaptionVisible = true;
			txtPropTablaObjeto.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropTablaObjeto).TabIndex = 28;
			txtPropTablaObjeto.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropEditar).Location = new System.Drawing.Point(18, 42);
			((System.Windows.Forms.Control)chkPropEditar).Name = "chkPropEditar";
			((System.Windows.Forms.Control)chkPropEditar).AccessibleName = "chkPropEditar";
			((System.Windows.Forms.Control)chkPropEditar).Size = new System.Drawing.Size(96, 16);
			chkPropEditar.CaptionControl = "chkPropEditar";
			chkPropEditar.CaptionVisible = true;
			chkPropEditar.CaptionWidth = 80;
			((System.Windows.Forms.Control)chkPropEditar).TabIndex = 30;
			chkPropEditar.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropEliminar).Location = new System.Drawing.Point(18, 63);
			((System.Windows.Forms.Control)chkPropEliminar).Name = "chkPropEliminar";
			((System.Windows.Forms.Control)chkPropEliminar).AccessibleName = "chkPropEliminar";
			((System.Windows.Forms.Control)chkPropEliminar).Size = new System.Drawing.Size(96, 16);
			chkPropEliminar.CaptionControl = "chkPropEliminar";
			chkPropEliminar.CaptionVisible = true;
			chkPropEliminar.CaptionWidth = 80;
			((System.Windows.Forms.Control)chkPropEliminar).TabIndex = 31;
			chkPropEliminar.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropEditarPorObjeto).Location = new System.Drawing.Point(375, 21);
			((System.Windows.Forms.Control)chkPropEditarPorObjeto).Name = "chkPropEditarPorObjeto";
			((System.Windows.Forms.Control)chkPropEditarPorObjeto).AccessibleName = "chkPropEditarPorObjeto";
			((System.Windows.Forms.Control)chkPropEditarPorObjeto).Size = new System.Drawing.Size(150, 16);
			chkPropEditarPorObjeto.CaptionControl = "chkPropEditarPorObjeto";
			chkPropEditarPorObjeto.CaptionVisible = true;
			chkPropEditarPorObjeto.CaptionWidth = 111;
			((System.Windows.Forms.Control)chkPropEditarPorObjeto).TabIndex = 32;
			chkPropEditarPorObjeto.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista).Location = new System.Drawing.Point(375, 42);
			((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista).Name = "chkPropEditorPorObjetoYVista";
			((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista).AccessibleName = "chkPropEditorPorObjetoYVista";
			((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista).Size = new System.Drawing.Size(150, 16);
			chkPropEditorPorObjetoYVista.CaptionControl = "chkPropEditorPorObjetoYVista";
			chkPropEditorPorObjetoYVista.CaptionVisible = true;
			chkPropEditorPorObjetoYVista.CaptionWidth = 111;
			((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista).TabIndex = 33;
			chkPropEditorPorObjetoYVista.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropFrom).Location = new System.Drawing.Point(18, 90);
			((System.Windows.Forms.Control)txtPropFrom).Name = "txtPropFrom";
			((System.Windows.Forms.Control)txtPropFrom).AccessibleName = "txtPropFrom";
			((System.Windows.Forms.Control)txtPropFrom).Size = new System.Drawing.Size(718, 73);
			txtPropFrom.CaptionControl = "txtPropFrom";
			txtPropFrom.CaptionVisible = true;
			txtPropFrom.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropFrom).TabIndex = 34;
			txtPropFrom.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropSoloArray).Location = new System.Drawing.Point(18, 360);
			((System.Windows.Forms.Control)chkPropSoloArray).Name = "chkPropSoloArray";
			((System.Windows.Forms.Control)chkPropSoloArray).AccessibleName = "chkPropSoloArray";
			((System.Windows.Forms.Control)chkPropSoloArray).Size = new System.Drawing.Size(96, 16);
			chkPropSoloArray.CaptionControl = "chkPropSoloArray";
			chkPropSoloArray.CaptionVisible = true;
			chkPropSoloArray.CaptionWidth = 80;
			((System.Windows.Forms.Control)chkPropSoloArray).TabIndex = 35;
			chkPropSoloArray.ReadOnly = true;
			((System.Windows.Forms.Control)chkPropRefresca).Location = new System.Drawing.Point(18, 381);
			((System.Windows.Forms.Control)chkPropRefresca).Name = "chkPropRefresca";
			((System.Windows.Forms.Control)chkPropRefresca).AccessibleName = "chkPropRefresca";
			((System.Windows.Forms.Control)chkPropRefresca).Size = new System.Drawing.Size(96, 16);
			chkPropRefresca.CaptionControl = "chkPropRefresca";
			chkPropRefresca.CaptionVisible = true;
			chkPropRefresca.CaptionWidth = 80;
			((System.Windows.Forms.Control)chkPropRefresca).TabIndex = 36;
			chkPropRefresca.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropSQL).Location = new System.Drawing.Point(18, 450);
			((System.Windows.Forms.Control)txtPropSQL).Name = "txtPropSQL";
			((System.Windows.Forms.Control)txtPropSQL).AccessibleName = "txtPropSQL";
			((System.Windows.Forms.Control)txtPropSQL).Size = new System.Drawing.Size(718, 103);
			txtPropSQL.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropSQL).TabIndex = 37;
			((System.Windows.Forms.Control)optSql_1).Location = new System.Drawing.Point(111, 426);
			((System.Windows.Forms.Control)optSql_1).Name = "optSql";
			((System.Windows.Forms.Control)optSql_1).AccessibleName = "optSql";
			((System.Windows.Forms.Control)optSql_1).Size = new System.Drawing.Size(88, 16);
			((System.Windows.Forms.Control)optSql_1).TabIndex = 39;
			optSql_1.Caption = "Actualizar";
			((System.Windows.Forms.Control)optSql_1).Click += new System.EventHandler(optSql_Click);
			((System.Windows.Forms.Control)optSql_2).Location = new System.Drawing.Point(204, 426);
			((System.Windows.Forms.Control)optSql_2).Name = "optSql";
			((System.Windows.Forms.Control)optSql_2).AccessibleName = "optSql";
			((System.Windows.Forms.Control)optSql_2).Size = new System.Drawing.Size(88, 16);
			((System.Windows.Forms.Control)optSql_2).Visible = false;
			((System.Windows.Forms.Control)optSql_2).TabIndex = 40;
			optSql_2.Caption = "Borrar";
			((System.Windows.Forms.Control)optSql_2).Click += new System.EventHandler(optSql_Click);
			((System.Windows.Forms.Control)txtPropOrden).Location = new System.Drawing.Point(18, 303);
			((System.Windows.Forms.Control)txtPropOrden).Name = "txtPropOrden";
			((System.Windows.Forms.Control)txtPropOrden).AccessibleName = "txtPropOrden";
			((System.Windows.Forms.Control)txtPropOrden).Size = new System.Drawing.Size(319, 22);
			txtPropOrden.CaptionControl = "txtPropOrden";
			txtPropOrden.CaptionVisible = true;
			txtPropOrden.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropOrden).TabIndex = 41;
			txtPropOrden.ReadOnly = true;
			((System.Windows.Forms.Control)txtPropOrdenMultiple).Location = new System.Drawing.Point(18, 330);
			((System.Windows.Forms.Control)txtPropOrdenMultiple).Name = "txtPropOrdenMultiple";
			((System.Windows.Forms.Control)txtPropOrdenMultiple).AccessibleName = "txtPropOrdenMultiple";
			((System.Windows.Forms.Control)txtPropOrdenMultiple).Size = new System.Drawing.Size(319, 22);
			txtPropOrdenMultiple.CaptionControl = "txtPropOrdenMultiple";
			txtPropOrdenMultiple.CaptionVisible = true;
			txtPropOrdenMultiple.CaptionWidth = 80;
			((System.Windows.Forms.Control)txtPropOrdenMultiple).TabIndex = 42;
			txtPropOrdenMultiple.ReadOnly = true;
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropAgregar);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropColeccion);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropWhere);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropAlias);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropTablaObjeto);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropEditar);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropEliminar);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropEditarPorObjeto);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropEditorPorObjetoYVista);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropFrom);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropSoloArray);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)chkPropRefresca);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropSQL);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropOrden);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)txtPropOrdenMultiple);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)optSql_0);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)optSql_1);
			((System.Windows.Forms.Control)SSPanel2).Controls.Add((System.Windows.Forms.Control)optSql_2);
			((System.Windows.Forms.Control)SSPanel2).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)SSPanel2).Name = "SSPanel2";
			((System.Windows.Forms.Control)SSPanel2).AccessibleName = "SSPanel2";
			((System.Windows.Forms.Control)SSPanel2).Size = new System.Drawing.Size(751, 550);
			((System.Windows.Forms.Control)SSPanel2).TabIndex = 24;
			((System.Windows.Forms.Control)SSPanel2).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)grdCamposNew).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)grdCamposNew).Name = "grdCamposNew";
			((System.Windows.Forms.Control)grdCamposNew).AccessibleName = "grdCamposNew";
			((System.Windows.Forms.Control)grdCamposNew).Size = new System.Drawing.Size(194, 82);
			((System.Windows.Forms.Control)grdCamposNew).TabIndex = 19;
			grdCamposNew.ResizeV = 2;
			grdCamposNew.Agregar = true;
			grdCamposNew.Editar = true;
			grdCamposNew.Eliminar = true;
			((System.Windows.Forms.Control)grdCamposNew).Dock = System.Windows.Forms.DockStyle.Fill;
			grdCamposNew.GridAfterColUpdate += new ICntGridUsuario.GridAfterColUpdateHandler(grdCamposNew_GridAfterColUpdate);
			grdCamposNew.GridButtonClick += new ICntGridUsuario.GridButtonClickHandler(grdCamposNew_GridButtonClick);
			grdCamposNew.PropiedadValor += new ICntGridUsuario.PropiedadValorHandler(grdCamposNew_PropiedadValor);
			((System.Windows.Forms.Control)grdCampos).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)grdCampos).Name = "grdCampos";
			((System.Windows.Forms.Control)grdCampos).AccessibleName = "grdCampos";
			((System.Windows.Forms.Control)grdCampos).Size = new System.Drawing.Size(194, 107);
			((System.Windows.Forms.Control)grdCampos).TabIndex = 18;
			grdCampos.ResizeV = 2;
			grdCampos.Agregar = true;
			grdCampos.Editar = true;
			grdCampos.Eliminar = true;
			((System.Windows.Forms.Control)grdCampos).Dock = System.Windows.Forms.DockStyle.Fill;
			grdCampos.GridAfterColUpdate += new ICntGridUsuario.GridAfterColUpdateHandler(grdCampos_GridAfterColUpdate);
			grdCampos.GridButtonClick += new ICntGridUsuario.GridButtonClickHandler(grdCampos_GridButtonClick);
			grdCampos.GridFetchCellStyle += new ICntGridUsuario.GridFetchCellStyleHandler(grdCampos_GridFetchCellStyle);
			grdCampos.MenuClick += new ICntGridUsuario.GridMenuClickEventHandler(grdCampos_MenuClick);
			grdCampos.PropiedadValor += new ICntGridUsuario.PropiedadValorHandler(grdCampos_PropiedadValor);
			((System.Windows.Forms.Control)SplitMain).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)SplitMain).Name = "SplitMain";
			((System.Windows.Forms.Control)SplitMain).AccessibleName = "SplitMain";
			((System.Windows.Forms.Control)SplitMain).Size = new System.Drawing.Size(196, 196);
			((System.Windows.Forms.Control)SplitMain).TabIndex = 17;
			SplitMain.SplitterPosition = LorlaRo.CUtil.GetScaledHeight(this, 108);
			((System.Windows.Forms.Control)SplitMain).Dock = System.Windows.Forms.DockStyle.Fill;
			SplitMain.Horizontal = false;
			SplitMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			((System.Windows.Forms.Control)SplitMain.Panel1).Controls.Add((System.Windows.Forms.Control)grdCampos);
			((System.Windows.Forms.Control)SplitMain.Panel1).Location = new System.Drawing.Point(0, 100);
			((System.Windows.Forms.Control)SplitMain.Panel1).Name = "SplitMain_Pane_A";
			((System.Windows.Forms.Control)SplitMain.Panel1).AccessibleName = "SplitMain_Pane_A";
			((System.Windows.Forms.Control)SplitMain.Panel1).Size = new System.Drawing.Size(194, 107);
			SplitMain.Panel1.PaneIndex = 0;
			((System.Windows.Forms.Control)SplitMain.Panel2).Controls.Add((System.Windows.Forms.Control)grdCamposNew);
			((System.Windows.Forms.Control)SplitMain.Panel2).Location = new System.Drawing.Point(0, 500);
			((System.Windows.Forms.Control)SplitMain.Panel2).Name = "SplitMain_Pane_B";
			((System.Windows.Forms.Control)SplitMain.Panel2).AccessibleName = "SplitMain_Pane_B";
			((System.Windows.Forms.Control)SplitMain.Panel2).Size = new System.Drawing.Size(194, 82);
			SplitMain.Panel2.PaneIndex = 1;
			SplitMain.SplitterPosition = 290;
			((System.Windows.Forms.Control)SSPanel1).Controls.Add((System.Windows.Forms.Control)SplitMain);
			((System.Windows.Forms.Control)SSPanel1).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)SSPanel1).Name = "SSPanel1";
			((System.Windows.Forms.Control)SSPanel1).AccessibleName = "SSPanel1";
			((System.Windows.Forms.Control)SSPanel1).Size = new System.Drawing.Size(196, 196);
			((System.Windows.Forms.Control)SSPanel1).TabIndex = 17;
			((System.Windows.Forms.Control)SSPanel1).Dock = System.Windows.Forms.DockStyle.Fill;
			tabDatos.TabPages.Add(tabDatosTabPage_0);
			tabDatos.TabPages.Add(tabDatosTabPage_1);
			((System.Windows.Forms.Control)tabDatos).Location = new System.Drawing.Point(12, 135);
			((System.Windows.Forms.Control)tabDatos).Name = "tabDatos";
			((System.Windows.Forms.Control)tabDatos).AccessibleName = "tabDatos";
			((System.Windows.Forms.Control)tabDatos).Size = new System.Drawing.Size(181, 130);
			((System.Windows.Forms.Control)tabDatos).TabIndex = 17;
			tabDatos.ResizeEnabled = true;
			tabDatos.ResizeV = 5;
			tabDatos.ResizeRestanteV = true;
			((System.Windows.Forms.Control)CmDialog).Location = new System.Drawing.Point(728, 24);
			((System.Windows.Forms.Control)CmDialog).Name = "CmDialog";
			((System.Windows.Forms.Control)CmDialog).AccessibleName = "CmDialog";
			((System.Windows.Forms.Control)CmDialog).Size = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)cntMenu).Location = new System.Drawing.Point(7, 1);
			((System.Windows.Forms.Control)cntMenu).Name = "cntMenu";
			((System.Windows.Forms.Control)cntMenu).AccessibleName = "cntMenu";
			((System.Windows.Forms.Control)cntMenu).Size = new System.Drawing.Size(0, 0);
			cntMenu.ToolClick += new ICntMenuFormulario.ToolClickHandler(cntMenu_ToolClick);
			((System.Windows.Forms.Control)Botonera).Location = new System.Drawing.Point(3, 657);
			((System.Windows.Forms.Control)Botonera).Name = "Botonera";
			((System.Windows.Forms.Control)Botonera).AccessibleName = "Botonera";
			((System.Windows.Forms.Control)Botonera).Size = new System.Drawing.Size(749, 27);
			((System.Windows.Forms.Control)Botonera).TabIndex = 16;
			Botonera.ResizeEnabled = true;
			Botonera.ResizeV = 1000;
			Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_Cerrar;
			Botonera.SeguridadObjeto = TorvoDex.EMenu.eMenusTodos;
			Botonera.ToolClicked += new ICntBotonera.ToolClickedHandler(Botonera_ToolClicked);
			((System.Windows.Forms.Control)panCaption).Location = new System.Drawing.Point(7, 2);
			((System.Windows.Forms.Control)panCaption).Name = "panCaption";
			((System.Windows.Forms.Control)panCaption).AccessibleName = "panCaption";
			((System.Windows.Forms.Control)panCaption).Size = new System.Drawing.Size(752, 37);
			((System.Windows.Forms.Control)panCaption).TabIndex = 0;
			((System.Windows.Forms.Control)panCaption).TabStop = false;
			panCaption.ResizeEnabled = true;
			panCaption.ResizeH = 0;
			panCaption.ResizeV = 1;
			((System.Windows.Forms.Control)panCaption).Text = "Configurar Grid";
			panCaption.MuestraIcono = false;
			((System.Windows.Forms.Control)ChkImprimir).Location = new System.Drawing.Point(8, 16);
			((System.Windows.Forms.Control)ChkImprimir).Name = "ChkImprimir";
			((System.Windows.Forms.Control)ChkImprimir).AccessibleName = "ChkImprimir";
			((System.Windows.Forms.Control)ChkImprimir).Size = new System.Drawing.Size(83, 16);
			ChkImprimir.CaptionWidth = 4;
			((System.Windows.Forms.Control)ChkImprimir).TabIndex = 3;
			((System.Windows.Forms.Control)ChkConfBasica).Location = new System.Drawing.Point(179, 16);
			((System.Windows.Forms.Control)ChkConfBasica).Name = "ChkConfBasica";
			((System.Windows.Forms.Control)ChkConfBasica).AccessibleName = "ChkConfBasica";
			((System.Windows.Forms.Control)ChkConfBasica).Size = new System.Drawing.Size(83, 16);
			ChkConfBasica.Visible = false;
			ChkConfBasica.CaptionWidth = 4;
			((System.Windows.Forms.Control)ChkConfBasica).TabIndex = 4;
			((System.Windows.Forms.Control)chkVerDDA).Location = new System.Drawing.Point(8, 40);
			((System.Windows.Forms.Control)chkVerDDA).Name = "chkVerDDA";
			((System.Windows.Forms.Control)chkVerDDA).AccessibleName = "chkVerDDA";
			((System.Windows.Forms.Control)chkVerDDA).Size = new System.Drawing.Size(83, 16);
			chkVerDDA.CaptionWidth = 4;
			((System.Windows.Forms.Control)chkVerDDA).TabIndex = 20;
			((System.Windows.Forms.Control)Label).Location = new System.Drawing.Point(32, 40);
			((System.Windows.Forms.Control)Label).Name = "Label";
			((System.Windows.Forms.Control)Label).AccessibleName = "Label";
			((System.Windows.Forms.Control)Label).Size = new System.Drawing.Size(81, 17);
			((System.Windows.Forms.Control)Label).TabIndex = 21;
			Label.Caption = "Ver DDA";
			Label.CaptionIdRecurso = 19649;
			((System.Windows.Forms.Control)Label1_3).Location = new System.Drawing.Point(32, 16);
			((System.Windows.Forms.Control)Label1_3).Name = "Label1";
			((System.Windows.Forms.Control)Label1_3).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_3).Size = new System.Drawing.Size(82, 18);
			((System.Windows.Forms.Control)Label1_3).TabIndex = 6;
			Label1_3.Caption = "Imprimir";
			Label1_3.CaptionIdRecurso = 10521;
			((System.Windows.Forms.Control)Label1_4).Location = new System.Drawing.Point(208, 16);
			((System.Windows.Forms.Control)Label1_4).Name = "Label1";
			((System.Windows.Forms.Control)Label1_4).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_4).Size = new System.Drawing.Size(82, 18);
			((System.Windows.Forms.Control)Label1_4).Visible = false;
			((System.Windows.Forms.Control)Label1_4).TabIndex = 5;
			Label1_4.Caption = "Conf.Basica";
			Label1_4.CaptionIdRecurso = 10442;
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)ChkImprimir);
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)ChkConfBasica);
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)chkVerDDA);
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)Label);
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)Label1_3);
			((System.Windows.Forms.Control)FraPErmisos).Controls.Add((System.Windows.Forms.Control)Label1_4);
			((System.Windows.Forms.Control)FraPErmisos).Location = new System.Drawing.Point(428, 39);
			((System.Windows.Forms.Control)FraPErmisos).Name = "FraPErmisos";
			((System.Windows.Forms.Control)FraPErmisos).AccessibleName = "FraPErmisos";
			((System.Windows.Forms.Control)FraPErmisos).Size = new System.Drawing.Size(324, 61);
			((System.Windows.Forms.Control)FraPErmisos).Visible = false;
			((System.Windows.Forms.Control)FraPErmisos).TabIndex = 2;
			((System.Windows.Forms.Control)ChkAgregar).Location = new System.Drawing.Point(28, 8);
			((System.Windows.Forms.Control)ChkAgregar).Name = "ChkAgregar";
			((System.Windows.Forms.Control)ChkAgregar).AccessibleName = "ChkAgregar";
			((System.Windows.Forms.Control)ChkAgregar).Size = new System.Drawing.Size(83, 16);
			ChkAgregar.CaptionWidth = 4;
			((System.Windows.Forms.Control)ChkAgregar).TabIndex = 10;
			((System.Windows.Forms.Control)chkEditar).Location = new System.Drawing.Point(111, 8);
			((System.Windows.Forms.Control)chkEditar).Name = "chkEditar";
			((System.Windows.Forms.Control)chkEditar).AccessibleName = "chkEditar";
			((System.Windows.Forms.Control)chkEditar).Size = new System.Drawing.Size(83, 16);
			chkEditar.CaptionWidth = 4;
			((System.Windows.Forms.Control)chkEditar).TabIndex = 11;
			((System.Windows.Forms.Control)ChkBorrar).Location = new System.Drawing.Point(182, 9);
			((System.Windows.Forms.Control)ChkBorrar).Name = "ChkBorrar";
			((System.Windows.Forms.Control)ChkBorrar).AccessibleName = "ChkBorrar";
			((System.Windows.Forms.Control)ChkBorrar).Size = new System.Drawing.Size(83, 16);
			ChkBorrar.CaptionWidth = 4;
			((System.Windows.Forms.Control)ChkBorrar).TabIndex = 12;
			((System.Windows.Forms.Control)Label1_0).Location = new System.Drawing.Point(55, 9);
			((System.Windows.Forms.Control)Label1_0).Name = "Label1";
			((System.Windows.Forms.Control)Label1_0).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_0).Size = new System.Drawing.Size(43, 18);
			((System.Windows.Forms.Control)Label1_0).TabIndex = 15;
			Label1_0.Caption = "Agregar";
			Label1_0.CaptionIdRecurso = 984;
			((System.Windows.Forms.Control)Label1_1).Location = new System.Drawing.Point(134, 9);
			((System.Windows.Forms.Control)Label1_1).Name = "Label1";
			((System.Windows.Forms.Control)Label1_1).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_1).Size = new System.Drawing.Size(36, 18);
			((System.Windows.Forms.Control)Label1_1).TabIndex = 14;
			Label1_1.Caption = "Editar";
			Label1_1.CaptionIdRecurso = 4040;
			((System.Windows.Forms.Control)Label1_2).Location = new System.Drawing.Point(202, 9);
			((System.Windows.Forms.Control)Label1_2).Name = "Label1";
			((System.Windows.Forms.Control)Label1_2).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_2).Size = new System.Drawing.Size(42, 18);
			((System.Windows.Forms.Control)Label1_2).TabIndex = 13;
			Label1_2.Caption = "Borrar";
			Label1_2.CaptionIdRecurso = 10075;
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)ChkAgregar);
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)chkEditar);
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)ChkBorrar);
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)Label1_0);
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)Label1_1);
			((System.Windows.Forms.Control)PnlEdicion).Controls.Add((System.Windows.Forms.Control)Label1_2);
			((System.Windows.Forms.Control)PnlEdicion).Location = new System.Drawing.Point(145, 15);
			((System.Windows.Forms.Control)PnlEdicion).Name = "PnlEdicion";
			((System.Windows.Forms.Control)PnlEdicion).AccessibleName = "PnlEdicion";
			((System.Windows.Forms.Control)PnlEdicion).Size = new System.Drawing.Size(266, 37);
			((System.Windows.Forms.Control)PnlEdicion).TabIndex = 9;
			((System.Windows.Forms.Control)chkConfigurarEdicion).Location = new System.Drawing.Point(25, 24);
			((System.Windows.Forms.Control)chkConfigurarEdicion).Name = "chkConfigurarEdicion";
			((System.Windows.Forms.Control)chkConfigurarEdicion).AccessibleName = "chkConfigurarEdicion";
			((System.Windows.Forms.Control)chkConfigurarEdicion).Size = new System.Drawing.Size(83, 16);
			chkConfigurarEdicion.CaptionWidth = 4;
			((System.Windows.Forms.Control)chkConfigurarEdicion).TabIndex = 7;
			((System.Windows.Forms.Control)chkConfigurarEdicion).Click += new System.EventHandler(chkConfigurarEdicion_Click);
			((System.Windows.Forms.Control)Label1_5).Location = new System.Drawing.Point(52, 25);
			((System.Windows.Forms.Control)Label1_5).Name = "Label1";
			((System.Windows.Forms.Control)Label1_5).AccessibleName = "Label1";
			((System.Windows.Forms.Control)Label1_5).Size = new System.Drawing.Size(94, 18);
			((System.Windows.Forms.Control)Label1_5).TabIndex = 8;
			Label1_5.Caption = "Permitir Editar";
			Label1_5.CaptionIdRecurso = 10446;
			((System.Windows.Forms.Control)FraGrid).Controls.Add((System.Windows.Forms.Control)PnlEdicion);
			((System.Windows.Forms.Control)FraGrid).Controls.Add((System.Windows.Forms.Control)chkConfigurarEdicion);
			((System.Windows.Forms.Control)FraGrid).Controls.Add((System.Windows.Forms.Control)Label1_5);
			((System.Windows.Forms.Control)FraGrid).Location = new System.Drawing.Point(1, 40);
			((System.Windows.Forms.Control)FraGrid).Name = "FraGrid";
			((System.Windows.Forms.Control)FraGrid).AccessibleName = "FraGrid";
			((System.Windows.Forms.Control)FraGrid).Size = new System.Drawing.Size(423, 61);
			((System.Windows.Forms.Control)FraGrid).Visible = false;
			((System.Windows.Forms.Control)FraGrid).TabIndex = 1;
			((System.Windows.Forms.Control)tabDatosTabPage_0).Controls.Add((System.Windows.Forms.Control)SSPanel1);
			((System.Windows.Forms.Control)tabDatosTabPage_0).Name = "tabDatosTabPage_0";
			((System.Windows.Forms.Control)tabDatosTabPage_0).AccessibleName = "tabDatosTabPage_0";
			((System.Windows.Forms.Control)tabDatosTabPage_0).Text = "Layout";
			tabDatosTabPage_0.Index = 0;
			((System.Windows.Forms.Control)tabDatosTabPage_1).Controls.Add((System.Windows.Forms.Control)SSPanel2);
			((System.Windows.Forms.Control)tabDatosTabPage_1).Name = "tabDatosTabPage_1";
			((System.Windows.Forms.Control)tabDatosTabPage_1).AccessibleName = "tabDatosTabPage_1";
			((System.Windows.Forms.Control)tabDatosTabPage_1).Text = "Info Control";
			tabDatosTabPage_1.Index = 1;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.ClientSize = new System.Drawing.Size(986, 704);
			base.Controls.Add((System.Windows.Forms.Control)tabDatos);
			base.Controls.Add((System.Windows.Forms.Control)CmDialog);
			base.Controls.Add((System.Windows.Forms.Control)cntMenu);
			base.Controls.Add((System.Windows.Forms.Control)Botonera);
			base.Controls.Add((System.Windows.Forms.Control)panCaption);
			base.Controls.Add((System.Windows.Forms.Control)FraPErmisos);
			base.Controls.Add((System.Windows.Forms.Control)FraGrid);
			base.Name = "FrmConfigurarGrid";
			base.AccessibleName = "FrmConfigurarGrid";
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			base.Resize += new System.EventHandler(Form_Resize);
			base.Unload += new DraviVex.IForm.UnloadHandler(Form_Unload);
			((System.Windows.Forms.Control)SSPanel2).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)SplitMain.Panel1).EndInit();
			((System.Windows.Forms.Control)SplitMain.Panel1).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)SplitMain.Panel2).EndInit();
			((System.Windows.Forms.Control)SplitMain.Panel2).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)SplitMain).EndInit();
			((System.Windows.Forms.Control)SplitMain).ResumeLayout(false);
			((System.Windows.Forms.Control)SSPanel1).ResumeLayout(false);
			((System.Windows.Forms.Control)tabDatos).ResumeLayout(false);
			((System.Windows.Forms.Control)FraPErmisos).ResumeLayout(false);
			((System.Windows.Forms.Control)PnlEdicion).ResumeLayout(false);
			((System.Windows.Forms.Control)FraGrid).ResumeLayout(false);
			((System.Windows.Forms.Control)tabDatosTabPage_0).ResumeLayout(false);
			((System.Windows.Forms.Control)tabDatosTabPage_1).ResumeLayout(false);
			base.ResumeLayout(false);
		}
		/// <summary>
		/// The controls must exist before Form_AutoResize and ConfiguraFormulario touch them, hence
		/// InitializeComponent first. ConfiguraFormulario then adds the buttons and menus once for
		/// this instance.
		/// </summary>
		public FrmConfigurarGrid()
		{
			try {
				DraviVex.GalmeTix current = DraviVex.GalmeTix.Current;
				InitializeComponent();
				LorlaRo.CUtil.Form_AutoResize(this);
				ConfiguraFormulario();
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Entry point: binds the form to aGrid and shows it. Returns silently, without showing
		/// anything, when the current user is not an administrator or aGrid is not prepared yet.
		/// Any exception after those checks is caught and reported in a critical message box with
		/// the translated load-error text instead of being rethrown.
		/// </summary>
		public void Carga(ICntGridUsuario aGrid)
		{
			System.String sMsgErr = DraviVex.VBA.Constants.BLANK;
			try {
				// PERMISOS USUARIOS
				if (!ebw.EsAdmonUser) {
					return;
				}

				if (!aGrid.Preparada) {
					return;
				}

				// moGrid and mIdGrid must be set before CargaGridCampos, which reads the id back
				// from moGrid.
				moGrid = aGrid;
				mIdGrid = aGrid.DameIdGrid();
				// The basic-configuration flag comes from a direct field query for this grid id.
				// The flags below go through BuscarPropiedad, each with a property name and a
				// query.
				mbConfBasica = (bool) LorlaRo.CUtil.VGetNumber(ebw.DameValorCampo(SqlConfBasica, new DraviVex.Valor[]{mIdGrid}));
				if (ebw.EsAdmonUser | !mbConfBasica) {
					mbConfigurar = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropConfigurar, SqlPropConfigurar, new DraviVex.Valor[]{mIdGrid}));
					mbAgregar = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropAgregar, SqlPropAgregar, new DraviVex.Valor[]{mIdGrid}));
					mbEditar = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropEditar, SqlPropEditar, new DraviVex.Valor[]{mIdGrid}));
					mbBorrar = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropBorrar, SqlPropBorrar, new DraviVex.Valor[]{mIdGrid}));
					mbImprimir = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropImprimir, SqlPropImprimir, new DraviVex.Valor[]{mIdGrid}));
					mbVerDDA = (bool) LorlaRo.CUtil.VGetNumber(ebw.BuscarPropiedad(PropVerDDA, SqlPropVerDDA, new DraviVex.Valor[]{mIdGrid}));
					ChkAgregar.Value = mbAgregar;
					chkEditar.Value = mbEditar;
					ChkBorrar.Value = mbBorrar;
					ChkImprimir.Value = mbImprimir;
					ChkConfBasica.Value = mbConfBasica;
					chkVerDDA.Value = mbVerDDA;
				}

				// Loads both field grids before the property mirrors. On a second call the already
				// built columns are reused and only the id filter is applied again.
				CargaGridCampos();
				chkPropAgregar.Value = aGrid.Agregar;
				chkPropEditar.Value = aGrid.Editar;
				chkPropEliminar.Value = aGrid.Eliminar;
				chkPropEditarPorObjeto.Value = aGrid.EditarPorObjeto;
				chkPropEditorPorObjetoYVista.Value = aGrid.EditarPorObjetoYVista;
				// Reading Coleccion.Tipo may throw. The inner catch swallows that, so the field
				// keeps its previous text and the rest of the load still runs.
				try {
					if (!(aGrid.Coleccion == null)) {
						txtPropColeccion.Text = aGrid.Coleccion.Tipo;
					}
				} catch (System.Exception) {
				}
				txtPropFrom.Text = aGrid.From;
				txtPropWhere.Text = aGrid.Where;
				txtPropAlias.Text = aGrid.Alias;
				txtPropTablaObjeto.Text = aGrid.TablaObjeto;
				txtPropOrden.Text = aGrid.Orden;
				txtPropOrdenMultiple.Text = aGrid.OrdenMultiple;
				chkPropSoloArray.Value = aGrid.SoloArray;
				chkPropRefresca.Value = aGrid.Refresca;
				// Calls the option handler directly to fill txtPropSQL. The handler ignores its
				// sender, so whichever option is checked decides which SQL is shown.
				optSql_Click(optSql(0), new System.EventArgs());
				int ITabla = moGrid.DameIdGrid();
				// Creating a header is offered only while the grid has no id: id 0 enables the
				// button, id 15 disables it.
				Botonera.Boton(BotCrearCabecera).Enabled = ITabla == 0;
				System.String sIdTabla = DraviVex.VBA.Constants.BLANK;
				// The title gets a suffix only for a stored grid: with id 15 it is PrefijoIdTabla
				// followed by "15", and with id 0 nothing is appended.
				if (ITabla != 0) {
					sIdTabla = PrefijoIdTabla + ITabla.ToString();
				}
				((System.Windows.Forms.Control)this).Text = LorlaRo.CUtil.Sprintf(FmtTitulo, new DraviVex.Valor[]{aGrid.Name}) + SepTitulo + ebw.DameValorCampo(SqlDescripcionGrid, new DraviVex.Valor[]{mIdGrid}) + sIdTabla;
				((System.Windows.Forms.Control)panCaption).Text = ((System.Windows.Forms.Control)this).Text;
				ebw.Obj.FormShow(this, null, true, false, null);
			} catch (System.Exception excep) {
				sMsgErr = excep.Message;
				DraviVex.VBA.Interaction.MsgBox(LorlaRo.CUtil.Sprintf(ebw.Traducir(19684, TxtErrorCarga), new DraviVex.Valor[]{sMsgErr}), DraviVex.VbMsgBoxStyle.vbCritical);
			}
		}
		/// <summary>
		/// On the first call, while grdCampos is not Preparada, this defines all columns, defaults,
		/// the Add-field menu and the row menu, then turns on Refresca. Later calls only switch to
		/// the refresh filter and reload. Either way the grid is disabled while the configured grid
		/// has id 0, and grdCamposNew is loaded last with the same pattern. Exceptions propagate,
		/// which in Carga ends in the error message box.
		/// </summary>
		private void CargaGridCampos()
		{
			TorvoDex.IRecordSet oCampos = null;
			System.String sSql = DraviVex.VBA.Constants.BLANK;
			try {
				if (!grdCampos.Preparada) {
					grdCampos.Configurable = false;
					grdCampos.Agregar = true;
					grdCampos.Editar = true;
					grdCampos.Eliminar = true;
					grdCampos.CargaObjetos = false;
					grdCampos.EditarPorObjeto = false;

					grdCampos.MuestraCaption = false;

					// Creamos un Select para cargar los números de las columnas del Objeto
					for (System.Int32 i = 0; i <= moGrid.Columns.Count - 1; i++) {
						sSql = sSql + SqlSelectCampo + LorlaRo.CUtil.SqlString(moGrid.Columns[i].DataField) + " as " + LorlaRo.CUtil.SqlString(moGrid.Columns[i].DataField) + SqlUnionCampo;
					}
					// Removes the last six characters of the chained text, which is where the
					// SqlUnionCampo appended after the last column sits.
					sSql = DraviVex.VBA.Strings.Left(sSql, DraviVex.VBA.Strings.Len(sSql) - 6);

					// Each returned name becomes an entry under the Add-field menu, with the name
					// stored in Tag. cntMenu_ToolClick later reads that Tag to know which column
					// to insert. These entries are added only on this first pass.
					oCampos = ebw.OpenResultSet(sSql + SqlCamposOrden);
					while (!oCampos.EOF) {
						System.String sCampo = (System.String) oCampos.Campos["name"].Value;
						cntMenu.MenuItemAdd(sCampo, PrefijoMnuCampo + sCampo, MnuAgregarCampo, ETipo_Menu.eTipo_Menu_Boton).Tag = sCampo;
						oCampos.MoveNext();
					}
					oCampos.Cerrar();

					grdCampos.AgregaColumna(ColIdGrid, 0);
					grdCampos.AgregaColumna(ColOrden, 56, ebw.Traducir(4379, ColOrden), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0, false, DraviVex.VBA.Constants.BLANK, false, null, true);
					// The name column is passed the chained column SELECT built above, without the
					// ordering suffix used for the menu query.
					grdCampos.AgregaColumna(ColNombre, 80, ebw.Traducir(4978, ColNombre), false, sSql, false, DraviVex.VBA.Constants.BLANK, false, DraviVex.VBA.Constants.BLANK, false, null, true);
					grdCampos.AgregaColumna(ColCaption, 100, ebw.Traducir(734, TxtCaption));
					grdCampos.AgregaColumna(ColVisible, 40, ebw.Traducir(18344, ColVisible));
					grdCampos.AgregaColumna(ColBloqueado, 57, ebw.Traducir(3407, TxtBloqueado));
					grdCampos.AgregaColumna(ColBloqueadoTabla, 57, ebw.Traducir(19632, TxtBloqueadoTabla));
					grdCampos.AgregaColumna(ColObligado, 60, ebw.Traducir(16965, TxtObligado));
					grdCampos.AgregaColumna(ColTotales, 34, ebw.Traducir(1052, ColTotales));
					grdCampos.AgregaColumna(ColAncho, 53, ebw.Traducir(4979, TxtAncho), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCampos.AgregaColumna(ColFormato, 60, ebw.Traducir(7423, ColFormato));
					grdCampos.AgregaColumna(ColDefecto, 60, ebw.Traducir(16908, TxtDefecto));
					grdCampos.AgregaColumna(ColNoTabStop, 47, ebw.Traducir(19644, TxtNoTabStop));
					grdCampos.AgregaColumna(ColToolTip, 60, ebw.Traducir(19648, TxtToolTip));
					grdCampos.AgregaColumna(ColCombo, 60, ebw.Traducir(16803, ColCombo));
					grdCampos.AgregaColumna(ColComboWhere, 60, ebw.Traducir(19636, TxtComboWhere));
					grdCampos.AgregaColumna(ColComboInner, 60, ebw.Traducir(19638, TxtComboInner));
					grdCampos.AgregaColumna(ColRowRefreshCombo, 60, ebw.Traducir(19637, TxtRowRefreshCombo));
					grdCampos.AgregaColumna(ColColorActivado, 39, ebw.Traducir(19630, TxtColorActivado));
					grdCampos.AgregaColumna(ColColorFondo, 74, ebw.Traducir(19634, TxtColorFondo), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCampos.AgregaColumna(ColColorTexto, 74, ebw.Traducir(19635, TxtColorTexto), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCampos.AgregaColumna(ColReglaColorTexto, 70, ebw.Traducir(19646, TxtReglaColor));
					// ColReglaColor has width 0 and holds the rule text. ColReglaColorTexto shows
					// only a with-rule or without-rule label, computed in grdCampos_PropiedadValor
					// and set by the button handler.
					grdCampos.AgregaColumna(ColReglaColor, 0);
					grdCampos.AgregaColumna(ColEsResId, 47, TxtEsResId);
					grdCampos.AgregaColumna(ColSustitucion, 67, ebw.Traducir(19647, TxtSustitucion));
					grdCampos.AgregaColumna(ColFormulaSelect, 67, ebw.Traducir(19642, ColFormulaSelect));
					grdCampos.AgregaColumna(ColValueItems, 67, ColValueItems);
					grdCampos.AgregaColumna(ColFilaColor, 47, TxtFilaColor);
					// Colour columns get an always-visible button that opens the colour dialog.
					// FetchStyle lets grdCampos_GridFetchCellStyle paint each cell in its stored
					// colour.
					grdCampos.Campo(ColColorFondo).Column.Button = true;
					grdCampos.Campo(ColColorFondo).Column.ButtonAlways = true;
					grdCampos.Campo(ColColorFondo).Column.FetchStyle = true;
					grdCampos.Campo(ColColorTexto).Column.Button = true;
					grdCampos.Campo(ColColorTexto).Column.ButtonAlways = true;
					grdCampos.Campo(ColColorTexto).Column.FetchStyle = true;
					grdCampos.Ordenar((System.String) ColOrden, DraviVex.VBA.Constants.BLANK, true);
					grdCampos.Campo(ColVisible).Booleano = true;
					grdCampos.Campo(ColBloqueado).Booleano = true;
					grdCampos.Campo(ColBloqueadoTabla).Booleano = true;
					grdCampos.Campo(ColObligado).Booleano = true;
					grdCampos.Campo(ColTotales).Booleano = true;
					grdCampos.Campo(ColNoTabStop).Booleano = true;
					grdCampos.Campo(ColColorActivado).Booleano = true;
					grdCampos.Campo(ColNombre).Obligado = true;
					grdCampos.Campo(ColEsResId).Booleano = true;
					grdCampos.Campo(ColFilaColor).Booleano = true;
					grdCampos.Campo(ColReglaColorTexto).Default = TxtReglaColorDefecto;
					grdCampos.Campo(ColReglaColorTexto).Column.Button = true;
					grdCampos.Campo(ColReglaColorTexto).Column.ButtonText = true;
					// Defaults apply to new rows: visible on, width 80, and the other flags off.
					grdCampos.Campo(ColVisible).Default = true;
					grdCampos.Campo(ColBloqueado).Default = 0;
					grdCampos.Campo(ColBloqueadoTabla).Default = 0;
					grdCampos.Campo(ColObligado).Default = 0;
					grdCampos.Campo(ColTotales).Default = 0;
					grdCampos.Campo(ColAncho).Default = 80;
					grdCampos.Campo(ColNoTabStop).Default = 0;
					grdCampos.Campo(ColRowRefreshCombo).Default = 0;
					grdCampos.Campo(ColColorActivado).Default = 0;
					grdCampos.Campo(ColEsResId).Default = 0;
					grdCampos.Campo(ColCombo).Zoom = true;
					grdCampos.Campo(ColSustitucion).Zoom = true;
					grdCampos.Campo(ColFormulaSelect).Zoom = true;
					grdCampos.Campo(ColValueItems).Zoom = true;

					grdCampos.From = SqlFromCampos;
					grdCampos.TablaObjeto = TablaCampos;

					// Row menu items handled by grdCampos_MenuClick; their names must match the
					// string cases there.
					grdCampos.MenuItemAdd(ebw.Traducir(19545, TxtMnuCampo), "mnuCampo", ETipo_Menu.eTipo_Menu_Boton);
					grdCampos.MenuItemAdd(ebw.Traducir(19523, TxtMnuCampoArriba), "mnuCampoArriba", ETipo_Menu.eTipo_Menu_Boton);
					grdCampos.MenuItemAdd(ebw.Traducir(19532, TxtMnuCampoAbajo), "mnuCampoAbajo", ETipo_Menu.eTipo_Menu_Boton, DraviVex.VBA.Constants.BLANK, true);
					grdCampos.MenuItemAdd(ebw.Traducir(19531, TxtMnuCampoDefecto), "mnuCampoDefecto", ETipo_Menu.eTipo_Menu_Boton);
					// The id filter and the ColIdGrid default tie every loaded or newly added row
					// to the configured grid.
					mIdGrid = moGrid.DameIdGrid();
					grdCampos.SetWhereParams(WhereCampos, new DraviVex.Valor[]{mIdGrid});
					grdCampos.Campo(ColIdGrid).Default = mIdGrid;
					grdCampos.Refresca = true;
				} else {
					// The grid is already built, so only the filter switches to
					// WhereCamposRefresco and the data reloads; columns and menu items are not
					// added twice.
					mIdGrid = moGrid.DameIdGrid();
					grdCampos.SetWhereParams(WhereCamposRefresco, new DraviVex.Valor[]{mIdGrid});
					grdCampos.Campo(ColIdGrid).Default = mIdGrid;
					grdCampos.Refrescar(true);
				}

				// Editing fields needs a stored header. With id 0 the grid stays disabled until
				// BotCrearCabecera creates one.
				grdCampos.Enabled = moGrid.DameIdGrid() != 0;

				CargaGridCamposNew();
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Unloads the form through the VB compatibility layer; the close button uses it.
		/// </summary>
		private void Cerrar()
		{
			try {
				DraviVex.VB.Global.VbUnload(this);
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// BotCerrar refreshes both grid caches at session level before unloading. BotCrearCabecera
		/// asks moGrid to create its header, rereads the id and reloads the field grids. The button
		/// is disabled only when an id now exists, so a creation that leaves the id at 0 lets the
		/// user try again.
		/// </summary>
		private void Botonera_ToolClicked(object eventSender, ToolClickedEventArgs eventArgs)
		{
			try {
				switch (eventArgs.ATool.Name) {
				case BotCerrar:
					ebw.RefrescaCacheSesion(CacheGrids);
					ebw.RefrescaCacheSesion(CacheCamposGrid);
					Cerrar();
					break;
				case BotCrearCabecera:
					moGrid.Config_CreaCabecera();
					mIdGrid = moGrid.DameIdGrid();
					CargaGridCampos();
					if (mIdGrid != 0) {
						Botonera.Boton(eventArgs.ATool.Name).Enabled = false;
					}
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// PnlEdicion follows the checkbox. Unchecking also clears the add, edit and delete checks,
		/// so no permission stays set while editing is off.
		/// </summary>
		private void chkConfigurarEdicion_Click(object eventSender, System.EventArgs eventArgs)
		{
			try {
				PnlEdicion.Enabled = (bool) chkConfigurarEdicion.Value;
				if (!(bool) chkConfigurarEdicion.Value) {
					ChkAgregar.Value = false;
					chkEditar.Value = false;
					ChkBorrar.Value = false;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Parent menu entries only open submenus and do nothing here. Any tool not listed falls to
		/// default, which treats a non-empty Tag as a column name added by CargaGridCampos. It
		/// inserts that column's current settings for the grid, only when the id is positive, and
		/// then reloads the field grids.
		/// </summary>
		private void cntMenu_ToolClick(object eventSender, ToolClickEventArgs eventArgs)
		{
			try {
				switch (eventArgs.ATool.Name) {
				case MnuConfiguracion:
				case MnuCampos:
				case MnuAdministracion:
					break;
				case MnuCargarCampos:
					CargarCampos();
					break;
				case MnuQuitarCamposNuevos:
					QuitarCamposNuevos();
					break;
				case MnuActualizarTabla:
					ActualizarTabla();
					break;
				case MnuAsignarGrupos:
					bool bCancel = false;
					((JalsaVel.IfrmAsignarGrupos) ebw.AhoraProceso(ProcesoAsignarGrupos, out bCancel)).Carga(TablaAsignarGrupos, (System.Int32) ebw.DameValorCampo(SqlIdObjetoGrid, new DraviVex.Valor[]{moGrid.DameIdGrid()}), true, this);
					break;
				default:
					if (DraviVex.VBA.Strings.Len((System.String) eventArgs.ATool.Tag) > 0 && moGrid.DameIdGrid() > 0) {
						AgregaCampo(moGrid.DameIdGrid(), moGrid.Campo((System.String) eventArgs.ATool.Tag));
						CargaGridCampos();
					}
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Builds the button bar and the menu tree once. Configuration holds the Add-field submenu
		/// (filled later by CargaGridCampos), the Fields submenu with the load and remove-new
		/// commands, and the update-table command. Administration, holding group assignment, is
		/// visible only to administrators. Ready is set after all items are added.
		/// </summary>
		private void ConfiguraFormulario()
		{
			try {

				Icon = ebw.DameIcono(123, WelveRia.EIcoSize.eIcoSize_32);

				// The bar has only Close plus the create-header button; Carga later enables that
				// button according to the grid id.
				Botonera.SeguridadObjeto = TorvoDex.EMenu.eMenuNinguno;
				Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_Cerrar;
				Botonera.BotonAdd(ebw.Traducir(19510, TxtCrearCabecera), BotCrearCabecera, DraviVex.VBA.Constants.BLANK, ETipo_Menu.eTipo_Menu_Boton, false, 123);
				Botonera.HabilitaBotones(false);

				cntMenu.MenuItemAdd(ebw.Traducir(1959, TxtMnuConfiguracion), MnuConfiguracion, DraviVex.VBA.Constants.BLANK, ETipo_Menu.eTipo_Menu_Menu);
				cntMenu.MenuItemAdd(ebw.Traducir(20397, TxtMnuAgregarCampo), MnuAgregarCampo, MnuConfiguracion, ETipo_Menu.eTipo_Menu_Menu);
				cntMenu.MenuItemAdd(ebw.Traducir(19514, TxtMnuCampos), MnuCampos, MnuConfiguracion, ETipo_Menu.eTipo_Menu_Menu, true);
				cntMenu.MenuItemAdd(ebw.Traducir(19512, TxtMnuCargarCampos), MnuCargarCampos, MnuCampos, ETipo_Menu.eTipo_Menu_Boton, false);
				cntMenu.MenuItemAdd(ebw.Traducir(19513, TxtMnuQuitarCamposNuevos), MnuQuitarCamposNuevos, MnuCampos);
				cntMenu.MenuItemAdd(ebw.Traducir(19515, TxtMnuActualizarTabla), MnuActualizarTabla, MnuConfiguracion);
				cntMenu.MenuItemAdd(ebw.Traducir(8690, TxtMnuAdministracion), MnuAdministracion, DraviVex.VBA.Constants.BLANK, ETipo_Menu.eTipo_Menu_Menu, false).Visible = ebw.EsAdmonUser;
				cntMenu.MenuItemAdd(ebw.Traducir(19507, TxtMnuAsignarGrupos), MnuAsignarGrupos, MnuAdministracion);

				cntMenu.Ready = true;
			} catch (System.Exception) {
				throw;
			}
		}
		private void Form_Resize(object eventSender, System.EventArgs eventArgs)
		{
		}
		/// <summary>
		/// Refreshes the grid caches at application level and drops the reference to the configured
		/// grid, so the form keeps no link to it after unloading.
		/// </summary>
		private void Form_Unload(object eventSender, DraviVex.UnloadEventArgs eventArgs)
		{
			try {
				ebw.RefrescaCacheAplicacion(CacheGrids);
				ebw.RefrescaCacheAplicacion(CacheCamposGrid);
				moGrid = null;
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Keeps dependent columns consistent after an edit. Locking a field also sets the
		/// table-locked flag; unlocking leaves that flag as it is. Turning totals on while the
		/// format is empty sets cFmt_Num2.
		/// </summary>
		private void grdCampos_GridAfterColUpdate(object eventSender, GridAfterColUpdateEventArgs eventArgs)
		{
			try {
				switch (grdCampos.Columns[eventArgs.ColIndex].DataField) {
				case ColBloqueado:
					if ((bool) grdCampos.GetValue(ColBloqueado)) {
						grdCampos.SetValue(ColBloqueadoTabla, true);
					}
					break;
				case ColTotales:
					if ((bool) grdCampos.GetValue(ColTotales) && DraviVex.VBA.Strings.Len(DraviVex.VBA.Constants.BLANK + grdCampos.GetValue(ColFormato)) == 0) {
						grdCampos.SetValue(ColFormato, LorlaRo.Constantes.cFmt_Num2);
					}
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Handles the three button columns of grdCampos. Errors are shown in a message box instead
		/// of propagating.
		/// </summary>
		private void grdCampos_GridButtonClick(object eventSender, GridButtonClickEventArgs eventArgs)
		{
			System.String sNombreCampo = DraviVex.VBA.Constants.BLANK;
			DraviVex.Valor lBookmarkOld = DraviVex.ValorEmpty.Value;
			System.String sNombreFrmZoom = DraviVex.VBA.Constants.BLANK;
			System.String sMsgErr = DraviVex.VBA.Constants.BLANK;
			try {
				switch (grdCampos.Columns[eventArgs.ColIndex].DataField) {
				case ColReglaColorTexto:
					// The zoom form may move the grid's current row, so the bookmark is saved and
					// restored before the result is written into the row it came from.
					lBookmarkOld = grdCampos.Bookmark;
					bool bCancel = false;
					JalsaVel.IFrmZoom oZoom = (JalsaVel.IFrmZoom) ebw.AhoraProceso(ProcesoZoom, out bCancel, ebw);
					sNombreCampo = (System.String) grdCampos.GetValue(ColReglaColor);
					// The editor opens with the existing rule, or with TxtZoomDefecto when the row
					// has none.
					if (DraviVex.VBA.Strings.Len(sNombreCampo) > 0) {
						sNombreFrmZoom = sNombreCampo;
					} else {
						sNombreFrmZoom = TxtZoomDefecto;
					}
					oZoom.TextFont = new System.Drawing.Font(FuenteZoom, DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont.Size);
					(oZoom as System.Windows.Forms.Form).ClientSize = new System.Drawing.Size(LorlaRo.CUtil.GetScaledWidth(this, 700), LorlaRo.CUtil.GetScaledHeight(this, 500));
					sNombreCampo = oZoom.Carga(ebw.Traducir(19698, TxtTituloZoom), sNombreFrmZoom, null, false);
					// Only Accept writes the edited text. Otherwise the stored rule is reread, so
					// the label below reflects the unchanged value.
					if (oZoom.BotonPulsado == EBotonesMant.eBotMant_Aceptar) {
						if (lBookmarkOld != grdCampos.Bookmark) {
							grdCampos.Bookmark = lBookmarkOld;
						}
						grdCampos.Columns[ColReglaColor].Text = sNombreCampo;
					} else {
						sNombreCampo = (System.String) grdCampos.GetValue(ColReglaColor);
					}
					// The visible column shows TxtConRegla when a rule exists and TxtSinRegla
					// otherwise; for example, an empty accepted text gives TxtSinRegla.
					if (DraviVex.VBA.Strings.Len(sNombreCampo) > 0) {
						grdCampos.SetValue(ColReglaColorTexto, TxtConRegla);
					} else {
						grdCampos.SetValue(ColReglaColorTexto, TxtSinRegla);
					}
					// Commits the pending change to the row before the zoom form is unloaded.
					if (grdCampos.DataChanged) {
						grdCampos.Update();
					}
					DraviVex.VB.Global.VbUnload(oZoom);
					break;
				case ColColorFondo:
					// Opens the colour dialog with the full custom-colour panel, starting from the
					// column's current back colour. DialogResult value 1 is OK, and only then is
					// the chosen colour stored and the column repainted.
					CmDialog.Flags = FileOpenConstants.cdlCCFullOpen;
					CmDialog.Color = grdCampos.Campo(ColColorFondo).BackColor;
					if (CmDialog.ShowColor() == (System.Windows.Forms.DialogResult) 1) {
						grdCampos.SetValue(ColColorFondo, CmDialog.Color);
						grdCampos.Campo(ColColorFondo).Column.Refresh();
					}
					break;
				case ColColorTexto:
					CmDialog.Flags = FileOpenConstants.cdlCCFullOpen;
					CmDialog.Color = grdCampos.Campo(ColColorTexto).ForeColor;
					if (CmDialog.ShowColor() == (System.Windows.Forms.DialogResult) 1) {
						grdCampos.SetValue(ColColorTexto, CmDialog.Color);
						grdCampos.Campo(ColColorTexto).Column.Refresh();
					}
					break;
				}
			} catch (System.Exception excep) {
				sMsgErr = excep.Message;
				DraviVex.VBA.Interaction.MsgBox(LorlaRo.CUtil.Sprintf(ebw.Traducir(19686, TxtErrorBoton), new DraviVex.Valor[]{sMsgErr}), DraviVex.VbMsgBoxStyle.vbCritical);
			}
		}
		/// <summary>
		/// Paints colour cells from the raw value in ArrayDb at the row bookmark and column; a
		/// blank value keeps the default style. Only the two colour columns are handled, which are
		/// the ones with FetchStyle turned on.
		/// </summary>
		private void grdCampos_GridFetchCellStyle(object eventSender, GridFetchCellStyleEventArgs eventArgs)
		{
			DraviVex.Valor vColor;
			try {
				switch (eventArgs.Col) {
				case var @case when @case == grdCampos.Campo(ColColorFondo).Column.ColIndex: //Color Fondo
					vColor = grdCampos.ArrayDb[(System.Int32) eventArgs.Bookmark, eventArgs.Col];
					if (vColor.IsBlank()) {
						return;
					}

					eventArgs.CellStyle.BackColor = DraviVex.VBA.Conversion.CColors(vColor);
					break;
				case var case1 when case1 == grdCampos.Campo(ColColorTexto).Column.ColIndex: //Color Texto
					vColor = grdCampos.ArrayDb[(System.Int32) eventArgs.Bookmark, eventArgs.Col];
					if (vColor.IsBlank()) {
						return;
					}

					eventArgs.CellStyle.ForeColor = DraviVex.VBA.Conversion.CColors(vColor);
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Each row menu command runs a stored SQL with the row's ColIdGrid and ColOrden values,
		/// then reloads the grid. A zero id returns before any SQL runs.
		/// </summary>
		private void grdCampos_MenuClick(object eventSender, GridMenuClickEventArgs eventArgs)
		{
			System.Int32 idRow = 0;
			try {
				idRow = (System.Int32) LorlaRo.CUtil.VGetNumber(grdCampos.GetValue(ColIdGrid));
				if (idRow == 0) {
					return;
				}

				switch (eventArgs.AMenu.Name) {
				case "mnuCampo":
					ebw.ExecuteSql(SqlMnuCampo, new DraviVex.Valor[]{idRow, LorlaRo.CUtil.VGetNumber(grdCampos.GetValue(ColOrden))});
					grdCampos.Refrescar(true);
					break;
				case "mnuCampoArriba":
					ebw.ExecuteSql(SqlMnuCampoArriba, new DraviVex.Valor[]{idRow, LorlaRo.CUtil.VGetNumber(grdCampos.GetValue(ColOrden))});
					grdCampos.Refrescar(true);
					break;
				case "mnuCampoAbajo":
					ebw.ExecuteSql(SqlMnuCampoAbajo, new DraviVex.Valor[]{idRow, LorlaRo.CUtil.VGetNumber(grdCampos.GetValue(ColOrden))});
					grdCampos.Refrescar(true);
					break;
				case "mnuCampoDefecto":
					ebw.ExecuteSql(SqlMnuCampoDefecto, new DraviVex.Valor[]{idRow, LorlaRo.CUtil.VGetNumber(grdCampos.GetValue(ColOrden))});
					grdCampos.Refrescar(true);
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Supplies the display value of ColReglaColorTexto for row ARow from ColReglaColor in the
		/// data array. This makes the label correct for loaded rows too, not only for rows edited
		/// through the button.
		/// </summary>
		private void grdCampos_PropiedadValor(object eventSender, PropiedadValorEventArgs eventArgs)
		{
			try {
				if (eventArgs.APropiedad == ColReglaColorTexto) {
					if (LorlaRo.CUtil.IsBlank(eventArgs.AArray[eventArgs.ARow, grdCampos.Columns[ColReglaColor].ColIndex])) {
						eventArgs.AValor = TxtSinRegla;
					} else {
						eventArgs.AValor = TxtConRegla;
					}
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Runs the remove-new-fields SQL for the current grid id and reloads only grdCamposNew.
		/// </summary>
		private void QuitarCamposNuevos()
		{
			try {
				ebw.ExecuteSql(SqlQuitarCamposNuevos, new DraviVex.Valor[]{mIdGrid});

				grdCamposNew.Refrescar(true);
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Runs the load-fields SQL for the grid id and reloads grdCampos; the message returned by
		/// ExecuteSql is not inspected.
		/// </summary>
		private void CargarCampos()
		{
			System.String sMensaje = DraviVex.VBA.Constants.BLANK;
			try {
				ebw.ExecuteSql(SqlCargarCampos, new DraviVex.Valor[]{mIdGrid}, out sMensaje);

				grdCampos.Refrescar(true);
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Reloads grdCampos whenever ConfirmaActualizarTabla returns true, which includes a
		/// declined prompt and the case with no data.
		/// </summary>
		private void ActualizarTabla()
		{
			try {
				if (ConfirmaActualizarTabla()) {
					grdCampos.Refrescar(true);
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Uses the same build-once pattern and column set as grdCampos, plus a zero-width ColNueva
		/// column defaulting to true, so rows added here are marked new. It has no row menu and
		/// uses its own filters, WhereCamposNew and WhereCamposNewRefresco.
		/// </summary>
		private void CargaGridCamposNew()
		{
			try {
				if (!grdCamposNew.Preparada) {
					grdCamposNew.Configurable = false;
					grdCamposNew.Agregar = true;
					grdCamposNew.Editar = true;
					grdCamposNew.Eliminar = true;
					grdCamposNew.CargaObjetos = false;
					grdCamposNew.EditarPorObjeto = false;

					grdCamposNew.MuestraCaption = true;
					grdCamposNew.CaptionBase = ebw.Traducir(19526, TxtCamposNuevos);
					grdCamposNew.ConcatenaCaption = false;

					grdCamposNew.AgregaColumna(ColIdGrid, 0);
					grdCamposNew.AgregaColumna(ColOrden, 56, ebw.Traducir(4379, ColOrden), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCamposNew.AgregaColumna(ColNombre, 80, ebw.Traducir(4978, ColNombre));
					grdCamposNew.AgregaColumna(ColCaption, 100, ebw.Traducir(734, TxtCaption));
					grdCamposNew.AgregaColumna(ColVisible, 40, ebw.Traducir(18344, ColVisible));
					grdCamposNew.AgregaColumna(ColBloqueado, 57, ebw.Traducir(3407, TxtBloqueado));
					grdCamposNew.AgregaColumna(ColBloqueadoTabla, 57, ebw.Traducir(19632, TxtBloqueadoTabla));
					grdCamposNew.AgregaColumna(ColObligado, 60, ebw.Traducir(16965, TxtObligado));
					grdCamposNew.AgregaColumna(ColTotales, 34, ebw.Traducir(1052, ColTotales));
					grdCamposNew.AgregaColumna(ColAncho, 53, ebw.Traducir(4979, TxtAncho), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCamposNew.AgregaColumna(ColFormato, 60, ebw.Traducir(7423, ColFormato));
					grdCamposNew.AgregaColumna(ColDefecto, 60, ebw.Traducir(16908, TxtDefecto));
					grdCamposNew.AgregaColumna(ColNoTabStop, 47, ebw.Traducir(19644, TxtNoTabStop));
					grdCamposNew.AgregaColumna(ColToolTip, 60, ebw.Traducir(19648, TxtToolTip));
					grdCamposNew.AgregaColumna(ColCombo, 60, ebw.Traducir(16803, ColCombo));
					grdCamposNew.AgregaColumna(ColComboWhere, 60, ebw.Traducir(19636, TxtComboWhere));
					grdCamposNew.AgregaColumna(ColComboInner, 60, ebw.Traducir(19638, TxtComboInner));
					grdCamposNew.AgregaColumna(ColRowRefreshCombo, 60, ebw.Traducir(19637, TxtRowRefreshCombo));
					grdCamposNew.AgregaColumna(ColColorActivado, 39, ebw.Traducir(19630, TxtColorActivado));
					grdCamposNew.AgregaColumna(ColColorFondo, 61, ebw.Traducir(19634, TxtColorFondo), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCamposNew.AgregaColumna(ColColorTexto, 61, ebw.Traducir(19635, TxtColorTexto), false, DraviVex.VBA.Constants.BLANK, false, LorlaRo.Constantes.cFmt_Num0);
					grdCamposNew.AgregaColumna(ColReglaColorTexto, 70, ebw.Traducir(19646, TxtReglaColor));
					grdCamposNew.AgregaColumna(ColReglaColor, 0);
					grdCamposNew.AgregaColumna(ColEsResId, 47, TxtEsResId);
					grdCamposNew.AgregaColumna(ColSustitucion, 67, ebw.Traducir(19647, TxtSustitucion));
					grdCamposNew.AgregaColumna(ColFormulaSelect, 67, ebw.Traducir(19642, ColFormulaSelect));
					grdCamposNew.AgregaColumna(ColValueItems, 67, ColValueItems);
					grdCamposNew.AgregaColumna(ColFilaColor, 47, TxtFilaColor);
					grdCamposNew.AgregaColumna(ColNueva, 0);
					grdCamposNew.Campo(ColColorFondo).Column.Button = true;
					grdCamposNew.Campo(ColColorFondo).Column.ButtonAlways = true;
					grdCamposNew.Campo(ColColorFondo).Column.FetchStyle = true;
					grdCamposNew.Campo(ColColorTexto).Column.Button = true;
					grdCamposNew.Campo(ColColorTexto).Column.ButtonAlways = true;
					grdCamposNew.Campo(ColColorTexto).Column.FetchStyle = true;
					grdCamposNew.Ordenar((System.String) ColOrden, DraviVex.VBA.Constants.BLANK, true);
					grdCamposNew.Campo(ColVisible).Booleano = true;
					grdCamposNew.Campo(ColBloqueado).Booleano = true;
					grdCamposNew.Campo(ColBloqueadoTabla).Booleano = true;
					grdCamposNew.Campo(ColObligado).Booleano = true;
					grdCamposNew.Campo(ColTotales).Booleano = true;
					grdCamposNew.Campo(ColNoTabStop).Booleano = true;
					grdCamposNew.Campo(ColFilaColor).Booleano = true;
					grdCamposNew.Campo(ColColorActivado).Booleano = true;
					grdCamposNew.Campo(ColNombre).Obligado = true;
					grdCamposNew.Campo(ColReglaColorTexto).Default = TxtReglaColorDefecto;
					grdCamposNew.Campo(ColReglaColorTexto).Column.Button = true;
					grdCamposNew.Campo(ColReglaColorTexto).Column.ButtonText = true;
					grdCamposNew.Campo(ColVisible).Default = true;
					grdCamposNew.Campo(ColBloqueado).Default = 0;
					grdCamposNew.Campo(ColBloqueadoTabla).Default = 0;
					grdCamposNew.Campo(ColObligado).Default = 0;
					grdCamposNew.Campo(ColTotales).Default = 0;
					grdCamposNew.Campo(ColAncho).Default = 80;
					grdCamposNew.Campo(ColNoTabStop).Default = 0;
					grdCamposNew.Campo(ColRowRefreshCombo).Default = 0;
					grdCamposNew.Campo(ColColorActivado).Default = 0;
					grdCamposNew.Campo(ColEsResId).Default = 0;

					grdCamposNew.Campo(ColCombo).Zoom = true;
					grdCamposNew.Campo(ColSustitucion).Zoom = true;
					grdCamposNew.Campo(ColFormulaSelect).Zoom = true;
					grdCamposNew.Campo(ColValueItems).Zoom = true;

					grdCamposNew.From = SqlFromCampos;
					grdCamposNew.TablaObjeto = TablaCampos;

					mIdGrid = moGrid.DameIdGrid();
					grdCamposNew.SetWhereParams(WhereCamposNew, new DraviVex.Valor[]{mIdGrid});
					grdCamposNew.Campo(ColIdGrid).Default = mIdGrid;
					grdCamposNew.Campo(ColNueva).Default = true;
					grdCamposNew.Refresca = true;
				} else {
					mIdGrid = moGrid.DameIdGrid();
					grdCamposNew.SetWhereParams(WhereCamposNewRefresco, new DraviVex.Valor[]{mIdGrid});
					grdCamposNew.Campo(ColIdGrid).Default = mIdGrid;
					grdCamposNew.Refrescar(true);
				}

				grdCamposNew.Enabled = moGrid.DameIdGrid() != 0;
			} catch (System.Exception) {
				throw;
			}
		}

		/// <summary>
		/// Applies the same dependency rules as grdCampos_GridAfterColUpdate to the new-fields
		/// grid.
		/// </summary>
		private void grdCamposNew_GridAfterColUpdate(object eventSender, GridAfterColUpdateEventArgs eventArgs)
		{
			try {
				switch (grdCamposNew.Columns[eventArgs.ColIndex].DataField) {
				case ColBloqueado:
					if ((bool) grdCamposNew.GetValue(ColBloqueado)) {
						grdCamposNew.SetValue(ColBloqueadoTabla, true);
					}
					break;
				case ColTotales:
					if ((bool) grdCamposNew.GetValue(ColTotales) && DraviVex.VBA.Strings.Len(DraviVex.VBA.Constants.BLANK + grdCamposNew.GetValue(ColFormato)) == 0) {
						grdCamposNew.SetValue(ColFormato, LorlaRo.Constantes.cFmt_Num2);
					}
					break;
				}
			} catch (System.Exception) {
				throw;
			}
		}

		/// <summary>
		/// Follows grdCampos_GridButtonClick for the new-fields grid, except that the zoom form is
		/// shown without setting its font or size.
		/// </summary>
		private void grdCamposNew_GridButtonClick(object eventSender, GridButtonClickEventArgs eventArgs)
		{
			System.String sNombreCampo = DraviVex.VBA.Constants.BLANK;
			DraviVex.Valor lBookmarkOld = DraviVex.ValorEmpty.Value;
			System.String sNombreFrmZoom = DraviVex.VBA.Constants.BLANK;
			System.String sMsgErr = DraviVex.VBA.Constants.BLANK;
			try {
				switch (grdCamposNew.Columns[eventArgs.ColIndex].DataField) {
				case ColReglaColorTexto:
					lBookmarkOld = grdCamposNew.Bookmark;
					bool bCancel = false;
					JalsaVel.IFrmZoom oZoom = (JalsaVel.IFrmZoom) ebw.AhoraProceso(ProcesoZoom, out bCancel, ebw);
					sNombreCampo = (System.String) grdCamposNew.GetValue(ColReglaColor);
					if (DraviVex.VBA.Strings.Len(sNombreCampo) > 0) {
						sNombreFrmZoom = sNombreCampo;
					} else {
						sNombreFrmZoom = TxtZoomDefecto;
					}
					sNombreCampo = oZoom.Carga(ebw.Traducir(19698, TxtTituloZoom), sNombreFrmZoom, null, false);
					if (oZoom.BotonPulsado == EBotonesMant.eBotMant_Aceptar) {
						if (lBookmarkOld != grdCamposNew.Bookmark) {
							grdCamposNew.Bookmark = lBookmarkOld;
						}
						grdCamposNew.Columns[ColReglaColor].Text = sNombreCampo;
					} else {
						sNombreCampo = (System.String) grdCamposNew.GetValue(ColReglaColor);
					}
					if (DraviVex.VBA.Strings.Len(sNombreCampo) > 0) {
						grdCamposNew.SetValue(ColReglaColorTexto, TxtConRegla);
					} else {
						grdCamposNew.SetValue(ColReglaColorTexto, TxtSinRegla);
					}
					if (grdCamposNew.DataChanged) {
						grdCamposNew.Update();
					}
					DraviVex.VB.Global.VbUnload(oZoom);
					break;
				case ColColorFondo:
					CmDialog.Flags = FileOpenConstants.cdlCCFullOpen;
					CmDialog.Color = grdCampos.Campo(ColColorFondo).BackColor;
					if (CmDialog.ShowColor() == (System.Windows.Forms.DialogResult) 1) {
						grdCamposNew.SetValue(ColColorFondo, CmDialog.Color);
						grdCamposNew.Campo(ColColorFondo).Column.Refresh();
					}
					break;
				case ColColorTexto:
					CmDialog.Flags = FileOpenConstants.cdlCCFullOpen;
					CmDialog.Color = grdCampos.Campo(ColColorTexto).ForeColor;
					if (CmDialog.ShowColor() == (System.Windows.Forms.DialogResult) 1) {
						grdCamposNew.SetValue(ColColorTexto, CmDialog.Color);
						grdCamposNew.Campo(ColColorTexto).Column.Refresh();
					}
					break;
				}
			} catch (System.Exception excep) {
				sMsgErr = excep.Message;
				DraviVex.VBA.Interaction.MsgBox(LorlaRo.CUtil.Sprintf(ebw.Traducir(19686, TxtErrorBoton), new DraviVex.Valor[]{sMsgErr}), DraviVex.VbMsgBoxStyle.vbCritical);
			}
		}
		/// <summary>
		/// Same label computation as grdCampos_PropiedadValor, using grdCamposNew's column indices.
		/// </summary>
		private void grdCamposNew_PropiedadValor(object eventSender, PropiedadValorEventArgs eventArgs)
		{
			try {
				if (eventArgs.APropiedad == ColReglaColorTexto) {
					if (LorlaRo.CUtil.IsBlank(eventArgs.AArray[eventArgs.ARow, grdCamposNew.Columns[ColReglaColor].ColIndex])) {
						eventArgs.AValor = TxtSinRegla;
					} else {
						eventArgs.AValor = TxtConRegla;
					}
				}
			} catch (System.Exception) {
				throw;
			}
		}
		/// <summary>
		/// Both field grids must commit their pending edits first; if either Update fails, the
		/// handler stops and txtPropSQL keeps its previous text. Then the configured grid is made
		/// configurable and refreshed before its SQL is generated. Option 1 gives the update text,
		/// option 2 the delete text, and anything else the select text.
		/// </summary>
		private void optSql_Click(object eventSender, System.EventArgs eventArgs)
		{
			try {
				if (!grdCampos.Update()) {
					return;
				}

				if (!grdCamposNew.Update()) {
					return;
				}
				moGrid.Configurable = true;
				moGrid.Refrescar(true);


				if (optSql(1).Value) {
					// Update
					System.Boolean bCheck = false;
					System.Boolean bNoCheck = false;
					System.String sNoCheckReadOnly = DraviVex.VBA.Constants.BLANK;
					txtPropSQL.Text = moGrid.SqlUpdate(ref bCheck, ref bNoCheck, ref sNoCheckReadOnly);
				} else if (optSql(2).Value) {
					// Delete
					txtPropSQL.Text = moGrid.SqlDelete();
				} else {
					//Select
					txtPropSQL.Text = moGrid.SqlSelect();
				}
			} catch (System.Exception excep) {
				DraviVex.VBA.Interaction.MsgBox(excep.Message, DraviVex.VbMsgBoxStyle.vbCritical);
			}
		}
		/// <summary>
		/// Index -1 returns optSql_0 directly. Any other index looks up the control named
		/// PrefijoOptSql plus the index (1 gives PrefijoOptSql + "1") and casts what FindControl
		/// returns to ICntBotonOpcion.
		/// </summary>
		public ICntBotonOpcion optSql(System.Int32 Index = -1)
		{
			ICntBotonOpcion Result = default;
			try {
				if (Index == -1) {
					Result = optSql_0;
				} else {
					Result = (ICntBotonOpcion) FindControl(PrefijoOptSql + DraviVex.VBA.Conversion.CStr(Index));
				}
			} catch (System.Exception) {
				throw;
			}
			return Result;
		}
		/// <summary>
		/// Same lookup scheme for the label array: -1 gives Label1_0, and other indices search by
		/// PrefijoLabel1 plus the number.
		/// </summary>
		public ICntLabel Label1(System.Int32 Index = -1)
		{
			ICntLabel Result = default;
			try {
				if (Index == -1) {
					Result = Label1_0;
				} else {
					Result = (ICntLabel) FindControl(PrefijoLabel1 + DraviVex.VBA.Conversion.CStr(Index));
				}
			} catch (System.Exception) {
				throw;
			}
			return Result;
		}

		/// <summary>
		/// Inserts one configuration row for column CampoActualizar of grid Id, copied from its
		/// live settings. If a row with that name already exists, the user gets a warning and
		/// nothing is inserted. Any failure, including an ExecuteSql error, is only traced, so the
		/// caller reloads the grids either way without showing an error.
		/// </summary>
		private void AgregaCampo(System.Int32 Id, ICampoGrid CampoActualizar)
		{
			System.String sSqlCampo;
			System.String sMensaje = DraviVex.VBA.Constants.BLANK;
			try {
				if ((System.Int32) ebw.DameValorCampo(SqlExisteCampo, new DraviVex.Valor[]{Id, CampoActualizar.Nombre}) != 0) {
					DraviVex.VBA.Interaction.MsgBox(LorlaRo.CUtil.Sprintf(FmtCampoExiste, new DraviVex.Valor[]{CampoActualizar.Nombre}), DraviVex.VbMsgBoxStyle.vbExclamation, ebw.Traducir(3469, TxtAviso));
					return;
				}

				// An empty colour becomes SqlNull; otherwise the ARGB integer is written, so
				// opaque red gives -65536.
				System.String nBackColor = CampoActualizar.BackColor == System.Drawing.Color.Empty ? SqlNull : CampoActualizar.BackColor.ToArgb().ToString();
				System.String nForeColor = CampoActualizar.ForeColor == System.Drawing.Color.Empty ? SqlNull : CampoActualizar.ForeColor.ToArgb().ToString();
				// Optional texts become SqlNull when null or empty; otherwise they become
				// SqlString literals.
				System.String sNumberFormat = string.IsNullOrEmpty(CampoActualizar.Column.NumberFormat) ? SqlNull : LorlaRo.CUtil.SqlString(CampoActualizar.Column.NumberFormat, true);
				System.String sToolTip = string.IsNullOrEmpty(CampoActualizar.HeadTip) ? SqlNull : LorlaRo.CUtil.SqlString(CampoActualizar.HeadTip, true);
				System.String sSustitucion = string.IsNullOrEmpty(CampoActualizar.Sustitucion) ? SqlNull : LorlaRo.CUtil.SqlString(CampoActualizar.Sustitucion, true);
				System.String sFormulaSelect = string.IsNullOrEmpty(CampoActualizar.FormulaSelect) ? SqlNull : LorlaRo.CUtil.SqlString(CampoActualizar.FormulaSelect, true);
				System.String sValueItems = string.IsNullOrEmpty(CampoActualizar.ValueItems) ? SqlNull : LorlaRo.CUtil.SqlString(CampoActualizar.ValueItems, true);
				// All values are concatenated into one INSERT literal, with flags converted
				// through Convert.ToInt32. The width appears twice, multiplied by 15 and as is, so
				// a width of 80 writes 1200 and 80.
				sSqlCampo = $"{SqlInsertaCampo}{Id}{SqlSep}{LorlaRo.CUtil.SqlString(CampoActualizar.Nombre, true)}{SqlSep}{LorlaRo.CUtil.SqlString(CampoActualizar.Column.Caption, true)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.Column.Visible)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.Locked)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.LockedTabla)}{SqlSepLinea}{System.Convert.ToInt32(CampoActualizar.Obligado)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.NoTabStop)}{SqlSep}{CampoActualizar.Column.Width * 15}{SqlSep}{CampoActualizar.Column.Width}{SqlSep}{System.Convert.ToInt32(CampoActualizar.Totales)}{SqlSep}{CampoActualizar.Column.ColIndex}{SqlSep}{sNumberFormat}{SqlSepLinea}{LorlaRo.CUtil.SqlString(LorlaRo.CUtil.VGetString(CampoActualizar.Default), true)}{SqlSep}{sToolTip}{SqlSep}{System.Convert.ToInt32(CampoActualizar.ColorActivado)}{SqlSep}{nBackColor}{SqlSep}{nForeColor}{SqlSep}{LorlaRo.CUtil.SqlString(CampoActualizar.ReglaColor, true)}{SqlSepLinea}{LorlaRo.CUtil.SqlString(CampoActualizar.Combo, true)}{SqlSep}{LorlaRo.CUtil.SqlString(CampoActualizar.ComboWhere, true)}{SqlSep}{LorlaRo.CUtil.SqlString(CampoActualizar.ComboInner, true)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.RowRefreshCombo)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.Nueva)}{SqlSep}{sSustitucion}{SqlSepLinea}{sFormulaSelect}{SqlSep}{sValueItems}{SqlSep}{System.Convert.ToInt32(CampoActualizar.EsResId)}{SqlSep}{System.Convert.ToInt32(CampoActualizar.FilaColor)}{SqlFinInsert}";

				if (!ebw.ExecuteSql(sSqlCampo, out sMensaje)) {
					throw new System.Exception(sMensaje);
				}
			} catch (System.Exception excep) {
				ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, NombreClase, NombreMetodoAgregaCampo, 0, excep.Message);
			}
		}
		/// <summary>
		/// Returns true unless an exception is raised; that exception is traced and the result is
		/// false. When SqlHayDatosTabla returns a value above zero, the user is asked to confirm,
		/// and Yes runs SqlActualizarTabla for the grid id. A failed run throws its message, which
		/// then goes to the trace. No data or a No answer still return true.
		/// </summary>
		private System.Boolean ConfirmaActualizarTabla()
		{
			System.Boolean Result = false;
			System.String sMensaje = DraviVex.VBA.Constants.BLANK;
			System.String sSqlTabla = DraviVex.VBA.Constants.BLANK;
			try {
				System.Int32 idTabla = moGrid.DameIdGrid();
				if (LorlaRo.CUtil.VGetNumber(ebw.DameValorCampo(SqlHayDatosTabla, System.Array.Empty<DraviVex.Valor>())) > 0) {
					if (DraviVex.VbMsgBoxResult.vbYes == DraviVex.VBA.Interaction.MsgBox(ebw.Traducir(19599, TxtConfirmaActualizar), DraviVex.VbMsgBoxStyle.vbQuestion | DraviVex.VbMsgBoxStyle.vbYesNo, ebw.Traducir(19550, TxtTituloActualizar))) {
						sSqlTabla = SqlActualizarTabla;
						if (!ebw.ExecuteSql(sSqlTabla, new DraviVex.Valor[]{idTabla}, out sMensaje)) {
							throw new System.Exception(sMensaje);
						}
					}
				}

				Result = true;
			} catch (System.Exception ex) {
				//------------RECUPERACION ERRORES
				ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, DraviVex.VBA.Information.TypeName(this), NombreMetodoActualizarTabla, 0, ex.Message);
			}
			return Result;
		}
	}
}
