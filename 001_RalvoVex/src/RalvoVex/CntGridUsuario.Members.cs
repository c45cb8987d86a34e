using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DraviVex;
using TorvoDex;

namespace RalvoVex
{
	// Members of CntGridUsuario that the other parts and ICntGridUsuario use. The rows are the rows
	// of Array (IXArrayDB over a DataTable), shown through the grid view; a row number is the view's
	// row handle, as XArrayDB reads it.
	public partial class CntGridUsuario
	{
		#region Campos
		bool pDragOverProcesado;                     // a drag-over was handled here since the last drop
		internal bool pNoAbrirColeccion;             // double-click on a collection column opens nothing (A.K)
		bool pPermitirGuardarConfiguracion = true;   // the user layout may be saved (PermitirGuardarConfiguracionUsuario)
		bool pLayoutRegistryApply;                   // the registry layout is being applied
		bool pHasPersonalizacionUser;                // the user layout was applied
		string pLayoutInicial;                       // layout of the grid before any user layout was applied
		bool pMarcoCabeceras;                        // column headers get a frame of colour pColorMarcoCabeceras
		Color pColorMarcoCabeceras;
		bool pColeccionMostrada;
		bool pDataChanged;
		bool pEditActive;
		bool pCurrentCellModified;
		bool pGridInserts;
		bool pImprimirExp;
		bool pMenuImprimir;
		bool pShowFilterMenu;
		bool pMultiSeleccion;
		bool pPermiteOrdenarColumnas = true;
		bool pOcultarMenu;
		bool pOcultarMenuObjeto;
		bool pVer = true;
		bool pFetchRowStyle;
		bool pActivarScripts;
		bool pRefrescaSinLoad;
		string pCampoNuevaFila;
		string pMenuColeccion;
		string pToolTipText;
		string pWhereConfig = string.Empty;
		EOLEDropMode pOLEDropMode;
		Dictionary<string, Valor> pDefaults = new Dictionary<string, Valor>();
		private EventHandler GridAfterRowChange;

		// Tags of the column menu items of the grid, checked in OnGridPopupMenuShowing.
		private const string ToolAlphabeticalOrder = nameof(ToolAlphabeticalOrder);
		private const string ToolAlphabeticalAntiOrder = nameof(ToolAlphabeticalAntiOrder);
		private const string ToolSortAscending = nameof(ToolSortAscending);
		private const string ToolSortDescending = nameof(ToolSortDescending);
		private const string ToolGroupBox = nameof(ToolGroupBox);
		private const string ToolUnGroupBox = nameof(ToolUnGroupBox);
		#endregion

		#region Propiedades
		public string Alias { get => pAlias; set => pAlias = value; }
		public DividerStyleConstants ColDivider { get => pColDivider; set => pColDivider = value; }
		public DividerStyleConstants RowDivider { get => pRowDivider; set => pRowDivider = value; }
		public bool ColumnHeaders { get => gridView.OptionsView.ShowColumnHeaders; set => gridView.OptionsView.ShowColumnHeaders = value; }
		public bool ExtendRightColumn { get => pExtendRightColumn; set => pExtendRightColumn = value; }
		public int RowHeight { get => gridView.RowHeight; set => gridView.RowHeight = value; }
		public ECellTipPresentationConstants CellTips { get => pTipoPresentacionToolTip; set => pTipoPresentacionToolTip = value; }
		public string From { get => pFrom; set => pFrom = value; }
		public string TablaObjeto { get => pTablaObjeto; set => pTablaObjeto = value; }
		public virtual bool Refresca { get => pRefresca; set => pRefresca = value; }

		/// <summary>
		/// Setting the Where reloads the grid when Refresca is set.
		/// </summary>
		public string Where
		{
			get => pWhere;
			set
			{
				pWhere = value;
				pSqlParams = null;
				if (Refresca)
					Refrescar();
			}
		}

		public void SetWhereParams(string where, Valor[] parametros)
		{
			pWhere = where;
			pSqlParams = parametros;
			if (Refresca)
				Refrescar();
		}

		public string WhereParametrizado => pWhere;
		public Valor[] SqlParams => pSqlParams;
		public string SqlSelectParametrizado => SqlSelect();

		/// <summary>
		/// The current row (its row handle); setting it moves the focus there.
		/// </summary>
		public Valor Bookmark
		{
			get => new Valor(gridView.FocusedRowHandle);
			set
			{
				pBookmark = value;
				if (value is not null && !value.IsBlank())
					gridView.FocusedRowHandle = (int)value;
			}
		}

		/// <summary>
		/// The rows of the grid; setting it shows the new rows.
		/// </summary>
		public IXArrayDB Array
		{
			get => pArray;
			set
			{
				pArray = value;
				if (pArray is DataAccess.XArrayDB xArray)
					xArray.Grid = this;
				ReBind();
			}
		}

