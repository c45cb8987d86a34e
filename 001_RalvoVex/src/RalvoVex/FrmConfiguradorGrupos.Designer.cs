namespace RalvoVex
{
	partial class FrmConfiguradorGrupos
	{
		private System.ComponentModel.IContainer components = null;
		public EnlaceObjetos Titulo;
		public CntBotonera Botonera;
		public CntReport rptGrupos;
		public TextoUsuario txtFiltro;
		public CntBotonera BotoneraGrupos;
		public CntLabel labelEscala;
		public CntPanel pnlGrupos;
		public CntPropertyGrid GridProp;
		public CntSplitter Spliter;
		public CntSplitterPane Spliter_Pane_A;
		public CntSplitterPane Spliter_Pane_B;
		public CntImageList ImageListGrupos;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Titulo = new EnlaceObjetos();
			this.Botonera = new CntBotonera();
			this.rptGrupos = new CntReport();
			this.txtFiltro = new TextoUsuario();
			this.BotoneraGrupos = new CntBotonera();
			this.labelEscala = new CntLabel();
			this.pnlGrupos = new CntPanel();
			this.GridProp = new CntPropertyGrid();
			this.Spliter = new CntSplitter();
			this.ImageListGrupos = new CntImageList();
			((System.ComponentModel.ISupportInitialize)(this.pnlGrupos)).BeginInit();
			this.pnlGrupos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridProp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Spliter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Spliter.Panel1)).BeginInit();
			this.Spliter.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Spliter.Panel2)).BeginInit();
			this.Spliter.Panel2.SuspendLayout();
			this.Spliter.SuspendLayout();
			this.SuspendLayout();
			// 
			// Titulo
			// 
			this.Titulo.AccessibleName = "Titulo";
			this.Titulo.AllowDrop = true;
			this.Titulo.Dock = System.Windows.Forms.DockStyle.Top;
			this.Titulo.Location = new System.Drawing.Point(0, 0);
			this.Titulo.MuestraIcono = false;
			this.Titulo.Name = "Titulo";
			this.Titulo.Size = new System.Drawing.Size(529, 30);
			this.Titulo.TabIndex = 1;
			this.Titulo.TabStop = false;
			// 
			// Botonera
			// 
			this.Botonera.AccessibleName = "Botonera";
			this.Botonera.BotAsociados = true;
			this.Botonera.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Botonera.Location = new System.Drawing.Point(0, 372);
			this.Botonera.Name = "Botonera";
			this.Botonera.ResizeV = 1000;
			this.Botonera.Size = new System.Drawing.Size(529, 27);
			this.Botonera.TabIndex = 0;
			this.Botonera.ToolClicked += new ICntBotonera.ToolClickedHandler(this.Botonera_ToolClicked);
			// 
			// rptGrupos
			// 
			this.rptGrupos.AccessibleName = "rptGrupos";
			this.rptGrupos.AllowColumnRemove = true;
			this.rptGrupos.AllowColumnReorder = true;
			this.rptGrupos.AllowColumnResize = true;
			this.rptGrupos.AllowColumnSort = true;
			this.rptGrupos.AllowDrop = true;
			this.rptGrupos.AllowEdit = true;
			this.rptGrupos.AllowGroup = true;
			this.rptGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.rptGrupos.AutoColumnSizing = true;
			this.rptGrupos.Coleccion = null;
			this.rptGrupos.DeshabilitarShowDblClik = false;
			this.rptGrupos.EditOnDoubleClick = false;
			this.rptGrupos.EnableMarkup = false;
			this.rptGrupos.FocusedRow = null;
			this.rptGrupos.FocusSubItems = true;
			this.rptGrupos.HabilitarMarkup = false;
			this.rptGrupos.Location = new System.Drawing.Point(3, 32);
			this.rptGrupos.MostrarRegistros = false;
			this.rptGrupos.MultipleSelection = false;
			this.rptGrupos.MultiSeleccion = false;
			this.rptGrupos.Name = "rptGrupos";
			this.rptGrupos.OcultarAgregar = true;
			this.rptGrupos.OcultarMenu = false;
			this.rptGrupos.OLEDragActivo = false;
			this.rptGrupos.Resized = false;
			this.rptGrupos.ResizeEnabled = false;
			this.rptGrupos.ResizeH = 0;
			this.rptGrupos.ResizeRestanteH = false;
			this.rptGrupos.ResizeRestanteV = false;
			this.rptGrupos.ResizeV = 0;
			this.rptGrupos.SelectedItem = null;
			this.rptGrupos.Size = new System.Drawing.Size(523, 165);
			this.rptGrupos.TabIndex = 7;
			this.rptGrupos.Tag = null;
			this.rptGrupos.SelectionChanged += new System.EventHandler(this.rptGrupos_SelectionChanged);
			this.rptGrupos.RowDblClick += new ICntReport.CntReportRowDblClickEventHandler(this.rptGrupos_RowDblClick);
			// 
			// txtFiltro
			// 
			this.txtFiltro.AccessibleName = "txtFiltro";
			this.txtFiltro.CaptionControl = "Filtro";
			this.txtFiltro.CaptionVisible = true;
			this.txtFiltro.CaptionWidth = 60;
			this.txtFiltro.Location = new System.Drawing.Point(6, 4);
			this.txtFiltro.Name = "txtFiltro";
			this.txtFiltro.Size = new System.Drawing.Size(520, 22);
			this.txtFiltro.TabIndex = 6;
			this.txtFiltro.TipoDato = ETipoDato.NoEstablecido;
			this.txtFiltro.TextChanged += new System.EventHandler(this.txtFiltro_TextChanged);
			// 
			// BotoneraGrupos
			// 
			this.BotoneraGrupos.AccessibleName = "BotoneraGrupos";
			this.BotoneraGrupos.BotAsociados = true;
			this.BotoneraGrupos.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BotoneraGrupos.Location = new System.Drawing.Point(2, 165);
			this.BotoneraGrupos.Name = "BotoneraGrupos";
			this.BotoneraGrupos.ResizeV = 1000;
			this.BotoneraGrupos.Size = new System.Drawing.Size(525, 27);
			this.BotoneraGrupos.TabIndex = 5;
			this.BotoneraGrupos.ToolClicked += new ICntBotonera.ToolClickedHandler(this.BotoneraGrupos_ToolClicked);
			// 
			// labelEscala
			// 
			this.labelEscala.AccessibleName = "labelEscala";
			this.labelEscala.Alignment = DraviVex.AlignmentConstants.vbCenter;
			this.labelEscala.Appearance.BackColor = System.Drawing.Color.LightYellow;
			this.labelEscala.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.labelEscala.Appearance.Options.UseBackColor = true;
			this.labelEscala.Appearance.Options.UseForeColor = true;
			this.labelEscala.Appearance.Options.UseTextOptions = true;
			this.labelEscala.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelEscala.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelEscala.Caption = Renravia.Traducir(0, "La escala de la pantalla no es del 100%, algunos elementos pueden no verse correctamente.");
			this.labelEscala.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelEscala.Location = new System.Drawing.Point(2, 192);
			this.labelEscala.Name = "labelEscala";
			this.labelEscala.Size = new System.Drawing.Size(525, 50);
			this.labelEscala.TabIndex = 8;
			// 
			// pnlGrupos
			// 
			this.pnlGrupos.AccessibleName = "pnlGrupos";
			this.pnlGrupos.Controls.Add(this.rptGrupos);
			this.pnlGrupos.Controls.Add(this.txtFiltro);
			this.pnlGrupos.Controls.Add(this.BotoneraGrupos);
			this.pnlGrupos.Controls.Add(this.labelEscala);
			this.pnlGrupos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrupos.Location = new System.Drawing.Point(0, 0);
			this.pnlGrupos.Name = "pnlGrupos";
			this.pnlGrupos.ResizeV = 2;
			this.pnlGrupos.Size = new System.Drawing.Size(529, 244);
			this.pnlGrupos.TabIndex = 4;
			// 
			// GridProp
			// 
			this.GridProp.AccessibleName = "GridProp";
			this.GridProp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridProp.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.GridProp.Location = new System.Drawing.Point(0, 0);
			this.GridProp.Name = "GridProp";
			this.GridProp.PropertySort = PropertySort.Categorized;
			this.GridProp.RecordWidth = 185;
			this.GridProp.RowHeaderWidth = 15;
			this.GridProp.Size = new System.Drawing.Size(529, 74);
			this.GridProp.TabIndex = 3;
			this.GridProp.ValueChanged += new ICntPropertyGrid.CntPropertyGridValueChangeEventHandler(this.gridProp_ItemValueChanged);
			// 
			// Spliter
			// 
			this.Spliter.AccessibleName = "Spliter";
			this.Spliter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.Spliter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.Spliter.Horizontal = false;
			this.Spliter.Location = new System.Drawing.Point(0, 36);
			this.Spliter.Name = "Spliter";
			this.Spliter.Panel1.Controls.Add(this.pnlGrupos);
			this.Spliter.Panel1Index = -1;
			this.Spliter.Panel1Name = "Spliter_Pane_A";
			this.Spliter.Panel2.Controls.Add(this.GridProp);
			this.Spliter.Panel2Index = -1;
			this.Spliter.Panel2Name = "Spliter_Pane_B";
			this.Spliter.Size = new System.Drawing.Size(529, 330);
			this.Spliter.SplitterPosition = 244;
			this.Spliter.TabIndex = 2;
			// 
			// ImageListGrupos
			// 
			this.ImageListGrupos.AccessibleName = "ImageListGrupos";
			this.ImageListGrupos.Location = new System.Drawing.Point(474, 90);
			this.ImageListGrupos.Name = "ImageListGrupos";
			this.ImageListGrupos.Size = new System.Drawing.Size(0, 0);
			this.ImageListGrupos.TabIndex = 3;
			this.ImageListGrupos.TabStop = false;
			// 
			// FrmConfiguradorGrupos
			// 
			this.AccessibleName = "FrmConfiguradorGrupos";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CaptionIdRecurso = 1012;
			this.ClientSize = new System.Drawing.Size(529, 399);
			this.Controls.Add(this.Titulo);
			this.Controls.Add(this.Botonera);
			this.Controls.Add(this.Spliter);
			this.Controls.Add(this.ImageListGrupos);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmConfiguradorGrupos";
			this.Text = "Configurador de grupos";
			this.Unload += new DraviVex.IForm.UnloadHandler(this.FrmConfigurador_Unload);
			((System.ComponentModel.ISupportInitialize)(this.pnlGrupos)).EndInit();
			this.pnlGrupos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridProp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Spliter.Panel1)).EndInit();
			this.Spliter.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Spliter.Panel2)).EndInit();
			this.Spliter.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Spliter)).EndInit();
			this.Spliter.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
