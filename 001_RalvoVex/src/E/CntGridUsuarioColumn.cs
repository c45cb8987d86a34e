/*
 * Extends a DevExpress grid column with the metadata a CntGridUsuario grid needs: type, display
 * format, combo and value-item SQL, lock and required flags, colours, fonts and lookup-assistant
 * settings. Many setters also reach the owning control through View.GridControl.Parent and ask it
 * to redraw, remerge or reapply editors, so they need the column attached to such a grid. Value
 * and Text go through the parent by DataField, or use a local field while no view exists. Boolean
 * columns get a check editor that converts states to the data column's type and runs script and
 * validation before committing. Lookups are set up with AsignaAsistente, then AssistAddField, and
 * opened by AssistCarga.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using RalvoVex;
using JalsaVel;
using DraviVex;

namespace E;

internal class CntGridUsuarioColumn : GridColumn, ICntGridUsuarioColumn, ICampoGrid, IComboBuscable, IControlFont
{
	/// <summary>
	/// Holds the column's value only while the column has no view; Value and Text read and write it
	/// in that case instead of going through the parent grid.
	/// </summary>
	protected Valor valorLocal;

	/// <summary>
	/// Captured by the check editor's EditValueChanging handler just before each change, then
	/// passed to the script and validation calls and used to restore the editor when the change is
	/// cancelled.
	/// </summary>
	protected Valor valorAnterior;

	/// <summary>
	/// Created lazily on the first read of ValueItemsElements and kept for later reads.
	/// </summary>
	protected IValueItems valueItemsElements;

	protected TorvoDex.ICampoClave campo;

	protected TorvoDex.EICampoTipo tipo;

	protected bool totales;

	protected bool booleano;

	protected bool masked;

	protected bool campoFecha;

	protected bool locked;

	protected bool noTabStop;

	protected bool filaColor;

	/// <summary>
	/// Current order as last assigned through Orden; unlike ordenVisible it is not shifted when
	/// other columns move.
	/// </summary>
	protected int orden;

	/// <summary>
	/// Position used by ICntGridUsuarioColumn.VisibleOrder; moving one column shifts the
	/// ordenVisible of the columns between its old and new positions.
	/// </summary>
	protected int ordenVisible;

	protected string combo;

	protected string valueItems;

	protected string formato;

	protected string formatoDuracion;

	protected string editMask = aou.atu.c();

	/// <summary>
	/// Holds -1 until Orden is first assigned, which marks that the initial and visible orders have
	/// not been seeded yet; OrdenInterno can read or reset it.
	/// </summary>
	protected int ordenInicial = -1;

	/// <summary>
	/// Null until AsignaAsistente runs; AssistAddField, AnyadeCamposAsistente and
	/// MuestraAsistenteBuscador read it without a null check, so AsignaAsistente must be called
	/// before them.
	/// </summary>
	protected A.J asistenteConfig;

	protected bool conAsistente;

	protected string columnaDevuelta;

	/// <summary>
	/// Created on demand by Asistente() and set back to null after MuestraAsistente closes it, so
	/// each showing works with a newly created assistant.
	/// </summary>
	protected IAsistente asistente;

	protected IFrmAsistenteBuscador frmAsistenteBuscador;

	/// <summary>
	/// ForeColor and BackColor keep their values here, with the two flags below recording whether
	/// each was ever assigned; o() and P() report those flags.
	/// </summary>
	private Color foreColor;

	private Color backColor;

	private bool foreColorAsignado;

	private bool backColorAsignado;

	/// <summary>
	/// Backing field for EsAhoraRecurso.
	/// </summary>
	protected bool garmeFen;

	/// <summary>
	/// Set while the check editor's value is being restored after a cancelled change, so the
	/// restore does not run script and validation a second time.
	/// </summary>
	protected bool cambiandoCheck;

	/// <summary>
	/// The check editor created by the Booleano setter for this column; it stays null when an
	/// editor with the same name was already in the grid's repository.
	/// </summary>
	private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;

	private bool nueva;

	private string nombre;

	private Valor valorDefault;

	private bool zoom;

	private bool esResId;

	/// <summary>
	/// Backing field for EsAhoraRecursoTamanyo; only stored here.
	/// </summary>
	private int garmeFenTamanyo;

	private bool assistIcono;

	private string assistWhere;

	private Valor tag;

	private bool datoEnCombo;

	private bool guardaConFormato;

	private bool obligado;

	private bool obligadoVisible;

	private bool obligadoOculto;

	private string sustitucion;

	private bool lockedTabla;

	private string coleccion;

	private string coleccionWhere;

	private int widthInicial;

	private string checkValue;

	private string reglaColor;

	private bool colorActivado;

	private bool autoEscalaCombo;

	private string formulaSelect;

	private bool rowRefreshCombo;

	private bool autoSearch;

	private string comboInner;

	private string comboWhere;

	private bool desactivaAsist;

	private bool lockedRefresh;

	private string campoObjeto;

	/// <summary>
	/// Nullable so that "not set" (null) is distinct from an explicit true or false.
	/// </summary>
	private bool? consultaServidor;

	private bool fetchStyle;

	private string caption;

	private bool editMaskUpdate;

	/// <summary>
	/// Values substituted into the ValueItems text each time it is read; the stored text keeps its
	/// placeholders.
	/// </summary>
	private Valor[] valueItemsSqlParams;

	/// <summary>
	/// Values substituted into the Combo text on each read, the same way as for ValueItems.
	/// </summary>
	private Valor[] comboSqlParams;

	public CntGridUsuarioColumn()
	{
		// Merging starts disabled, so Merge reads false until it is set.
		base.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
		// Takes the appearance's starting colour so BackColor has a value before any assignment,
		// without setting backColorAsignado.
		backColor = base.AppearanceCell.BackColor;
		// Default starts as a database null value rather than a null reference.
		Default = DBNull.Value;
		// These string settings start empty rather than null, so later reads can call string
		// methods on them directly.
		HeadTip = string.Empty;
		ReglaColor = string.Empty;
		ComboWhere = string.Empty;
		ComboInner = string.Empty;
		Sustitucion = string.Empty;
		FormulaSelect = string.Empty;
	}

	public bool Nueva
	{
		get
		{
			return nueva;
		}
		set
		{
			nueva = value;
		}
	}

	public string Nombre
	{
		get
		{
			return nombre;
		}
		set
		{
			nombre = value;
		}
	}

	public Valor Default
	{
		get
		{
			return valorDefault;
		}
		set
		{
			valorDefault = value;
		}
	}

	public string HeadTip
	{
		get
		{
			return base.ToolTip;
		}
		set
		{
			base.ToolTip = value;
		}
	}

	public bool Zoom
	{
		get
		{
			return zoom;
		}
		set
		{
			zoom = value;
		}
	}

	public bool EsResId
	{
		get
		{
			return esResId;
		}
		set
		{
			esResId = value;
		}
	}

	public bool EsAhoraRecurso
	{
		get
		{
			return garmeFen;
		}
		set
		{
			// After storing the flag the parent grid rechecks whether custom cell drawing is
			// needed; the column must belong to a view whose GridControl sits inside a
			// CntGridUsuario, otherwise the cast yields null and the call throws.
			garmeFen = value;
			((base.View.GridControl.Parent as CntGridUsuario)).CompruebaCustomDrawCell();
		}
	}

	public int EsAhoraRecursoTamanyo
	{
		get
		{
			return garmeFenTamanyo;
		}
		set
		{
			garmeFenTamanyo = value;
		}
	}

	/// <summary>
	/// Read-only here; it becomes true only through AsignaAsistente.
	/// </summary>
	public bool ConAsistente
	{
		get
		{
			return conAsistente;
		}
	}

	public bool AssistIcono
	{
		get
		{
			return assistIcono;
		}
		set
		{
			assistIcono = value;
		}
	}

	public string AssistWhere
	{
		get
		{
			return assistWhere;
		}
		set
		{
			assistWhere = value;
		}
	}

	public Valor Tag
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

	public bool DatoEnCombo
	{
		get
		{
			return datoEnCombo;
		}
		set
		{
			datoEnCombo = value;
		}
	}

	/// <summary>
	/// Each parameter index i has its placeholder, which is a fixed prefix followed by i, replaced
	/// case-insensitively with the SQL text of the parameter. Indexes are replaced from the highest
	/// down, so with ten or more parameters the placeholder for index 1 is not matched inside the
	/// placeholder for 10.
	/// </summary>
	public string ValueItems
	{
		get
		{
			string text = valueItems;
			// With no parameters the stored text is returned as is; substitution works on a local
			// copy, so the stored text keeps its placeholders and later reads use the current
			// parameter values.
			if (ValueItemsSqlParams != null && ValueItemsSqlParams.Length != 0)
			{
				for (int i = ValueItemsSqlParams.Length - 1; i >= 0; i--)
				{
					text = System.Text.RegularExpressions.Regex.Replace(text, aou.atu.ll() + $"{i}", ValueItemsSqlParams[i].ToSqlString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				}
			}
			return text;
		}
		set
		{
			valueItems = value;
		}
	}

	public IValueItems ValueItemsElements
	{
		get
		{
			if (valueItemsElements == null)
			{
				valueItemsElements = GalmeTix.Current.GetScopedService<IValueItems>();
			}
			// Column is reassigned to this column on every read, not only when the service is
			// first obtained.
			valueItemsElements.Column = this;
			return valueItemsElements;
		}
	}

	public bool GuardaConFormato
	{
		get
		{
			return guardaConFormato;
		}
		set
		{
			guardaConFormato = value;
		}
	}

	public bool Obligado
	{
		get
		{
			return obligado;
		}
		set
		{
			obligado = value;
		}
	}

	public bool ObligadoVisible
	{
		get
		{
			return obligadoVisible;
		}
		set
		{
			obligadoVisible = value;
		}
	}

	public bool ObligadoOculto
	{
		get
		{
			return obligadoOculto;
		}
		set
		{
			obligadoOculto = value;
		}
	}

	public string Sustitucion
	{
		get
		{
			return sustitucion;
		}
		set
		{
			sustitucion = value;
		}
	}

	public bool LockedTabla
	{
		get
		{
			return lockedTabla;
		}
		set
		{
			lockedTabla = value;
		}
	}

	public string Coleccion
	{
		get
		{
			return coleccion;
		}
		set
		{
			coleccion = value;
		}
	}

	public string ColeccionWhere
	{
		get
		{
			return coleccionWhere;
		}
		set
		{
			coleccionWhere = value;
		}
	}

	public int WidthInicial
	{
		get
		{
			return widthInicial;
		}
		set
		{
			widthInicial = value;
		}
	}

	public string CheckValue
	{
		get
		{
			return checkValue;
		}
		set
		{
			checkValue = value;
		}
	}

	public string ReglaColor
	{
		get
		{
			return reglaColor;
		}
		set
		{
			reglaColor = value;
		}
	}

	public bool FilaColor
	{
		get
		{
			return filaColor;
		}
		set
		{
			filaColor = value;
			// Only a true value registers this column with the parent as the row-colour field;
			// setting false just clears the flag.
			if (value)
			{
				((base.View.GridControl.Parent as CntGridUsuario)).AsignaCampoFilaColor(this);
			}
		}
	}

	public bool ColorActivado
	{
		get
		{
			return colorActivado;
		}
		set
		{
			colorActivado = value;
		}
	}

	public int Orden
	{
		get
		{
			return orden;
		}
		set
		{
			orden = value;
			// Only the first assignment seeds the visible and initial orders. For example, Orden =
			// 3 then Orden = 5 leaves ordenInicial and ordenVisible at 3 and orden at 5, unless
			// OrdenInterno is reset to -1 in between.
			if (ordenInicial == -1)
			{
				ordenVisible = value;
				ordenInicial = value;
			}
		}
	}

	public bool AutoEscalaCombo
	{
		get
		{
			return autoEscalaCombo;
		}
		set
		{
			autoEscalaCombo = value;
		}
	}

	public string FormulaSelect
	{
		get
		{
			return formulaSelect;
		}
		set
		{
			formulaSelect = value;
		}
	}

	public bool RowRefreshCombo
	{
		get
		{
			return rowRefreshCombo;
		}
		set
		{
			rowRefreshCombo = value;
		}
	}

	public bool AutoSearch
	{
		get
		{
			return autoSearch;
		}
		set
		{
			autoSearch = value;
		}
	}

	public string ComboInner
	{
		get
		{
			return comboInner;
		}
		set
		{
			comboInner = value;
		}
	}

	public string ComboWhere
	{
		get
		{
			return comboWhere;
		}
		set
		{
			comboWhere = value;
		}
	}

	public bool DesactivaAsist
	{
		get
		{
			return desactivaAsist;
		}
		set
		{
			desactivaAsist = value;
		}
	}

	public bool LockedRefresh
	{
		get
		{
			return lockedRefresh;
		}
		set
		{
			lockedRefresh = value;
		}
	}

	public ICntGridUsuarioColumn Column => this;

	public bool Booleano
	{
		get
		{
			return booleano;
		}
		set
		{
			// The flag can only be switched on: true to false throws, while false to false and
			// true to true pass.
			if (booleano && !value)
			{
				throw new InvalidOperationException(aou.atu.aGF());
			}
			booleano = value;
			// booleano is assigned before Tipo, so AplicaTipo sees Booleano already true and does
			// not call this setter again.
			if (booleano)
			{
				Tipo = TorvoDex.EICampoTipo.ETipoBooleano;
				((GridColumn)Column).UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
				// The editor is named from a prefix plus Nombre, so Nombre must be set first; when
				// an editor with that name already exists, nothing is created and ColumnEdit is
				// left unchanged.
				if (base.View.GridControl.RepositoryItems[aou.atu.aGf() + Nombre] == null)
				{
					repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
					repositoryItemCheckEdit.Name = aou.atu.aGf() + Nombre;
					// Grayed (indeterminate) state is disabled and drawn with the unchecked image,
					// so users only see two states.
					repositoryItemCheckEdit.AllowGrayed = false;
					repositoryItemCheckEdit.ValueGrayed = false;
					repositoryItemCheckEdit.ImageOptions.ImageGrayed = repositoryItemCheckEdit.ImageOptions.ImageUnchecked;
					repositoryItemCheckEdit.QueryCheckStateByValue += RepositoryItemCheckEdit_QueryCheckStateByValue;
					repositoryItemCheckEdit.QueryValueByCheckState += RepositoryItemCheckEdit_QueryValueByCheckState;
					repositoryItemCheckEdit.EditValueChanging += RepositoryItemCheckEdit_EditValueChanging;
					base.View.GridControl.RepositoryItems.Add(repositoryItemCheckEdit);
					base.ColumnEdit = repositoryItemCheckEdit;
					// EditValueChanged is attached after the editor is registered and assigned as
					// ColumnEdit, while the other three handlers are attached before.
					repositoryItemCheckEdit.EditValueChanged += RepositoryItemCheckEdit_EditValueChanged;
				}
			}
		}
	}

	private void RepositoryItemCheckEdit_QueryValueByCheckState(object sender, DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs args)
	{
		// Recovers the field name by dropping the first six characters of the repository item's
		// name, which was built as a prefix plus Nombre.
		string fieldName = ((DevExpress.XtraEditors.CheckEdit)sender).Properties.Name.Substring(6);
		// The field name has one token replaced before looking up the column in the parent's data
		// table, whose column type decides what value each check state stores.
		DataColumn dataColumn = (base.View.GridControl.Parent as CntGridUsuario).Array.AsDataTable().Columns[fieldName.Replace(aou.atu.M(), aou.atu.Fc())];
		// Checked becomes 1 and unchecked 0 for short and int columns, and true or false for bool
		// and object columns; for example, ticking a box in a short column stores (short)1.
		if (dataColumn.DataType == typeof(bool))
		{
			if (args.CheckState == CheckState.Checked)
			{
				args.Value = true;
			}
			else
			{
				args.Value = false;
			}
		}
		else if (dataColumn.DataType == typeof(short))
		{
			if (args.CheckState == CheckState.Checked)
			{
				args.Value = (short)1;
			}
			else
			{
				args.Value = (short)0;
			}
		}
		else if (dataColumn.DataType == typeof(int))
		{
			if (args.CheckState == CheckState.Checked)
			{
				args.Value = 1;
			}
			else
			{
				args.Value = 0;
			}
		}
		else if (dataColumn.DataType == typeof(object))
		{
			if (args.CheckState == CheckState.Checked)
			{
				args.Value = true;
			}
			else
			{
				args.Value = false;
			}
		}
		else
		{
			// For any other column type a value already supplied in args is left alone; otherwise
			// an error naming the type is traced, and in both cases Handled stays false so the
			// editor's own conversion applies.
			if (args.Value != null)
			{
				return;
			}
			GalmeTix.Current.GetService<TorvoDex.ITracer>().Trace(TorvoDex.TracerOrigen.TError, aou.atu.wk(), aou.atu.aGG(), 0, aou.atu.aGg() + dataColumn.DataType.Name + aou.atu.aGH());
			return;
		}
		args.Handled = true;
	}

	private void RepositoryItemCheckEdit_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs args)
	{
		// Null and database null show as unchecked; bool maps directly; short and int are checked
		// for any nonzero value, so -1 shows checked. Other value types are left to the editor by
		// not setting Handled.
		if (args.Value == null || args.Value.Equals(DBNull.Value))
		{
			args.CheckState = CheckState.Unchecked;
		}
		else if (args.Value is bool)
		{
			args.CheckState = (((bool)args.Value) ? CheckState.Checked : CheckState.Unchecked);
		}
		else if (args.Value is short)
		{
			args.CheckState = (((short)args.Value == 0) ? CheckState.Unchecked : CheckState.Checked);
		}
		else if (args.Value is int)
		{
			args.CheckState = (((int)args.Value == 0) ? CheckState.Unchecked : CheckState.Checked);
		}
		else
		{
			return;
		}
		args.Handled = true;
	}

	private void RepositoryItemCheckEdit_EditValueChanged(object sender, EventArgs args)
	{
		// Skipped while the restore below is in progress.
		if (cambiandoCheck)
		{
			return;
		}
		DevExpress.XtraEditors.CheckEdit checkEdit = sender as DevExpress.XtraEditors.CheckEdit;
		CntGridUsuario cntGridUsuario = base.View.GridControl.Parent as CntGridUsuario;
		bool cancelado = false;
		// When the parent has scripts enabled the script runs first; validation runs only if the
		// script did not cancel. Both receive the value captured before the change.
		if (cntGridUsuario.ActivarScripts)
		{
			cancelado = cntGridUsuario.EjecutaScriptColCancel(aou.atu.xO(), base.AbsoluteIndex, valorAnterior);
		}
		if (!cancelado)
		{
			cancelado = cntGridUsuario.OnValidate(base.View.FocusedColumn.AbsoluteIndex, valorAnterior);
		}
		// A cancelled change puts the previous value back into the editor, converted with ToBool,
		// under the cambiandoCheck guard.
		if (cancelado)
		{
			cambiandoCheck = true;
			checkEdit.EditValue = valorAnterior.ToBool();
			cambiandoCheck = false;
		}
		else
		{
			// An accepted change is written to the focused row and focused column of the view.
			base.View.SetRowCellValue(base.View.FocusedRowHandle, base.View.FocusedColumn, checkEdit.EditValue);
		}
	}

	private void RepositoryItemCheckEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs args)
	{
		// Runs before every change, so valorAnterior always holds the value from just before the
		// latest edit.
		valorAnterior = new Valor(args.OldValue);
	}

	public TorvoDex.ICampoClave Campo
	{
		get
		{
			return campo;
		}
		set
		{
			campo = value;
			// Null is accepted and only stored; a non-null field applies its field type through
			// AplicaTipo, which may switch on Booleano or CampoFecha.
			if (campo != null)
			{
				AplicaTipo(campo.FieldType);
			}
		}
	}

	public string Combo
	{
		get
		{
			string text = combo;
			if (ComboSqlParams != null && ComboSqlParams.Length != 0)
			{
				for (int i = ComboSqlParams.Length - 1; i >= 0; i--)
				{
					text = System.Text.RegularExpressions.Regex.Replace(text, aou.atu.ll() + $"{i}", ComboSqlParams[i].ToSqlString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				}
			}
			return text;
		}
		set
		{
			combo = value;
			// Without a grid control only the text is stored; otherwise the parent's combo for
			// this column, if there is one, receives the text as passed in, before parameter
			// substitution.
			if (base.View.GridControl == null)
			{
				return;
			}
			IComboGrid comboGrid = (base.View.GridControl.Parent as CntGridUsuario).Combo(Nombre);
			if (comboGrid != null)
			{
				comboGrid.Sql = value;
			}
		}
	}

	public bool Totales
	{
		get
		{
			return totales;
		}
		set
		{
			totales = value;
			// Turning totals on makes the footer a Sum; turning them off sets the summary type to
			// None and leaves its display format as it was.
			if (totales)
			{
				DevExpress.XtraGrid.GridSummaryItem summaryItem = ((GridColumn)Column).SummaryItem;
				summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				string formatString = (Column as GridColumn).DisplayFormat.FormatString;
				// When the column's display format is a prefix followed by a positive integer, the
				// summary format is rebuilt with that count of decimals; a zero count or
				// non-numeric tail keeps the existing summary format.
				if (formatString != null && formatString.Length > 0 && formatString.Substring(0, 1) == aou.atu.BO())
				{
					string s = formatString.Substring(1);
					if (int.TryParse(s, out var _) && int.Parse(s) > 0)
					{
						summaryItem.DisplayFormat = aou.atu.ace() + int.Parse(s) + aou.atu.N();
					}
				}
				// Trims the summary format so it starts at the marker; a marker at position 0 or
				// no marker at all (IndexOf returns -1) leaves it unchanged.
				if (summaryItem.DisplayFormat.IndexOf(aou.atu.m()) > 0)
				{
					summaryItem.DisplayFormat = summaryItem.DisplayFormat.Substring(summaryItem.DisplayFormat.IndexOf(aou.atu.m()));
				}
			}
			else
			{
				((GridColumn)Column).SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
			}
		}
	}

	public void F(int value)
	{
	}

	public string FormatoDuracion
	{
		get
		{
			return formatoDuracion;
		}
		set
		{
			// The parent grid then rechecks whether custom display text handling is needed.
			formatoDuracion = value;
			((base.View.GridControl.Parent as CntGridUsuario)).CompruebaCustomDisplayText();
		}
	}

	public bool CampoFecha
	{
		get
		{
			return campoFecha;
		}
		set
		{
			campoFecha = value;
			// On a column with no format this assigns the default date format; the Formato setter
			// then sets CampoFecha to true again, and since Formato is no longer empty the chain
			// stops there.
			if (string.IsNullOrEmpty(Formato))
			{
				Formato = LorlaRo.Constantes.cFmt_Date;
			}
		}
	}

	public TorvoDex.EICampoTipo Tipo
	{
		get
		{
			return tipo;
		}
		set
		{
			tipo = value;
			// Only the boolean and date-time types change anything else, through AplicaTipo.
			AplicaTipo(tipo);
		}
	}

	public bool Locked
	{
		get
		{
			return locked;
		}
		set
		{
			locked = value;
			// Locking also writes LockedTabla and turns editing off; LockedTabla can still be set
			// on its own afterwards.
			LockedTabla = value;
			base.OptionsColumn.AllowEdit = !value;
		}
	}

	public bool NoTabStop
	{
		get
		{
			return noTabStop;
		}
		set
		{
			// Maps the flag inversely onto the DevExpress tab-stop option.
			noTabStop = value;
			((GridColumn)Column).OptionsColumn.TabStop = !value;
		}
	}

	/// <summary>
	/// Numeric formats written as the prefix followed by a number of decimals from 0 to 12 are
	/// applied directly, without a cache lookup. For example, a prefix followed by 2 is displayed
	/// as a numeric format with 2 decimals. Any other format is looked up in the application cache,
	/// which gives the real format string and whether it is numeric or a date.
	/// </summary>
	/// <summary>
	/// How the column shows its value (general or personalized display); set by the grid
	/// configuration.
	/// </summary>
	public ETipoVisualizacionCampo TipoVisualizacion { get; set; }

	/// <summary>
	/// Field whose current value filters this column's combo; the combo reloads when it changes.
	/// </summary>
	public string FiltroCombo { get; set; }

	public string Formato
	{
		get
		{
			return formato;
		}
		set
		{
			formato = value;
			// A null or empty format is stored and nothing else changes; the display format and
			// editor set by an earlier value stay in place.
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			// Any of these date formats marks the column as a date column even when no grid
			// control is attached yet.
			if (value == LorlaRo.Constantes.cFmt_Date || value == LorlaRo.Constantes.cFmt_DateCorto || value == LorlaRo.Constantes.cFmt_DateHHMM || value == LorlaRo.Constantes.cFmt_DateCorto || value == LorlaRo.Constantes.cFmt_HoraLargaHHMMSS)
			{
				CampoFecha = true;
			}
			GridColumn column = (GridColumn)Column;
			// Without a grid control only the text and the date flag are kept; the display format
			// is not applied.
			if (base.View.GridControl == null)
			{
				return;
			}
			CntGridUsuario cntGridUsuario = base.View.GridControl.Parent as CntGridUsuario;
			// The date editor is built before the format is known and is only attached in the date
			// branch below.
			DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			repositoryItemDateEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			if (value != null)
			{
				string text = value;
				if (text.StartsWith(aou.atu.aGh(), StringComparison.OrdinalIgnoreCase) && int.TryParse(text.Substring(1), out var decimales) && decimales >= 0 && decimales <= 12)
				{
					column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
					column.DisplayFormat.FormatString = aou.atu.BO() + $"{decimales}";
					return;
				}
			}
			// For any other format, the application cache is searched for a row whose key equals
			// the text; the text is concatenated into the filter expression.
			TorvoDex.IConexion service = GalmeTix.Current.GetService<TorvoDex.IConexion>();
			string formatoCache = value;
			string tipoFormato = aou.atu.c();
			DataRow dataRow = service.CacheAplicacion(aou.atu.aGI()).Select(aou.atu.aGi() + value + aou.atu.O()).FirstOrDefault();
			if (dataRow != null)
			{
				// The cache row supplies the real format string and its kind, compared in lower
				// case.
				formatoCache = dataRow[aou.atu.aGJ()].ToString();
				tipoFormato = dataRow[aou.atu.Fn()].ToString().ToLower();
				if (tipoFormato == aou.atu.aGj())
				{
					column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
					column.DisplayFormat.FormatString = formatoCache;
					return;
				}
				// Date formats right-align the cell; full date formats get the date editor, time
				// formats get it without buttons, and other date formats keep the current editor;
				// the parent then rechecks custom display text.
				if (tipoFormato == aou.atu.uD())
				{
					column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
					column.DisplayFormat.FormatString = formatoCache;
					Column.Alignment = AlignmentConstants.vbRightJustify;
					if (formatoCache.Equals(LorlaRo.Constantes.cFmt_DateCorto, StringComparison.OrdinalIgnoreCase) || formatoCache.Equals(LorlaRo.Constantes.cFmt_Date, StringComparison.OrdinalIgnoreCase) || formatoCache.Equals(LorlaRo.Constantes.cFrm_DateLargoHHMMSS, StringComparison.OrdinalIgnoreCase))
					{
						column.ColumnEdit = repositoryItemDateEdit;
					}
					else if (formatoCache.Equals(LorlaRo.Constantes.cFmt_Hora, StringComparison.OrdinalIgnoreCase) || formatoCache.Equals(LorlaRo.Constantes.cFmt_HoraLarga, StringComparison.OrdinalIgnoreCase) || formatoCache.Equals(LorlaRo.Constantes.cFmt_HoraLargaHHMMSS, StringComparison.OrdinalIgnoreCase))
					{
						repositoryItemDateEdit.Buttons.Clear();
						column.ColumnEdit = repositoryItemDateEdit;
					}
					cntGridUsuario.CompruebaCustomDisplayText();
					return;
				}
			}
			// Reached when no cache row matched or the kind was neither numeric nor date; the
			// display format is left unchanged, and an error is traced unless the format equals
			// one particular value.
			if (!(formatoCache == aou.atu.aGK()))
			{
				GalmeTix.Current.GetService<TorvoDex.ITracer>().Trace(TorvoDex.TracerOrigen.TError, aou.atu.aGk(), aou.atu.GA(), 0, aou.atu.aGL() + value + aou.atu.aGl());
			}
		}
	}

	public string CampoObjeto
	{
		get
		{
			return campoObjeto;
		}
		set
		{
			campoObjeto = value;
		}
	}

	public IXArrayDB ValueItemsArray
	{
		get
		{
			throw new NotSupportedException();
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Reports whether ForeColor has been assigned at least once; nothing in this class clears the
	/// flag.
	/// </summary>
	public bool o()
	{
		return foreColorAsignado;
	}

	/// <summary>
	/// Reports whether BackColor has been assigned at least once.
	/// </summary>
	public bool P()
	{
		return backColorAsignado;
	}

	public Color ForeColor
	{
		get
		{
			return foreColor;
		}
		set
		{
			// Only stored here; it does not touch the cell appearance, unlike BackColor.
			foreColor = value;
			foreColorAsignado = true;
		}
	}

	public Color BackColor
	{
		get
		{
			return backColor;
		}
		set
		{
			backColor = value;
			backColorAsignado = true;
			base.AppearanceCell.BackColor = value;
		}
	}

	public bool CampoHora
	{
		get
		{
			// A null or empty format is never an hour format; otherwise the lowercased format is
			// compared with four fixed values.
			if (string.IsNullOrEmpty(Formato))
			{
				return false;
			}
			return Formato.ToLower().Equals(aou.atu.IK()) || Formato.ToLower().Equals(aou.atu.Ij()) || Formato.ToLower().Equals(aou.atu.xN()) || Formato.ToLower().Equals(aou.atu.xm());
		}
	}

	public ETipoBusquedaCombos TipoBusquedaCombo
	{
		get
		{
			// Falls back to "contains" search when the parent is not a CntGridUsuario or has no
			// combo for this column.
			CntGridUsuario cntGridUsuario = base.View.GridControl.Parent as CntGridUsuario;
			if (cntGridUsuario?.Combo(Nombre) is IComboGrid comboGrid)
			{
				return comboGrid.TipoBusquedaCombo;
			}
			return ETipoBusquedaCombos.EBusquedaContiene;
		}
		set
		{
			// The search type is not stored in the column: it is written straight to the parent's
			// combo, and nothing happens when Combo is empty or no combo exists.
			if (string.IsNullOrEmpty(Combo))
			{
				return;
			}
			CntGridUsuario cntGridUsuario = base.View.GridControl.Parent as CntGridUsuario;
			if (cntGridUsuario != null)
			{
				IComboGrid comboGrid = cntGridUsuario.Combo(Nombre);
				if (comboGrid != null)
				{
					comboGrid.TipoBusquedaCombo = value;
				}
			}
		}
	}

	public bool? ConsultaServidor
	{
		get
		{
			return consultaServidor;
		}
		set
		{
			consultaServidor = value;
		}
	}

	public void AsignaAsistente(string aIcono, string aFrom, string aWhere, string aOrder, string aDataField = "", int aWidth = 0, int aHeight = 0, bool aMantieneCampos = false, int aControlFoco = -1)
	{
		// A fresh configuration is always built from the arguments.
		A.J config = new A.J();
		config.A(aIcono);
		config.a(aFrom);
		config.B(aWhere);
		config.b(aOrder);
		config.C(aDataField);
		config.A(aWidth);
		config.a(aHeight);
		config.B(aControlFoco);
		A.J nuevaConfig = config;
		// Fields added earlier are carried over only when aMantieneCampos is true and the previous
		// configuration had any; otherwise they are dropped and AssistAddField must add them
		// again.
		if (asistenteConfig != null && asistenteConfig.E().Count > 0 && aMantieneCampos)
		{
			foreach (A.j item in asistenteConfig.E())
			{
				nuevaConfig.E().Add(item);
			}
		}
		asistenteConfig = nuevaConfig;
		conAsistente = true;
	}

	public IAsistente Asistente()
	{
		// The assistant is created only when it is not disabled, the column has an assistant
		// configuration or a combo, and none exists yet; otherwise the existing one, or null, is
		// returned.
		if (!DesactivaAsist && (ConAsistente || !string.IsNullOrEmpty(Combo)) && asistente == null)
		{
			TorvoDex.IConexion service = GalmeTix.Current.GetService<TorvoDex.IConexion>();
			asistente = (IAsistente)service.AhoraProceso(aou.atu.aGM(), out bool _, service);
		}
		return asistente;
	}

	public TorvoDex.IItem AsistenteBuscador()
	{
		TorvoDex.IItem result = null;
		// A searcher is returned only when Coleccion is set, the session parameter is on and the
		// cached session table has a row for that collection; the first row in the sort order
		// supplies the identifier of the object to load.
		if (!string.IsNullOrEmpty(Coleccion))
		{
			TorvoDex.IConexion service = GalmeTix.Current.GetService<TorvoDex.IConexion>();
			if (service.Sesion.ParametroBool(aou.atu.aGm()))
			{
				DataView dataView = new DataView(service.CacheSesion(aou.atu.aGN()), aou.atu.aGn() + Coleccion + aou.atu.O(), aou.atu.aGO(), DataViewRowState.CurrentRows);
				string text = null;
				if (dataView.Count > 0)
				{
					text = dataView[0][aou.atu.aGo()].ToString();
				}
				if (text != null)
				{
					result = (TorvoDex.IItem)service.Obj.DameObjeto(aou.atu.ev(), aou.atu.aGP(), new Valor[1] { text });
				}
			}
		}
		return result;
	}

	public void AsistenteColumnaDevuelta(string aColumnaDevuelta)
	{
		// Stored for AssistCarga, which passes it to the searcher form.
		columnaDevuelta = aColumnaDevuelta;
	}

	public void AssistAddField(string aField, string aDescrip = "", ETipoDato aType = ETipoDato.String, Valor aSize = default(Valor), bool aAutoSize = false, bool aDataField = false, bool aSearchField = false, EFormatoCampo aFormat = EFormatoCampo.NoEstablecido)
	{
		// Appends to the configuration created by AsignaAsistente; calling it first leaves
		// asistenteConfig null.
		A.J config = asistenteConfig;
		A.j item = new A.j();
		item.A(aAutoSize);
		item.a(aDataField);
		item.a(aDescrip);
		item.A(aType);
		item.A(aSize);
		item.A(aField);
		item.A(aFormat);
		item.B(aSearchField);
		config.E().Add(item);
	}

	public void AssistCarga(ICntGridUsuario aCnt, Valor aValue = default(Valor))
	{
		// The collection searcher takes priority; the generic assistant is used only when no
		// searcher is found.
		TorvoDex.IItem iItem = AsistenteBuscador();
		Valor valor = ValorEmpty.Value;
		if (iItem != null)
		{
			valor = MuestraAsistenteBuscador(iItem, aCnt, aValue, columnaDevuelta);
		}
		else if (Asistente() != null)
		{
			valor = MuestraAsistente(aCnt, aValue);
		}
		// Nothing is written when neither lookup applies or the lookup returns a blank value.
		if (!valor.IsBlank())
		{
			// The value goes to the assistant's configured data field when one is set, otherwise
			// to this column's DataField.
			string fieldName = ((asistenteConfig != null && !string.IsNullOrEmpty(asistenteConfig.C())) ? asistenteConfig.C() : Column.DataField);
			aCnt.SetValue(fieldName, valor);
		}
	}

	public Valor MuestraAsistente(ICntGridUsuario aCnt, Valor aValue = default(Valor))
	{
		// With a selected item, editing needs Editar for an existing item or Agregar for a new
		// one; without one, Editar counts only in edit-from-collection mode and Agregar only in
		// other modes. For example, Agregar alone on an existing item returns no value.
		bool puedeEditar = ((aCnt.Seleccionado != null) ? ((aCnt.Editar && !aCnt.Seleccionado.Nuevo) || (aCnt.Agregar && aCnt.Seleccionado.Nuevo)) : ((aCnt.Editar && aCnt.AddNewMode == EAddNewModeConstants.etEditarDesdeColeccion) || (aCnt.Agregar && aCnt.AddNewMode != EAddNewModeConstants.etEditarDesdeColeccion)));
		if (!puedeEditar)
		{
			return new Valor(null);
		}
		// The assistant's name combines the form name (from INombreForm when the form implements
		// it), the grid's name and the field.
		string nombreForm = ((!(aCnt.FindForm() is INombreForm)) ? aCnt.FindForm().Name : ((INombreForm)aCnt.FindForm()).NombreForm);
		asistente.NombreForm = nombreForm + aou.atu.Fc() + aCnt.Name + aou.atu.Fc() + Column.DataField;
		// SQL comes from the assistant configuration when there is one, otherwise from Combo after
		// parameter substitution; field references in it are filled from the selected item, or
		// from the grid when none is selected.
		string sql = (ConAsistente ? asistenteConfig.B() : Combo);
		TorvoDex.IObjetos service = GalmeTix.Current.GetService<TorvoDex.IObjetos>();
		sql = ((aCnt.Seleccionado == null) ? service.ReemplazaCamposSql(sql, aCnt) : service.ReemplazaCamposSql(sql, aCnt.Seleccionado));
		// The initial value is the one passed in, or the column's current value when aValue is
		// null.
		Valor valor = aValue ?? Column.Value;
		if (ConAsistente)
		{
			// Fields are added on every call, since the assistant object is created anew for each
			// showing.
			AnyadeCamposAsistente();
			aValue = asistente.Carga(asistenteConfig.a(), sql, asistenteConfig.b(), asistenteConfig.C(), valor, asistenteConfig.c(), asistenteConfig.D(), (IForm)aCnt.FindForm());
		}
		else
		{
			// The combo SQL is opened with an extra condition added to learn the result's column
			// names and types.
			LorlaRo.CadenaSqlSelect cadenaSqlSelect = LorlaRo.CadenaSqlSelect.ParseSql(sql);
			cadenaSqlSelect.AddWhere(aou.atu.aGp());
			TorvoDex.IRecordSet recordSet = GalmeTix.Current.GetService<TorvoDex.IConexion>().OpenResultSet(cadenaSqlSelect.ToString());
			// Without a combo for the field, the method returns before the assistant is loaded.
			if (aCnt.Combo(Column.DataField) == null)
			{
				return aou.atu.c();
			}
			AnyadeCamposCombo(aCnt.Combo(Column.DataField), recordSet);
			// Parsed again so the condition added above is not part of the SQL handed to the
			// assistant.
			cadenaSqlSelect = LorlaRo.CadenaSqlSelect.ParseSql(sql);
			string order = aou.atu.c();
			if (!string.IsNullOrEmpty(cadenaSqlSelect.OrderBy))
			{
				// Keeps the text after the first eight characters of the trimmed clause, the
				// length of "order by", and the clause is then removed from the SQL and passed
				// separately.
				order = cadenaSqlSelect.OrderBy.Trim().Substring(8).Trim();
			}
			cadenaSqlSelect.OrderBy = null;
			// The first result column is used as the key field.
			aValue = asistente.Carga(cadenaSqlSelect.ToString(), aou.atu.c(), order, recordSet[0].Name, valor, 533, 533, (IForm)aCnt.FindForm());
		}
		// Closing and clearing the field makes the next Asistente() call create a new assistant.
		asistente.Close();
		asistente = null;
		return aValue;
	}

	public Valor MuestraAsistenteBuscador(TorvoDex.IItem aBuscador, ICntGridUsuario aCnt, Valor aValue = default(Valor), string pColumnaDevuelta = "")
	{
		bool puedeEditar = ((aCnt.Seleccionado != null) ? ((aCnt.Editar && !aCnt.Seleccionado.Nuevo) || (aCnt.Agregar && aCnt.Seleccionado.Nuevo)) : ((aCnt.Editar && aCnt.AddNewMode == EAddNewModeConstants.etEditarDesdeColeccion) || (aCnt.Agregar && aCnt.AddNewMode != EAddNewModeConstants.etEditarDesdeColeccion)));
		if (!puedeEditar)
		{
			// Returns the empty value here, where MuestraAsistente returns a Valor built from
			// null; AssistCarga treats both through IsBlank.
			return ValorEmpty.Value;
		}
		TorvoDex.IConexion service = GalmeTix.Current.GetService<TorvoDex.IConexion>();
		IFrmAsistenteBuscador frmAsistenteBuscador = (IFrmAsistenteBuscador)service.AhoraProceso(aou.atu.aGQ(), out bool _);
		string pwhere = aou.atu.c();
		// When the configured source text starts with a certain keyword it is joined directly with
		// the configured condition; otherwise a clause is built from the data field and source,
		// with the condition prefixed by one of two joiners depending on how it starts.
		pwhere = ((!asistenteConfig.a().Trim().ToLower().StartsWith(aou.atu.QJ())) ? (aou.atu.cV() + asistenteConfig.C() + aou.atu.cv() + asistenteConfig.a() + ((!string.IsNullOrEmpty(asistenteConfig.B())) ? (asistenteConfig.B().Trim().ToLower().StartsWith(aou.atu.h()) ? (aou.atu.D() + asistenteConfig.B()) : (aou.atu.JP() + asistenteConfig.B())) : "")) : (asistenteConfig.a() + aou.atu.D() + asistenteConfig.B()));
		// The starting value is read from the grid's current column (aCnt.Col), and Carga updates
		// it through ref with the user's choice.
		Valor gridValue = aCnt.GetValue(aCnt.NombreCampo(aCnt.Col));
		frmAsistenteBuscador.NombreForm = frmAsistenteBuscador.GetType().Name + aou.atu.Fc() + Coleccion;
		frmAsistenteBuscador.Carga(aBuscador, ref gridValue, (IForm)aCnt.FindForm(), pwhere, pColumnaDevuelta);
		return gridValue;
	}

	private void AplicaTipo(TorvoDex.EICampoTipo nuevoTipo)
	{
		// Only the boolean and date-time types have an effect; the guards skip setters whose flag
		// is already on, so repeated calls change nothing.
		switch (nuevoTipo)
		{
		case TorvoDex.EICampoTipo.ETipoBooleano:
			if (!Booleano)
			{
				Booleano = true;
			}
			break;
		case TorvoDex.EICampoTipo.ETipoFechaHora:
			if (!CampoFecha)
			{
				CampoFecha = true;
			}
			break;
		}
	}

	public string TipoSql()
	{
		// An explicit Tipo among the five listed decides directly; for any other Tipo the SQL type
		// is guessed from Formato.
		switch (Tipo)
		{
		case TorvoDex.EICampoTipo.ETipoNumeroDecimal:
			return aou.atu.aGq();
		case TorvoDex.EICampoTipo.ETipoNumeroEntero:
			return aou.atu.aGR();
		case TorvoDex.EICampoTipo.ETipoString:
			return aou.atu.aGr();
		case TorvoDex.EICampoTipo.ETipoFechaHora:
			return aou.atu.aGS();
		case TorvoDex.EICampoTipo.ETipoBooleano:
			return aou.atu.aGs();
		default:
			// Integer formats give the integer type, the numbered decimal formats give the decimal
			// type, and date and time formats give the date type; a null or unmatched format falls
			// through to the string type.
			if (Formato != null)
			{
				if (((Formato == LorlaRo.Constantes.cFmt_Num0 || Formato.ToLower().Equals(aou.atu.aGT())) || Formato.ToLower().Equals(aou.atu.cB())) || Formato.ToLower().Equals(aou.atu.aGt()))
				{
					return aou.atu.aGR();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num1)
				{
					return aou.atu.aGq();
				}
				if ((Formato == LorlaRo.Constantes.cFmt_Num2 || Formato == aou.atu.aGU()) || Formato == aou.atu.aGu())
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num3)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num4 || Formato == aou.atu.aGV())
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num5)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num6)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num7)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num8)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num9)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num10)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num11)
				{
					return aou.atu.aGq();
				}
				if (Formato == LorlaRo.Constantes.cFmt_Num12)
				{
					return aou.atu.aGq();
				}
				if (Formato.ToLower() == aou.atu.aGv())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_DateCorto.ToLower())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_Date.ToLower())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_DateHHMM.ToLower())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_DateCortoHHMM.ToLower())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFrm_DateLargoHHMMSS.ToLower() || Formato.ToLower() == aou.atu.aGw() || Formato.ToLower() == aou.atu.Im())
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_Hora || Formato.ToLower().Equals(aou.atu.IK()) || Formato.ToLower().Equals(aou.atu.Ij()) || Formato.ToLower().Equals(aou.atu.ZT()))
				{
					return aou.atu.aGW();
				}
				if (Formato.ToLower() == LorlaRo.Constantes.cFmt_HoraLargaHHMMSS.ToLower())
				{
					return aou.atu.aGW();
				}
			}
			return aou.atu.aGr();
		}
	}

	private void AnyadeCamposAsistente()
	{
		// Copies the configured fields into the assistant in the order they were added.
		foreach (A.j item in asistenteConfig.E())
		{
			asistente.AddField(item.A(), item.a(), item.B(), item.b(), item.C(), item.c(), item.D(), item.d());
		}
	}

	private ETipoDato TipoDato(TorvoDex.EICampoTipo tipoCampo)
	{
		// Integers map to Numeric, decimals to Moneda and date-times to Date; booleans and every
		// other type become String.
		return tipoCampo switch
		{
			TorvoDex.EICampoTipo.ETipoNumeroEntero => ETipoDato.Numeric, 
			TorvoDex.EICampoTipo.ETipoNumeroDecimal => ETipoDato.Moneda, 
			TorvoDex.EICampoTipo.ETipoFechaHora => ETipoDato.Date, 
			_ => ETipoDato.String, 
		};
	}

	private void AnyadeCamposCombo(IComboGrid comboGrid, TorvoDex.IRecordSet recordSet)
	{
		// Adds one field per combo column, named from the result column at the same index, so the
		// result set needs at least as many columns as the combo. The second-to-last flag is true
		// for zero-width columns and the last only for the first column.
		for (int i = 0; i < comboGrid.Columns.Count; i++)
		{
			asistente.AddField(recordSet[i].Name, recordSet[i].Name, TipoDato(recordSet[i].Tipo), comboGrid.Columns[i].Width, autosize: true, comboGrid.Columns[i].Width == 0, i == 0);
		}
	}

	public Valor Value
	{
		get
		{
			// With a view, the value is read from the parent's focused row by DataField, which
			// returns Nombre.
			if (base.View == null)
			{
				return valorLocal;
			}
			return (base.View.GridControl.Parent as ICntGridUsuario).GetValue(DataField);
		}
		set
		{
			// Mirrors the getter: local storage without a view, otherwise the parent's SetValue.
			if (base.View == null)
			{
				valorLocal = value;
			}
			else
			{
				(base.View.GridControl.Parent as CntGridUsuario).SetValue(DataField, value);
			}
		}
	}

	public string Text
	{
		get
		{
			if (base.View == null)
			{
				// The same storage as Value, cast to string.
				return (string)valorLocal;
			}
			return (string)(base.View.GridControl.Parent as ICntGridUsuario).GetValue(DataField);
		}
		set
		{
			if (base.View == null)
			{
				valorLocal = value;
			}
			else
			{
				(base.View.GridControl.Parent as ICntGridUsuario).SetValue(DataField, value);
			}
		}
	}

	public override string ToString()
	{
		return Nombre;
	}

	public override int Width
	{
		get
		{
			return base.Width;
		}
		set
		{
			// A minimum width above 10 is lowered to 10 before the width is applied. For example,
			// with MinWidth 20, setting Width 12 gives MinWidth 10 and Width 12.
			if (base.MinWidth > 10)
			{
				base.MinWidth = 10;
			}
			base.Width = value;
		}
	}

	public override bool Visible
	{
		get
		{
			return base.Visible;
		}
		set
		{
			// The previous visibility is kept so that refresh and saving below run only on a real
			// change; resizing is allowed only while the column is visible.
			bool visible = base.Visible;
			base.Visible = value;
			base.OptionsColumn.AllowSize = value;
			CntGridUsuario cntGridUsuario = null;
			if (base.View != null && base.View.GridControl != null)
			{
				cntGridUsuario = (base.View.GridControl.Parent as CntGridUsuario);
			}
			if (cntGridUsuario == null)
			{
				return;
			}
			if (value != visible)
			{
				cntGridUsuario.RefrescarInterno();
			}
			// The user layout is saved only when saving is allowed, a user layout has already been
			// applied and no layout restore is running, so restoring a layout does not trigger a
			// save.
			if (value != visible && cntGridUsuario.PermitirGuardarConfiguracionUsuario && cntGridUsuario.ConfiguracionUsuarioAplicada && !cntGridUsuario.RestaurandoLayoutUsuario)
			{
				cntGridUsuario.GuardarConfiguracionUsuario();
			}
		}
	}

	public bool Button
	{
		get
		{
			// True only when the cell editor is a button edit.
			return base.ColumnEdit != null && base.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
		}
		set
		{
			(base.View.GridControl.Parent as ICntGridUsuario).SetColumnButton(this, value);
		}
	}

	public bool ButtonText
	{
		get
		{
			// With an editor present it is cast to a button edit, so this needs Button to be on; a
			// check or date editor makes the cast throw.
			if (base.ColumnEdit == null)
			{
				return false;
			}
			return ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)base.ColumnEdit).TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
		}
		set
		{
			// With no editor nothing is changed; true hides the text box and false keeps it
			// visible but not editable.
			if (base.ColumnEdit != null)
			{
				if (value)
				{
					((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)base.ColumnEdit).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
				}
				else
				{
					((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)base.ColumnEdit).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
				}
			}
		}
	}

	public bool ButtonAlways
	{
		get
		{
			// The Default state counts as true; only an explicit False reads as false.
			return base.OptionsEditForm.Visible != DevExpress.Utils.DefaultBoolean.False;
		}
		set
		{
			base.OptionsEditForm.Visible = (value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False);
		}
	}

	/// <summary>
	/// A new wrapper over the cell appearance is created on each read.
	/// </summary>
	public IStyleDisp Style => new B.StyleDisp(base.AppearanceCell, this);

	public string FooterText
	{
		get
		{
			return base.SummaryText;
		}
		// Setting footer text turns footers on for the whole grid and turns this column's summary
		// into a Count shown with the given format.
		set
		{
			(base.View.GridControl.Parent as ICntGridUsuario).ColumnFooters = true;
			base.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			base.SummaryItem.DisplayFormat = value;
		}
	}

	public int ColIndex => base.AbsoluteIndex;

	public override int VisibleIndex
	{
		get
		{
			return base.VisibleIndex;
		}
		set
		{
			base.VisibleIndex = value;
		}
	}

	public bool FetchStyle
	{
		get
		{
			return fetchStyle;
		}
		set
		{
			fetchStyle = value;
		}
	}

	public string NumberFormat
	{
		get
		{
			return Formato;
		}
		set
		{
			Formato = value;
		}
	}

	public bool AllowSizing
	{
		get
		{
			return base.OptionsColumn.AllowSize;
		}
		set
		{
			base.OptionsColumn.AllowSize = value;
		}
	}

	public AlignmentConstants HeadAlignment
	{
		get
		{
			// Default and Near both read as left-justified.
			return base.AppearanceHeader.TextOptions.HAlignment switch
			{
				DevExpress.Utils.HorzAlignment.Default => AlignmentConstants.vbLeftJustify, 
				DevExpress.Utils.HorzAlignment.Near => AlignmentConstants.vbLeftJustify, 
				DevExpress.Utils.HorzAlignment.Center => AlignmentConstants.vbCenter, 
				DevExpress.Utils.HorzAlignment.Far => AlignmentConstants.vbRightJustify, 
				_ => AlignmentConstants.vbLeftJustify, 
			};
		}
		set
		{
			// Values other than the three listed leave the header alignment unchanged.
			switch (value)
			{
			case AlignmentConstants.vbLeftJustify:
				base.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				base.AppearanceHeader.Options.UseTextOptions = true;
				break;
			case AlignmentConstants.vbCenter:
				base.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				base.AppearanceHeader.Options.UseTextOptions = true;
				break;
			case AlignmentConstants.vbRightJustify:
				base.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				base.AppearanceHeader.Options.UseTextOptions = true;
				break;
			}
		}
	}

	public AlignmentConstants Alignment
	{
		get
		{
			// Same mapping as HeadAlignment, applied to cell text; Formato sets right alignment
			// here for date formats.
			return base.AppearanceCell.TextOptions.HAlignment switch
			{
				DevExpress.Utils.HorzAlignment.Default => AlignmentConstants.vbLeftJustify, 
				DevExpress.Utils.HorzAlignment.Near => AlignmentConstants.vbLeftJustify, 
				DevExpress.Utils.HorzAlignment.Center => AlignmentConstants.vbCenter, 
				DevExpress.Utils.HorzAlignment.Far => AlignmentConstants.vbRightJustify, 
				_ => AlignmentConstants.vbLeftJustify, 
			};
		}
		set
		{
			switch (value)
			{
			case AlignmentConstants.vbLeftJustify:
				base.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				base.AppearanceCell.Options.UseTextOptions = true;
				break;
			case AlignmentConstants.vbCenter:
				base.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				base.AppearanceCell.Options.UseTextOptions = true;
				break;
			case AlignmentConstants.vbRightJustify:
				base.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				base.AppearanceCell.Options.UseTextOptions = true;
				break;
			}
		}
	}

	public bool AllowFocus
	{
		get
		{
			return base.OptionsColumn.AllowFocus;
		}
		set
		{
			base.OptionsColumn.AllowFocus = value;
		}
	}

	public Color HeadForeColor
	{
		get
		{
			return base.AppearanceHeader.ForeColor;
		}
		set
		{
			base.AppearanceHeader.ForeColor = value;
			base.AppearanceHeader.Options.UseForeColor = true;
		}
	}

	public override string Caption
	{
		get
		{
			return caption;
		}
		set
		{
			// The caption is kept in this class's own field, and the getter returns that field.
			caption = value;
		}
	}

	public bool Merge
	{
		get
		{
			if (base.OptionsColumn.AllowMerge == DevExpress.Utils.DefaultBoolean.True)
			{
				return true;
			}
			return false;
		}
		set
		{
			// After the flag changes the parent grid recomputes cell merging.
			if (value)
			{
				base.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
			}
			else
			{
				base.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			}
			(base.View.GridControl.Parent as CntGridUsuario).ActualizaCombinarCeldas();
		}
	}

	public string EditMask
	{
		get
		{
			return editMask;
		}
		set
		{
			// The parent grid applies the new mask to this column's editor.
			editMask = value;
			(base.View.GridControl.Parent as ICntGridUsuario).SetColumnEditMask(this);
		}
	}

	public Font Font
	{
		get
		{
			return base.AppearanceCell.Font;
		}
		set
		{
			base.AppearanceCell.Font = value;
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool FontBold
	{
		get
		{
			return base.AppearanceCell.Font.Bold;
		}
		set
		{
			// The cell font is replaced with a copy that has the style turned on or off; the other
			// font setters below work the same way.
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaEstilo(FontStyle.Bold, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool FontItalic
	{
		get
		{
			return base.AppearanceCell.Font.Italic;
		}
		set
		{
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaEstilo(FontStyle.Italic, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool FontUnderline
	{
		get
		{
			return base.AppearanceCell.Font.Underline;
		}
		set
		{
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaEstilo(FontStyle.Underline, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool FontStrikethru
	{
		get
		{
			return base.AppearanceCell.Font.Strikeout;
		}
		set
		{
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaEstilo(FontStyle.Strikeout, value);
		}
	}

	[DefaultValue("Tahoma")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public string FontName
	{
		get
		{
			return base.AppearanceCell.Font.Name;
		}
		set
		{
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaFuente(value);
		}
	}

	[DefaultValue(8.25)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public decimal FontSize
	{
		get
		{
			return (decimal)base.AppearanceCell.Font.Size;
		}
		set
		{
			// The size is converted from decimal to float for the font copy.
			base.AppearanceCell.Font = base.AppearanceCell.Font.CambiaFuente(null, (float)value);
		}
	}

	public string DataField
	{
		get
		{
			return Nombre;
		}
		set
		{
			base.Name = value;
			base.FieldName = value;
		}
	}

	public bool EditMaskUpdate
	{
		get
		{
			return editMaskUpdate;
		}
		set
		{
			editMaskUpdate = value;
		}
	}

	public bool DataChanged
	{
		get
		{
			// Compares the original and current versions of the focused row's field named by Name;
			// with no focused row the value counts as unchanged.
			DataRowView dataRowView = (DataRowView)base.View.GetFocusedRow();
			if (dataRowView != null)
			{
				return !object.Equals(dataRowView.Row[Name, DataRowVersion.Original], dataRowView.Row[Name]);
			}
			return false;
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public Valor DefaultValue
	{
		get
		{
			return Default;
		}
		set
		{
			Default = value;
		}
	}

	public int Left
	{
		get
		{
			// Returns the left edge of the column's header as laid out by the view, or 0 when the
			// view has no layout entry for this column.
			DevExpress.XtraGrid.Drawing.GridColumnInfoArgs gridColumnInfoArgs = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)((GridView)base.View).GetViewInfo()).ColumnsInfo[this];
			if (gridColumnInfoArgs != null)
			{
				return gridColumnInfoArgs.Bounds.X;
			}
			return 0;
		}
	}

	public Font HeadFont
	{
		get
		{
			return base.AppearanceHeader.Font;
		}
		set
		{
			base.AppearanceHeader.Font = value;
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool HeadFontBold
	{
		get
		{
			return base.AppearanceHeader.Font.Bold;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaEstilo(FontStyle.Bold, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool HeadFontItalic
	{
		get
		{
			return base.AppearanceHeader.Font.Italic;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaEstilo(FontStyle.Italic, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool HeadFontUnderline
	{
		get
		{
			return base.AppearanceHeader.Font.Underline;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaEstilo(FontStyle.Underline, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool HeadFontStrikethru
	{
		get
		{
			return base.AppearanceHeader.Font.Strikeout;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaEstilo(FontStyle.Strikeout, value);
		}
	}

	[DefaultValue("Tahoma")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public string HeadFontName
	{
		get
		{
			return base.AppearanceHeader.Font.Name;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaFuente(value);
		}
	}

	[DefaultValue(8.25)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public decimal HeadFontSize
	{
		get
		{
			return (decimal)base.AppearanceHeader.Font.Size;
		}
		set
		{
			base.AppearanceHeader.Font = base.AppearanceHeader.Font.CambiaFuente(null, (float)value);
		}
	}

	public int Order
	{
		get
		{
			// Order is an alias of VisibleIndex.
			return VisibleIndex;
		}
		set
		{
			VisibleIndex = value;
		}
	}

	int ICntGridUsuarioColumn.OrdenInterno
	{
		get
		{
			// Exposes ordenInicial; setting it back to -1 lets the next Orden assignment seed the
			// visible and initial orders again.
			return ordenInicial;
		}
		set
		{
			ordenInicial = value;
		}
	}

	int ICntGridUsuarioColumn.VisibleOrder
	{
		get
		{
			return ordenVisible;
		}
		set
		{
			// Moving a column shifts the columns between its old and new positions by one. For
			// example, with A=0, B=1, C=2, D=3, moving A to 2 lowers B and C, giving B=0, C=1,
			// A=2, D=3; moving D from 3 to 1 raises the columns at 1 and 2 instead.
			if (ordenVisible == value)
			{
				return;
			}
			int ordenAnterior = ordenVisible;
			ordenVisible = value;
			if (ordenVisible > ordenAnterior)
			{
				// Every column in the view is cast to CntGridUsuarioColumn, so the view must
				// contain only this column type.
				foreach (CntGridUsuarioColumn column in base.View.Columns)
				{
					if (column != this && column.ordenVisible > ordenAnterior && column.ordenVisible <= value)
					{
						column.ordenVisible--;
					}
				}
				return;
			}
			foreach (CntGridUsuarioColumn otraColumna in base.View.Columns)
			{
				if (otraColumna != this && otraColumna.ordenVisible < ordenAnterior && otraColumna.ordenVisible >= value)
				{
					otraColumna.ordenVisible++;
				}
			}
		}
	}

	public Valor[] ValueItemsSqlParams
	{
		get
		{
			return valueItemsSqlParams;
		}
		set
		{
			valueItemsSqlParams = value;
		}
	}

	public Valor[] ComboSqlParams
	{
		get
		{
			return comboSqlParams;
		}
		set
		{
			comboSqlParams = value;
		}
	}

	public bool Masked
	{
		get
		{
			return masked;
		}
		set
		{
			masked = value;
			if (value)
			{
				// A new text editor that hides input with '*' is created on each true assignment.
				DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
				repositoryItemTextEdit.PasswordChar = '*';
				base.ColumnEdit = repositoryItemTextEdit;
			}
			else
			{
				// Turning masking off removes any cell editor, not just the password one.
				base.ColumnEdit = null;
			}
		}
	}

	public void AutoSize()
	{
		BestFit();
	}

	public Valor CellValue(Valor BookMark)
	{
		ICntGridUsuario cntGridUsuario = (ICntGridUsuario)base.View.GridControl.Parent;
		int col = cntGridUsuario.ColIndex(Nombre);
		// The bookmark is used as a row index into the parent's array, and the column index is
		// found by Nombre.
		return cntGridUsuario.Array[(int)BookMark, col];
	}

	public void Refresh()
	{
	}
}