		public IXArrayDB ArrayDb { get => Array; set => Array = value; }
		public bool DataChanged { get => pDataChanged; set => pDataChanged = value; }
		public bool ImprimirExp { get => pImprimirExp; set => pImprimirExp = value; }
		public bool MenuImprimir { get => pMenuImprimir; set => pMenuImprimir = value; }
		public string CampoNuevaFila { get => pCampoNuevaFila ?? string.Empty; set => pCampoNuevaFila = value; }
		public bool Editar { get => pEditar; set { pEditar = value; AplicarOpcionesGrid(); } }
		public bool Eliminar { get => pEliminar; set { pEliminar = value; AplicarOpcionesGrid(); } }
		public bool CargaObjetos { get => pCargaObjetos; set => pCargaObjetos = value; }
		public bool EditarPorObjeto { get => pEditarPorObjeto; set => pEditarPorObjeto = value; }
		public bool EditarPorObjetoYVista { get => pEditarPorObjetoYVista; set => pEditarPorObjetoYVista = value; }
		public bool SoloArray { get => pSoloArray; set => pSoloArray = value; }
		public bool Configurable { get => pConfigurable; set => pConfigurable = value; }
		public bool ShowFilterMenu { get => pShowFilterMenu; set => pShowFilterMenu = value; }
		public string UserFilter => gridView.ActiveFilterString;
		public IColecciones Coleccion { get => pColeccion; set => pColeccion = value; }
		public string ToolTipText { get => pToolTipText; set => pToolTipText = value; }
		public bool EditActive { get => pEditActive || gridView.IsEditing; set => pEditActive = value; }
		public ISelBookmarks SelBookmarks => new MarcasSeleccion(gridView.GetSelectedRows());
		public bool MultiSeleccion { get => pMultiSeleccion; set => pMultiSeleccion = value; }
		public bool SelectorRegistros { get => gridView.OptionsSelection.ShowCheckBoxSelectorColumn; set => gridView.OptionsSelection.ShowCheckBoxSelectorColumn = value; }
		public bool PermiteOrdenarColumnas { get => pPermiteOrdenarColumnas; set => pPermiteOrdenarColumnas = value; }
		public bool PermiteAgruparColumnas { get => gridView.OptionsCustomization.AllowGroup; set => gridView.OptionsCustomization.AllowGroup = value; }
		public string WhereConfig => pWhereConfig;
		public string CampoActual => (gridView.FocusedColumn as ICampoGrid)?.Nombre ?? string.Empty;
		public int RowCount => gridView.RowCount;
		public bool ConcatenaCaption { get => pConcatenaCaption; set => pConcatenaCaption = value; }

		/// <summary>
		/// The title shown over the rows: CaptionBase, followed by Caption when ConcatenaCaption is
		/// set; no title when MuestraCaption is off.
		/// </summary>
		public string Caption
		{
			get => _Caption;
			set
			{
				_Caption = value;
				gridView.ViewCaption = !MuestraCaption ? string.Empty : ConcatenaCaption && !string.IsNullOrEmpty(CaptionBase) ? CaptionBase + " " + value : value;
				gridView.OptionsView.ShowViewCaption = !string.IsNullOrEmpty(gridView.ViewCaption);
			}
		}

		public decimal GridHeadLines { get => pGridHeadLines; set => pGridHeadLines = value; }
		public string MenuColeccion { get => pMenuColeccion; set => pMenuColeccion = value; }
		public bool NoUsarIdDocs { get => pNoUsarIdDocs; set => pNoUsarIdDocs = value; }
		public string ColumnaEscalada { get => pColumnaEscalada; set => pColumnaEscalada = value; }
		public string NombreGrid { get => pNombreGrid; set => pNombreGrid = value; }
		public int Limite { get => pLimite; set => pLimite = value; }
		public bool Limitar { get => pLimitar; set => pLimitar = value; }
		public bool GridInserts { get => pGridInserts; set => pGridInserts = value; }
		public string CampoFiltro { get => pCampoFiltro; set => pCampoFiltro = value; }
		public IItem Seleccionado => pObjeto;
		public string Orden { get => pOrden; set => pOrden = value; }
		public string OrdenMultiple { get => pOrdenMultiple; set => pOrdenMultiple = value; }
		public bool RefrescaSinLoad { set => pRefrescaSinLoad = value; }
		public bool OcultarMenu { get => pOcultarMenu; set => pOcultarMenu = value; }
		public bool OcultarMenuObjeto { get => pOcultarMenuObjeto; set => pOcultarMenuObjeto = value; }
		public bool Ver { get => pVer; set => pVer = value; }
		public bool MuestraCaption { get => pMuestraCaption; set { pMuestraCaption = value; Caption = _Caption; } }
		public string CaptionBase { get => pCaptionBase; set { pCaptionBase = value; Caption = _Caption; } }
		public int ApproxCount => RowCount;

		public int Col
		{
			get => gridView.FocusedColumn?.AbsoluteIndex ?? -1;
			set => gridView.FocusedColumn = value >= 0 && value < gridView.Columns.Count ? gridView.Columns[value] : null;
		}

		public int Row { get => gridView.FocusedRowHandle; set => gridView.FocusedRowHandle = value; }

		public Valor FirstRow
		{
			get => new Valor(gridView.TopRowIndex);
			set
			{
				pFirstRow = value;
				if (value is not null && !value.IsBlank())
					gridView.TopRowIndex = (int)value;
			}
		}

