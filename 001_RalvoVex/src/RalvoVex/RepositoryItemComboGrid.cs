/*
 * Provides a grid-cell lookup editor whose list comes from a SQL query. The list loads as a local
 * DataTable, or, once the query's row count reaches a session parameter, as an Entity Framework
 * server-mode source over a rewritten query. The Sql text is first resolved into SqlActual,
 * optionally read from a value of the parent grid and with field references replaced. CargaEsquema
 * then builds columns from the schema alone, while CargaCombo loads the rows and rebuilds the
 * columns; it runs on the first popup request or from GetValor. Popup and CloseUp attach and
 * detach the search box handlers for Enter, F5 and Shift+Delete, and EditValueChanged records the
 * chosen row that GetValor reads back.
 */
namespace RalvoVex;

using System.Linq;

using DraviVex;
using LorlaRo;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Microsoft.EntityFrameworkCore;

/// <summary>
/// Adapts a DevExpress search lookup to IComboGrid and IComboBuscable, so the owning grid column
/// can drive it; the IComboGrid members map onto ValueMember, DisplayMember, PopupFormSize and the
/// popup view.
/// </summary>
internal class RepositoryItemComboGrid : RepositoryItemSearchLookUpEdit, IComboGrid, RalvoVex.IComboBuscable
{
    /// <summary>
    /// Owning grid column: it supplies ConsultaServidor, RowRefreshCombo, DatoEnCombo and the
    /// width, and its view leads to the parent grid control used when resolving the SQL.
    /// </summary>
    protected RalvoVex.ICntGridUsuarioColumn columna;

    /// <summary>
    /// Outer grid view; its active cell editor receives the values set here, and CloseEditor on it
    /// commits them.
    /// </summary>
    protected GridView vista;

    /// <summary>
    /// Row handle focused in the popup when the value last changed; it starts at -1, and GetValor
    /// returns an empty value while it is negative.
    /// </summary>
    protected int filaSeleccionada;

    protected string sql;

    /// <summary>
    /// Search box of the popup, captured in OnPopup; it stays null until the popup has opened once.
    /// </summary>
    protected DevExpress.XtraEditors.TextEdit? textoBusqueda;

    /// <summary>
    /// Grid view inside the popup, captured in OnPopup and used by the Enter handling to inspect
    /// and focus rows.
    /// </summary>
    protected GridView? vistaPopup;

    /// <summary>
    /// Text committed by Enter from the search box; set back to null whenever the columns are
    /// rebuilt.
    /// </summary>
    public string? TextoEscrito;

    /// <summary>
    /// True once CargaCombo has run; CargaEsquema resets it to false when the resolved SQL changes,
    /// so the next popup or GetValor reloads the rows.
    /// </summary>
    private bool cargado;

    /// <summary>
    /// Database context fetched from the service locator the first time CargaCombo takes the
    /// server-mode path.
    /// </summary>
    private TorvoDex.IDbContextERP? contextoErp;

    /// <summary>
    /// Cached row-count decision from EsConsultaServidor; null until it has been computed once.
    /// </summary>
    private bool? consultaServidor;

    /// <summary>
    /// Schema of SqlActual used by the server-mode helpers; it is only assigned while it is null.
    /// </summary>
    private System.Data.DataTable? esquema;

    /// <summary>
    /// Text copied into the search box the next time the popup opens; OnPopup clears it after use.
    /// </summary>
    private string? textoInicial;

    private string? tag;

    /// <summary>
    /// Parameters sent with the SQL; on the server-mode path GeneraSqlServidor writes them into the
    /// query text itself.
    /// </summary>
    private DraviVex.Valor[]? parametrosSql;

    /// <summary>
    /// SQL after resolution and field substitution; CargaEsquema compares against it to detect a
    /// change.
    /// </summary>
    private string sqlActual;

    /// <summary>
    /// Columns of the popup view, kept in step with base.View.Columns and keyed by field name.
    /// </summary>
    private readonly B.GridUsuarioComboColumns columnas = new B.GridUsuarioComboColumns();

    /// <summary>
    /// Row object focused in the popup at the last value change: a DataRowView for local data, or a
    /// row class for server mode.
    /// </summary>
    private object? filaElegida;

    internal RepositoryItemComboGrid(RalvoVex.ICntGridUsuarioColumn columna, GridView vista)
    {
        this.columna = columna;
        this.vista = vista;
        filaSeleccionada = -1;
        // The handlers registered here drive the whole cycle: QueryPopUp loads the data lazily,
        // Popup and CloseUp wire the search box, and EditValueChanged records the selection.
        EditValueChanged += OnEditValueChanged;
        QueryPopUp += OnQueryPopUp;
        Popup += OnPopup;
        CloseUp += OnCloseUp;
        // Allowing null input lets the clear actions store DBNull in the cell.
        AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
    }

