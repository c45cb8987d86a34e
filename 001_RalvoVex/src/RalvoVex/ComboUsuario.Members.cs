using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.XtraGrid.Columns;
using DraviVex;
using TorvoDex;

namespace RalvoVex
{
    // Members of ComboUsuario that the other parts use.
    public partial class ComboUsuario
    {
        #region Campos
        string ultimoTexto = string.Empty;                    // last text shown by the editor
        bool inicializando;                                   // Inicializa in progress
        bool seguirCambios;                                   // change tracking on (off while the control itself rewrites the value)
        internal bool formularioDeshabilitado;                // the form was disabled (set by Form.Enabled)
        bool dwv, dww, captionVisible, dwy, dwz, bloqueoEventos;
        bool m, n, o, r, M, N, O, P, R;
        internal bool fuerzaInicializacionEnRecarga;          // force Inicializa again after Recargar (set by ComboUsuarioMult)
        internal int indiceEnMult;                            // position of the combo inside a ComboUsuarioMult
        internal bool g_;
        bool resized;
        int nColumnas;
        string coleccionWhere;
        string datoCampoDependiente;
        string _strNotInList = string.Empty;
        bool _modoSelectGridLookupEdit;
        bool _lblCaptionAplicandoEstilo;
        Valor _pValor;
        bool p_Enabled = true;
        IComboUsuario.NotInListEventHandler NotInListEvent;
        EventHandler ResizeEvent;
        IControlEnlazable.CaptionClickEventHandler CaptionClickEvent;
        #endregion

        #region IComboUsuario
        [DefaultValue(1), Category("Ahora")]
        public int CActiva { get => columnaActiva; set => columnaActiva = value; }

        [DefaultValue(0), Category("Ahora")]
        public int NColumnas { get => nColumnas; set => nColumnas = value; }

        [DefaultValue(""), Category("Ahora")]
        public string C2Descrip { get => c2Descrip; set => c2Descrip = value; }

        [DefaultValue(""), Category("Ahora")]
        public string C3Descrip { get => c3Descrip; set => c3Descrip = value; }

        /// <summary>
        /// The query (or collection description) the combo loads its rows from.
        /// </summary>
        [DefaultValue(""), Category("Ahora")]
        public string Descripcion { get => descripcion; set => descripcion = value; }

        [DefaultValue(false), Category("Ahora")]
        public bool Agregar { get => agregar; set => agregar = value; }

        [DefaultValue(false), Category("Ahora")]
        public bool AgregarFueraDeLista { get => pAgregarFueraDeLista; set => pAgregarFueraDeLista = value; }

        [DefaultValue(null), Category("Ahora")]
        public string Coleccion { get => coleccion; set => coleccion = value; }

        [DefaultValue(null), Category("Ahora")]
        public string ColeccionWhere { get => coleccionWhere; set => coleccionWhere = value; }

        [DefaultValue(null), Browsable(false)]
        public string DatoCampoDependiente { get => datoCampoDependiente; set => datoCampoDependiente = value; }