		public int VisibleRows => gridView.RowHeight > 0 ? gridControl.Height / gridView.RowHeight : gridView.RowCount;
		public bool ColumnFooters { get => gridView.OptionsView.ShowFooter; set => gridView.OptionsView.ShowFooter = value; }
		public bool ColumnFootersGroupTotals { get => pColumnFootersGroupTotals; set => pColumnFootersGroupTotals = value; }
		public Color FooterForeColor { get => gridView.Appearance.FooterPanel.ForeColor; set => gridView.Appearance.FooterPanel.ForeColor = value; }
		public IStyleDisp CaptionStyle => new B.StyleDisp(gridView.Appearance.ViewCaption, null);
		public bool CurrentCellModified { get => pCurrentCellModified; set => pCurrentCellModified = value; }
		public EOLEDropMode OLEDropMode { get => pOLEDropMode; set => pOLEDropMode = value; }
		public bool FetchRowStyle { get => pFetchRowStyle; set => pFetchRowStyle = value; }
		public bool ActivarScripts { get => pActivarScripts; set => pActivarScripts = value; }
		bool ICntGridUsuario.ConfiguracionCargada => pHayPersonalizacion;
		bool ICntGridUsuario.ConfiguracionModificada => pHasPersonalizacionUser;

		/// <summary>
		/// How a new row is added: edited through the collection's object, created from the
		/// collection, or appended to Array.
		/// </summary>
		public EAddNewModeConstants AddNewMode =>
			EditarPorObjeto && pColeccion != null ? EAddNewModeConstants.etEditarDesdeColeccion
			: CargaObjetos ? EAddNewModeConstants.etAddNewFromCollection : EAddNewModeConstants.etAddNewFromArray;

		string DraviVex.IControl.Tag { get => base.Tag as string; set => base.Tag = value; }
		public int Index => this.GetIndex();
		public int LBound => this.GetLBound();
		public int UBound => this.GetUBound();
		int IControlArray.Count => this.GetCount();

		public Valor this[int aRow, string aCol]
		{
			get => pArray == null ? ValorEmpty.Value : pArray[aRow, ColIndex(aCol)];
			set => pArray[aRow, ColIndex(aCol)] = value;
		}
		#endregion

		#region Columnas
		/// <summary>
		/// The column for a field name, or null.
		/// </summary>
		public ICntGridUsuarioColumn Columna(string aCampo) =>
			gridView.Columns.OfType<ICntGridUsuarioColumn>().FirstOrDefault(c => string.Equals(c.Nombre, aCampo, StringComparison.OrdinalIgnoreCase));

		public ICampoGrid Campo(string aCampo) => Columna(aCampo);

		public bool ExisteColumna(string aNombre) => Columna(aNombre) != null;

		public int ColIndex(string aCampo) => (Columna(aCampo) as GridColumn)?.AbsoluteIndex ?? -1;

		public string NombreCampo(int ColIndex) => ColIndex >= 0 && ColIndex < gridView.Columns.Count ? (gridView.Columns[ColIndex] as ICampoGrid)?.Nombre : string.Empty;

		public void ColumnaVisible(string aCampo, bool aVisible)
		{
			if (Columna(aCampo) is GridColumn columna)
				columna.Visible = aVisible;
		}

		/// <summary>
		/// Adds a column for the field, with its caption, width and settings; a combo query makes it
		/// a combo column and a value list a list column. False when the field is already there.
		/// </summary>
		public bool AgregaColumna(string aCampo, int aAncho, string aDesc = "", bool aLocked = false, string aCombo = "", bool aRowRefreshCombo = false, string aFormat = "", bool aTotal = false, string aValores = "", bool aEsResourceId = false, Valor aValorFiltro = null, bool aObligado = false, Valor[] comboParams = null, Valor[] valueItemsParams = null)
		{
			if (ExisteColumna(aCampo))
				return false;
			pCreandoColumna = true;
			try
			{
				var columna = new E.CntGridUsuarioColumn { Nombre = aCampo, Caption = aDesc, Visible = aAncho > 0 };
				columna.DataField = aCampo;
				gridView.Columns.Add(columna);
				columna.Width = EscalaAncho(aAncho);
				columna.WidthInicial = aAncho;
				columna.Locked = aLocked;
				columna.OptionsColumn.AllowEdit = !aLocked;
				columna.RowRefreshCombo = aRowRefreshCombo;
				columna.Totales = aTotal;
				columna.EsResId = aEsResourceId;
				columna.Obligado = aObligado;
				if (!string.IsNullOrEmpty(aFormat))
					columna.Formato = aFormat;
				if (!string.IsNullOrEmpty(aCombo))
				{
					columna.ComboSqlParams = comboParams;
					columna.Combo = aCombo;
					Combo(aCampo, aCombo, comboParams);
				}
				if (!string.IsNullOrEmpty(aValores))
				{
					columna.ValueItemsSqlParams = valueItemsParams;
					ValueItems(aCampo, aValores, aEsResourceId, aRowRefreshCombo, valueItemsParams);
				}
				if (aValorFiltro is not null && !aValorFiltro.IsBlank())
					pFiltros[aCampo] = new ConfCampoFiltro { Valor = aValorFiltro };
				AddOrdenCol(columna);
				return true;
			}
			finally
			{
				pCreandoColumna = false;
			}
		}

		public void AgregaDescripcionObjeto(string aCampo, int aAncho, string aDesc) => AgregaColumna(aCampo, aAncho, aDesc, true);

		public void EliminaColumna(string aCampo)
		{
			if (Columna(aCampo) is GridColumn columna)
			{
				gridView.Columns.Remove(columna);
				pColumnasOrdenadas.Remove((ICntGridUsuarioColumn)columna);
			}
		}

