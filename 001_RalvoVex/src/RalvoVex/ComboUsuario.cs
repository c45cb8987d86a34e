using TorvoDex;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Mask.Predefined;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DraviVex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoVex
{
    #region "ComboUsuario"

    public partial class ComboUsuario : XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
    {


        #region "-> Declaraciones"
        protected bool pDesignMode = false;
        internal readonly IConexion conexion; private readonly ITracer tracer; private readonly IObjetos objetos;
        protected ICntScriptControl pScript;
        protected int pCaptionWidth;
        protected SizeF pInitialAutoScaleDimensions;
        protected bool pEnterFalso = false;
        protected bool pAgregarFueraDeLista = false;


        protected bool? pConsultaServidor = null;
        protected bool? pConsultaServidorCalculada = null;
        protected string pConsultaServidorDisplayMember = null;


        protected DataTable pEsquema = null;
        protected List<ComboUsuario> pCombosPadres = null; // lista de combos que tiene que cambiar su contenido si se modifica el objeto actual
        protected List<ComboUsuario> pCombosHijos = null; //lista de combos que debe recargar su contenido al haber modificado el combo actual

        protected Color pBackColor;

        bool contextoCargado;
        private IDbContextERP contextoErp;
        protected Valor[] pSqlParams;

        bool seleccionPorUsuario = false;
        bool ignorarCambioValor = false;
        bool ignorarCambioTexto = false;
        bool usaListaInterna = false;
        bool dvm = false;

        ListaInternaCombo listaInterna = null;
        string consultaCarga;
        DataTable tablaDatos = null;
        bool asignandoTexto = false;
        string captionControl = null;
        bool captionLink = false;
        AlignmentConstants captionAlign;
        ECaptionPosition captionPosition;
        string scriptModo;

        // colores basados en los colores de los skin de la aplicación
        Color colorTexto;
        Color colorFoco;
        Color colorNecesario;
        Color colorTextoAsignado;
        Color colorFondo;
        Color colorFondoAlterno;
        Color colorResaltado;

        internal IItem objetoAsociado;
        string dwi;

        bool datosCargados = false;
        bool popupPendiente = false;
        bool sincronizandoEnabled = false;
        bool dwm = false;
        bool dwn = false;
        bool abiertoPorBoton = false;
        bool dwq = false;
        bool saliendo = false;

        internal bool enlazado;
        internal bool cargado;
        internal bool inicializado;
        bool buscando = false;
        bool recargarSiVacio = false;
        bool popupAbierto = false;

        bool textoModificado = false;
        bool pegadoPendiente = false;
        bool pegadoDesdeMenu = false;
        bool cambioDesdeCodigo = false;
        bool ordenAplicado = false;
        bool agregandoItem = false;
        bool esquemaCargado = false;
        bool paletaCargada = false;
        bool coloresValidos = false;
        bool recalcularAnchura = false;
        bool verificando = false;
        internal bool esHijo;

        bool ejecutandoScript = false;
        bool bloqueado = false;
        ETipoDato tipoDato;
        EFormatoCampo formato;
        EFormatoCampo presentacion;
        bool necesario = false;
        string objOrigen;
        string objPOrigen;
        bool actualizable = false;
        int captionIdRecurso;
        bool captionLinkOnLocked = false;
        string tablaOrigen;
        string tablaCOrigen;
        bool agregar = false;
        private readonly Valor objetoSincrono;
        int contadorInterno;
        bool indicadorInterno = false;
        ETipoDatoColumnaCombo c1TipoDato;
        ETipoDatoColumnaCombo c2TipoDato;
        ETipoDatoColumnaCombo c3TipoDato;
        int c1Anchura;
        int c2Anchura;
        int c3Anchura;
        string c1Descrip;
        string c2Descrip;
        string c3Descrip;
        int columnaActiva;
        int indiceSeleccionado;
        bool forzarRecarga = false;
        string descripcion;
        string coleccion;
        bool autorizadoPintado = false;
        bool activarScripts = false;
        bool modificado = false;

        private IContainer components;
        internal A.R cboCombo;
        private GridView vistaCombo;
        private CntLabel lblCaption;
        private DevExpress.Utils.ToolTipController toolTipController;
        private BackgroundWorker cargaDatos;

        bool dvh = true;
        Valor valorConfirmado = (Valor)aou.atu.c();
        Valor valorReal = (Valor)aou.atu.c();
        Color colorMarco = Color.Transparent;
        Color colorFondoControl = Color.Transparent;
        DateTime momentoKeyUp = DateTime.MinValue;
        string claveItemNuevo = aou.atu.c();
        bool permitirRecarga = true;
        bool estiloPendiente = true;
        string c1Nombre = aou.atu.c();
        string c2Nombre = aou.atu.c();
        string c3Nombre = aou.atu.c();
        #endregion

        #region "-> Constructor/Destructor"


        public ComboUsuario() : base()
        {
            InitializeComponent();
            this.Enter += Control_Enter;
            this.SizeChanged += Control_SizeChanged;
            this.cboCombo.Properties.View.CustomDrawColumnHeader += cboCombo_CustomDrawColumnHeader;
            this.cboCombo.Properties.View.SubstituteFilter += cboCombo_Filtrando;
            cboCombo.Paint += Combo_Paint;
            cboCombo.EditValueChanging += Combo_EditValueChanging;
            cboCombo.CloseUp += Combo_CloseUp;
            this.GotFocus += Control_GotFocus;

            DraviVex.GalmeTix localizador = DraviVex.GalmeTix.Current;
            // With no service locator the control is treated as being in design mode. It then gets
            // no connection, tracer or skin colours, and those fields stay at their defaults.
            pDesignMode = (localizador == null);
            if ((localizador != null))
            {
                conexion = localizador.GetService<TorvoDex.IConexion>();
                tracer = localizador.GetService<TorvoDex.ITracer>();
                objetos = localizador.GetService<TorvoDex.IObjetos>();


                // inicializa los colores basados en los colores de los skin de la aplicación
                SvgPalette paleta = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[aou.atu.ET()];
                // Each palette colour is taken only if the skin defines it. A missing entry leaves
                // the field at its default value instead of throwing.
                if (paleta != null)
                {
                    var colorControl = paleta.GetSvgColor(aou.atu.Et());
                    if (colorControl != null)
                    {
                        colorTexto = colorControl.Value; // color id control normal
                    }

                    var colorFocus = paleta.GetSvgColor(aou.atu.wg());
                    if (colorFocus != null)
                    {
                        colorFoco = colorFocus.Value; // color de focus;
                    }
                    
                    var colorNec = paleta.GetSvgColor(aou.atu.Et());
                    if (colorNec != null)
                    {
                        colorNecesario = colorNec.Value;
                    }

                    if (paleta.GetSvgColor(aou.atu.aCy()) != null)
                    {
                        colorFondo = paleta.GetSvgColor(aou.atu.aCy()).Value;
                    }
                    if (paleta.GetSvgColor(aou.atu.of()) != null)
                    {
                        colorFondoAlterno = paleta.GetSvgColor(aou.atu.of()).Value;
                    }
                    if (paleta.GetSvgColor(aou.atu.EU()) != null)
                    {
                        colorResaltado = paleta.GetSvgColor(aou.atu.EU()).Value;
                    }
                    SvgColor colorBorde = paleta.GetSvgColor(aou.atu.aCx());
                    if (colorBorde != null)
                    {
                        colorMarco = colorBorde.Value;
                    }
                    SvgColor colorFondoCtl = paleta.GetSvgColor(aou.atu.aCY());
                    if (colorFondoCtl != null)
                    {
                        colorFondoControl = colorFondoCtl.Value;
                    }


                    // Border colours are drawn only when both the frame colour and the control
                    // background colour were found in the palette. Combo_Paint checks this flag,
                    // so a skin lacking either colour draws no required-field frame.
                    if (colorMarco != Color.Transparent && colorFondoControl != Color.Transparent)
                    {
                        coloresValidos = true;
                    }
                    paletaCargada = true;
                }

                else
                {
                    paletaCargada = false;
                }
            }

            cboCombo.Properties.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Combo;
            cboCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

            cboCombo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboCombo.Properties.NullText = aou.atu.c();
            // Validation on the inner editor is turned off. Value commits go through the
            // BeforeUpdate and AfterUpdate path in this control.
            cboCombo.CausesValidation = false;
            this.CaptionVisible = false;

            this.CaptionWidth = Convert.ToInt32(lblCaption.Width);
            this.CaptionAlign = DraviVex.AlignmentConstants.vbLeftJustify;
            this.CaptionPosition = ECaptionPosition.eCaptionPositionLeft;
            this.FontBold = false;
            this.FontItalic = false;
            this.FontUnderline = false;
            this.FontStrikethru = false;
            this.ActivarScripts = false;
            this.BorderStyle = EBorderStyles.Default;
            this.Enabled = true;
            this.ReadOnly = false;
            this.TipoDato = ETipoDato.String;
            this.Formato = EFormatoCampo.MayusculasyMinusculas;
            this.ToolTipText = aou.atu.c();
            this.Presentacion = EFormatoCampo.MayusculasyMinusculas;
            Modificado = false;
            this.ObjOrigen = aou.atu.c();
            this.ObjPOrigen = aou.atu.c();
            this.Necesario = false;
            this.Actualizable = true;

            // The flag stays raised only while the initial null text is assigned, so code that
            // reads it can tell this construction-time assignment apart from a real change of
            // value. It must be lowered straight after the assignment.
            asignandoTexto = true;
            this.Text = (Valor)System.DBNull.Value;
            asignandoTexto = false;

            this.Tag = aou.atu.c();


            this.CaptionControl = aou.atu.c();
            this.CaptionLinkOnLocked = false;

            this.Agregar = false;
            this.AgregarFueraDeLista = false;

            scriptModo = aou.atu.c();

            if ((localizador != null))
            {
                this.C1Nombre = aou.atu.agv();
                this.C2Nombre = aou.atu.agW();
                this.C3Nombre = aou.atu.agw();
            }
            else
            {
                this.C1Nombre = aou.atu.c();
                this.C2Nombre = aou.atu.c();
                this.C3Nombre = aou.atu.c();
            }
            this.C1Descrip = aou.atu.c();
            this.C2Descrip = aou.atu.c();
            this.C3Descrip = aou.atu.c();
            this.C1Anchura = 0;
            this.C2Anchura = 0;
            this.C3Anchura = 0;

            this.C1TipoDato = ETipoDatoColumnaCombo.Texto;
            this.C2TipoDato = ETipoDatoColumnaCombo.Texto;
            this.C3TipoDato = ETipoDatoColumnaCombo.Texto;

            this.CAnchuraAuto = false;
            this.CActiva = 1;

            this.Descripcion = aou.atu.c();

            this.ForzarRecargaDatosCombo = true;




            AplicaEstilo();
            // Focus and caption colours are applied after AplicaEstilo, so the skin colours take
            // precedence over whatever the style pass set.
            if (paletaCargada)
            {
                cboCombo.Properties.AppearanceFocused.BackColor = colorFoco;  // se que el combobox se pone el color de focus en este punto
                this.lblCaption.ForeColor = colorTexto;
            }


            // In design mode the inherited background is kept, because the skin colours were never
            // read.
            if (DraviVex.GalmeTix.Current == null)
            {
                pBackColor = base.BackColor;
            }

            else
            {
                pBackColor = colorFondo;
            }


            //Establecer Auto Complete Mode
            //===============================
            cboCombo.Properties.SearchMode = DevExpress.XtraEditors.Repository.GridLookUpSearchMode.AutoSearch;
            cboCombo.Properties.View.OptionsView.ShowIndicator = false;

            // The starts-with search mode is chosen from a session parameter, so it is set only
            // when a connection exists.
            if (conexion is not null)
            {
                if (conexion.Sesion.ParametroBool(aou.atu.xk()))
                {
                    TipoBusquedaCombo = ETipoBusquedaCombos.EBusquedaEmpiezaPor;
                }
            }


            pCombosPadres = new List<ComboUsuario>();
            pCombosHijos = new List<ComboUsuario>();


            AsignaModificado(false);
        }




        void Control_GotFocus(object sender, EventArgs e)
        {
            
            // Focus is passed on to the inner editor. If it still cannot take focus while enabled,
            // a keystroke is sent as a fallback.
            this.cboCombo.Focus(); 
            if (!this.cboCombo.Focused && Enabled == true)
            {
                System.Windows.Forms.SendKeys.Send(aou.atu.agX()); this.Traza(aou.atu.agx(), aou.atu.c());
            }

        }

        void Combo_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Closing with Cancel (for example Escape) discards the value picked in the popup, and
            // the editor keeps its previous value.
            if (e.CloseMode == PopupCloseMode.Cancel)
                e.AcceptValue = false;
        }

        void Combo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // While an item is being added, a change away from the new-item key is cancelled. This
            // applies unless values outside the list are allowed or a paste is pending, so the
            // placeholder key is not lost before the new record is resolved.
            if (agregandoItem && e.OldValue is not null && e.OldValue.Equals(claveItemNuevo) && UsaConsultaServidor() && !pAgregarFueraDeLista && UsaConsultaServidor() && !pegadoPendiente)
            {
                e.Cancel = true;
            }
            this.Traza(aou.atu.agY(), $"{aou.atu.agy()}{e.OldValue}{aou.atu.agZ()}{e.NewValue}{aou.atu.agz()}{e.Cancel}{aou.atu.aHA()}{claveItemNuevo}{aou.atu.aHa()}{agregandoItem}");
        }


        void Combo_Paint(object sender, PaintEventArgs e)
        {
            if (Necesario == true & coloresValidos == true & AutorizadoPintadoCampoNecesario == true)
            {
                {
                    Graphics grafico = e.Graphics;
                    // The rectangle is one pixel smaller in each direction because DrawRectangle
                    // draws its outline width + 1 by height + 1 pixels. For a 100 by 20 control, the
                    // frame covers exactly 0..99 by 0..19.
                    Rectangle marco = new Rectangle(cboCombo.ClientRectangle.Location, new Size(cboCombo.ClientRectangle.Width - 1, cboCombo.ClientRectangle.Height - 1));
                    grafico.DrawRectangle(new Pen(colorMarco), marco);
                }
            }
        }

        /// <summary>
        /// Colours and layout depend on size, so the style is applied again whenever the control is
        /// resized.
        /// </summary>
        void Control_SizeChanged(object sender, System.EventArgs e)
        {
            AplicaEstilo();
        }
        private void Control_Enter(object sender, EventArgs e)
        {

            this.Traza(aou.atu.aHB(), aou.atu.c()); this.cboCombo.Focus();
        }

        void Combo_Click(object sender, EventArgs e)
        {
            this.Traza(aou.atu.aHb(), aou.atu.aHC() + this.cboCombo.SelectedText);

            // The first click on an empty selection selects all the text, so typing replaces it.
            // Later clicks leave the selection to the user.
            if (cboCombo.SelectedText == aou.atu.c() & seleccionPorUsuario == false)
            {
                seleccionPorUsuario = true;
                cboCombo.SelectAll();
            }

            string valor = claveItemNuevo.ToString();
            string texto = cboCombo.Text;
            bool esOrigenBusqueda = false;


            if (cboCombo.Properties.DataSource is not null && cboCombo.Properties.DataSource is DataTable && (cboCombo.Properties.DataSource as DataTable).TableName.Equals(aou.atu.aHc()) && System.Convert.ToBoolean((cboCombo.Properties.DataSource as DataTable).Rows[0][aou.atu.aHD()]))
            {
                esOrigenBusqueda = true;
            }

            // The update runs when a pending value exists and the text was cleared, or when the
            // list is the search origin. The pending value becomes the candidate.
            if ((valorReal.ToString() != aou.atu.c() & texto.Length == 0) | esOrigenBusqueda)
            {
                valor = valorReal.ToString();
                this.MarcaEnlaceModificado();

                Modificado = true;
                BeforeUpdateEventArgs args = new BeforeUpdateEventArgs(false);
                this.LanzaBeforeUpdate(sender, args);

                // Only an uncancelled BeforeUpdate commits. Then the confirmed and pending values
                // match, the bound object is updated, and AfterUpdate and the script follow in
                // that order.
                if (args.Cancel == false)
                {
                    valorConfirmado = (Valor)valor;
                    valorReal = (Valor)valor;
                    this.ActualizaObjeto();
                    MarcaEnlaceModificado();

                    LanzaAfterUpdate(this, System.EventArgs.Empty); // se lanza a menos de que se cancele la acción 

                    if (ActivarScripts == true)
                    {
                        EjecutaScript(aou.atu.aHd());
                    }
                }

                else
                {
                    // On cancel, the text goes back to the last confirmed value, so the editor
                    // does not show a value that was rejected.
                    Text = valorConfirmado;
                }
            }
            this.OnClick(e);
        }


        private void Combo_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            this.Traza(aou.atu.aHE(), $"{aou.atu.aHe()}{datosCargados}{aou.atu.aHF()}{cboCombo.IsPopupOpen}");
            LanzaCarga(true);

        }



        void Combo_MouseDown(object sender, MouseEventArgs e)
        {
            seleccionPorUsuario = true;
        }

        void Combo_DoubleClick(object sender, EventArgs e)
        {
            if (Coleccion != null)
                MostrarObjetoAsociado();
            this.OnDoubleClick(e);   // dispara tambien el control clasico
        }

        void Combo_SeleccionaTexto(object sender, EventArgs e)
        {
            if (cboCombo.SelectedText == aou.atu.c())
            {
                cboCombo.SelectAll();

            }
        }


        #endregion

        #region "directivas dentro del intercambio de hebras no seguras"
        

        // es mejor evitar las soluciones encontradas por internet usando la asignación a una variable auxiliar del evento 'BeforeUpdate' ya que no es thread-safe
        // es decir solo puede haber un suscriptor dado que si se suscriben varios en hebras diferentes vamos a necesitar un array de variables auxiliares... esto no es buen practica
        // por lo tanto nos queda el método que hemos obtenido de internet que consiste en llamar al evento a traves del suscriptor usando el método 'Invoke' el cual nos permite indicar el objeto a llamar

        public event IControlEnlazable.BeforeUpdateEventHandler BeforeUpdate;


        void LanzaBeforeUpdate(object sender, BeforeUpdateEventArgs e)
        {

            // cambiamos la llamada al suscriptor del evento usando Invoke
            BeforeUpdate?.Invoke(this, e);
        }

        

        // es mejor evitar las soluciones encontradas por internet usando la asignación a una variable auxiliar del evento 'BeforeUpdate' ya que no es thread-safe
        // es decir solo puede haber un suscriptor dado que si se suscriben varios en hebras diferentes vamos a necesitar un array de variables auxiliares... esto no es buen practica
        // por lo tanto nos queda el método que hemos obtenido de internet que consiste en llamar al evento a traves del suscriptor usando el método 'Invoke' el cual nos permite indicar el objeto a llamar

        public event EventHandler AfterUpdate;

        void LanzaAfterUpdate(object sender, System.EventArgs e)
        {
            RecargaHijos();

            // cambiamos la llamada al suscriptor del evento usando Invoke
            AfterUpdate?.Invoke(this, e);
        }


        // es mejor evitar las soluciones encontradas por internet usando la asignación a una variable auxiliar del evento 'BeforeUpdate' ya que no es thread-safe
        // es decir solo puede haber un suscriptor dado que si se suscriben varios en hebras diferentes vamos a necesitar un array de variables auxiliares... esto no es buen practica
        // por lo tanto nos queda el método que hemos obtenido de internet que consiste en llamar al evento a traves del suscriptor usando el método 'Invoke' el cual nos permite indicar el objeto a llamar

        public event IComboUsuario.MuestraObjetoHandler MuestraObjeto;


        void LanzaMuestraObjeto(object sender, MuestraObjetoEventArgs e)
        {

            // cambiamos la llamada al suscriptor del evento usando Invoke
            MuestraObjeto?.Invoke(this, e);
        }


        /// <summary>
        /// en el evento popup de este objeto GridLookUpEdit, cargamos los datos del proceso GetCombo.
        /// </summary>
        void Combo_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.Traza(aou.atu.aHf(), $"{aou.atu.aHe()}{datosCargados}");

                // A missing sender cannot be inspected, so the popup is refused.
                if (sender is null)
                {
                    e.Cancel = true;
                    this.Traza(aou.atu.aHf(), aou.atu.aHG());
                    return;
                }

                var control = sender as GridLookUpEdit;
                if (control is null)
                {
                    this.Traza(aou.atu.aHf(), aou.atu.aHG());
                    return;
                }

                var infoControl = control.GetViewInfo() as GridLookUpEditBaseViewInfo;
                if (infoControl is null)
                {
                    e.Cancel = true;
                    this.Traza(aou.atu.aHf(), aou.atu.aHg());
                    return;
                }

                // A mouse position over an editor button means the dropdown button opened the
                // popup. Combo_Popup then skips auto-filtering, so the full list is shown.
                if (infoControl.ButtonInfoByPoint(control.PointToClient(Control.MousePosition)) != null)
                {
                    abiertoPorBoton = true;
                }

                // A data source that is still the search-origin table counts as not loaded. This
                // forces the reload below on every opening until real rows replace it.
                if (datosCargados && cboCombo.Properties.DataSource is not null)
                {
                    var tabla = cboCombo.Properties.DataSource as DataTable;
                    if (tabla != null && tabla.TableName.Equals(aou.atu.aHc()))
                    {
                        datosCargados = false;
                    }
                }

                // estamos en el caso de que hemos cargado LookUpDataSource por primera vez, por lo que debemos recargar los datos (LookUpDataSource no cargará ningún dato pues no tendrá un key asociado )
                if (!datosCargados && !string.IsNullOrEmpty(ConsultaCombo()))
                {
                    if (cboCombo.Properties.DataSource is not null && cboCombo.Properties.DataSource is DataTable && (cboCombo.Properties.DataSource as DataTable).TableName.Equals(aou.atu.aHc()))
                    {
                        // While the data source is detached, these three flags are raised so the
                        // filter and value-change handlers skip the transient empty state. They
                        // are cleared in the same block, so they never stay raised past this swap.
                        ignorarCambioTexto = true; ignorarCambioValor = true; dvm = true;
                        cboCombo.Properties.DisplayMember = aou.atu.c();
                        cboCombo.Properties.ValueMember = aou.atu.c();
                        // Display and value members are emptied before the data source is set to
                        // null, so the editor never holds member names that point into a table
                        // that is gone.
                        cboCombo.Properties.DataSource = null;
                        ignorarCambioTexto = false; ignorarCambioValor = false; dvm = false;
                    }
                    if (UsaConsultaServidor())
                    {
                        // When the current key is the new-item placeholder, this is marked as a
                        // value move so the reload keeps the value.
                        popupPendiente = true;
                    }
                    this.CargaInmediata(ConsultaCombo(), true);
                    // The loaded state follows whether the reload actually produced a data source.
                    // A failed load leaves it false, and the next popup request tries again.
                    datosCargados = cboCombo.Properties.DataSource is not null;
                }

                bool sinEsquemaCombo = UsaConsultaServidor() == false && Count() == 0;

                // The popup is refused when there is no data source, when the search origin has
                // not been loaded, or when the combo has no schema and no rows. A closed dropdown
                // is preferred to an empty grid.
                e.Cancel = (control.Properties.DataSource is null || !datosCargados) | sinEsquemaCombo;


                if (!e.Cancel)
                {
                    // The popup height comes from the grid's real content height, measured inside
                    // a 500 by 500 box scaled for the current DPI. A short list opens a short
                    // popup, and a long one is capped near that bound.
                    this.cboCombo.Properties.PopupFormSize = new Size(cboCombo.Properties.PopupFormWidth, ((GridView)(this.cboCombo.Properties.View)).GetViewInfo().CalcRealViewHeight(new Rectangle(0, 0, GetScaledWidth(500), GetScaledHeight(500)), true));
                }

                this.Traza(aou.atu.aHf(), $"{aou.atu.aHH()}{e.Cancel}");
            }
            catch (ObjectDisposedException)
            {
                e.Cancel = true;
            }




        }

        public event EventHandler DropDown;

        void Combo_Popup(object sender, EventArgs e)
        {
            this.Traza(aou.atu.aHh(), $"{aou.atu.aHI()}{cboCombo.Text}{aou.atu.aHi()}{recargarSiVacio}{aou.atu.aHJ()}{abiertoPorBoton}");

            if (cboCombo is null || sender is null) return;

            // An empty combo with recargarSiVacio set reloads its data before the list is shown.
            if (recargarSiVacio && cboCombo.Text == aou.atu.c())
            {
                aB();
            }


            // Text pasted before the popup opened becomes the auto-search text, so the list opens
            // already filtered by it. Both paste flags are then cleared so the paste is used only
            // once.
            if (pegadoDesdeMenu | pegadoPendiente)
            {
                ((DevExpress.XtraEditors.PopupBaseAutoSearchEdit)cboCombo.MaskBox.OwnerEdit).AutoSearchText = Clipboard.GetText();
                pegadoDesdeMenu = false;
                pegadoPendiente = false;
            }

            bool filtrar = false; // al entrar al combo puede estar fuera de lista
            if (cboCombo.EditValue != null && (cboCombo.EditValue).ToString() != aou.atu.c())
            {
                filtrar = true;
            }
            if (!filtrar && this.cboCombo.Text is not null) // Si lo he metido con intro claro que interesa que si hay algo empiece a filtrar
            {
                filtrar = true;
            }

            // si el key es ObjetoSistema.ItemNuevo no existe en la tabla y si hemos inicializado en código a que agregue fuera de lista, no podemos filtrar... 
            // pensando en lo que más interesa que es facilitar el trabajo cuando el combo es longo y poner el código para X cosas que quieras tiene MUCHO MÁS SENTIDO que no filtre y deje a piñón
            // lo que el desarrollador ha meditado o mirado desde el punto de vista de usabilidad que es meterlos fuera de lista
            if (UsaConsultaServidor() & AgregarFueraDeLista)
            {
                filtrar = false;
            }

            // Filtering applies only when the popup was not opened by the button. Then the first
            // row is focused so Enter picks the best match.
            if (filtrar & abiertoPorBoton == false)
            {
                var editorBusqueda = (DevExpress.XtraEditors.PopupBaseAutoSearchEdit)cboCombo.MaskBox.OwnerEdit;
                string? textoBusqueda = editorBusqueda.AutoSearchText;
                if (textoBusqueda is not null)
                {
                    cboCombo.StartAutoSearch(textoBusqueda, false);
                }
                cboCombo.Properties.View.FocusedRowHandle = 0;
            }

            // Focus returns to the text box so typing keeps feeding the search while the popup is
            // open.
            cboCombo.MaskBox.Focus();


            DropDown?.Invoke(this, e);
        }





        #endregion



    }

    #endregion
}
