/*
 * Checks and stores the combo's typed value, formats dates for display, loads the combo's rows on
 * a background worker, and builds configured instances. CompruebaDatosOKYGuardaValorReal parses
 * text according to TipoDato and writes valorReal. It and AplicaFormato report failures through
 * the tracer and a result value, and do not throw. Loading runs in two halves: CargaDatos_DoWork
 * fills tablaDatos off the UI thread, then CargaDatos_RunWorkerCompleted binds the table and may
 * open the popup, which it decides from popupPendiente, set earlier by LanzaCarga. The column
 * helpers map column numbers 1 to 3 onto the C1, C2 and C3 properties, and the explicit IControl
 * members forward to the base control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms ;
using DraviVex;
using DraviVex.VBA;
using DateTime = System.DateTime;
using Math = System.Math;
using System.Reflection;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using TorvoDex;
using DevExpress.XtraGrid.Views.Base;

    
namespace RalvoVex

{
    using System.ComponentModel ;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.Utils;
    using Strings = DraviVex.VBA.Strings;
    
    /// <summary>
    /// Define un control combinado dentro de la aplicación.
    /// </summary>
    public partial class ComboUsuario : XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
    {
        /// <summary>
        /// Indica que se están bloqueando los eventos internos del combo.
        /// </summary>
        internal bool BloqueoEventos
        {
            // Backed by the bloqueoEventos field. CargaDatos_RunWorkerCompleted sets it to true
            // around its aB() call and back to false right after.
            get { return this.bloqueoEventos; }
            set { this.bloqueoEventos = value; }
        }

        /// <summary>
        /// Comprueba que el dato es correcto y guarda el valor real.
        /// </summary>
        /// <param name="NTexto">The n texto.</param>
        /// <param name="NombreCampo">The name of the campo.</param>
        /// <returns>True, if datos Ok Yguarda valor real succeeded, false otherwise.</returns>
        protected bool CompruebaDatosOKYGuardaValorReal(Valor NTexto, string NombreCampo)
        {
            // Returns true when the text is accepted for TipoDato and valorReal has been set. Any
            // exception inside is caught, including the format errors thrown on purpose below. The
            // catch clears valorReal to the empty string, traces the error and makes the result
            // false.
            bool TodoOK = true;
            try
            {

                TodoOK = true;
                // Null or empty input first gives DBNull for String and Moneda and the empty
                // string for every other type. This value lasts only on the usaListaInterna path,
                // because each switch case below assigns valorReal again.
                if (NTexto.IsNull() || NTexto.ToString()==ConstantesStr.VacioString)
                {
                    if ((this.TipoDato ==  ETipoDato.String) || (this.TipoDato == ETipoDato.Moneda))
                    {
                        this.valorReal = DBNull.Value;
                    }
                    else
                    {
                        this.valorReal = ConstantesStr.VacioString;
                    }
                }
                // With the internal list in use, the raw input is stored with no type check or
                // conversion, and the method returns true at once.
                if (this.usaListaInterna)
                {
                    this.valorReal = NTexto;
                    return TodoOK;
                }

                switch (this.TipoDato)
                {
                    case  ETipoDato.String:
                        this.valorReal = NTexto.ToString();
                        break;
                    case  ETipoDato.Numeric:
                        decimal resNum;
                        // Empty text is stored as the empty string rather than as a number, so a
                        // blank numeric field is not an error.
                        if (NTexto == ConstantesStr.VacioString)
                        {
                            this.valorReal = (Valor)ConstantesStr.VacioString;
                            break;
                        }
                        // Text that isn't a decimal in the current culture throws here and ends in
                        // the catch, so the method returns false and valorReal becomes empty.
                        if (!decimal.TryParse((string)NTexto, out resNum))
                            throw new ArgumentNullException(NombreCampo, ConstantesStr.ErrorFormatoNumerico);
                        // SinDecimales rounds to whole units with Math.Round's default to-even
                        // rule, so 2.5 is stored as 2 and 3.5 as 4. Other formats keep every
                        // decimal.
                        if ((this.Formato == EFormatoCampo.SinDecimales))
                            this.valorReal = Math.Round((decimal)NTexto, 0);
                        else
                            this.valorReal = (decimal)NTexto;
                        break;
                    case ETipoDato.Moneda:
                        // Only the text before the first space is kept, so "1500 EUR" is read as
                        // 1500. A leading space leaves an empty first piece, which is stored as
                        // the empty string.
                        string textoSinMoneda = NTexto.ToString().Split(' ')[0];
                        if (textoSinMoneda==ConstantesStr.VacioString)
                        {
                            this.valorReal = (Valor)ConstantesStr.VacioString;
                            break;
                        }
                        decimal resNum2;
                        if (!decimal.TryParse(textoSinMoneda, out resNum2))
                            throw new ArgumentNullException(NombreCampo, ConstantesStr.ErrorFormatoNumerico);
                        // Convert.ToDecimal parses the same token again with the current culture,
                        // so it yields the value TryParse has just accepted.
                        this.valorReal = System.Convert.ToDecimal(textoSinMoneda);
                        break;
                    case ETipoDato.Date:
                        DateTime resFecha;
                        // Text that DateTime.TryParse rejects is passed once through
                        // FormateaTextoFecha and parsed again. The method throws only if the
                        // second parse also fails and the text is not empty.
                        if (NTexto.ToString().Length > 0)
                            if (!DateTime.TryParse((string)NTexto, out resFecha))
                                if (NTexto != ConstantesStr.VacioString)
                                    NTexto = NTexto.ToString().FormateaTextoFecha();
                        if (!DateTime.TryParse((string)NTexto, out resFecha))
                            if (NTexto != ConstantesStr.VacioString)
                                throw new ArgumentNullException(NombreCampo, ConstantesStr.ErrorFormatoFecha);
                        // valorReal receives the text, which may have been reformatted, and not a
                        // DateTime.
                        this.valorReal = NTexto;
                        break;
                    // NIF values are stored unchecked, the same as the default case.
                    case ETipoDato.NIF:
                        this.valorReal = NTexto;
                        break;

                    default:
                        this.valorReal = NTexto;
                        break;
                }

            }
            catch (Exception ex)
            {

                this.valorReal = ConstantesStr.VacioString;
                NTexto = ConstantesStr.VacioString;
                // The message is translated through conexion.Traducir and traced as an error under
                // this method's name. Nothing is rethrown to the caller.
                this.tracer.Trace(TorvoDex.TracerOrigen.TError, nameof(ComboUsuario), System.Reflection.MethodInfo.GetCurrentMethod().Name, 0, this.conexion.Traducir(0, "Error: " + ex.ToString ()), false);
                TodoOK = false;
            }
            return TodoOK;
        }

        /// <summary>
        /// Aplica el formato al valor.
        /// </summary>
        /// <param name="ValorAFormatear">El valor a formatear.</param>
        /// <param name="TipoDatoValor">El tipo de dato del valor.</param>
        /// <param name="FormatoValor">El formato del valor.</param>
        /// <param name="PresentacionValor">The presentacion valor.</param>
        /// <returns>Componente formateado, false en caso de error.</returns>
        protected Valor AplicaFormato(Valor ValorAFormatear, ETipoDato TipoDatoValor,
            EFormatoCampo FormatoValor, EFormatoCampo PresentacionValor)
        {
            // Only Date values are formatted. The format code picks one of the Strings.Format
            // pattern constants from LorlaRo.Constantes. Any other code, or any non-Date type,
            // returns the value unchanged.
            try
            {
                if (TipoDatoValor == ETipoDato.Date)
                    switch (FormatoValor)
                    {
                        case EFormatoCampo.FechaCorta:
                            return Strings.Format(ValorAFormatear, LorlaRo.Constantes.cFmt_DateCorto);
                        case EFormatoCampo.FechaAnyoCompleto:
                            return Strings.Format(ValorAFormatear, LorlaRo.Constantes.cFmt_Date);
                        case EFormatoCampo.FechaMediana:
                            // FechaMediana throws here, so the catch below traces the error and
                            // the method returns false instead of a formatted value.
                            throw new ArgumentNullException("EFormatoCampo.FechaMediana", "Not implement");
                        case EFormatoCampo.HoraCorta:
                            return Strings.Format(ValorAFormatear, LorlaRo.Constantes.cFmt_Hora);
                        case EFormatoCampo.HoraLarga:
                            return Strings.Format(ValorAFormatear, LorlaRo.Constantes.cFmt_HoraLarga);
                        default:
                            return ValorAFormatear;
                    }
                else
                    return ValorAFormatear;
            }
            catch (Exception ex)
            {
                this.tracer.Trace(TorvoDex.TracerOrigen.TError, nameof(ComboUsuario), System.Reflection.MethodInfo.GetCurrentMethod().Name, 0, this.conexion.Traducir(0, "Error: " + ex.ToString ()), false);
                // On failure the result is the boolean false converted to Valor, not the value
                // that came in.
                return false;
            }
        }

        /// <summary>
        /// Procesa el callback de carga de datos.
        /// </summary>
        /// <param name="sender">El remitente del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void CargaDatos_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread and does no UI work: it only fills tablaDatos
            // from consultaCarga with pSqlParams. Column names are uppercased, so code that reads
            // these columns by name must use uppercase. A null table is left as it is and reaches
            // the completion handler unchanged.
            this.tablaDatos = this.conexion.GetDataTable(this.consultaCarga, this.pSqlParams);
            if (this.tablaDatos != null)
                foreach (System.Data.DataColumn dc in this.tablaDatos.Columns)
                {
                    dc.ColumnName = dc.ColumnName.ToUpper();
                }
        }

        /// <summary>
        /// Asigna los datos cargados al combo y, si procede, muestra el desplegable.
        /// </summary>
        /// <param name="sender">El remitente del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void CargaDatos_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If cboCombo is gone, or this control was disposed while the worker ran, the loaded
            // table is dropped and no state flags are reset.
            if (this.cboCombo == null)
                return;
            if (this.IsDisposed)
                return;
            this.n = true;
            // The table is bound even when it is null, so a failed load leaves the combo with no
            // data source.
            this.cboCombo.Properties.DataSource = this.tablaDatos;
            this.n = false;
            this.cboCombo.Enabled = this.Enabled;
            Traza("CargaDatos_RunWorkerCompleted", $"dwk: {this.popupPendiente}, dwm: {this.dwm}, dwr: {this.inicializando}, dwt: {this.seguirCambios}");
            // The popup opens only if all of these hold: data is bound, popupPendiente is set, the
            // control is visible and not initializing, seguirCambios is set, and dwm and dww are
            // both false. Otherwise dwy becomes true and popupPendiente keeps its value.
            if (this.cboCombo.Properties.DataSource != null && this.popupPendiente && !this.dwm && this.Visible && !this.inicializando && this.seguirCambios && !this.dww)
            {
                this.n = true;
                this.cboCombo.ShowPopup();
                this.n = false;
                this.popupPendiente = false;
                // The aB() call is made only when dwq is set, the control is enabled and a MaskBox
                // exists. It runs with BloqueoEventos raised, after which dwy is set and dwq
                // cleared.
                if (this.dwq && this.Enabled && this.cboCombo.MaskBox != null)
                {
                    this.BloqueoEventos = true;
                    aB();
                    this.dwy = true;
                    this.dwq = false;
                    this.BloqueoEventos = false;
                }
                this.ultimoTexto = this.cboCombo.Text;
                // When the popup was opened by the button and Count() is above zero, focus moves
                // to the MaskBox, so further typing goes into the editor.
                if (this.abiertoPorBoton && Count() > 0)
                    this.cboCombo.MaskBox.Focus();
            }
            else
                this.dwy = true;
            // dwm and dww are reset on both branches, so neither carries over to the next
            // completed load.
            this.dwm = false;
            this.dww = false;
        }

        /// <summary>
        /// Lanza la carga del combo si no está en carga perezosa.
        /// </summary>
        /// <param name="mostrarPopup">Indica si debe mostrarse el desplegable al terminar.</param>
        private void LanzaCarga(bool mostrarPopup = false)
        {
            // Does nothing once datosCargados is set or while scriptModo is null. A repeated call
            // after loading therefore keeps the current data and sets no pending popup.
            if (!this.datosCargados && this.scriptModo != null)
            {
                // A popup is requested only if the caller asked for one and sincronizandoEnabled is not set.
                this.popupPendiente = mostrarPopup && !this.sincronizandoEnabled;
                // popupPendiente is assigned before this call, so CargaDatos_RunWorkerCompleted
                // can read it when loading ends.
                Carga(true);
            }
        }

        /// <summary>
        /// Convierte una lista de objetos en una tabla con una columna por propiedad.
        /// </summary>
        private DataTable ConvertirADataTable<T>(IEnumerable<T> lista)
        {
            // Builds one column per public property of T, named after that property. Nullable
            // types are unwrapped, because DataColumn does not accept Nullable<T>, so an int?
            // property gives an Int32 column. Each element becomes one row, with values in the
            // same order as the columns. An empty list gives a table with columns and no rows.
            PropertyInfo[] propiedades = typeof(T).GetProperties();
            DataTable tabla = new DataTable();
            tabla.TableName = typeof(T).FullName;
            foreach (PropertyInfo propiedad in propiedades)
            {
                tabla.Columns.Add(new DataColumn(propiedad.Name, Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType));
            }
            foreach (T elemento in lista)
            {
                object[] valores = new object[propiedades.Length];
                for (int i = 0; i < propiedades.Length; i++)
                {
                    valores[i] = propiedades[i].GetValue(elemento);
                }
                tabla.Rows.Add(valores);
            }
            return tabla;
        }

        /// <summary>
        /// Maps column numbers 1 to 3 onto the C1, C2 and C3 settings, and any other number throws
        /// ArgumentException. NombreColumna and DescripColumna follow the same rule.
        /// </summary>
        internal ETipoDatoColumnaCombo TipoDatoColumna(int columna)
        {
            switch (columna)
            {
                case 1: return this.C1TipoDato;
                case 2: return this.C2TipoDato;
                case 3: return this.C3TipoDato;
                default: throw new ArgumentException("Número de columna no válido");
            }
        }

        private string NombreColumna(int columna)
        {
            switch (columna)
            {
                case 1: return this.C1Nombre;
                case 2: return this.C2Nombre;
                case 3: return this.C3Nombre;
                default: throw new ArgumentException("Número de columna no válido");
            }
        }

        /// <summary>
        /// Unlike the other column helpers, an out-of-range column gives a width of 0 instead of
        /// throwing.
        /// </summary>
        private int AnchuraColumna(int columna)
        {
            switch (columna)
            {
                case 1: return this.C1Anchura;
                case 2: return this.C2Anchura;
                case 3: return this.C3Anchura;
                default: return 0;
            }
        }

        private string DescripColumna(int columna)
        {
            switch (columna)
            {
                case 1: return this.C1Descrip;
                case 2: return this.C2Descrip;
                case 3: return this.C3Descrip;
                default: throw new ArgumentException("Número de columna no válido");
            }
        }

        #region Metodos creacion

        /// <summary>
        /// Creates the nuevo control.
        /// </summary>
        /// <param name="form">Formulario que contendrá el control.</param>
        /// <param name="nombreControl">Nombre del control.</param>
        /// <param name="caption">Texto visible del control </param>
        /// <param name="left">Coordenada x dentro del control padre del control que se crea</param>
        /// <param name="top">Coordenada y dentro del control padre del control que se crea</param>
        /// <param name="width">Ancho de construcción del control</param>
        /// <param name="height">Alto de construcción del control</param>
        /// <param name="controlContenedor">Contenedor del control</param>
        /// <param name="captionVisible">Parámetro que indica si el caption debe de ser visible o no</param>
        /// <param name="tipoDato">Tipo de dato del control</param>
        /// <param name="formato">Formato a aplicar al campo</param>
        /// <param name="captionWidth">Ancho del caption</param>
        /// <param name="tabIndex">Tab entre controles</param>
        /// <param name="nColumnas">Obtiene o establece el número de columnas visible.</param>
        /// <param name="cActiva">Columna activa para la carga de los datos</param>
         /// <param name="c1Nombre">Campo1</param>
        /// <param name="c1TipoDato">Tipo de dato C1</param>
        /// <param name="c1Anchura">Anchura C1</param>
        /// <param name="c1Descrip">Descripción de la columna 1</param>
        /// <param name="c2Nombre">Campo2</param>
        /// <param name="c2TipoDato">Tipo de dato C2</param>
        /// <param name="c2Anchura">Anchura C2</param>
        /// <param name="c2Descrip">Descripción de la columna 2</param>
        /// <param name="c3Nombre">Campo3</param>
        /// <param name="c3TipoDato">Tipo de dato C3</param>
        /// <param name="c3Anchura">Anchura C3</param>
        /// <param name="c3Descrip">Descripción columna 3</param>
        /// <param name="descripcion">Obtiene o establece la descripción de las columnas del combo.</param>
        /// <returns>Control creado</returns>
        
        public  IComboUsuario CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width,
            int height, DraviVex.IControl controlContenedor, bool captionVisible,
            ETipoDato tipoDato, EFormatoCampo formato, int captionWidth, int tabIndex,
            string descripcion, int nColumnas, int cActiva,
            string c1Nombre, ETipoDatoColumnaCombo c1TipoDato, int c1Anchura, string c1Descrip,
            string c2Nombre = ConstantesStr.VacioString , ETipoDatoColumnaCombo c2TipoDato = ETipoDatoColumnaCombo.Texto, int c2Anchura = 0, string c2Descrip = ConstantesStr.VacioString,
            string c3Nombre = ConstantesStr.VacioString, ETipoDatoColumnaCombo c3TipoDato = ETipoDatoColumnaCombo.Texto, int c3Anchura = 0, string c3Descrip = ConstantesStr.VacioString)
        {
            // A control is built only when form has nothing registered under nombreControl.
            // Otherwise null is returned and nothing is created. controlContenedor must be a
            // Control, or the cast to Parent throws InvalidCastException.
            if (form.Controls[nombreControl] == null)
            {
                ComboUsuario ctrl = new ComboUsuario  ();
                ctrl.AccessibleName = nombreControl;
                ctrl.Name = nombreControl;
                ctrl.CaptionVisible = captionVisible;
                ctrl.CaptionControl = caption;
                ctrl.CaptionWidth = captionWidth;
                ctrl.Location = new Point(left, top);
                ctrl.Size = new Size(width, height);
                // A tabIndex of -1 leaves TabIndex at its default.
                if (tabIndex != -1)
                    ctrl.TabIndex = tabIndex;
                ctrl.TipoDato = tipoDato;
                ctrl.Formato = formato;
                ctrl.Parent = (Control)controlContenedor;
                ctrl.Descripcion = descripcion;
                // A column count of 0 means 3, so nColumnas 0 gives NColumnas 3, while 2 stays 2.
                ctrl.NColumnas = nColumnas == 0 ? 3 : nColumnas;
                ctrl.CActiva = cActiva;


                ctrl.C1Nombre = c1Nombre;
                ctrl.C1Descrip = c1Descrip;
                ctrl.C1Anchura = c1Anchura;
                ctrl.C1TipoDato = c1TipoDato;

                // Columns 2 and 3 are copied only when their name is non-empty. With the default
                // empty name, that column's description, width and type arguments are ignored, and
                // the control keeps its own values.
                if (c2Nombre != ConstantesStr.VacioString)
                {
                    ctrl.C2Nombre = c2Nombre;
                    ctrl.C2Descrip = c2Descrip;
                    ctrl.C2Anchura = c2Anchura;
                    ctrl.C2TipoDato = c2TipoDato;
                }
                if (c3Nombre != ConstantesStr.VacioString)
                {
                    ctrl.C3Nombre = c3Nombre;
                    ctrl.C3Descrip = c3Descrip;
                    ctrl.C3Anchura = c3Anchura;
                    ctrl.C3TipoDato = c3TipoDato;
                }

                return ctrl;
            }
            return null;
        }
        #endregion

        private void Traza(string origen, string mensaje)
        {
        }

        /// <summary>
        /// The components container owns toolTipController, because it was created with that
        /// container in InitializeComponent. It is disposed before the base control disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates cboCombo, its grid popup view vistaCombo, the caption label, the tooltip
        /// controller and the cargaDatos BackgroundWorker, and wires their events to this class's
        /// handlers. Properties of cboCombo and vistaCombo are set between BeginInit and EndInit,
        /// and layout stays suspended until both children are added. cargaDatos is where
        /// CargaDatos_DoWork and CargaDatos_RunWorkerCompleted are connected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cboCombo = new A.R();
            this.vistaCombo = new GridView();
            this.lblCaption = new CntLabel();
            this.toolTipController = new ToolTipController(this.components);
            this.cargaDatos = new BackgroundWorker();
            ((ISupportInitialize)(this.cboCombo.Properties)).BeginInit();
            ((ISupportInitialize)(this.vistaCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // cboCombo
            // 
            this.cboCombo.Location = new Point(0, 0);
            this.cboCombo.Name = "table";
            this.cboCombo.Properties.AccessibleName = "table";
            this.cboCombo.Properties.AutoHeight = false;
            this.cboCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.cboCombo.Properties.NullText = "";
            this.cboCombo.Properties.PopupView = this.vistaCombo;
            this.cboCombo.TabIndex = 0;
            this.cboCombo.Properties.Appearance.Options.UseFont = true;
            this.cboCombo.KeyPress += new KeyPressEventHandler(this.Combo_KeyPress);
            this.cboCombo.KeyDown += new KeyEventHandler(this.Combo_KeyDown);
            this.cboCombo.KeyUp += new KeyEventHandler(this.Combo_KeyUp);
            this.cboCombo.TextChanged += new EventHandler(this.Combo_SeleccionaTexto);
            this.cboCombo.Click += new EventHandler(this.Combo_Click);
            this.cboCombo.MouseClick += new MouseEventHandler(this.Combo_MouseDown);
            this.cboCombo.GotFocus += new EventHandler(this.ComprobarCambioTexto);
            this.cboCombo.QueryPopUp += new CancelEventHandler(this.Combo_QueryPopUp);
            this.cboCombo.Popup += new EventHandler(this.Combo_Popup);
            this.cboCombo.QueryCloseUp += new CancelEventHandler(this.cboCombo_Validating);
            this.cboCombo.ProcessNewValue += new ProcessNewValueEventHandler(this.cboCombo_ProcessNewValue);
            this.cboCombo.DoubleClick += new EventHandler(this.Combo_DoubleClick);
            this.cboCombo.EditValueChanged += new EventHandler(this.Combo_EditValueChanging);
            this.cboCombo.MaskBox.TextChanged += new EventHandler(this.MaskBox_TextChanged);
            this.cboCombo.MaskBox.KeyDown += new KeyEventHandler(this.Popup_KeyDown);
            this.cboCombo.ButtonClick += new ButtonPressedEventHandler(this.Combo_ButtonPressed);
            this.cboCombo.EnabledChanged += new EventHandler(this.ReiniciarEstadoFoco);
            // 
            // vistaCombo
            // 
            this.vistaCombo.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.vistaCombo.Name = "tableView";
            this.vistaCombo.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.vistaCombo.OptionsView.ShowGroupPanel = false;
            this.vistaCombo.DataError += new EventHandler<ColumnViewDataErrorEventArgs>(this.OnDataError);
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(47, 20);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Click += new EventHandler(this.CaptionClicked);
            this.lblCaption.MouseHover += new EventHandler(this.AhoraComboUsuario_MouseEnter);
            // 
            // cargaDatos
            // 
            this.cargaDatos.DoWork += new DoWorkEventHandler(this.CargaDatos_DoWork);
            this.cargaDatos.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CargaDatos_RunWorkerCompleted);
            // 
            // ComboUsuario
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.cboCombo);
            this.Name = nameof(ComboUsuario);
            this.Size = new Size(291, 26);
            base.Resize += new EventHandler(this.AhoraGridCombo_Resize);
            this.Disposed += new EventHandler(this.cboCombo_Disposed);
            ((ISupportInitialize)(this.cboCombo.Properties)).EndInit();
            ((ISupportInitialize)(this.vistaCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IControl

        /// <summary>
        /// These explicit IControl members forward to the UserControl base. Callers using the
        /// interface get the outer control's state, not cboCombo's.
        /// </summary>
        string DraviVex.IControl.Name
        {
            get { return base.Name; }
        }

        /// <summary>
        /// width and height default to 0 and are passed to base.SetBounds unchanged.
        /// </summary>
        void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }

        bool DraviVex.IControl.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        int DraviVex.IControl.TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }

        bool DraviVex.IControl.TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        Control DraviVex.IControl.Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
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

        /// <summary>
        /// Interface subscriptions attach to this UserControl's own events, not to cboCombo's.
        /// WinForms does not forward child input to the parent, so a click or key press handled
        /// inside cboCombo does not raise these.
        /// </summary>
        event EventHandler DraviVex.IControl.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }

        event EventHandler DraviVex.IControl.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }

        event EventHandler DraviVex.IControl.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }

        event EventHandler DraviVex.IControl.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }

        event EventHandler DraviVex.IControl.LostFocus
        {
            add { base.LostFocus += value; }
            remove { base.LostFocus -= value; }
        }

        event KeyEventHandler DraviVex.IControl.KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }

        event KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }

        event KeyEventHandler DraviVex.IControl.KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }

        event MouseEventHandler DraviVex.IControl.MouseDown
        {
            add { base.MouseDown += value; }
            remove { base.MouseDown -= value; }
        }

        event MouseEventHandler DraviVex.IControl.MouseMove
        {
            add { base.MouseMove += value; }
            remove { base.MouseMove -= value; }
        }

        event MouseEventHandler DraviVex.IControl.MouseUp
        {
            add { base.MouseUp += value; }
            remove { base.MouseUp -= value; }
        }

        void DraviVex.IControl.Select()
        {
            base.Select();
        }

        #endregion

    }
      
}