		/// <summary>
		/// The combo of a field; with a query it is (re)built on that query.
		/// </summary>
		public IComboGrid Combo(string aCampo, Valor aSql = null, Valor[] paramSql = null)
		{
			string nombre = "cmb" + aCampo;
			var combo = gridControl.RepositoryItems[nombre] as RepositoryItemComboGrid;
			if (aSql is null || aSql.IsBlank())
				return combo;
			if (combo == null && Columna(aCampo) is ICntGridUsuarioColumn columna)
			{
				combo = new RepositoryItemComboGrid(columna, gridView) { Name = nombre };
				gridControl.RepositoryItems.Add(combo);
				((GridColumn)columna).ColumnEdit = combo;
			}
			if (combo != null)
			{
				combo.Sql = aSql.ToString();
				combo.ParametrosSql = paramSql;
			}
			return combo;
		}

		/// <summary>
		/// Builds the value list of a field from a query (value, text) and shows it in the column.
		/// </summary>
		public IValueItems ValueItems(string aCampo, Valor aSql = null, bool aEsResId = false, bool aRowRefreshCombo = false, Valor[] parametrosSql = null)
		{
			ICntGridUsuarioColumn columna = Columna(aCampo);
			if (columna == null)
				return null;
			if (aSql is null || aSql.IsBlank())
				return columna.ValueItemsElements;
			columna.ValueItems = aSql.ToString();
			columna.ValueItemsSqlParams = parametrosSql;
			var elementos = new ValueItems { Column = columna };
			DataTable tabla = pCn.GetDataTable(aSql.ToString(), parametrosSql);
			foreach (DataRow fila in tabla.Rows)
			{
				string texto = tabla.Columns.Count > 1 ? Convert.ToString(fila[1]) : Convert.ToString(fila[0]);
				elementos.Add(new ValueItem { Value = new Valor(fila[0]), DisplayText = aEsResId ? pCn.Traducir((int)new Valor(fila[0]), texto) : texto });
			}
			SetColumnValueItems(columna, elementos);
			return elementos;
		}

		private void Itemsbyvalue(ICampoGrid aCampo, string aValueItems, bool aMarkup) => ValueItems(aCampo.Nombre, aValueItems, aCampo.EsResId, false, aCampo.ValueItemsSqlParams);

		private void KeyValues(ICampoGrid aCampo, string aCombo, Valor[] aParametros) => Combo(aCampo.Nombre, aCombo, aParametros ?? aCampo.ComboSqlParams);

		/// <summary>
		/// Loads the rows of a search lookup column from its value list query.
		/// </summary>
		internal void CargaValueItems(RepositoryItemSearchLookUpEdit aRepositorio, string aValueItems, Valor[] aParametros)
		{
			if (aRepositorio == null || string.IsNullOrEmpty(aValueItems))
				return;
			aRepositorio.DataSource = pCn.GetDataTable(pObj.ReemplazaCamposSql(aValueItems, this), aParametros);
		}

		public void CargaCombo(int ColIndex, bool forzarRecarga = false)
		{
			var combo = Combo(NombreCampo(ColIndex)) as RepositoryItemComboGrid;
			if (combo != null && (forzarRecarga || !combo.Cargado))
				combo.CargaCombo();
		}

		public bool DatoEnCombo(string aCampo, Valor aValue)
		{
			var combo = Combo(aCampo) as RepositoryItemComboGrid;
			if (combo == null)
				return false;
			if (!combo.Cargado)
				combo.CargaCombo();
			return combo.GetRowByKeyValue(aValue?.ToObject()) != null;
		}

		public void SetDefault(string aCampo, Valor aValue) => pDefaults[aCampo] = aValue;

		public Valor Default(string aCampo) => pDefaults.TryGetValue(aCampo, out Valor valor) ? valor : Campo(aCampo)?.Default ?? ValorEmpty.Value;

		/// <summary>
		/// A column that colours the whole row (FilaColor).
		/// </summary>
		internal void AsignaCampoFilaColor(ICampoGrid aCampo) => pCampoFetchRowStyle = aCampo;

		/// <summary>
		/// A cell's value is about to change: GridBeforeColUpdate can cancel it.
		/// </summary>
		internal virtual bool OnValidate(int colIndex, Valor valorAnterior)
		{
			var antes = new GridBeforeColUpdateEventArgs(colIndex, valorAnterior, 0);
			GridBeforeColUpdate?.Invoke(this, antes);
			return antes.Cancel != 0;
		}

		/// <summary>
		/// A column's merge setting changed: cells are merged when any column allows it.
		/// </summary>
		internal void ActualizaCombinarCeldas() => gridView.OptionsView.AllowCellMerge = gridView.Columns.Any(c => c.OptionsColumn.AllowMerge == DevExpress.Utils.DefaultBoolean.True);

		/// <summary>
		/// The scaled column (ColumnaEscalada) takes the width the other visible columns leave.
		/// </summary>
		private void SetColumnsWidth()
		{
			if (string.IsNullOrEmpty(ColumnaEscalada) || !(Columna(ColumnaEscalada) is GridColumn escalada) || !escalada.Visible)
				return;
			int resto = gridControl.ClientSize.Width - gridView.Columns.Where(c => c.Visible && c != escalada).Sum(c => c.Width) - 20;
			if (resto > escalada.MinWidth)
				escalada.Width = resto;
		}

