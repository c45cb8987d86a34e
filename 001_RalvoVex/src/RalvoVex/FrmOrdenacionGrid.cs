/*
 * Lets the user build a custom sort order for a user grid and optionally store it. The left grid
 * lists the sortable columns and the right grid holds the chosen order. Carga reads any stored
 * order for the grid from the session cache, fills both grids and replays that order through
 * CargaOrdenActual. The buttons then move rows between the grids through InsertarCampo and
 * EliminarCampo. On accept, Orden turns the right grid back into a text of DataFields, and
 * GuardaSeleccion can write it to the database. The form is hidden rather than closed, so the
 * caller can still read Orden and OK afterwards.
 */
namespace RalvoVex
{
    using static LorlaRo.CUtil;
    using DraviVex;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmOrdenacionGrid : Form
    {
        /// <summary>
        /// Short alias for the shared connection; every cache, SQL, trace and form-show call in
        /// this class goes through it.
        /// </summary>
        private TorvoDex.IConexion ebw => connection;

        /// <summary>
        /// Valor devuelto por el form
        /// </summary>
        private bool _Aceptado;

        /// <summary>
        /// Holds the visible columns of the source grid, keyed by Nombre. Orden and
        /// CargaOrdenActual use it to turn a grid row's Nombre back into its Column.DataField. It
        /// is rebuilt on each Carga.
        /// </summary>
        private IVB6Collection<ICampoGrid> _Campos;
        /// <summary>
        /// A value of 0 means the source grid has no stored configuration. The accept button can
        /// replace it with the id returned by Config_CreaCabecera.
        /// </summary>
        private System.Int32 _IdGrid;
        /// <summary>
        /// The numeric values 0 to 3 must match the Index of botEleccion_0 to botEleccion_3,
        /// because botEleccion_ClickEvent compares the clicked button's Index against these casts.
        /// </summary>
        private enum EGrid
        {
            Agregar,
            Quitar,
            AgregarTodos,
            QuitarTodos
        }

        /// <summary>
        /// Loaded from the cache row in Carga and shown in chkGuardaOrden.
        /// </summary>
        private bool _GuardaOrden;
        /// <summary>
        /// When this is false, accepting first creates a configuration header through _Grid before
        /// saving.
        /// </summary>
        private bool _ExisteConfiguracion;

        /// <summary>
        /// Inicialización de la ventana
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public FrmOrdenacionGrid()
        {
            try
            {
                // InitializeComponent must run first, because ConfiguraVentana sets properties on
                // Botonera, which is only created there.
                InitializeComponent();
                ConfiguraVentana();
            }

            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Carga de datos en la ventana
        /// </summary>
        /// <param name="aGrid">Grid sobre el que se realiza la ordenación a medida</param>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public void Carga(ICntGridUsuario aGrid)
        {
            IXArrayDB Datos = null;
            IXArrayDB DatosVa = null;
            String OrdenActual = null;
            try
            {
                _Grid = aGrid;
                this._IdGrid = aGrid.DameIdGrid();
                // A grid id of 0 skips the cache lookup entirely, so nothing is saved and no
                // stored order is loaded.
                if (this._IdGrid == 0)
                {
                    this._GuardaOrden = false;
                    this._ExisteConfiguracion = false;
                }
                else
                {
                    this._ExisteConfiguracion = true;
                    DataTable Cache = ebw.CacheSesion(atu.ayH);
                    // Filters the cached table on the grid id. If no row matches, the form behaves
                    // as if the id were 0.
                    DataView Vista = new DataView(Cache, atu.ajE + this._IdGrid, atu.c(), DataViewRowState.CurrentRows);
                    if (Vista.Count > 0)
                    {
                        DataRowView Fila = Vista[0];
                        this._GuardaOrden = (System.Boolean)Fila[atu.ajU];
                        OrdenActual = Fila[atu.LI].ToString();
                    }
                    else
                    {
                        this._GuardaOrden = false;
                        this._ExisteConfiguracion = false;
                    }
                }

                this.chkGuardaOrden.Value = this._GuardaOrden;

                // Columns are defined only while the grid is not Preparada. The ym, m and amN
                // columns defined here are the ones every later ColIndex lookup on grdPosibles
                // relies on.
                if (!(grdPosibles.Preparada))
                {
                    grdPosibles.Agregar = false;
                    grdPosibles.Eliminar = false;
                    grdPosibles.SelectorRegistros = false;

                    grdPosibles.AgregaColumna(atu.ym, 0, atu.ym, true, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);
                    grdPosibles.AgregaColumna(atu.m, 100, atu.m, true, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);
                    grdPosibles.AgregaColumna(atu.amN, 0, atu.amN, true, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);

                    grdPosibles.SoloArray = true;
                }

                Datos = DraviVex.GalmeTix.Current.GetScopedService<IXArrayDB>();
                // The array starts with no rows (upper bound -1). Rows are appended one per
                // visible column.
                Datos.ReDim(0, -1, 0, 3);

                this._Campos = new VB6Collection<ICampoGrid>();
                foreach (ICntGridUsuarioColumn Columna in aGrid.Columns)
                {
                    // Only visible columns can be sorted on. Hidden ones never reach _Campos or
                    // the grid.
                    if (Columna.Visible)
                    {
                        this._Campos.Add((ICampoGrid)Columna, Columna.Nombre);
                        Datos.AppendRows(1);
                        Datos[Datos.UpperBound(1), grdPosibles.ColIndex(atu.ym)] = Columna.Nombre;
                        Datos[Datos.UpperBound(1), grdPosibles.ColIndex(atu.m)] = Columna.Caption;
                        // Stores the 1-based position among the visible columns. For example, the
                        // third visible column appended gets upper bound 2 + 1 = 3. The value
                        // travels with the row between the two grids.
                        Datos[Datos.UpperBound(1), grdPosibles.ColIndex(atu.amN)] = Datos.UpperBound(1) + 1;
                    }
                }

                grdPosibles.Array = Datos;
                grdPosibles.ReBind();
                grdPosibles.Bookmark = 0;

                if (!(grdCampos.Preparada))
                {
                    grdCampos.Agregar = false;
                    grdCampos.Eliminar = false;
                    grdCampos.SelectorRegistros = false;

                    grdCampos.AgregaColumna(atu.ym, 0, atu.ym, true, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);
                    grdCampos.AgregaColumna(atu.m, 100, atu.m, true, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);
                    grdCampos.AgregaColumna(atu.aoS, 50, atu.aoS, false, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);
                    grdCampos.AgregaColumna(atu.amN, 0, atu.amN, false, atu.c(), false, atu.c(), false, atu.c(), false, null, false, null, null);

                    grdCampos.Campo(atu.aoS).Booleano = true;
                    grdCampos.ColumnaEscalada = atu.m;
                    grdCampos.SoloArray = true;
                }

                DatosVa = DraviVex.GalmeTix.Current.GetScopedService<IXArrayDB>();
                // The right grid also starts empty. It is only filled by CargaOrdenActual or by
                // the user.
                DatosVa.ReDim(0, -1, 0, 3);

                grdCampos.Array = DatosVa;
                grdCampos.ReBind();
                grdCampos.Bookmark = 0;

                // Must run after both grids are bound, because it moves rows out of
                // grdPosibles.Array into grdCampos.Array.
                CargaOrdenActual(OrdenActual);

                ebw.Obj.FormShow(this);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Carga las columnas en el orden que viene en el campo de ordenación
        /// </summary>
        /// <param name="campos">Campo orden de la tabla del grid</param>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public void CargaOrdenActual(System.String campos)
        {
            System.Boolean Ascendente;
            System.String NombreCampo;
            try
            {
                // A null or empty stored order leaves every column in the left grid.
                if (System.String.IsNullOrEmpty(campos))
                {
                    return;
                }

                // Splits on the same atu.ae separator that Orden uses to join parts, so a saved
                // order can be read back by this method.
                foreach (System.String Parte in campos.Split(atu.ae, System.StringSplitOptions.None))
                {
                    Ascendente = true;
                    NombreCampo = Parte;
                    // The suffix test ignores case. A matching part is marked descending and loses
                    // its last five characters, so the suffix length and this cut must stay in
                    // step.
                    if (Parte.ToLower().EndsWith(atu.YU))
                    {
                        Ascendente = false;
                        NombreCampo = Parte.Substring(0, Parte.Length - 5);
                    }

                    // The collection is indexed from 1 here. Each part is matched against
                    // DataField, not Nombre, ignoring case.
                    for (System.Int32 i = 1; i <= this._Campos.Count; ++i)
                    {
                        if (System.String.Equals(this._Campos[i].Column.DataField, NombreCampo, System.StringComparison.OrdinalIgnoreCase))
                        {
                            for (System.Int32 fila = 0; fila <= grdPosibles.Array.UpperBound(1); ++fila)
                            {
                                // Finds the left-grid row with the same Nombre, makes it current
                                // and moves it. The break is needed because InsertarCampo deletes
                                // that row, which shifts the indices of the rows after it.
                                if (grdPosibles.Array[fila, grdPosibles.ColIndex(atu.ym)].ToString().ToUpper() == this._Campos[i].Nombre.ToUpper())
                                {
                                    grdPosibles.Bookmark = fila;
                                    InsertarCampo(Ascendente);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Orden establecido
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public System.String Orden
        {
            get
            {
                System.String result = atu.c();
                System.String Nombre = atu.c();
                IXArrayDB Datos;

                System.String Resultado = atu.c();

                try
                {
                    // A negative bookmark on the right grid returns the initial result without
                    // reading any rows.
                    if (grdCampos.Bookmark < 0)
                    {
                        return result;
                    }

                    Datos = grdCampos.Array;
                    for (System.Int32 i = Datos.LowerBound(1); i <= Datos.UpperBound(1); ++i)
                    {
                        Nombre = (System.String)Datos[i, grdCampos.ColIndex(atu.ym)];
                        // The first row with an empty Nombre ends the scan. Rows after it are not
                        // included in the order.
                        if (System.String.IsNullOrEmpty(Nombre))
                        {
                            break;
                        }

                        if (Resultado.Length > 0)
                        {
                            Resultado += atu.ae;
                        }

                        // Rows whose aoS cell equals 0 get atu.pr appended. For example, rows A
                        // (ascending) then B (descending) give DataField(A) + atu.ae +
                        // DataField(B) + atu.pr.
                        Resultado = Resultado + _Campos[Nombre].Column.DataField + (Datos[i, grdCampos.ColIndex(atu.aoS)] == 0 ? atu.pr : atu.c());
                    }

                    result = Resultado;
                }
                catch (Exception)
                {
                    throw;
                }

                return result;
            }
        }

        /// <summary>
        /// Form cerrado por botón aceptar
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public System.Boolean OK
        {
            get
            {
                System.Boolean result = false;
                try
                {
                    result = this._Aceptado;
                }
                catch (Exception)
                {
                    throw;
                }

                return result;
            }
        }

        /// <summary>
        /// Evento producido al pulsar un botón de la botonera
        /// </summary>
        /// <param name="sender">Botón que ha lanzado el evento; su índice indica:
        /// 0 es agregar
        /// 1 es quitar
        /// 2 es agregar todo
        /// 3 es quitar todo</param>
        /// <exception cref="Exception">Lanza freeexception</exception>
        private void botEleccion_ClickEvent(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The button's Index selects the action through the EGrid values.
                System.Int32 n = ((ICntBoton)sender).Index;
                if (n == (System.Int32)EGrid.Agregar)
                {
                    InsertarCampo(true);
                    grdPosibles.Select();
                    // After a single add, focus and the current row return to the top of the left
                    // grid.
                    grdPosibles.Bookmark = 0;
                }
                else if (n == (System.Int32)EGrid.Quitar)
                {
                    EliminarCampo();
                }
                else if (n == (System.Int32)EGrid.AgregarTodos)
                {
                    // Each pass moves row 0, so the loop ends once the left grid has no rows left
                    // (upper bound below 0).
                    while (grdPosibles.Array.UpperBound(1) >= 0)
                    {
                        grdPosibles.Bookmark = 0;
                        InsertarCampo(true);
                    }
                }
                else if (n == (System.Int32)EGrid.QuitarTodos)
                {
                    EliminarTodosCampos();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserta en el grid de la derecha (Campos a los que se les aplica el orden)
        /// el campo del grid de la izquierda (Campos q se pueden ordenar) que viene en
        /// el bookmark
        /// </summary>
        /// <param name="aAscendente">True: El orden se hace ascendente</param>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public void InsertarCampo(System.Boolean aAscendente = true)
        {
            IXArrayDB _GrdCampos;
            try
            {
                // With no current row, the first row is used if one exists. Otherwise nothing
                // happens.
                if (IsBlank(grdPosibles.Bookmark))
                {
                    if (grdPosibles.RowCount > 0)
                    {
                        grdPosibles.Bookmark = 0;
                    }
                    else
                    {
                        return;
                    }
                }

                _GrdCampos = grdCampos.Array;
                _GrdCampos.AppendRows(1);
                // All values are copied from the current left row before that row is deleted
                // further down. Reversing this order would copy a different row or fail.
                _GrdCampos[_GrdCampos.UpperBound(1), grdCampos.ColIndex(atu.ym)] = grdPosibles.Array[(System.Int32)grdPosibles.Bookmark, grdPosibles.ColIndex(atu.ym)];
                _GrdCampos[_GrdCampos.UpperBound(1), grdCampos.ColIndex(atu.m)] = grdPosibles.Array[(System.Int32)grdPosibles.Bookmark, grdPosibles.ColIndex(atu.m)];
                // The direction is stored only in the right grid's aoS column. The left grid has
                // no such column.
                _GrdCampos[_GrdCampos.UpperBound(1), grdCampos.ColIndex(atu.aoS)] = aAscendente;
                _GrdCampos[_GrdCampos.UpperBound(1), grdCampos.ColIndex(atu.amN)] = grdPosibles.Array[(System.Int32)grdPosibles.Bookmark, grdPosibles.ColIndex(atu.amN)];

                grdCampos.Array = _GrdCampos;
                grdCampos.ReBind();

                // Removes the moved row, so the same column cannot be in both grids.
                grdPosibles.Array.DeleteRows((System.Int32)grdPosibles.Bookmark, 1);
                grdPosibles.ReBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Elimina el campo seleccionado de la lista de campos a los que se les aplica el orden
        /// y lo inserta en la lista de los campos que se puede hacer ordenación
        /// </summary>
        public void EliminarCampo()
        {
            System.String Campo_Anulado;
            IXArrayDB _grdCampos;
            try
            {
                // Does nothing when no valid row is current on the right grid.
                if (IsBlank(grdCampos.Bookmark) || (grdCampos.Bookmark < 0))
                {
                    return;
                }

                _grdCampos = grdCampos.Array;
                // A row with an empty caption is left in place.
                if (_grdCampos[(System.Int32)grdCampos.Bookmark, grdCampos.ColIndex(atu.m)].ToString().Length == 0)
                {
                    return;
                }

                Campo_Anulado = (System.String)_grdCampos[(System.Int32)grdCampos.Bookmark, grdCampos.ColIndex(atu.ym)];

                // Looks up the Nombre in _Campos and discards the result, so a missing key fails
                // here, before any row is moved.
                _ = _Campos[Campo_Anulado];

                // The column goes back to the end of the left grid, not to its earlier position.
                // Its amN number is carried back with it.
                grdPosibles.Array.AppendRows(1);
                grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.ym)] = _grdCampos[(System.Int32)grdCampos.Bookmark, grdCampos.ColIndex(atu.ym)];
                grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.m)] = _grdCampos[(System.Int32)grdCampos.Bookmark, grdCampos.ColIndex(atu.m)];
                grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.amN)] = _grdCampos[(System.Int32)grdCampos.Bookmark, grdCampos.ColIndex(atu.amN)];
                grdPosibles.ReBind();

                _grdCampos.Delete(1, (System.Int32)grdCampos.Bookmark);
                grdCampos.Array = _grdCampos;
                grdCampos.Row = 0;
                grdCampos.ReBind();
            }
            catch (Exception ex)
            {
                ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, atu.ayy, atu.apr, 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Elimina la lista de los campos a los que se les aplica el orden
        /// y los lleva a los posibles disponibles
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        public void EliminarTodosCampos()
        {
            IXArrayDB _grdCampos;
            System.Int32 N;
            try
            {
                // A negative bookmark means nothing to return, so the method exits early.
                if (grdCampos.Bookmark < 0)
                {
                    return;
                }

                _grdCampos = grdCampos.Array;
                // The upper bound is read before the loop and all rows are appended in their
                // current order. The array is then emptied with ReDim instead of deleting rows one
                // by one.
                N = _grdCampos.UpperBound(1);
                for (System.Int32 i = _grdCampos.LowerBound(1); i <= N; ++i)
                {
                    grdPosibles.Array.AppendRows(1);
                    grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.ym)] = _grdCampos[i, grdCampos.ColIndex(atu.ym)];
                    grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.m)] = _grdCampos[i, grdCampos.ColIndex(atu.m)];
                    grdPosibles.Array[grdPosibles.Array.UpperBound(1), grdPosibles.ColIndex(atu.amN)] = _grdCampos[i, grdCampos.ColIndex(atu.amN)];
                }

                _grdCampos.ReDim(0, -1, 0, 3);
                grdCampos.Array = _grdCampos;
                grdCampos.Row = 0;
                grdCampos.ReBind();

                grdPosibles.ReBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Ha pulsado alguno de los botones de la botonera
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        private void Botonera_ToolClicked(System.Object sender, ToolClickedEventArgs e)
        {
            try
            {
                switch (e.ATool.Name)
                {
                    case var _ when e.ATool.Name == atu.vF:
                        {
                            // Saving is attempted only while the checkbox is visible. Either way,
                            // accepting sets _Aceptado, so OK returns true.
                            if (chkGuardaOrden.Visible)
                            {
                                if (!this._ExisteConfiguracion)
                                {
                                    this._IdGrid = _Grid.Config_CreaCabecera();
                                }

                                GuardaSeleccion();
                            }

                            this._Aceptado = true;
                            this.Hide();
                            break;
                        }

                    // Cancel only hides the form. _Aceptado stays false, so OK returns false.
                    case var _ when e.ATool.Name == atu.DU:
                        {
                            Hide();
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Guarda en BD la selección del Guardar orden actual
        /// </summary>
        private void GuardaSeleccion()
        {
            System.String _Sql = atu.c();
            System.String Error = atu.c();
            System.String OrdenTexto = atu.c();
            System.Int32 Guardar = default;
            try
            {
                // Any non-zero checkbox value counts as 1. When it is 0, the order text is not
                // taken from Orden.
                Guardar = !(this.chkGuardaOrden.Value == 0) ? 1 : 0;
                if (Guardar == 0)
                {
                    OrdenTexto = atu.c();
                }
                else
                {
                    OrdenTexto = Orden;
                }

                _Sql = atu.aow + SqlNumero(this._IdGrid);

                // If the lookup on the grid id returns a value above 0, the first statement is
                // built. Otherwise the second is built, which also carries the grid id at the
                // front. Both carry Guardar, the quoted order text and the grid id.
                if ((System.Int32)ebw.DameValorCampo(_Sql) > 0)
                {
                    _Sql = atu.aoT + Guardar + atu.aoU + SqlString(OrdenTexto, true) + atu.aoV + SqlNumero(this._IdGrid);
                }
                else
                {
                    _Sql = atu.aoW + SqlNumero(this._IdGrid) + atu.aoX + Guardar + atu.ae + SqlString(OrdenTexto, true) + atu.aox + SqlNumero(this._IdGrid);
                }

                // A failed statement is turned into an exception, which the catch below traces
                // instead of rethrowing.
                if (!ebw.ExecuteSql(_Sql, out Error))
                {
                    throw new Exception(Error);
                }

                // Refreshes the cache Carga reads from, so the next Carga for this grid sees the
                // saved values.
                ebw.RefrescaCacheSesion(atu.ayH);
            }

            catch (Exception ex)
            {
                ebw.Tr.Trace(TorvoDex.TracerOrigen.TError, atu.ayy, atu.aoY, 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Configura la ventana
        /// </summary>
        /// <exception cref="Exception">Lanza freeexception</exception>
        private void ConfiguraVentana()
        {
            try
            {
                this.Icon = ebw.DameIcono((int)WelveRia.EIconos.EIcoGrdAsc, WelveRia.EIcoSize.eIcoSize_32);

                Botonera.SeguridadObjeto = TorvoDex.EMenu.eMenuNinguno;
                Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_AceptarCancelar;
                // Passes false to HabilitaBotones on the accept and cancel toolbar.
                Botonera.HabilitaBotones(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Set in Carga. Accepting uses it to create the configuration header when none exists yet.
        /// </summary>
        private ICntGridUsuario _Grid = default!;

        /// <summary>
        /// Libera recursos delform
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components = default!;
        public EnlaceObjetos Titulo = default!;
        public CheckBoxUser chkGuardaOrden = default!;
        public CntBoton botEleccion_3 = default!;
        public CntBoton botEleccion_2 = default!;
        public CntBoton botEleccion_1 = default!;
        public CntBoton botEleccion_0 = default!;
        public CntGridUsuario grdCampos = default!;
        public CntGridUsuario grdPosibles = default!;
        public CntLabel LblCamposFijos = default!;
        public CntPanel PnlCampos = default!;
        public CntBotonera Botonera = default!;

        /// <summary>
        /// Inicialización de la ventana
        /// </summary>
        private void InitializeComponent()
        {
            this.Titulo = new EnlaceObjetos();
            this.chkGuardaOrden = new CheckBoxUser();
            this.botEleccion_3 = new CntBoton();
            this.botEleccion_2 = new CntBoton();
            this.botEleccion_1 = new CntBoton();
            this.botEleccion_0 = new CntBoton();
            this.grdCampos = new CntGridUsuario();
            this.grdPosibles = new CntGridUsuario();
            this.LblCamposFijos = new CntLabel();
            this.PnlCampos = new CntPanel();
            this.Botonera = new CntBotonera();
            ((System.ComponentModel.ISupportInitialize)this.PnlCampos).BeginInit();
            this.PnlCampos.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titulo
            // 
            this.Titulo.AccessibleName = atu.aIJ;
            this.Titulo.Location = new System.Drawing.Point(2, 2);
            this.Titulo.MuestraIcono = false;
            this.Titulo.Name = atu.aIJ;
            this.Titulo.ResizeV = 1;
            this.Titulo.Size = new System.Drawing.Size(549, 30);
            this.Titulo.TabIndex = 9;
            this.Titulo.Text = atu.Qh;
            this.Titulo.TabStop = false;
            this.Titulo.AllowDrop = true;
            // 
            // chkGuardaOrden
            // 
            this.chkGuardaOrden.AccessibleName = atu.abk;
            this.chkGuardaOrden.CaptionControl = atu.ami;
            this.chkGuardaOrden.CaptionVisible = true;
            this.chkGuardaOrden.CaptionWidth = 88;
            this.chkGuardaOrden.Location = new System.Drawing.Point(440, 12);
            this.chkGuardaOrden.Name = atu.abk;
            this.chkGuardaOrden.Size = new System.Drawing.Size(104, 20);
            this.chkGuardaOrden.TabIndex = 10;
            // 
            // botEleccion_3
            // 
            this.botEleccion_3.AccessibleName = atu.amj;
            this.botEleccion_3.Caption = atu.amk;
            this.botEleccion_3.Location = new System.Drawing.Point(236, 176);
            this.botEleccion_3.Name = atu.amj;
            this.botEleccion_3.Size = new System.Drawing.Size(45, 21);
            this.botEleccion_3.TabIndex = 8;
            this.botEleccion_3.Click += new System.EventHandler(this.botEleccion_ClickEvent);
            // 
            // botEleccion_2
            // 
            this.botEleccion_2.AccessibleName = atu.amj;
            this.botEleccion_2.Caption = atu.aml;
            this.botEleccion_2.Location = new System.Drawing.Point(236, 147);
            this.botEleccion_2.Name = atu.amj;
            this.botEleccion_2.Size = new System.Drawing.Size(45, 21);
            this.botEleccion_2.TabIndex = 7;
            this.botEleccion_2.Click += new System.EventHandler(this.botEleccion_ClickEvent);
            // 
            // botEleccion_1
            // 
            this.botEleccion_1.AccessibleName = atu.amj;
            this.botEleccion_1.Caption = atu.Cr;
            this.botEleccion_1.Location = new System.Drawing.Point(236, 97);
            this.botEleccion_1.Name = atu.amj;
            this.botEleccion_1.Size = new System.Drawing.Size(45, 21);
            this.botEleccion_1.TabIndex = 6;
            this.botEleccion_1.Click += new System.EventHandler(this.botEleccion_ClickEvent);
            // 
            // botEleccion_0
            // 
            this.botEleccion_0.AccessibleName = atu.amj;
            this.botEleccion_0.Caption = atu.EC;
            this.botEleccion_0.Location = new System.Drawing.Point(236, 68);
            this.botEleccion_0.Name = atu.amj;
            this.botEleccion_0.Size = new System.Drawing.Size(45, 21);
            this.botEleccion_0.TabIndex = 5;
            this.botEleccion_0.Click += new System.EventHandler(this.botEleccion_ClickEvent);
            // 
            // grdCampos
            // 
            this.grdCampos.AccessibleName = atu.akU;
            this.grdCampos.Agregar = true;
            this.grdCampos.Editar = true;
            this.grdCampos.Eliminar = true;
            this.grdCampos.Location = new System.Drawing.Point(310, 44);
            this.grdCampos.Name = atu.akU;
            this.grdCampos.Size = new System.Drawing.Size(234, 160);
            this.grdCampos.TabIndex = 3;
            // 
            // grdPosibles
            // 
            this.grdPosibles.AccessibleName = atu.ald;
            this.grdPosibles.Agregar = true;
            this.grdPosibles.Editar = true;
            this.grdPosibles.Eliminar = true;
            this.grdPosibles.Location = new System.Drawing.Point(18, 44);
            this.grdPosibles.Name = atu.ald;
            this.grdPosibles.Size = new System.Drawing.Size(197, 158);
            this.grdPosibles.TabIndex = 2;
            // 
            // LblCamposFijos
            // 
            this.LblCamposFijos.AccessibleName = atu.akW;
            this.LblCamposFijos.Caption = atu.akX;
            this.LblCamposFijos.CaptionIdRecurso = 9301;
            this.LblCamposFijos.Location = new System.Drawing.Point(17, 26);
            this.LblCamposFijos.Name = atu.akW;
            this.LblCamposFijos.Size = new System.Drawing.Size(108, 18);
            this.LblCamposFijos.TabIndex = 4;
            this.LblCamposFijos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            // 
            // PnlCampos
            // 
            this.PnlCampos.AccessibleName = atu.aif;
            this.PnlCampos.Controls.Add(this.chkGuardaOrden);
            this.PnlCampos.Controls.Add(this.grdCampos);
            this.PnlCampos.Controls.Add(this.grdPosibles);
            this.PnlCampos.Controls.Add(this.LblCamposFijos);
            this.PnlCampos.Controls.Add(this.botEleccion_3);
            this.PnlCampos.Controls.Add(this.botEleccion_2);
            this.PnlCampos.Controls.Add(this.botEleccion_1);
            this.PnlCampos.Controls.Add(this.botEleccion_0);
            this.PnlCampos.Location = new System.Drawing.Point(2, 34);
            this.PnlCampos.Name = atu.aif;
            this.PnlCampos.ResizeV = 2;
            this.PnlCampos.Size = new System.Drawing.Size(554, 223);
            this.PnlCampos.TabIndex = 1;
            this.PnlCampos.Estilo = EEstilo_Panel.eEst_Panel_Recuadro;
            // 
            // Botonera
            // 
            this.Botonera.AccessibleName = atu.rU;
            this.Botonera.BotAsociados = true;
            this.Botonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Botonera.Location = new System.Drawing.Point(0, 260);
            this.Botonera.Name = atu.rU;
            this.Botonera.ResizeV = 1000;
            this.Botonera.Size = new System.Drawing.Size(556, 27);
            this.Botonera.TabIndex = 0;
            this.Botonera.ToolClicked += new ICntBotonera.ToolClickedHandler(this.Botonera_ToolClicked);
            // 
            // FrmOrdenacionGrid
            // 
            this.AccessibleName = atu.ain;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.CaptionIdRecurso = 10565;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.Titulo);
            this.Controls.Add(this.PnlCampos);
            this.Controls.Add(this.Botonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = atu.ayy;
            this.Text = atu.aio;
            ((System.ComponentModel.ISupportInitialize)this.PnlCampos).EndInit();
            this.PnlCampos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