    /// <summary>
    /// Detaches the handlers that OnPopup attached. Without this, every reopening would add another
    /// subscription, and a single keypress or click would run the handler several times.
    /// </summary>
    private void OnCloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
    {
        if (sender is DevExpress.Utils.Win.IPopupControl)
        {
            DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm? popupForm = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm;
            if (popupForm != null)
            {
                System.Windows.Forms.Control[] controles = popupForm.Controls.Find(aou.atu.zl(), true);
                if (controles.Length != 0)
                {
                    System.Windows.Forms.Control? control = controles[0];
                    if (control != null)
                    {
                        control.KeyDown -= OnBusquedaKeyDown;
                    }
                }
            }
            if (popupForm.Controls.Find(aou.atu.xl(), true)[0] is DevExpress.XtraLayout.LayoutControl layout)
            {
                if (((DevExpress.XtraLayout.LayoutControlItem)layout.Items.FindByName(aou.atu.xM())).Control is DevExpress.XtraEditors.SimpleButton botonBorrar)
                {
                    botonBorrar.Click -= OnBorrarClick;
                }
            }
        }
    }

    internal bool Cargado
    {
        get
        {
            return cargado;
        }
    }

    /// <summary>
    /// Loads the rows only on the first popup request. CargaEsquema clears cargado after an SQL
    /// change, and that leads to a reload here.
    /// </summary>
    private void OnQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (!cargado)
        {
            CargaCombo();
            // BeginInvoke queues ShowEditor to run after the current popup event has finished,
            // rather than reopening the editor from inside it.
            vista.GridControl.BeginInvoke(new System.Action(MuestraEditor));
        }
    }

    internal RalvoVex.ICntGridUsuarioColumn Columna
    {
        get
        {
            return columna;
        }
    }

    internal DevExpress.XtraEditors.TextEdit? TextoBusqueda
    {
        get
        {
            return textoBusqueda;
        }
    }

    internal GridView Vista
    {
        get
        {
            return vista;
        }
    }

    /// <summary>
    /// Text placed in the search box on the next popup, for example when typing starts the editor;
    /// it is used once.
    /// </summary>
    internal string? TextoInicial
    {
        get
        {
            return textoInicial;
        }

        set
        {
            textoInicial = value;
        }
    }

    public override DevExpress.XtraEditors.BaseEdit CreateEditor()
    {
        return new A.K();
    }

    /// <summary>
    /// Finds the search box, the layout and its clear button by fixed control names, attaches the
    /// key and click handlers, and caches the popup view for later use in OnBusquedaKeyDown.
    /// </summary>
    private void OnPopup(object sender, System.EventArgs e)
    {
        DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm popupForm = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm;
        System.Windows.Forms.Control controlBusqueda = popupForm.Controls.Find(aou.atu.zl(), true)[0];
        controlBusqueda.KeyDown += OnBusquedaKeyDown;
        textoBusqueda = controlBusqueda as DevExpress.XtraEditors.TextEdit;
        DevExpress.XtraLayout.LayoutControl layout = popupForm.Controls.Find(aou.atu.xl(), true)[0] as DevExpress.XtraLayout.LayoutControl;
        DevExpress.XtraEditors.SimpleButton botonBorrar = ((DevExpress.XtraLayout.LayoutControlItem)layout.Items.FindByName(aou.atu.xM())).Control as DevExpress.XtraEditors.SimpleButton;
        DevExpress.XtraGrid.GridControl? grid = null;
        // The popup grid is found by type; the first GridControl in the layout is taken.
        foreach (System.Windows.Forms.Control control in layout.Controls)
        {
            if (control is DevExpress.XtraGrid.GridControl)
            {
                grid = control as DevExpress.XtraGrid.GridControl;
                break;
            }
        }
        vistaPopup = grid.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView;
        // Puts the caret after the initial text so further typing appends to it; clearing the text
        // keeps later popups from showing it again.
        if (TextoInicial != null)
        {
            textoBusqueda.Text = TextoInicial;
            textoBusqueda.SelectionStart = textoBusqueda.Text.Length;
            TextoInicial = null;
        }
        if (botonBorrar != null)
        {
            botonBorrar.Click += OnBorrarClick;
        }
    }

    /// <summary>
    /// Clears the cell. A string column gets DBNull only when the bound DataTable column allows
    /// nulls, and a fixed text value otherwise; every other column type gets DBNull.
    /// </summary>
    private void OnBorrarClick(object sender, System.EventArgs e)
    {
        if (((DevExpress.XtraGrid.Columns.GridColumn)columna).ColumnType == typeof(string))
        {
            System.Data.DataTable dataTable = vista.GridControl.DataSource as System.Data.DataTable;
            if (dataTable != null && dataTable.Columns.Contains(columna.DataField))
            {
                if (dataTable.Columns[columna.DataField].AllowDBNull)
                {
                    if (vista.ActiveEditor != null)
                    {
                        vista.ActiveEditor.EditValue = System.DBNull.Value;
                    }
                }
                else if (vista.ActiveEditor != null)
                {
                    vista.ActiveEditor.EditValue = aou.atu.c();
                }
            }
            else if (vista.ActiveEditor != null)
            {
                vista.ActiveEditor.EditValue = aou.atu.c();
            }
        }
        else if (vista.ActiveEditor != null)
        {
            vista.ActiveEditor.EditValue = System.DBNull.Value;
        }
        // CloseEditor commits the value just set to the outer grid.
        vista.CloseEditor();
    }

    /// <summary>
    /// Handles keys typed in the popup search box: Enter commits a value, F5 reloads the list, and
    /// Shift+Delete clears the cell.
    /// </summary>
    private void OnBusquedaKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
        {
            // This branch runs when no popup row is focused, the user has typed something and the
            // column's DatoEnCombo is off. The typed text is then committed even when it matches
            // no row.
            if (vistaPopup.FocusedRowHandle == int.MinValue && !string.IsNullOrEmpty(textoBusqueda.Text) && !columna.DatoEnCombo)
            {
                // Only one of these casts succeeds: DataRowView for DataTable data, or one of the
                // two row classes for the server-mode source.
                System.Data.DataRowView filaVista = vistaPopup.GetRow(0) as System.Data.DataRowView;
                TorvoDex.RowGridComboString filaString = vistaPopup.GetRow(0) as TorvoDex.RowGridComboString;
                TorvoDex.RowGridComboInt filaInt = vistaPopup.GetRow(0) as TorvoDex.RowGridComboInt;
                bool encontrado = false;
                string clave = null;
                if (filaVista != null)
                {
                    for (int i = 0; i < filaVista.Row.Table.Columns.Count; i++)
                    {
                        // Any field of the first listed row may match, case-insensitively, but the
                        // key is always the first field. Example: typing "torn" matches a row
                        // ("A10", "Tornillo"), so "A10" replaces the typed text.
                        if (filaVista[i].ToString().Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                        {
                            encontrado = true;
                            clave = filaVista[0].ToString();
                            break;
                        }
                    }
                }
                else if (filaString != null)
                {
                    if (filaString.Clave0.Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    if (filaString.Descrip1 != null && filaString.Descrip1.Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    if (filaString.Descrip2 != null && filaString.Descrip2.Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    // The key is set even if nothing matched; it is only used when encontrado is
                    // true.
                    clave = filaString.Clave0;
                }
                else if (filaInt != null)
                {
                    if (filaInt.Clave0.ToString().Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    if (filaInt.Descrip1.ToString().Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    if (filaInt.Descrip2 != null && filaInt.Descrip2.Contains(textoBusqueda.Text, System.StringComparison.OrdinalIgnoreCase))
                    {
                        encontrado = true;
                    }

                    clave = filaInt.Clave0.ToString();
                }
                // On a match, the first row is focused and the search text becomes that row's key,
                // so the key is what reaches the cell.
                if (encontrado)
                {
                    vistaPopup.FocusedRowHandle = 0;
                    vistaPopup.Focus();
                    textoBusqueda.Text = clave;
                    vistaPopup.CloseEditor();
                }
                // Whether or not a row matched, the search text is stored and written straight
                // into the cell editor. This is how a value that is not in the list can be
                // entered.
                TextoEscrito = textoBusqueda.Text;
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (vista.ActiveEditor != null)
                {
                    vista.ActiveEditor.EditValue = textoBusqueda.Text;
                }
                vista.CloseEditor();
            }
            else if (vistaPopup.FocusedRowHandle == int.MinValue && !string.IsNullOrEmpty(textoBusqueda.Text) && vistaPopup.RowCount > 0)
            {
                vistaPopup.FocusedRowHandle = 0;
                DevExpress.XtraLayout.LayoutControl layout = vistaPopup.GridControl.Parent as DevExpress.XtraLayout.LayoutControl;
                if (layout != null)
                {
                    DevExpress.XtraEditors.Popup.PopupBaseForm popupBaseForm = (DevExpress.XtraEditors.Popup.PopupBaseForm)layout.ParentForm;
                    if (popupBaseForm != null)
                    {
                        popupBaseForm.ClosePopup();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                }
            }
        }
        // F5 reloads the list from the database and refreshes the column's value items, then
        // reopens the editor.
        if (e.KeyCode == System.Windows.Forms.Keys.F5)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
            // Clearing SqlActual makes a later CargaEsquema see the resolved SQL as changed.
            SqlActual = aou.atu.c();
            CargaCombo();
            RefrescaValueItems();
            Vista.ShowEditor();
        }
        // Shift+Delete runs ClearClick, then stores a fixed text in string columns or DBNull in
        // other columns, and commits.
        if (e.KeyCode == System.Windows.Forms.Keys.Delete && e.Shift)
        {
            ClearClick();
            if (((DevExpress.XtraGrid.Columns.GridColumn)columna).ColumnType == typeof(string))
            {
                if (vista.ActiveEditor != null)
                {
                    vista.ActiveEditor.EditValue = aou.atu.c();
                }
            }
            else if (vista.ActiveEditor != null)
            {
                vista.ActiveEditor.EditValue = System.DBNull.Value;
            }
            vista.CloseEditor();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    private void OnEditValueChanged(object sender, System.EventArgs e)
    {
        DevExpress.XtraEditors.SearchLookUpEdit editor = sender as DevExpress.XtraEditors.SearchLookUpEdit;
        // The row handle and row object are taken from the popup view so GetValor can read the
        // chosen row.
        filaSeleccionada = ((DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEditBase)editor.Properties).View.FocusedRowHandle;
        filaElegida = ((DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEditBase)editor.Properties).View.GetFocusedRow();
    }

    /// <summary>
    /// Reads the first column's field of the selected row through GetValor, which can trigger
    /// CargaCombo.
    /// </summary>
    string IComboGrid.Text
    {
        get
        {
            return GetValor(Columns[0].DataField).ToString();
        }

        set
        {
            // Setting the text through the interface always throws.
            throw new System.InvalidOperationException(aou.atu.rM());
        }
    }

    /// <summary>
    /// Reading the columns before any data source exists builds them from the schema, so callers
    /// see them without a full data load.
    /// </summary>
    public ICntGridUsuarioComboColumns Columns
    {
        get
        {
            if (DataSource == null)
            {
                CargaEsquema();
            }
            return columnas;
        }
    }

    string IComboGrid.Tag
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
    /// Visibility reflects the popup view; the setter ignores the value.
    /// </summary>
    bool IComboGrid.Visible
    {
        get
        {
            return PopupView.IsVisible;
        }

        set
        {
        }
    }

    /// <summary>
    /// Width is the popup form width; setting it keeps the current height.
    /// </summary>
    int IComboGrid.Width
    {
        get
        {
            return PopupFormSize.Width;
        }

        set
        {
            PopupFormSize = new System.Drawing.Size(value, PopupFormSize.Height);
        }
    }

    /// <summary>
    /// The interface DataField and ListField map onto ValueMember and DisplayMember.
    /// </summary>
    string IComboGrid.DataField
    {
        get
        {
            return ValueMember;
        }

        set
        {
            ValueMember = value;
        }
    }

    string IComboGrid.ListField
    {
        get
        {
            return DisplayMember;
        }

        set
        {
            DisplayMember = value;
        }
    }

    void IComboGrid.ReBind()
    {
    }

    public DraviVex.Valor[]? ParametrosSql
    {
        get
        {
            return parametrosSql;
        }

        set
        {
            parametrosSql = value;
        }
    }

    /// <summary>
    /// A changed Sql rebuilds the columns at once if data is already bound; otherwise the rebuild
    /// waits until Columns is read or the popup loads.
    /// </summary>
    public string? Sql
    {
        get
        {
            return sql;
        }

        set
        {
            // Assigning the same text again does nothing, so no schema query is repeated.
            if (value != sql)
            {
                sql = value;
                if (DataSource != null)
                {
                    CargaEsquema();
                }
            }
        }
    }

    internal string SqlActual
    {
        get
        {
            return sqlActual;
        }

        set
        {
            sqlActual = value;
        }
    }

    /// <summary>
    /// The getter reports StartsWith as EBusquedaEmpiezaPor and any other filter mode as
    /// EBusquedaContiene.
    /// </summary>
    public RalvoVex.ETipoBusquedaCombos TipoBusquedaCombo
    {
        get
        {
            if (PopupFilterMode == DevExpress.XtraEditors.PopupFilterMode.StartsWith)
            {
                return RalvoVex.ETipoBusquedaCombos.EBusquedaEmpiezaPor;
            }
            return RalvoVex.ETipoBusquedaCombos.EBusquedaContiene;
        }
        set
        {
            // The enum value 0 selects the Contains filter mode, and EBusquedaEmpiezaPor selects
            // StartsWith.
            if (value != 0)
            {
                if (value == RalvoVex.ETipoBusquedaCombos.EBusquedaEmpiezaPor)
                {
                    PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
                }

                return;
            }
            PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
        }
    }

    /// <summary>
    /// Resolves the SQL, loads the data as a local DataTable or a server-mode source, and then
    /// rebuilds the popup columns from the query's select list.
    /// </summary>
    public void CargaCombo()
    {
        TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
        RalvoVex.ICampoGrid campoUsuarioGrid = columna;
        string text = Sql;
        // When the SQL starts with a fixed marker, the rest of the text names a value in the
        // parent CntGridUsuario, and that value is the real SQL.
        if (text.StartsWith(aou.atu.cB()))
        {
            string strtCampoUsuario = text.Substring(1);
            text = (string)(((DevExpress.XtraGrid.Views.Base.BaseView)(columna as DevExpress.XtraGrid.Columns.GridColumn).View).GridControl.Parent as RalvoVex.CntGridUsuario).GetValue(strtCampoUsuario);
        }
        // Field references are replaced from the parent grid's current row when the column
        // refreshes by row or the text contains a fixed marker.
        if (campoUsuarioGrid.RowRefreshCombo || text.IndexOf(aou.atu.n()) > -1)
        {
            text = DraviVex.GalmeTix.Current.GetService<TorvoDex.IObjetos>().ReemplazaCamposSql(text, (columna as DevExpress.XtraGrid.Columns.GridColumn).View.GridControl.Parent as RalvoVex.ICntGridUsuario);
        }
        SqlActual = text;
        System.Data.DataTable? dataTable = null;
        // The resolved SQL is kept in text2 because text may be replaced with the generated server
        // query; the column captions come from text2.
        string text2 = text;
        if (EsConsultaServidor())
        {
            if (contextoErp == null)
            {
                DraviVex.GalmeTix current = DraviVex.GalmeTix.Current;
                contextoErp = current.GetService<TorvoDex.IDbContextERP>();
            }
            // When generation yields null or empty text, a fixed query text is used instead.
            text = GeneraSqlServidor();
            if (string.IsNullOrEmpty(text))
            {
                text = aou.atu.zM();
            }
            DevExpress.Data.Linq.EntityServerModeSource? entityServerModeSource = null;
            // An existing server-mode source is reused; a new one is created only when the data
            // source is missing or of another kind.
            if (DataSource == null || !(DataSource is DevExpress.Data.Linq.EntityServerModeSource))
            {
                entityServerModeSource = CreaServerModeSource();
                entityServerModeSource.InconsistencyDetected += OnInconsistencyDetected;
                DataSource = entityServerModeSource;
            }
            entityServerModeSource = (DevExpress.Data.Linq.EntityServerModeSource)DataSource;
            // The queryable is attached only once, so a reused source keeps its earlier query.
            if (entityServerModeSource.QueryableSource == null)
            {
                entityServerModeSource.QueryableSource = CreaQueryableSource();
            }
            cargado = true;
        }
        else
        {
            // The list is marked as loaded even when there is no SQL or no table comes back, so
            // GetValor and QueryPopUp do not retry until F5 or an SQL change.
            cargado = true;
            if (!string.IsNullOrEmpty(text))
            {
                dataTable = service.GetDataTable(text, ParametrosSql);
                DataSource = dataTable;
            }
            if (dataTable == null)
            {
                return;
            }
        }
        // Both texts are parsed. In server mode the generated query supplies the field aliases and
        // the resolved SQL supplies the captions.
        CadenaSqlSelect cadenaSqlSelect = CadenaSqlSelect.ParseSql(text);
        CadenaSqlSelect cadenaSqlSelect2 = CadenaSqlSelect.ParseSql(text2);
        columnas.Clear();
        base.View.Columns.Clear();
        TextoEscrito = null;
        bool flag = false;
        // Only positions present in both parses are used. Example: 3 aliases in text2 and 2 in the
        // generated query give 2 columns.
        for (int i = 0; i < cadenaSqlSelect2.CamposSelectSoloAlias.Count; i++)
        {
            if (i == cadenaSqlSelect.CamposSelectSoloAlias.Count)
            {
                break;
            }
            string campoSelect = cadenaSqlSelect.CamposSelectSoloAlias[i];
            DraviVex.ICntGridUsuarioComboColumn current = DraviVex.GalmeTix.Current.GetScopedService<DraviVex.ICntGridUsuarioComboColumn>();
            // base.View.Columns.Count equals i here, because the columns were cleared and one is
            // added per pass; the caption therefore comes from the same position in the resolved
            // SQL.
            if (EsConsultaServidor())
            {
                current.DataField = campoSelect;
                ((DevExpress.XtraGrid.Columns.GridColumn)current).Caption = cadenaSqlSelect2.CamposSelectSoloAlias[base.View.Columns.Count];
            }
            else
            {
                // If an alias is not a DataTable column, the table column at the same position is
                // bound instead.
                if (dataTable.Columns.Contains(campoSelect))
                {
                    current.DataField = campoSelect;
                }
                else
                {
                    current.DataField = dataTable.Columns[base.View.Columns.Count].ColumnName;
                }
                ((DevExpress.XtraGrid.Columns.GridColumn)current).Caption = campoSelect;
            }
            current.Visible = true;
            // The first column becomes both ValueMember and DisplayMember. Its width is the grid
            // column's width only inside an ICntGridDefProd parent, and 0 otherwise, which flag
            // records.
            if (base.View.Columns.Count == 0)
            {
                current.Width = (vista.GridControl != null && vista.GridControl.Parent is RalvoVex.ICntGridDefProd) ? campoUsuarioGrid.Column.Width : 0;
                if (current.Width == 0)
                {
                    flag = true;
                }
                if (ValueMember != current.DataField)
                {
                    ValueMember = current.DataField;
                }
                if (DisplayMember != current.DataField)
                {
                    DisplayMember = current.DataField;
                }
            }
            else
            {
                // With a zero-width first column and the StartsWith filter, DisplayMember moves to
                // the second column. Example: parent not ICntGridDefProd and a column width of 120
                // mean the key column is 0 wide and the second column is displayed.
                if (flag && PopupFilterMode == DevExpress.XtraEditors.PopupFilterMode.StartsWith && campoUsuarioGrid.Column.Width > 0)
                {
                    DisplayMember = current.DataField;
                    flag = false;
                }
                current.Width = campoUsuarioGrid.Column.Width;
            }
            // Each column keeps a reference back to this combo, and each is added to both the view
            // and the columnas collection so the two stay in step.
            current.Combo = this;
            base.View.Columns.Add((DevExpress.XtraGrid.Columns.GridColumn)current);
            columnas.Add(current, ((DevExpress.XtraGrid.Columns.GridColumn)current).FieldName);
        }
    }

    /// <summary>
    /// Marks server-mode inconsistency events as handled, so the source skips its own handling of
    /// them.
    /// </summary>
    private void OnInconsistencyDetected(object sender, DevExpress.Data.Linq.LinqServerModeInconsistencyDetectedEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Chooses server mode. A value set on the column wins; otherwise rows are counted once and the
    /// answer is cached. An empty or unparsable SqlActual returns false without caching.
    /// </summary>
    private bool EsConsultaServidor()
    {
        RalvoVex.ICampoGrid campoGrid = columna;
        if (campoGrid.ConsultaServidor.HasValue)
        {
            return campoGrid.ConsultaServidor.Value;
        }
        if (!consultaServidor.HasValue)
        {
            if (string.IsNullOrEmpty(SqlActual))
            {
                return false;
            }
            try
            {
                CadenaSqlSelect.ParseSql(SqlActual);
            }
            catch
            {
                return false;
            }
            TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
            // Server mode is chosen when the count reaches a session parameter. Example: a
            // threshold of 500 and 1200 rows give true.
            bool value = service.CuentaRegistros(SqlActual, ParametrosSql, true) >= (int)service.Sesion.ParametroValor(aou.atu.zm());
            consultaServidor = value;
        }
        return consultaServidor.Value;
    }

    /// <summary>
    /// The element type follows the first schema column: string gives RowGridComboString, and int,
    /// short or byte give RowGridComboInt. The key expression is a fixed property name.
    /// </summary>
    private DevExpress.Data.Linq.EntityServerModeSource CreaServerModeSource()
    {
        TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
        if (esquema == null)
        {
            esquema = service.GetCachedSchema(SqlActual);
        }
        System.Data.DataColumn dataColumn = esquema.Columns[0];
        System.Type? elementType = null;
        if (dataColumn.DataType == typeof(string))
        {
            elementType = typeof(TorvoDex.RowGridComboString);
        }
        if (dataColumn.DataType == typeof(int) || dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
        {
            elementType = typeof(TorvoDex.RowGridComboInt);
        }
        return new DevExpress.Data.Linq.EntityServerModeSource
        {
            ElementType = elementType,
            KeyExpression = aou.atu.zN()
        };
    }

    /// <summary>
    /// Runs the generated SQL as raw SQL on the entity set that matches the first column's type;
    /// AsNoTracking keeps EF Core from tracking the read rows.
    /// </summary>
    private System.Linq.IQueryable? CreaQueryableSource()
    {
        TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
        if (esquema == null)
        {
            esquema = service.GetCachedSchema(SqlActual);
        }
        System.Data.DataColumn dataColumn = esquema.Columns[0];
        string sql = GeneraSqlServidor();
        if (dataColumn.DataType == typeof(string))
        {
            return contextoErp.GridCombosString.FromSqlRaw(sql).AsNoTracking();
        }
        if (dataColumn.DataType == typeof(int) || dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
        {
            return contextoErp.GridCombosInt.FromSqlRaw(sql).AsNoTracking();
        }
        return null;
    }

    /// <summary>
    /// Rewrites SqlActual into a fixed shape of up to three aliased fields plus the original FROM,
    /// WHERE, ORDER BY and concatenated queries, so the rows map onto the server-mode row classes.
    /// </summary>
    private string GeneraSqlServidor()
    {
        TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
        try
        {
            CadenaSqlSelect cadenaSqlSelect = CadenaSqlSelect.ParseSql(SqlActual);
            if (esquema == null)
            {
                // With parameters the schema is read uncached through GetSchema; without them the
                // cached schema is used.
                esquema = ((ParametrosSql != null && ParametrosSql.Count() > 0) ? service.GetSchema(SqlActual, ParametrosSql) : service.GetCachedSchema(SqlActual));
            }
            System.Data.DataColumn dataColumn = esquema.Columns[0];
            string solo = aou.atu.zn();
            string solo2 = aou.atu.zO();
            string solo3 = aou.atu.zo();
            string text = aou.atu.c();
            string text2 = aou.atu.c();
            string text3 = aou.atu.c();
            string text4 = aou.atu.c();
            string text5 = aou.atu.c();
            string text6 = aou.atu.c();
            // A fixed keyword found anywhere in SqlActual is carried over to follow the start of
            // the generated select.
            if (SqlActual.Contains(aou.atu.zP(), System.StringComparison.OrdinalIgnoreCase))
            {
                text5 = aou.atu.zP();
            }
            // The first two select fields and schema columns are read without a check, so a query
            // with fewer than two fields throws here; the catch then traces the error and returns
            // fixed text.
            int count = cadenaSqlSelect.CamposSelectSinAlias.Count;
            string text7 = cadenaSqlSelect.CamposSelectSinAlias[0];
            // A short or byte first or second field is wrapped in fixed text; a third field is
            // wrapped when it is not a string. Each field then gets its own fixed alias suffix.
            if (dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
            {
                text7 = aou.atu.zp() + text7 + aou.atu.j();
            }
            solo = text7 + aou.atu.zQ();
            dataColumn = esquema.Columns[1];
            text7 = cadenaSqlSelect.CamposSelectSinAlias[1];
            if (dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
            {
                text7 = aou.atu.zp() + text7 + aou.atu.j();
            }
            solo2 = aou.atu.ad() + text7 + aou.atu.zq();
            if (count > 2)
            {
                System.Data.DataColumn dataColumn2 = esquema.Columns[2];
                solo3 = cadenaSqlSelect.CamposSelectSinAlias[2];
                if (dataColumn2.DataType != typeof(string))
                {
                    solo3 = aou.atu.zR() + solo3 + aou.atu.j();
                }
                solo3 = aou.atu.ad() + solo3 + aou.atu.zr();
            }
            // Parameters are substituted from the highest index down, so that a prefix plus 1 is
            // not replaced inside a prefix plus 10. Example: with 11 parameters, index 10 is
            // handled before index 1.
            if (ParametrosSql != null && ParametrosSql.Count() > 0)
            {
                string text8 = SqlActual;
                for (int num = ParametrosSql.Length - 1; num >= 0; num--)
                {
                    text8 = System.Text.RegularExpressions.Regex.Replace(text8, aou.atu.ll() + num, ParametrosSql[num].ToSqlString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                cadenaSqlSelect = CadenaSqlSelect.ParseSql(text8);
            }
            if (!string.IsNullOrEmpty(cadenaSqlSelect.From))
            {
                text = cadenaSqlSelect.From;
            }
            if (!string.IsNullOrEmpty(cadenaSqlSelect.Where))
            {
                text2 = cadenaSqlSelect.Where;
            }
            // ORDER BY is reduced to its field name by removing fixed text and a 4- or 5-character
            // suffix; the 5-character one clears flag. Ordering by the first or second field, or
            // by its alias, is then replaced with fixed orderings.
            if (!string.IsNullOrEmpty(cadenaSqlSelect.OrderBy))
            {
                text3 = cadenaSqlSelect.OrderBy;
                bool flag = true;
                string text9 = text3.Replace(aou.atu.K(), aou.atu.c(), System.StringComparison.OrdinalIgnoreCase).Trim();
                if (text9.EndsWith(aou.atu.uf(), System.StringComparison.OrdinalIgnoreCase))
                {
                    text9 = text9.Substring(0, text9.Length - 4);
                }
                if (text9.EndsWith(aou.atu.uF(), System.StringComparison.OrdinalIgnoreCase))
                {
                    flag = false;
                    text9 = text9.Substring(0, text9.Length - 5);
                }
                if (text9.Equals(cadenaSqlSelect.CamposSelectSinAlias[0]))
                {
                    text3 = aou.atu.zS();
                }
                else if (text9.Equals(cadenaSqlSelect.CamposSelectSoloAlias[0]) && !cadenaSqlSelect.CamposSelectSoloAlias[0].Equals(cadenaSqlSelect.CamposSelectSinAlias[0]))
                {
                    text3 = aou.atu.zS();
                }
                else if (count > 1)
                {
                    if (text9.Equals(cadenaSqlSelect.CamposSelectSinAlias[1]))
                    {
                        text3 = aou.atu.zS();
                    }
                    else if (text9.Equals(cadenaSqlSelect.CamposSelectSoloAlias[1]) && !cadenaSqlSelect.CamposSelectSoloAlias[1].Equals(cadenaSqlSelect.CamposSelectSinAlias[1]))
                    {
                        text3 = aou.atu.zs();
                    }
                }
                // The removed 5-character suffix is added back only when the ORDER BY was
                // rewritten; an unchanged clause still contains it.
                if (!flag && !text3.Equals(cadenaSqlSelect.OrderBy))
                {
                    text3 += aou.atu.uF();
                }
                text4 = aou.atu.zT();
            }
            // Each concatenated query is reduced to three fields; missing second or third fields
            // are filled with fixed text, so every part has the same column count.
            if (cadenaSqlSelect.ConsultasConcatenadas != null && cadenaSqlSelect.ConsultasConcatenadas.Count > 0)
            {
                foreach (LorlaRo.ConsultaConcatenada consultasConcatenada in cadenaSqlSelect.ConsultasConcatenadas)
                {
                    CadenaSqlSelect consulta = consultasConcatenada.Consulta;
                    string text10 = aou.atu.cV() + consulta.CamposSelectSinAlias[0];
                    text10 += aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 1) ? consulta.CamposSelectSinAlias[1] : aou.atu.aT());
                    text10 += aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 2) ? consulta.CamposSelectSinAlias[2] : aou.atu.aT());
                    text10 = text10 + aou.atu.D() + consulta.From + aou.atu.D() + consulta.Where;
                    text6 = text6 + aou.atu.aa() + text10;
                }
            }
            // Joins the pieces in order: start of the select, optional keyword and ORDER BY text,
            // the three fields, FROM, WHERE, ORDER BY and the concatenated queries.
            return aou.atu.cV() + text5 + text4 + aou.atu.D() + solo + solo2 + solo3 + aou.atu.D() + text + aou.atu.D() + text2 + aou.atu.D() + text3 + text6;
        }
        catch (System.Exception ex)
        {
            // Errors are traced rather than thrown, and CargaCombo replaces the empty result with
            // its fallback query.
            service.Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.zt(), aou.atu.zU(), 0, ex.Message);
            return aou.atu.c();
        }
    }

    /// <summary>
    /// Builds the columns from the schema alone when the resolved SQL differs from SqlActual. It
    /// also clears cargado, so the rows load later on demand.
    /// </summary>
    private void CargaEsquema()
    {
        TorvoDex.IConexion service = DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>();
        RalvoVex.ICampoGrid campoUsuarioGrid = columna;
        string sql = Sql;
        if (sql.StartsWith(aou.atu.cB()))
        {
            string strtCampoUsuario = sql.Substring(1);
            sql = (string)(((DevExpress.XtraGrid.Views.Base.BaseView)(columna as DevExpress.XtraGrid.Columns.GridColumn).View).GridControl.Parent as RalvoVex.ICntGridUsuario).GetValue(strtCampoUsuario);
        }
        if (campoUsuarioGrid.RowRefreshCombo || sql.IndexOf(aou.atu.n()) > -1)
        {
            sql = DraviVex.GalmeTix.Current.GetService<TorvoDex.IObjetos>().ReemplazaCamposSql(sql, (columna as DevExpress.XtraGrid.Columns.GridColumn).View.GridControl.Parent as RalvoVex.ICntGridUsuario);
        }
        // An unchanged resolved SQL leaves both the columns and the data source untouched.
        if (!(sql == SqlActual))
        {
            SqlActual = sql;
            System.Data.DataTable? dataTable = null;
            cargado = false;
            if (!string.IsNullOrEmpty(sql))
            {
                dataTable = service.GetSchema(sql, ParametrosSql);
                DataSource = dataTable;
            }
            if (dataTable == null)
            {
                return;
            }
            CadenaSqlSelect cadenaSqlSelect = CadenaSqlSelect.ParseSql(sql);
            columnas.Clear();
            base.View.Columns.Clear();
            TextoEscrito = null;
            foreach (string campoSelect in cadenaSqlSelect.CamposSelectSoloAlias)
            {
                DraviVex.ICntGridUsuarioComboColumn current = DraviVex.GalmeTix.Current.GetScopedService<DraviVex.ICntGridUsuarioComboColumn>();
                if (dataTable.Columns.Contains(campoSelect))
                {
                    current.DataField = campoSelect;
                }
                else
                {
                    // The fallback binds by position. Example: the third alias missing from the
                    // schema table binds the table's third column, since two columns were already
                    // added.
                    current.DataField = dataTable.Columns[base.View.Columns.Count].ColumnName;
                }
                ((DevExpress.XtraGrid.Columns.GridColumn)current).Caption = campoSelect;
                current.Visible = true;
                if (base.View.Columns.Count == 0)
                {
                    // As in CargaCombo, the first column supplies both ValueMember and
                    // DisplayMember, and it has a width only inside an ICntGridDefProd parent.
                    current.Width = (vista.GridControl != null && vista.GridControl.Parent is RalvoVex.ICntGridDefProd) ? campoUsuarioGrid.Column.Width : 0;
                    if (ValueMember != current.DataField)
                    {
                        ValueMember = current.DataField;
                    }
                    if (DisplayMember != current.DataField)
                    {
                        DisplayMember = current.DataField;
                    }
                }
                else
                {
                    current.Width = campoUsuarioGrid.Column.Width;
                }
                current.Combo = this;
                base.View.Columns.Add((DevExpress.XtraGrid.Columns.GridColumn)current);
                columnas.Add(current, ((DevExpress.XtraGrid.Columns.GridColumn)current).FieldName);
            }
        }
    }

    /// <summary>
    /// Sets a fixed SQL text, which can rebuild the schema while a source is still bound, and then
    /// unbinds the data.
    /// </summary>
    public void LimpiaCombo()
    {
        Sql = aou.atu.c();
        DataSource = null;
    }

    /// <summary>
    /// Reloads the value items of the repository item registered in the grid under a fixed prefix
    /// plus the column's Nombre; nothing happens when no such item exists.
    /// </summary>
    private void RefrescaValueItems()
    {
        RalvoVex.ICampoGrid campoGrid = columna;
        DevExpress.XtraGrid.GridControl gridControl = (columna as DevExpress.XtraGrid.Columns.GridColumn).View.GridControl;
        DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem = gridControl.RepositoryItems[aou.atu.YQ() + campoGrid.Nombre];
        if (repositoryItem != null)
        {
            (gridControl.Parent as RalvoVex.CntGridUsuario).CargaValueItems(repositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit, campoGrid.ValueItems, campoGrid.ValueItemsSqlParams);
        }
    }

    /// <summary>
    /// Returns a field of the last chosen row, loading the list first if needed; it returns an
    /// empty value when no row has been chosen.
    /// </summary>
    internal DraviVex.Valor GetValor(string campo)
    {
        if (!cargado)
        {
            CargaCombo();
        }
        if (filaSeleccionada < 0)
        {
            return DraviVex.ValorEmpty.Value;
        }
        if (DataSource is DevExpress.Data.Linq.EntityServerModeSource)
        {
            // In server mode the rows are not held locally, so the values are read from the row
            // object that was focused in the popup when the value changed.
            TorvoDex.RowGridComboString? filaString = filaElegida as TorvoDex.RowGridComboString;
            TorvoDex.RowGridComboInt? filaInt = filaElegida as TorvoDex.RowGridComboInt;
            if (filaString == null && filaInt == null)
            {
                return DraviVex.ValorEmpty.Value;
            }
            // The field name is lowercased and compared with three fixed names that map to Clave0,
            // Descrip1 and Descrip2; null values become DBNull, and other names give an empty
            // value.
            string text = campo.ToLower();
            if (text == aou.atu.zu())
            {
                return new DraviVex.Valor((filaString != null ? (object?)filaString.Clave0 : filaInt.Clave0) ?? System.DBNull.Value);
            }
            if (text == aou.atu.zV())
            {
                return new DraviVex.Valor((filaString != null ? (object?)filaString.Descrip1 : filaInt.Descrip1) ?? System.DBNull.Value);
            }
            if (text == aou.atu.zv())
            {
                return new DraviVex.Valor((filaString != null ? (object?)filaString.Descrip2 : filaInt.Descrip2) ?? System.DBNull.Value);
            }
            return DraviVex.ValorEmpty.Value;
        }
        // In local mode the field is read by column name from the chosen DataRowView.
        return new DraviVex.Valor(((System.Data.DataRowView)filaElegida).Row[campo]);
    }

    /// <summary>
    /// Called through BeginInvoke from OnQueryPopUp, after the data has loaded.
    /// </summary>
    private void MuestraEditor()
    {
        vista.ShowEditor();
    }
}