		/// <summary>
		/// Totals are shown in the footer of the columns marked Totales.
		/// </summary>
		private void pinta_celdas_totales()
		{
			foreach (GridColumn columna in gridView.Columns)
				if ((columna as ICampoGrid)?.Totales == true)
				{
					columna.SummaryItem.SummaryType = SummaryItemType.Sum;
					columna.SummaryItem.DisplayFormat = columna.DisplayFormat.FormatString.Length > 0 ? "{0:" + columna.DisplayFormat.FormatString + "}" : "{0}";
				}
		}
		#endregion

		#region Datos
		public void ReBind()
		{
			gridControl.DataSource = pArray?.AsDataTable();
			gridView.RefreshData();
		}

		public void Refrescar(bool moveFirst = true) => gridLoad(moveFirst, false);

		/// <summary>
		/// Reads the rows of SqlSelect into Array and shows them. BeforeGridLoad can cancel; GridLoad
		/// follows. A grid filled by code (SoloArray, or no FROM) is shown again as it is.
		/// </summary>
		private void gridLoad(bool moveFirst, bool nuevoElemento)
		{
			var antes = new BeforeGridLoadEventArgs();
			BeforeGridLoadEvent?.Invoke(this, antes);
			if (antes.ACancel)
				return;
			if (!pRefrescaSinLoad && !SoloArray && !string.IsNullOrEmpty(From) && pCn != null)
			{
				pCargandoDatos = true;
				try
				{
					IXArrayDB filas = GalmeTix.Current.GetScopedService<IXArrayDB>();
					filas.LoadFromDataTable(pCn.GetDataTable(SqlSelect(), pSqlParams));
					Array = filas;
				}
				finally
				{
					pCargandoDatos = false;
				}
			}
			else
				ReBind();
			pRefrescaSinLoad = false;
			if (moveFirst && gridView.RowCount > 0)
				gridView.FocusedRowHandle = 0;
			else if (!pBookmark.IsBlank() && (int)pBookmark < gridView.RowCount)
				gridView.FocusedRowHandle = (int)pBookmark;
			GridLoadEvent?.Invoke(this, EventArgs.Empty);
			if (ActivarScripts)
				EjecutaScript("AfterLoad");
		}

		/// <summary>
		/// The SELECT of the grid: the column fields (with Alias when set), FROM, WHERE and the order.
		/// </summary>
		public string SqlSelect()
		{
			string prefijo = string.IsNullOrEmpty(Alias) ? string.Empty : Alias + ".";
			IEnumerable<string> campos = gridView.Columns.OfType<ICampoGrid>()
				.Select(c => !string.IsNullOrEmpty(c.FormulaSelect) ? c.FormulaSelect + " AS [" + c.Nombre + "]" : prefijo + "[" + c.Nombre + "]");
			string sql = "SELECT " + (Limitar && Limite > 0 ? "TOP " + Limite + " " : string.Empty) + string.Join(", ", campos) + " FROM " + From;
			string where = string.Join(" AND ", new[] { pWhere, pWhereConfig }.Where(w => !string.IsNullOrWhiteSpace(w)).Select(w => "(" + w + ")"));
			if (where.Length > 0)
				sql += " WHERE " + where;
			string orden = Ordenar();
			if (orden.Length > 0)
				sql += orden.TrimStart().StartsWith("ORDER BY", StringComparison.OrdinalIgnoreCase) ? " " + orden : " ORDER BY " + orden;
			return sql;
		}

		public void GridClear(bool aRebindOrden = true)
		{
			pArray?.Clear();
			if (aRebindOrden)
				ReBind();
			else
				gridView.RefreshData();
		}

		public void LimpiaGrid()
		{
			pLimpiandoGrid = true;
			try
			{
				GridClear(false);
				gridView.Columns.Clear();
				pColumnasOrdenadas.Clear();
			}
			finally
			{
				pLimpiandoGrid = false;
			}
		}

		/// <summary>
		/// The value of a field in the current row.
		/// </summary>
		public Valor GetValue(string aCampo)
		{
			if (!(Columna(aCampo) is GridColumn columna))
				return ValorEmpty.Value;
			if (gridView.FocusedColumn == columna && gridView.IsEditing)
				return new Valor(gridView.EditingValue);
			return new Valor(gridView.GetRowCellValue(gridView.FocusedRowHandle, columna));
		}

		public bool SetValue(string aCampo, Valor aValor) => SetValueInternal(aCampo, aValor, true);

		/// <summary>
		/// Writes a field of the current row; with aNotificar the row counts as changed.
		/// </summary>
		private bool SetValueInternal(string aCampo, Valor aValor, bool aNotificar)
		{
			if (!(Columna(aCampo) is GridColumn columna))
				return false;
			pSettingValueInternal = true;
			try
			{
				gridView.SetRowCellValue(gridView.FocusedRowHandle, columna, aValor?.ToObject() ?? DBNull.Value);
				if (aNotificar)
					DataChanged = true;
				return true;
			}
			finally
			{
				pSettingValueInternal = false;
			}
		}

		public new bool Update() => gridView.UpdateCurrentRow();

		public decimal Total(string aCampo) => Suma(aCampo);

		public decimal Suma(string aCampo, ICntGridUsuario aGrid = null)
		{
			if (aGrid != null && aGrid != this)
				return aGrid.Total(aCampo);
			GridColumn columna = Columna(aCampo) as GridColumn;
			if (columna == null)
				return 0;
			decimal suma = 0;
			for (int fila = 0; fila < gridView.RowCount; fila++)
				suma += ADecimal(gridView.GetRowCellValue(fila, columna));
			return suma;
		}