        [DefaultValue(true), Browsable(false)]
        public bool ForzarRecargaDatosCombo { get => forzarRecarga; set => forzarRecarga = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutorizadoPintadoCampoNecesario { get => autorizadoPintado; set => autorizadoPintado = value; }

        [Browsable(false)]
        public Valor Caption { get => CaptionControl; set => CaptionControl = value; }

        [Browsable(false)]
        public ICntLabel ControlLabel => lblCaption;

        [Browsable(false)]
        public int Index => this.GetIndex();

        [Browsable(false)]
        public int LBound => this.GetLBound();

        [Browsable(false)]
        public int UBound => this.GetUBound();

        int IControlArray.Count => this.GetCount();

        /// <summary>
        /// The key of the selected row.
        /// </summary>
        [Browsable(false)]
        public Valor ValorCombo => new Valor(cboCombo.EditValue);

        [Browsable(false)]
        public int ListCount => Count();

        /// <summary>
        /// Position of the selected row in the list, -1 when none is selected.
        /// </summary>
        [Browsable(false)]
        public int Row
        {
            get
            {
                object fila = cboCombo.Properties.GetRowByKeyValue(cboCombo.EditValue);
                return fila == null || !(ListBindingHelper.GetList(cboCombo.Properties.DataSource) is IList lista) ? -1 : lista.IndexOf(fila);
            }
        }

        /// <summary>
        /// The loaded rows as a two-dimensional array.
        /// </summary>
        [Browsable(false)]
        public IXArrayDB MatrizOrigen
        {
            get
            {
                var matriz = new DataAccess.XArrayDB();
                matriz.LoadFromDataTable(tablaDatos);
                return matriz;
            }
        }

        /// <summary>
        /// The configured columns (C1 to C3, up to NColumnas) as grid columns.
        /// </summary>
        [Browsable(false)]
        public ICntGridUsuarioColumns Columns
        {
            get
            {
                var columnas = new CntGridUsuarioColumns();
                for (int i = 1; i <= Math.Min(NColumnas, 3); i++)
                {
                    var columna = new E.CntGridUsuarioColumn { Nombre = NombreColumna(i), Width = AnchuraColumna(i) };
                    columna.DataField = columna.Nombre;
                    columnas.Add(columna, columna.Nombre);
                }
                return columnas;
            }
        }

        /// <summary>
        /// Value of a column (by position from 1 or by name) in the selected row; empty when no row is
        /// selected.
        /// </summary>
        public Valor Column(Valor Index, bool tomarValorDirecto = false)
        {
            object fila = cboCombo.Properties.GetRowByKeyValue(cboCombo.EditValue);
            if (fila is RegistroCombo registro)
                return registro.GetValor((int)Index);
            if (fila is DataRowView vista)
                return new Valor(Index.IsNumeric() ? vista[(int)Index - 1] : vista[Index.ToString().ToUpper()]);
            return ValorEmpty.Value;
        }

        public int Count()
        {
            if (cboCombo.Properties.DataSource is ListaInternaCombo lista)
                return lista.Count;
            return (cboCombo.Properties.DataSource as DataTable ?? tablaDatos)?.Rows.Count ?? 0;
        }

        /// <summary>
        /// Loads the rows: in server mode through CargarDataSource, otherwise by running Descripcion
        /// on the background worker (CargaDatos_DoWork / CargaDatos_RunWorkerCompleted).
        /// </summary>
        public void Carga(bool Borra = true)
        {
            if (Borra)
                tablaDatos = null;
            if (UsaConsultaServidor())
            {
                CargarDataSource();
                return;
            }
            consultaCarga = ConsultaCombo();
            ConfiguraColumnas(bMuestraMemoria: false);
            if (!cargaDatos.IsBusy)
                cargaDatos.RunWorkerAsync();
        }

        public void SetDescripcionParams(string sql, params Valor[] parametros)
        {
            Descripcion = sql;
            pSqlParams = parametros;
        }
        #endregion

        #region Auxiliares
        /// <summary>
        /// Runs the query now (not on the worker) and shows its rows; the first query also takes the
        /// number of columns from the result.
        /// </summary>
        private void CargaInmediata(string sql, bool bPrimeraConsulta)
        {
            if (string.IsNullOrEmpty(sql))
                return;
            consultaCarga = sql;
            CargaDatos_DoWork(this, null);
            if (tablaDatos == null)
                return;
            if (bPrimeraConsulta && NColumnas == 0)
                NColumnas = Math.Min(tablaDatos.Columns.Count, 3);
            n = true;
            cboCombo.Properties.DataSource = tablaDatos;
            n = false;
            ConfiguraColumnas(bMuestraMemoria: false);
        }

        /// <summary>
        /// The query the combo runs.
        /// </summary>
        private string ConsultaCombo() => Descripcion ?? string.Empty;

        /// <summary>
        /// The rows to show: the loaded table, or the current source when none was loaded.
        /// </summary>
        private object DatosCombo() => (object)tablaDatos ?? cboCombo.Properties.DataSource;

        /// <summary>
        /// Rows loaded in memory can be filtered as the user types; server-mode rows cannot.
        /// </summary>
        private bool PermiteFiltrarEnMemoria() => !UsaConsultaServidor();

        /// <summary>
        /// Repaints the editor so the required-field frame follows the new value.
        /// </summary>
        private void RepintaEditor() => cboCombo.Invalidate();

        /// <summary>
        /// A new column name is applied to columns already set up.
        /// </summary>
        private void ActualizaColumnas()
        {
            if (vistaCombo.Columns.Count > 0)
                ConfiguraColumnas(usaListaInterna);
        }

        /// <summary>
        /// Reloads the combos that depend on this one.
        /// </summary>
        private void RecargaHijos()
        {
            foreach (ComboUsuario hijo in pCombosHijos ?? new System.Collections.Generic.List<ComboUsuario>())
                hijo.Recargar();
        }

        private void AsignaModificado(bool bModificado) => Modificado = bModificado;

        /// <summary>
        /// Sets up the popup columns C1 to C3 and the key/display member (column CActiva): over the
        /// in-memory list (RegistroCombo), the server-mode rows (RowComboClave*) or the loaded table
        /// (upper-cased column names).
        /// </summary>
        private void ConfiguraColumnas(bool bMuestraMemoria)
        {
            bool servidor = !bMuestraMemoria && cboCombo.Properties.DataSource is EntityServerModeSource;
            vistaCombo.Columns.Clear();
            for (int i = 1; i <= Math.Max(1, Math.Min(NColumnas, 3)); i++)
            {
                string campo = bMuestraMemoria ? (i == 1 ? nameof(RegistroCombo.C1Valor) : i == 2 ? nameof(RegistroCombo.C2Valor) : nameof(RegistroCombo.C3Valor))
                    : servidor ? (i == 1 ? nameof(RowComboClaveString.Clave0) : i == 2 ? nameof(RowComboClaveString.Descrip1) : nameof(RowComboClaveString.Descrip2))
                    : NombreColumna(i)?.ToUpper();
                var columna = new GridColumn { FieldName = campo, Caption = string.IsNullOrEmpty(DescripColumna(i)) ? NombreColumna(i) : DescripColumna(i), Width = AnchuraColumna(i) };
                columna.Visible = AnchuraColumna(i) > 0 || i == 1;
                vistaCombo.Columns.Add(columna);
                if (i == Math.Max(1, CActiva))
                {
                    cboCombo.Properties.ValueMember = campo;
                    cboCombo.Properties.DisplayMember = campo;
                }
            }
        }

        /// <summary>
        /// Focuses the popup row that holds the current value.
        /// </summary>
        private void showSelectItem()
        {
            int fila = Row;
            if (fila >= 0)
                cboCombo.Properties.View.FocusedRowHandle = fila;
        }

        /// <summary>
        /// Same handling as Enter pressed in the editor.
        /// </summary>
        private void KeyDevEnter() => Popup_KeyDown(cboCombo, new KeyEventArgs(Keys.Enter));

        /// <summary>
        /// A "starts with" search is a filter of its own, not rewritten to ignore accents.
        /// </summary>
        private bool EsFiltroPersonalizado() => TipoBusquedaCombo == ETipoBusquedaCombos.EBusquedaEmpiezaPor;
        #endregion
    }
}