		/// <summary>
		/// Sum of a field over the rows where each (field, value) pair of aPars matches.
		/// </summary>
		public decimal SumaCondicionada(string aCampo, params Valor[] aPars)
		{
			GridColumn columna = Columna(aCampo) as GridColumn;
			if (columna == null)
				return 0;
			decimal suma = 0;
			for (int fila = 0; fila < gridView.RowCount; fila++)
			{
				bool cumple = true;
				for (int i = 0; i + 1 < aPars.Length && cumple; i += 2)
					cumple = new Valor(gridView.GetRowCellValue(fila, Columna(aPars[i].ToString()) as GridColumn)) == aPars[i + 1];
				if (cumple)
					suma += ADecimal(gridView.GetRowCellValue(fila, columna));
			}
			return suma;
		}

		private static decimal ADecimal(object valor) => valor == null || valor is DBNull ? 0 : Convert.ToDecimal(valor);

		/// <summary>
		/// The row of Array whose field holds the value, or -1.
		/// </summary>
		public Valor ArrayBuscar(string aCampo, Valor aValue)
		{
			int columna = ColIndex(aCampo);
			if (pArray == null || columna < 0)
				return new Valor(-1);
			for (int fila = pArray.LowerBound(1); fila <= pArray.UpperBound(1); fila++)
				if (pArray[fila, columna] == aValue)
					return new Valor(fila);
			return new Valor(-1);
		}

		/// <summary>
		/// Keeps a filter value by field; AgregaFiltro with an object type filters by that type's
		/// collection.
		/// </summary>
		public void AgregaFiltro(Valor aValor, string aTipoObjeto, string aColec) =>
			pFiltros[aTipoObjeto ?? string.Empty] = new ConfCampoFiltro { Valor = aValor, TipoObjeto = aTipoObjeto, Coleccion = aColec };

		/// <summary>
		/// The object of a row: the collection's item at that position, or the new object when the
		/// row is the new-item row.
		/// </summary>
		private IItem DameItemPosicionado(Valor aBookmark, EAddNewModeConstants aModo, bool aCrear)
		{
			if (pColeccion == null)
				return null;
			int fila = aBookmark is null || aBookmark.IsBlank() ? -1 : (int)aBookmark;
			if (fila < 0)
				return aCrear ? pObjeto : null;
			return pColeccion.GetItem(new Valor(fila + 1)) as IItem;
		}

		private void SetItemDibujando(IItem aItem) => pObjeto = aItem;

		public void RefreshObject()
		{
			if (pObjeto != null)
				pObjeto.Refresh();
		}
		#endregion

		#region Ventanas
		public void VerObjeto(IItemColeccion aObj, bool aVentananueva = true, bool Reutilizar = true) => aObj?.Show(FindForm() as IForm, aVentananueva);

		public void VerColeccion(IColecciones aCol, IForm aPropietario, bool aVentananueva) => aCol?.Show(aPropietario, aVentananueva);

		public void MuestraAsistente(string aNombreCampo) => Columna(aNombreCampo)?.AssistCarga(this);

		/// <summary>
		/// Opens the current cell in the zoom window; the text written there goes back to the cell.
		/// </summary>
		public void Zoom()
		{
			if (gridView.FocusedColumn == null || pCn == null)
				return;
			var zoom = (JalsaVel.IFrmZoom)pCn.AhoraProceso("Asistente_Zoom", out bool _, pCn);
			if (zoom == null)
				return;
			string texto = zoom.Carga(gridView.FocusedColumn.Caption, GetValue(CampoActual).ToString(), FindForm() as IForm, (gridView.FocusedColumn as ICampoGrid)?.Locked == true);
			if (texto != null)
				SetValue(CampoActual, texto);
		}

		public void MostrarPanelBusqueda() => gridView.ShowFindPanel();

		public void OcultarPanelBusqueda() => gridView.HideFindPanel();

		public void Imprimir(string aCaption = "", bool aPrintInfoConfigurado = false)
		{
			if (!string.IsNullOrEmpty(aCaption))
				Caption = aCaption;
			gridControl.ShowPrintPreview();
		}

		public bool PasoExcel() => Exporta();

		public bool PasoExcelMasivo() => Exporta();

		public bool PasoAOpenOfficeCalc() => Exporta();

		private bool Exporta()
		{
			new AuxExport().ExportaGrid(gridView, gridControl);
			return true;
		}
		#endregion

		#region Menú
		public IBelraRex MenuTools() => pMenu;

		public IAhoraTool MenuItem(string aTag) => pMenu[new Valor(aTag)];

		public IAhoraTool MenuItemAdd(string aCaption, string aName, ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, string aPadre = "", bool aNuevoGrupo = false, bool aChecked = false, Valor aResId = null)
		{
			var tool = new AhoraTool(_handle, aTipo)
			{
				Name = aName,
				Caption = aResId is not null && !aResId.IsBlank() ? pCn.Traducir((int)aResId, aCaption) : aCaption,
				Padre = aPadre,
				IniciaGrupo = aNuevoGrupo,
				Checked = aChecked
			};
			return pColToolsUser.Add(pMenu.Add(tool));
		}

		public bool MenuItemsClear()
		{
			foreach (IAhoraTool tool in pColToolsUser.ToList())
				pMenu.Remove(new Valor(tool.Name));
			pColToolsUser.Clear();
			return true;
		}

		public bool MenuItemDel(string aTag)
		{
			if (pMenu[new Valor(aTag)] == null)
				return false;
			pMenu.Remove(new Valor(aTag));
			if (pColToolsUser[new Valor(aTag)] != null)
				pColToolsUser.Remove(new Valor(aTag));
			return true;
		}

		public int MenuItemsCount => pColToolsUser.Count;

		/// <summary>
		/// The standard menu of the grid is built once, the first time it is needed.
		/// </summary>
		private void SetMenu() => CreateDefaultMenuTools();

		private void preparaMenuGrid()
		{
			CreateDefaultMenuTools();
			if (EditarPorObjeto && !OcultarMenuObjeto)
			{
				CreateObjectMenuTools();
				CreateProcessMenuTools();
			}
		}
		#endregion

		#region Opciones
		/// <summary>
		/// Agregar, Editar and Eliminar decide whether the rows can be edited, whether a new-item row
		/// is offered and whether rows can be deleted.
		/// </summary>
		private void AplicarOpcionesGrid()
		{
			gridView.OptionsBehavior.Editable = pAgregar || pEditar;
			gridView.OptionsView.NewItemRowPosition = pAgregar ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
			gridView.OptionsBehavior.AllowDeleteRows = pEliminar ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
		}

		/// <summary>
		/// The id of the grid's configuration (-1 until looked up; 0 when the grid has none).
		/// </summary>
		public int DameIdGrid()
		{
			if (pIdGrid == -1 && FindForm() != null)
			{
				DataView d = ConfigGrid(out _, out _, out _);
				pIdGrid = d.Count != 0 ? (int)d[0]["idcolumn"] : 0;
			}
			return pIdGrid;
		}

		/// <summary>
		/// Creates the grid's configuration header under its key, then its field rows from the current
		/// columns under the new header's id, which it returns.
		/// </summary>
		public int Config_CreaCabecera()
		{
			ConfigGrid(out string asm, out string tf, out string control);
			pIdGrid = (int)pCn.DameValorCampo(DaoCommon.FCommon.yo.ConfGridCabeceraInsert, new Valor[] { asm, tf, control, NombreGrid });
			foreach (ICampoGrid campo in gridView.Columns.OfType<ICampoGrid>())
				InsertarCampoConf(pIdGrid, campo);
			return pIdGrid;
		}

		/// <summary>
		/// Registry key where the user layout of this grid is kept: form and control name.
		/// </summary>
		private string NombrePathRegistry()
		{
			var formulario = FindForm();
			return formulario == null ? string.Empty : @"Software\" + Application.ProductName + @"\Grids\" + formulario.Name + @"\" + Name;
		}

		private string RutaConfiguracionUsuario() => NombrePathRegistry();

		/// <summary>
		/// Puts back the layout the grid had before any user layout (pLayoutInicial).
		/// </summary>
		private void restaurarLayoutGridView(bool aRestaurar)
		{
			if (!aRestaurar || pLayoutInicial == null)
				return;
			using (var memoria = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(pLayoutInicial)))
				gridView.RestoreLayoutFromStream(memoria);
		}

		private void CrearInformeCntAvisoError(string aOrigen, string aMensaje) => pTr?.Trace(TracerOrigen.TError, Name, aOrigen, 0, aMensaje, false);

		private void COut(string aOrigen, string aMensaje) => Traza(aOrigen, aMensaje);

		private void Debug(string aOrigen, string aMensaje) => Traza(aOrigen, aMensaje);

		private void A(string aOrigen, string aMensaje) => Traza(aOrigen, aMensaje);
		#endregion

		#region Scripts
		private bool EjecutaScriptCancel(string nombre) => EjecutaScriptConCancel(nombre, this);

		private void EjecutaScript(string nombre) => (FindForm() as IForm)?.EjecutaScript(nombre, new object[] { this });

		private void EjecutaScriptCol(string nombre, int colIndex) => (FindForm() as IForm)?.EjecutaScript(nombre, new object[] { this, colIndex });

		internal bool EjecutaScriptColCancel(string nombre, int colIndex, Valor valor) => EjecutaScriptConCancel(nombre, this, colIndex, valor);

		private void EjecutaScriptRowCol(string nombre, int row, int col) => (FindForm() as IForm)?.EjecutaScript(nombre, new object[] { this, row, col });

		private void EjecutaScriptTool(string nombre, IAhoraTool tool) => (FindForm() as IForm)?.EjecutaScript(nombre, new object[] { this, tool });

		private bool EjecutaScriptToolCancel(string nombre, IAhoraTool tool) => EjecutaScriptConCancel(nombre, this, tool);

		/// <summary>
		/// The script gets false as its last argument and may set it to cancel; that value is
		/// returned.
		/// </summary>
		private bool EjecutaScriptConCancel(string nombre, params object[] argumentos)
		{
			object[] conCancel = argumentos.Concat(new object[] { new Valor((object)false) }).ToArray();
			(FindForm() as IForm)?.EjecutaScript(nombre, conCancel);
			return (bool)(Valor)conCancel[conCancel.Length - 1];
		}
		#endregion

		#region Eventos de la grid
		private void GridView_Click(object sender, EventArgs e) => GridClick?.Invoke(this, e);

		/// <summary>
		/// The editor a cell gets when it is edited is the one it is shown with; a derived grid
		/// can choose another.
		/// </summary>
		protected virtual void GridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e) => GridView_CustomRowCellEdit(sender, e);

		/// <summary>
		/// The column menu's own items: the sort order form, the grid configuration form, and going
		/// back to the layout the grid had before the user's.
		/// </summary>
		private void E(object sender, EventArgs e)
		{
			string tag = (sender as DevExpress.Utils.Menu.DXMenuItem)?.Tag as string;
			if (tag == ResourceStrings.XC())
				new FrmOrdenacionGrid().Carga(this);
			else if (tag == ResourceStrings.Xc())
				new FrmConfigurarGrid().Carga(this);
			else if (tag == ResourceStrings.Xh())
				restaurarLayoutGridView(true);
		}

		/// <summary>
		/// Checks the current row before it is saved: the mandatory columns left empty go to
		/// mensaje, and the SQL that saves its changed fields is built (SqlUpdate).
		/// </summary>
		private void GetFilaArray(ref bool guardarArray, ref bool guardarCamposSimples, ref string mensaje, out string sql, out Valor[] valores)
		{
			mensaje = string.Join(", ", gridView.Columns.OfType<ICntGridUsuarioColumn>()
				.Where(c => c.Obligado && new Valor(gridView.GetRowCellValue(gridView.FocusedRowHandle, (GridColumn)c)).IsBlank()).Select(c => c.Caption));
			bool nuevo = false, cambiado = false;
			string campos = string.Empty;
			SqlUpdate(ref nuevo, ref cambiado, ref campos, out sql, out valores);
			guardarCamposSimples = cambiado;
			guardarArray = cambiado && SoloArray;
		}

		private void GridView_MouseUp(object sender, MouseEventArgs e) => pProcesandoDoubleClick = false;

		private void GridView_ColumnWidthChanged(object sender, ColumnEventArgs e) => GridColResize?.Invoke(this, new GridColResizeEventArgs(e.Column.AbsoluteIndex, 0));

		private void Control_Enter(object sender, EventArgs e) => GridGotFocusEvent?.Invoke(this, e);

		private void Control_Leave(object sender, EventArgs e) => GridLostFocusEvent?.Invoke(this, e);

		/// <summary>
		/// The new value of a check box cell is the opposite of the one it had.
		/// </summary>
		private void cbProcessChecked(bool aValorAnterior)
		{
			if (gridView.FocusedColumn is ICampoGrid campo)
				SetValueInternal(campo.Nombre, new Valor(!aValorAnterior), true);
		}

		/// <summary>
		/// Double-click in a cell being edited: the column's assistant, or its zoom.
		/// </summary>
		private void ColEditGrid(ICntGridUsuarioColumn aColumna, EventArgs e)
		{
			if (aColumna == null)
				return;
			if (aColumna.ConAsistente || !string.IsNullOrEmpty(aColumna.Combo))
				aColumna.AssistCarga(this);
			else if (aColumna.Zoom)
				Zoom();
		}

		/// <summary>
		/// A row is about to be deleted: GridBeforeDelete can cancel it.
		/// </summary>
		private void GridView_RowDeleting(object sender, RowDeletingEventArgs e)
		{
			var antes = new GridBeforeDeleteEventArgs(0);
			GridBeforeDelete?.Invoke(this, antes);
			e.Cancel = antes.Cancel != 0;
		}

		private void GridView_RowDeleted(object sender, RowDeletedEventArgs e)
		{
			DataChanged = true;
			GridAfterDelete?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// With FetchRowStyle, GridFetchRowStyle can change the look of each row.
		/// </summary>
		private void GridView_RowStyle(object sender, RowStyleEventArgs e)
		{
			if (!FetchRowStyle || e.RowHandle < 0)
				return;
			GridFetchRowStyleEvent?.Invoke(this, new GridFetchRowStyleEventArgs(new Valor(e.RowHandle), new B.StyleDisp(e.Appearance, null)));
		}

		/// <summary>
		/// Columns with FetchStyle let GridFetchCellStyle change the look of each of their cells.
		/// </summary>
		private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.RowHandle < 0 || !(e.Column is ICntGridUsuarioColumn columna) || !columna.FetchStyle)
				return;
			GridFetchCellStyleEvent?.Invoke(this, new GridFetchCellStyleEventArgs(0, 0, new Valor(e.RowHandle), e.Column.AbsoluteIndex, new B.StyleDisp(e.Appearance, e.Column)));
		}

		/// <summary>
		/// Custom totals are not computed here; the footer keeps the standard ones.
		/// </summary>
		private void GridView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
		{
		}

		/// <summary>
		/// The shared combo editor shows the rows of the current field's combo.
		/// </summary>
		private void Combo_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var combo = Combo(CampoActual);
			if (combo == null)
				return;
			var origen = new DropDownOpenEventArgs(combo);
			DropDownOpenEvent?.Invoke(this, origen);
		}

		private void System_ComponentModel_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) => e.Result = pCn.GetDataTable((string)e.Argument, pSqlParams);

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null || e.Cancelled || !(e.Result is DataTable tabla))
				return;
			IXArrayDB filas = GalmeTix.Current.GetScopedService<IXArrayDB>();
			filas.LoadFromDataTable(tabla);
			Array = filas;
		}

		/// <summary>
		/// Selection of rows, from the grid's selected row handles.
		/// </summary>
		private sealed class MarcasSeleccion : List<int>, ISelBookmarks
		{
			public MarcasSeleccion(IEnumerable<int> filas) : base(filas) { }

			void ISelBookmarks.Remove(int item) => base.Remove(item);
		}
		#endregion
	}
}
