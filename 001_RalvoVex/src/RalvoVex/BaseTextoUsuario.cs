namespace RalvoVex {
    using System;
    using System.Globalization;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.Utils;
    using DraviVex;
    using TorvoDex;
    using LorlaRo;
    using JalsaVel;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DraviVex.VBA;

    /// <summary>
    /// clase BaseTextoUsuario que funciona como wrapper del control TextoUsuario
    /// </summary>
    [ToolboxItem(false)]
    public class BaseTextoUsuario : XtraUserControl, IBaseTextoUsuario, IControlArray, IControlFont, ICampoPintable
    {
        #region Variables locales
        /// <summary>
        /// Conexión SQL
        /// </summary>
        protected IConexion pCn;
        /// <summary>
        /// Trazas
        /// </summary>
        protected ITracer pTr;
        /// <summary>
        /// Objeto anclado a este control
        /// </summary>
        protected IObjetos pObj;
        /// <summary>
        /// Ancho del label asociado a este control
        /// </summary>>
        protected int pCaptionWidth;
        /// <summary>
        /// Indica si los campos necesarios deben ir pintados
        /// </summary>
        private bool autorizadoPintadoCampoNecesario;

        /// <summary>
        /// Dimensions before applying AutoScaling
        /// </summary>
        protected SizeF pInitialAutoScaleDimensions;
        /// <summary>
        /// Alignment of this control
        /// </summary>
        private AlignmentConstants captionAlign;
        /// <summary>
        /// Position of the label
        /// </summary>
        private ECaptionPosition captionPosition;
        /// <summary>
        /// Text in label
        /// </summary>
        private string captionControl;
        /// <summary>
        /// Flag to signal if the label is acting like a hyperlink
        /// </summary>
        protected bool pCaptionLink;
        /// <summary>
        /// The normal color of the label text
        /// </summary>
        protected Color pColorNormal;
        /// <summary>
        /// Border color for a necessary control
        /// </summary>
        protected Color pColorBordeNecesario = Color.Transparent;
        /// <summary>
        /// Background color for the destacado control
        /// </summary>
        protected Color pColorCampoDestacado;
        /// <summary>
        /// Color for a necessary control
        /// </summary>
        protected Color pColorCampoNecesario = Color.Transparent;
        /// <summary>
        /// Color del label cuando actúa como enlace
        /// </summary>
        protected Color pColorCaptionLink;
        /// <summary>
        /// Flag indicating if the new value will be the same as the old one
        /// </summary>
        protected bool pNoModificar;
        /// <summary>
        /// Flag indicating whether or not the caption should be displayed
        /// </summary>
        protected bool pCaptionVisible;
        /// <summary>
        /// The amount of decimals showed in the control if it's a currency
        /// </summary>
        protected int pNumDecimalesMoneda1;
        /// <summary>
        /// The value before it was edited
        /// </summary>
        protected Valor pValorAnterior = (Valor)"";
        /// <summary>
        /// The real value of the control
        /// </summary>
        protected Valor pValorReal = (Valor)"";
        /// <summary>
        /// If there is an error, don't go checking again for more
        /// </summary>
        protected bool pMostrandoError;
        /// <summary>
        /// Flag indicating if the palette is being used
        /// </summary>
        protected bool pTenemosPaleta;
        /// <summary>
        /// Flag indicating if the palette is correctly set up
        /// </summary>
        protected bool pTenemosColoresNecesarios;
        /// <summary>
        /// Flag indicating whether or not this control is enabled
        /// </summary>
        protected bool pEnabled;
        /// <summary>
        /// Color al estar activo
        /// </summary>
        protected Color colorActivado;
        /// <summary>
        /// Color al estar inactivo
        /// </summary>
        protected Color colorDesactivado;
        /// <summary>
        /// Flag que indica si hay que omitir el lanzamiento del evento Resize
        /// </summary>
        protected bool pOmiteResize = true;
        /// <summary>
        /// Código ISO de la moneda
        /// </summary>
        protected string pCodigoISO = "";
        /// <summary>
        /// The font used in this control
        /// </summary>
        private Font font;
        /// <summary>
        /// True if the text is bold, otherwise false
        /// </summary>
        private bool fontBold;
        /// <summary>
        /// True if the text has italics, otherwise false
        /// </summary>
        private bool fontItalic;
        /// <summary>
        /// True if the text is underlined, otherwise false
        /// </summary>
        private bool fontUnderline;
        /// <summary>
        /// True if the text has strike through, otherwise false
        /// </summary>
        private bool fontStrikethru;
        /// <summary>
        /// Font's face name
        /// </summary>
        private string fontName;
        /// <summary>
        /// Font's size
        /// </summary>
        private decimal fontSize;
        /// <summary>
        /// Style of the control's border
        /// </summary>
        private EBorderStyles borderStyle;
        /// <summary>
        /// Flag to indicate if the control is enabled or not
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Flag to indicate if the control is ReadOnly or not
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Text displayed when mouse is over the control
        /// </summary>
        private string toolTipText;
        /// <summary>
        /// Text in this control (can have many types)
        /// </summary>
        private Valor texto;
        /// <summary>
        /// Alignment style of the text
        /// </summary>
        private AlignmentConstants alineacionTexto;
        /// <summary>
        /// Maximum number of the letters that can be typed in
        /// </summary>
        private int longitud;
        /// <summary>
        /// Color of the text in this control
        /// </summary>
        private Color foreColor;
        /// <summary>
        /// Value of this control
        /// </summary>
        private Valor valor;
        /// <summary>
        /// Flag to indicate if we can fire the scripts or not
        /// </summary>
        private bool activarScripts;
        /// <summary>
        /// Type of data to be displayed in this control
        /// </summary>
        private EFormatoCampo formato;
        /// <summary>
        /// Type of data to be displayed when Presentacion is empty
        /// </summary>
        private EFormatoCampo presentacion;
        /// <summary>
        /// Flag to know if the control has actually changed its value
        /// </summary>
        private bool modificado;
        /// <summary>
        /// DataBase table field name
        /// </summary>
        private string objOrigen;
        /// <summary>
        /// Name of the data object used for determining data binding
        /// </summary>
        private string objPOrigen;
        /// <summary>
        /// Flag to determine if this control must have a value or not for it to be saved
        /// </summary>
        private bool necesario;
        /// <summary>
        /// Id of the resource that will be shown on the label
        /// </summary>
        private int captionIdRecurso;
        /// <summary>
        /// Flag to determinte if it's possible to update this control or not
        /// </summary>
        private bool actualizable;
        /// <summary>
        /// Description of this control
        /// </summary>
        private string descripcion;
        /// <summary>
        /// Name of the DataBase table
        /// </summary>
        private string tablaOrigen;
        /// <summary>
        /// Name of the DataBase Childtable
        /// </summary>
        private string tablaCOrigen;
        /// <summary>
        /// Flag to know if the label can be clicked while the control is ReadOnly
        /// </summary>
        private bool captionLinkOnLocked;

        /// <summary>
        /// Flag to know if the control has been resized or not
        /// </summary>
        private bool resized;
        /// <summary>
        /// Every class must implement this empty object
        /// </summary>
        private readonly Valor objetoSincrono;
        /// <summary>
        /// Tipo de dato del control
        /// </summary>
        private ETipoDato tipoDato = ETipoDato.NoEstablecido;
        #endregion

        #region Eventos

        /// <summary>
        /// El evento Resize hace referencia a la función del sistema público Control_Resize
        /// </summary>
        private System.EventHandler resizeHandler;
        /// <summary>
        /// El evento AfterUpdate hace referencia a la función del sistema público Control_AfterUpdate
        /// </summary>
        private System.EventHandler afterUpdateHandler;
        /// <summary>
        /// El evento BeforeUpdate hace referencia a la función del sistema público Control_BeforeUpdate
        /// </summary>
        private IControlEnlazable.BeforeUpdateEventHandler beforeUpdateHandler;
        /// <summary>
        /// Evento que se produce al hacer click sobre la etiqueta del control sólo en el caso de que su CaptionLink = True
        /// </summary>
        private IControlEnlazable.CaptionClickEventHandler captionClickHandler;
    #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected CntLabel lblCaption;
        protected DevExpress.Utils.ToolTipController toolTipController;
        #region Constructor-Destructor

        /// <summary>
        /// Constructor básico para el control BaseTextoUsuario
        /// </summary>
        /// <returns>Nada</returns>
        /// <remarks></remarks>
        public BaseTextoUsuario() {
            this.InitializeComponent();

            // Without a service locator the connection, tracer and palette colours stay unset, and
            // any later call that uses pCn or pTr fails.
            GalmeTix asl = GalmeTix.Current;
            if (asl!=null) {
                this.pCn = asl.GetService<IConexion>();
                this.pTr = asl.GetService<ITracer>();
                this.pObj = asl.GetService<IObjetos>();
                var skin=CommonSkins.GetSkin(UserLookAndFeel.Default);
                var svgPalette = skin.SvgPalettes[Skin.DefaultSkinPaletteName];
                if (svgPalette != null) {
                    DevExpress.Utils.Svg.SvgColor colorNormal = svgPalette.GetSvgColor("ControlText");
                    if (colorNormal != null) {
                        this.pColorNormal = colorNormal.Value;
                    }
                    DevExpress.Utils.Svg.SvgColor campoDestacado = svgPalette.GetSvgColor("ControlDark");
                    if (campoDestacado != null) {
                        this.pColorCampoDestacado = campoDestacado.Value;
                    }
                    DevExpress.Utils.Svg.SvgColor captionLink = svgPalette.GetSvgColor("ControlText");
                    if (captionLink != null) {
                        this.pColorCaptionLink = captionLink.Value;
                    }
                    DevExpress.Utils.Svg.SvgColor bordenecesario = svgPalette.GetSvgColor("ButtonFocusedBorder");
                    if (bordenecesario != null) {
                        this.pColorBordeNecesario = bordenecesario.Value;
                    }
                    DevExpress.Utils.Svg.SvgColor campoNecesario = svgPalette.GetSvgColor("ButtonHighlight");
                    if (campoNecesario != null) {
                        this.pColorCampoNecesario = campoNecesario.Value;
                    }
                    // Required-field colours count as available only when both the border and the
                    // fill were found in the palette.
                    if (this.pColorBordeNecesario != Color.Transparent && this.pColorCampoNecesario != Color.Transparent) {
                        this.pTenemosColoresNecesarios = true;
                    }
                    // With a palette, a link caption uses the palette's ControlText colour instead
                    // of blue.
                    this.pTenemosPaleta = true;
                    if (svgPalette.GetSvgColor("ActiveEditBox") != null) {
                        this.colorActivado = svgPalette.GetSvgColor("ActiveEditBox").Value;
                    }

                    if (svgPalette.GetSvgColor("Control") != null) {
                        this.colorDesactivado = svgPalette.GetSvgColor("Control").Value;
                    }
                }
                else {
                    this.pTenemosPaleta = false;
                }
            }
        }



        #endregion


        #region Métodos privados

        /// <summary>
        /// Binds the event handler to the rest of delegates so on update happens
        /// updates the controls as well
        /// </summary>
        protected void InicializaControlTexto() {
            //Inicializa todo:
            this.CaptionVisible = false;
            // This runs after InitializeComponent, so the caption width starts at the label's
            // designer width of 47.
            this.CaptionWidth = this.lblCaption.Width;
            this.CaptionAlign = AlignmentConstants.vbLeftJustify;
            this.CaptionPosition = ECaptionPosition.eCaptionPositionLeft;
            this.FontBold = false;
            this.FontItalic = false;
            this.FontUnderline = false;
            this.FontStrikethru = false;
            this.ActivarScripts = false;
            this.BorderStyle = EBorderStyles.Default;
            this.Enabled = true;
            this.ReadOnly = false;
            this.TipoDato = ETipoDato.NoEstablecido;
            this.Formato = EFormatoCampo.MayusculasyMinusculas;
            this.ToolTipText = "";
            this.Presentacion = EFormatoCampo.MayusculasyMinusculas;
            this.Text = (Valor)"";
            this.Modificado = false;
            this.ObjOrigen = "";
            this.ObjPOrigen = "";
            this.Necesario = false;
            this.Actualizable = true;
            this.Tag = "";
            this.CaptionControl = "";
            this.CaptionLinkOnLocked = true;
            this.AlineacionTexto = AlignmentConstants.vbLeftJustify;


        }
        #endregion


        /// <summary>
        /// Virtual method that is used to define functionality when a specific skin is selected. SkinEngine will typically call this method to 
        /// apply changes to the skin.
        /// </summary>
        /// <returns>Returns nothing</returns>
        public virtual void AplicaEstilo() {
            return;
        }

        /// <summary>
        /// Updates the bound object
        /// </summary>
        /// <returns>Returns nothing</returns>
        public virtual  void ActualizaObjeto() {
            return;
        }

        /// <summary>
        /// Virtual method to select the text of this control. This the so-called 'abstract' structure. <br />
        /// <br /> In fact this method has no content, so the calls to child classes should be used. <br />
        /// <br /> The calls to this structure are done adding the set 'TextoUsuario.': <br />
        /// <br /> <code>Call TextoUsuario.SelectAll()</code>
        /// <br />
        /// </summary>
        /// <returns>Nothing</returns>
        public virtual void SelectAll() {
            return;

        }
        #region Propiedades

        /// <summary>
        /// The font used in this control. The default value is 8.25 pt.
        /// </summary>
        public virtual Font Font {
            set {
                this.font = value;
            }
            get {
                return this.font;
            }
        }

        /// <summary>
        /// Gets or sets a flag to indicate if the body of the text in the control is in bold style or not
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public virtual bool FontBold {
            set {
                this.fontBold = value;
            }
            get {
                return this.fontBold;
            }
        }
        /// <summary>
        /// Gets or sets a flag to indicate if the body of the text in the control is in italic style or not
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public virtual bool FontItalic {
            set {
                this.fontItalic = value;
            }
            get {
                return this.fontItalic;
            }
        }
        /// <summary>
        /// Gets or sets a flag to indicate if the body of the text in the control is underlined or not
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public virtual bool FontUnderline {
            set {
                this.fontUnderline = value;
            }
            get {
                return this.fontUnderline;
            }
        }

        /// <summary>
        /// Gets or sets a flag to indicate if the body of the text in the control is in strikethrough or not
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public virtual bool FontStrikethru {
            set {
                this.fontStrikethru = value;
            }
            get {
                return this.fontStrikethru;
            }
        }

        /// <summary>
        /// Gets or sets the font's face name
        /// </summary>
        [Browsable(false), DefaultValue("Tahoma")]
        public virtual string FontName {
            set {
                this.fontName = value;
            }
            get {
                return this.fontName;
            }
        }

        /// <summary>
        /// Gets or sets the size of the font
        /// </summary>
        [Browsable(false), DefaultValue(8.25)]
        public virtual decimal FontSize {
            set {
                this.fontSize = value;
            }
            get {
                return this.fontSize;
            }
        }
        /// <summary>
        /// Type of the control's border. If this style is Fixed3D or FixedSingle,
        /// the control'll dispose a smoothed border.
        /// </summary>
        public virtual EBorderStyles BorderStyle {
            set {
                this.borderStyle = value;
            }
            get {
                return this.borderStyle;
            }
        }

        /// <summary>
        /// Gets or sets the flag to indicate if the control is enabled or not
        /// </summary>
        public virtual bool Enabled {
            set {
                this.enabled = value;
            }
            get {
                return this.enabled;
            }
        }

        /// <summary>
        ///  Gets or sets the flag to indicate if the control is ReadOnly or not
        /// </summary>
        public virtual bool ReadOnly {
            set {
                this.readOnly = value;
            }
            get {
                return this.readOnly;
            }
        }

        /// <summary>
        /// Gets or sets the text that appears when the mouse is over the control
        /// </summary>
        public virtual string ToolTipText {
            set {
                this.toolTipText = value;
            }
            get {
                return this.toolTipText;
            }
        }
        /// <summary>
        /// Gets or sets the text of the control. This is the default property for this control.
        /// The text type is dependent on TipoDato property. Accordingly, the control formats
        /// and checks the text, giving an Error in some cases. It's posible to change this behaviour
        /// in Estilo subroutine.
        /// </summary>
        /// <remarks>An error is showed when the text is going to be modified from a validation
        /// routine (witch TextLostFocus)</remarks>
        /// <value></value>
        public virtual Valor Text {
            set {
                this.texto = value;
            }
            get {
                return this.texto;
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the text. By default, text is left-aligned.
        /// </summary>
        public virtual AlignmentConstants AlineacionTexto {
            set {
                this.alineacionTexto = value;
            }
            get {
                return this.alineacionTexto;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of characters that can be entered in the control.<br/>
        /// This is the maximum number of characters that can be entered in a text box, or that
        /// can be displayed in a combo box.<br/>
        /// Setting this property to zero specifies that the amount of text in this control
        /// should not be limited. This does not affect user display, padding, margins,
        /// or border sizes when the control is resized.
        /// </summary>
        public virtual int Longitud {
            set {
                this.longitud = value;
            }
            get {
                return this.longitud;
            }
        }

        /// <summary>
        /// Gets or sets the color of the text in the control when there is  a value in it different
        /// of zero
        /// </summary>
        public virtual Color ForeColor {
            set {
                this.foreColor = value;
            }
            get {
                return this.foreColor;
            }
        }

        /// <summary>
        /// Sets creation parameters only
        /// </summary>
        public virtual Valor Inicializa {
            set {
            }
        }

        /// <summary>
        /// Establece el valor del objeto enlazado; en la clase base no hace nada
        /// </summary>
        public virtual Valor EObjetoValue {
            set {
                
            }
        }
        /// <summary>
        /// Gets or sets the value of this control
        /// </summary>
        /// <remarks>It's possible to translate this property from text to number with Value('3')</remarks>
        public virtual Valor Value {
            set {
                this.valor = value;
            }
            get {
                return this.valor;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the caption should be displayed
        /// </summary>
        /// <remarks>True if the control's caption should be visible; otherwise false</remarks>
        [DefaultValue(false), Category("Renravia"), Description("Si está activo se mostrará una etiqueta con el texto establecido en CaptionControl")]
        public bool CaptionVisible {
            set {
                bool anterior = this.pCaptionVisible;
                this.pCaptionVisible = value;
                // Before the handle exists only the flag is stored; the label and layout are
                // updated on a later set.
                if (this.IsHandleCreated) {
                    this.lblCaption.Visible = value;
                    if (anterior != value)
                        if (value) {
                            this.lblCaption.Refresh();
                        }
                    this.AplicaEstilo();
                }
            }
            get {
                return this.pCaptionVisible;
            }
        }

        /// <summary>
        /// Gets or sets how the caption control looks against the main control
        /// </summary>
        [DefaultValue(AlignmentConstants.vbLeftJustify), Category("Renravia"), Description("Determina la alineación del texto de la etiqueta del control. Debe estar CaptionVisible activo")]
        public AlignmentConstants CaptionAlign {
            set {
                this.captionAlign = value;
                switch (value) {
                    case AlignmentConstants.vbLeftJustify:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                    case AlignmentConstants.vbRightJustify:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case AlignmentConstants.vbCenter:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                }
            }
            get {
                return this.captionAlign;
            }
        }
        /// <summary>
        /// Gets or sets the width (in pixels) of the caption control
        /// </summary>
        [DefaultValue(47), Category("Renravia"), Description("Establece el ancho de la etiqueta del control. Debe estar CaptionVisible activo")]
        public int CaptionWidth {
            set {
                this.pCaptionWidth = value;
                this.AplicaEstilo();
            }
            get {
                return this.pCaptionWidth;
            }
        }

        /// <summary>
        /// Gets or sets the position of the control against the desired container
        /// </summary>
        [DefaultValue(ECaptionPosition.eCaptionPositionLeft), Category("Renravia"), Description("Determina la posición de la etiqueta del control. Debe estar CaptionVisible activo")]
        public ECaptionPosition CaptionPosition {
            set {
                this.captionPosition = value;
                this.AplicaEstilo();
            }
            get {
                return this.captionPosition;
            }
        }

        /// <summary>
        /// Gets or sets a flag to enable javascripts to be sent from this ocx
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public bool ActivarScripts {
            set {
                this.activarScripts = value;
            }
            get {
                return this.activarScripts;
            }
        }



        /// <summary>
        /// Ejecuta so eventos asociados a javascripts
        /// </summary>
        /// <param name="nombre">A specific event name</param>
        /// <returns></returns>
        protected void EjecutaScript(string nombre) {
            object[] vectorParametros = new object[1];
            vectorParametros[0] = this;
            // Without a parent form no script runs, and the cast to DraviVex.IForm assumes any
            // containing form implements it.
            if (FindForm() == null) {
                return;
            }
            ((DraviVex.IForm)(this.FindForm())).EjecutaScript(nombre, vectorParametros);

        }

        protected bool EjecutaScriptCancel(string nombre) {
            object[] vectorParametros = new object[2];
            vectorParametros[0] = this;
            vectorParametros[1] = new Valor(false);
            if (FindForm() == null) {
                return false;
            }
            ((DraviVex.IForm)(this.FindForm())).EjecutaScript(nombre, vectorParametros);
            // The script gets a Valor false in slot 1 and may replace it; whatever it leaves there
            // is returned as the cancel flag. Without a form no script runs and false is returned.
            return (bool)(Valor)vectorParametros[1];

        }

        /// <summary>
        /// Runs the form's calculation script for this control, with the control as its argument,
        /// once a change has been reported.
        /// </summary>
        protected void CalculaScripts() {
            this.EjecutaScript(Cadena.ScriptCalculaControl);
        }

        /// <summary>
        /// Tipo de dato del control para checks previos
        /// </summary>
        [DefaultValue(ETipoDato.NoEstablecido), Category("Renravia"), Description("Determina el tipo de dato del control")]
        public ETipoDato TipoDato {
            set {
                // Setting TipoDato to Date makes the caption a link unless Formato is already an
                // hour format. Setting Formato after TipoDato does not undo this, so the order of
                // the two setters matters.
                if (value == ETipoDato.Date && this.Formato != EFormatoCampo.HoraCorta && this.Formato != EFormatoCampo.HoraLarga) {
                    this.CaptionLink = true;
                }
                this.tipoDato = value;
                // A Numeric type with the default text format switches to SinDecimales, so numbers
                // show no decimals unless Formato is set to something else.
                if (value == ETipoDato.Numeric && this.Formato == EFormatoCampo.MayusculasyMinusculas) {
                    this.Formato = EFormatoCampo.SinDecimales;
                }
            }
            get {
                return this.tipoDato;
            }
        }

        /// <summary>
        /// Gets or sets the data type of the value which will be displayed
        /// </summary>
        [DefaultValue(EFormatoCampo.MayusculasyMinusculas), Category("Renravia"), Description("Determina el formato del control")]
        public EFormatoCampo Formato {
            set {
                this.formato = value;
            }
            get {
                return this.formato;
            }
        }
        /// <summary>
        /// Gets or sets whether or not the control's caption should be blue and underlined
        /// </summary>
        [DefaultValue(false), Category("Renravia"), Description("Si está activo se podrá hacer click en la etiqueta")]
        public bool CaptionLink {
            set {
                this.pCaptionLink = value;
                if (this.DesignMode) {
                    return;
                }
                // Without a palette a link caption is blue, and turning the link off leaves the
                // current colour in place.
                if (value) {
                    if (this.pTenemosPaleta) {
                        this.lblCaption.ForeColor = this.pColorCaptionLink;
                    }
                    else {
                        this.lblCaption.ForeColor = System.Drawing.Color.Blue;
                    }
                }
                else if (this.pTenemosPaleta) {
                    this.lblCaption.ForeColor = this.pColorNormal;
                }
                this.lblCaption.FontUnderline = value;
            }
            get {
                return this.pCaptionLink;
            }
        }

        /// <summary>
        /// Gets or sets the type of data to present in this control when we can't use Formato property<br/>
        /// (for TipoDato non-establecido type of data)
        /// </summary>
        [DefaultValue(EFormatoCampo.MayusculasyMinusculas), Browsable(false)]
        public global::RalvoVex.EFormatoCampo Presentacion {
            set {
                this.presentacion = value;
            }
            get {
                return this.presentacion;
            }
        }
        /// <summary>
        /// Gets or sets the flag which indicates if the value of this control has been changed or not
        /// </summary>
        [DefaultValue(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modificado {
            set {
                this.modificado = value;
            }
            get {
                return this.modificado;
            }
        }
        /// <summary>
        /// Object of data base origen relacionated with this control
        /// </summary>
        /// <remarks>Is the same that EObjeto property. Used to bind a control with the database</remarks>
        [DefaultValue(""), Category("Renravia"), Description("Objeto origen que se usará para enlazar el control")]
        public string ObjOrigen {
            set {
                this.objOrigen = value;
            }
            get {
                return this.objOrigen;
            }
        }
        /// <summary>
        /// Field of the object used with ObjOrigen. Used to bind a control with the database
        /// </summary>
        [DefaultValue(""), Category("Renravia"), Description("Nombre de la propiedad del objeto origen (ObjOrigen) que se usará para enlazar el control")]
        public string ObjPOrigen {
            set {
                this.objPOrigen = value;
            }
            get {
                return this.objPOrigen;
            }
        }
        /// <summary>
        /// Flag which indicates if this element is necessary in order to save data
        /// </summary>
        [DefaultValue(false), Category("Renravia"), Description("Determina si es un campo que deba tener valor a la hora de guardar los datos")]
        public bool Necesario {
            set {
                this.necesario = value;
            }
            get {
                return this.necesario;
            }
        }

        /// <summary>
        /// Resource Id to display next to this control
        /// </summary>
        [DefaultValue(0), Category("Renravia"), Description("Identificador del recurso para el texto de la etiqueta")]
        public int CaptionIdRecurso {
            set {
                this.captionIdRecurso = value;
            }
            get {
                return this.captionIdRecurso;
            }
        }
        /// <summary>
        /// Flag indicating if the control can be updated or not
        /// </summary>
        [DefaultValue(true), Browsable(false)]
        public bool Actualizable {
            set {
                this.actualizable = value;
            }
            get {
                return this.actualizable;
            }
        }
        /// <summary>
        /// Información adicional del control
        /// </summary>
        [DefaultValue(""), Category("Renravia"), Description("Información adicional del control")]
        public new string Tag {
            set {
                base.Tag = value;
            }
            get {
                // The cast requires Tag to hold a string or null; any other object set through the
                // base Control throws.
                return (string)base.Tag;
            }
        }
        /// <summary>
        /// Texto que se mostrará en la etiqueta del control
        /// </summary>
        [DefaultValue(""), Category("Renravia"), Description("Texto que se mostrará en la etiqueta del control. Debe estar CaptionVisible activa")]
        public string CaptionControl {
            set {
                this.captionControl = value;
                this.AplicaEstilo();
            }
            get {
                return this.captionControl;
            }
        }
        /// <summary>
        /// Indica si se puede hacer click en la etiqueta aunque el control sea de sólo lectura
        /// </summary>
        [DefaultValue(true), Category("Renravia"), Description("Si está activo se podrá hacer click en la etiqueta del control aunque esté marcado como ReadOnly (sólo lectura)")]
        public bool CaptionLinkOnLocked {
            set {
                this.captionLinkOnLocked = value;
            }
            get {
                return this.captionLinkOnLocked;
            }
        }
        /// <summary>
        /// Texto que se mostrará en la etiqueta del control si su CaptionControl está vacía
        /// </summary>
        [DefaultValue((string)null), Browsable(false)]
        public virtual string Descripcion {
            set {
                this.descripcion = value;
            }
            get {
                return this.descripcion;
            }
        }
        /// <summary>
        /// Nombre de la tabla de la base de datos
        /// </summary>
        [DefaultValue((string)null), Browsable(false)]
        public virtual string TablaOrigen {
            set {
                this.tablaOrigen = value;
            }
            get {
                return this.tablaOrigen;
            }
        }
        /// <summary>
        /// Nombre de la tabla de la base de datos
        /// </summary>
        [DefaultValue((string)null), Browsable(false)]
        public virtual string TablaCOrigen {
            set {
                this.tablaCOrigen = value;
            }
            get {
                return this.tablaCOrigen;
            }
        }
        /// <summary>
        /// Flag que indica si el control ha sido redimensionado o no.
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public virtual bool Resized {
            set {
                this.resized = value;
            }
            get {
                return this.resized;
            }
        }
        /// <summary>
        /// Cada clase tiene which implementat a este objeto en blanco
        /// </summary>
        [Browsable(false)]
        public virtual Valor ObjetoSincrono {
            get {
                return this.objetoSincrono;
            }
        }
        /// <summary>
        /// Gets the index of this control
        /// </summary>
        [Browsable(false)]
        public virtual int Index {
            get {
                return ExtensionControl.GetIndex(this);
            }
        }
        /// <summary>
        /// Gets the lower bound of the index
        /// </summary>
        [Browsable(false)]
        public virtual int LBound {
            get {
                return ExtensionControl.GetLBound(this);
            }
        }
        /// <summary>
        /// Gets the upper bound of the index
        /// </summary>
        [Browsable(false)]
        public virtual int UBound {
            get {
                return ExtensionControl.GetUBound(this);
            }
        }
        /// <summary>
        /// Object that resides in the caption of this control
        /// </summary>
        [Browsable(false)]
        public virtual ICntLabel ControlLabel {
            get {
                return this.lblCaption;
            }
        }
        /// <summary>
        /// Retrieves how many elements are in the Control Array
        /// </summary>
        [Browsable(false)]
        public int Count {
            get {
                return ExtensionControl.GetCount(this);
            }
        }



        /// <summary>
        /// Indica si los campos necesarios deben ir pintados
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool AutorizadoPintadoCampoNecesario {
            set {
                this.autorizadoPintadoCampoNecesario = value;
            }
            get {
                return this.autorizadoPintadoCampoNecesario;
            }
        }
        #endregion

        #region Controladores de Eventos
        /// <summary>
        /// Función privada para poder lanzar eventos cuando cambiemos el tamaňo del control
        /// </summary>
        /// <param name="e">Los argumentos del evento</param>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            this.AplicaEstilo();
        }
        protected override void OnScaleControl() {
            // Only the first autoscale dimensions are kept, so every later scaling is measured
            // against the design-time values.
            if (this.pInitialAutoScaleDimensions.IsEmpty) {
                this.pInitialAutoScaleDimensions = this.AutoScaleDimensions;
            }
            base.OnScaleControl();
        }
        #endregion




        #region Bastardo de propiedades y eventos
        /// <summary>
        /// Devuelve true si el tipo de dato es de tipo string
        /// </summary>
        /// <returns>Returns true if the Tag type is String</returns>
        public bool EsTipoString() {
            if (this.TipoDato == ETipoDato.String) {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// LblCaption_MouseHover
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Argumentos del evento></param>
        private void LblCaption_MouseHover(object sender, EventArgs e) {
            if (this.CaptionLink) {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }
        /// <summary>
        /// Muestra el asistente de fechas
        /// </summary>
        protected void MuestraAsistenteFechas() {
            // The date helper opens only for editable date fields. It is handed this control cast
            // to TextoUsuario, so calling it from another subclass fails at the cast.
            if ((this.Enabled && !this.ReadOnly) && (this.TipoDato == ETipoDato.Date)) {
                bool Nuevo;
                IFrmFechas f = (IFrmFechas)this.pCn.AhoraProceso("Asistente_Fechas", out Nuevo, this.pCn);
                f.Ver((TextoUsuario)this, false, false);
            }

        }

        /// <summary>
        /// Muestra el asistente de Zoom
        /// </summary>
        protected void MuestraAsistenteZoom() {
            if (this.Enabled) {
                bool Nuevo;
                IFrmZoom frm = (IFrmZoom)this.pCn.AhoraProceso("Asistente_Zoom", out Nuevo, this.pCn);
                frm.Ver((IControl)this, false, 0, null);
            }

        }
        /// <summary>
        /// Get cuto-sized caption width
        /// </summary>
        /// <param name="captionWidth">Original caption width</param>
        /// <returns>Scaled captionWidth</returns>
        protected int GetScaledCaptionWidth(int captionWidth) {
            if (this.pInitialAutoScaleDimensions.IsEmpty) {
                return captionWidth;
            }
            // The caption width is scaled by the ratio of the current to the initial autoscale
            // width; for example 100 px with 96 to 144 dpi gives 150. Before the first scaling the
            // width is returned unchanged.
            return System.Convert.ToInt32((this.CurrentAutoScaleDimensions.Width / this.pInitialAutoScaleDimensions.Width) * captionWidth);
        }
        /// <summary>
        /// Avisa cuado hay enlace con algun objeto y ha sido modificado
        /// </summary>
        protected void AvisaCambio() {
            // Changes are reported only when both ObjOrigen and ObjPOrigen are set. The control's
            // own flag is cleared and the change is moved to the associated object link.
            if (!string.IsNullOrEmpty(this.ObjOrigen) && !string.IsNullOrEmpty(this.ObjPOrigen)) {
                this.Modificado = false;

                // Ha variado el valor de un control enlazado
                // si lo necesitamos disparar el evento propio RecordChanged
                EnlaceObjetos enlace = this.EnlaceObjetosAsociado();
                if (enlace != null) {
                    enlace.Modificado = true;
                }
            }
        }

        internal void AvisaCambioInterno() {
            this.AvisaCambio();
        }


        #region Eventos de los TextBox o MemoEdit


        /// <summary>
        /// Función que hace de envoltorio del evento DoubleClick de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento, habitualmente <code>EventArgs.Empty</code></param>
        protected void Texto_DoubleClick(object sender, EventArgs e) {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// Función que hace de envoltorio del evento KeyDown de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento</param>
        protected void Texto_KeyDown(object sender, KeyEventArgs e) {
            // F3 opens the caption action when the caption is a link; otherwise it opens the date
            // helper for date fields that are not hour formats.
            if (e.KeyCode == Keys.F3) {
                if (this.pCaptionLink) {
                    this.LblCaption_Click(sender, EventArgs.Empty);
                }
                else if (this.TipoDato == ETipoDato.Date & this.Formato != EFormatoCampo.HoraCorta & this.Formato != EFormatoCampo.HoraLarga) {
                    this.MuestraAsistenteFechas();
                }
            }
            //Mayúsculas + F2
            if (e.KeyCode == Keys.F2 && e.Shift && this.Enabled) {
                this.MuestraAsistenteZoom();
            }
            // The keypad decimal key is replaced by the current culture's decimal separator, so a
            // comma culture types ",". The key is swallowed and OnKeyDown is not raised for it.
            if (e.KeyData == Keys.Decimal) {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SendKeys.Send(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                return;
            }
            this.OnKeyDown(e);
        }


        /// <summary>
        /// Función que hace de envoltorio del evento KeyPress de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento</param>
        protected void Texto_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter moves to the next control except in a MemoEdit, where it has to insert a new
            // line.
            if (e.KeyChar == '\r' && !(sender is DevExpress.XtraEditors.MemoEdit)) {
                this.ParentForm.SelectNextControl(this, true, true, true, true);
            }
            //Escape
            if (e.KeyChar == 27) {
                this.Text = this.pValorAnterior;
            }
            this.OnKeyPress(e);
        }

        /// <summary>
        /// Función que hace de envoltorio del evento KeyUp de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento, habitualmente <code>EventArgs.Empty</code></param>
        protected void Texto_KeyUp(object sender, KeyEventArgs e) {
            this.OnKeyUp(e);
        }

        /// <summary>
        /// Función que hace de envoltorio del evento MouseDown de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento</param>
        protected void Texto_MouseDown(object sender, MouseEventArgs e) {
            this.OnMouseDown(e);
        }

        /// <summary>
        /// Función que hace de envoltorio del evento MouseMove de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento</param>
        protected void Texto_MouseMove(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Función que hace de envoltorio del evento MouseUp de un control de tipo <code>TextBox</code> o <code>MemoEdit</code> 
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los parámetros del evento</param>
        protected void Texto_MouseUp(object sender, MouseEventArgs e) {
            this.OnMouseUp(e);
        }

        #endregion











        /// <summary>
        /// gestiona la comba de eventos Resize
        /// </summary>
        public event EventHandler Resize {
            add {
                System.EventHandler p;
                p = resizeHandler;
                System.EventHandler q;
                do {
                    q = p;
                    // Add and remove retry the CompareExchange until no other thread has changed
                    // the delegate in between, so concurrent subscriptions are not lost. The same
                    // pattern is used for every event below.
                    p = System.Threading.Interlocked.CompareExchange(ref resizeHandler, (System.EventHandler)System.Delegate.Combine(q, value), q);
                }
                while(p != q);
            }
            remove {
                System.EventHandler p;
                p = resizeHandler;
                System.EventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref resizeHandler, (System.EventHandler)System.Delegate.Remove(q, value), q);
                }
                while(p != q);

            }
        }
        /// <summary>
        /// Function to encapsulate the Resize event in the textbox control
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        /// <returns>Returns nothing</returns>
        protected void TextoUsuario_Resize(object sender, EventArgs e) {
            // pOmiteResize stops the handler from running again while subscribers resize the
            // control. It starts true, so no Resize event is raised until a derived class clears
            // it.
            if (!this.pOmiteResize) {
                this.pOmiteResize = true;
                if (this.resizeHandler != null) {
                    this.resizeHandler(this, e);
                }
                this.pOmiteResize = false;
            }
        }
        /// <summary>
        /// Gestiona la cola de eventos  AfterUpdate
        /// </summary>
        public event EventHandler AfterUpdate {
            add {
                System.EventHandler p;
                p = afterUpdateHandler;
                System.EventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref afterUpdateHandler, (System.EventHandler)System.Delegate.Combine(q, value), q);
                }
                while(p != q);
            }
            remove {
                System.EventHandler p;
                p = afterUpdateHandler;
                System.EventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref afterUpdateHandler, (System.EventHandler)System.Delegate.Remove(q, value), q);
                }
                while(p != q);

            }
        }

        /// <summary>
        /// Función para lanzar el evento AfterUpdate que se produce después de modificado el control
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los eventos lanzados</param>
        protected void Texto_AfterUpdate(object sender, EventArgs e) {
            if (this.afterUpdateHandler != null) {
                this.afterUpdateHandler(this, e);
            }
            if (this.ActivarScripts) {
                this.EjecutaScript("AfterUpdateControl");
            }
        }
        /// <summary>
        /// Gestiona la cola de eventos  BeforeUpdate
        /// </summary>
        public event IControlEnlazable.BeforeUpdateEventHandler BeforeUpdate {
            add {
                IControlEnlazable.BeforeUpdateEventHandler p;
                p = beforeUpdateHandler;
                IControlEnlazable.BeforeUpdateEventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref beforeUpdateHandler, (IControlEnlazable.BeforeUpdateEventHandler)System.Delegate.Combine(q, value), q);
                }
                while(p != q);
            }
            remove {
                IControlEnlazable.BeforeUpdateEventHandler p;
                p = beforeUpdateHandler;
                IControlEnlazable.BeforeUpdateEventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref beforeUpdateHandler, (IControlEnlazable.BeforeUpdateEventHandler)System.Delegate.Remove(q, value), q);
                }
                while(p != q);
            }
        }

        /// <summary>
        /// El evento BeforeUpdate hace referencia a la función del sistema público Control_BeforeUpdate
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los eventos lanzados</param>
        protected void Texto_BeforeUpdate(object sender, BeforeUpdateEventArgs e) {
            if (this.beforeUpdateHandler != null) {
                this.beforeUpdateHandler(this, e);
            }
        }

        /// <summary>
        /// Gestiona la cola de eventos  CaptionClick
        /// </summary>
        public event IControlEnlazable.CaptionClickEventHandler CaptionClick {
            add {
                IControlEnlazable.CaptionClickEventHandler p;
                p = captionClickHandler;
                IControlEnlazable.CaptionClickEventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref captionClickHandler, (IControlEnlazable.CaptionClickEventHandler)System.Delegate.Combine(q, value), q);
                }
                while(p != q);
            }
            remove {
                IControlEnlazable.CaptionClickEventHandler p;
                p = captionClickHandler;
                IControlEnlazable.CaptionClickEventHandler q;
                do {
                    q = p;
                    p = System.Threading.Interlocked.CompareExchange(ref captionClickHandler, (IControlEnlazable.CaptionClickEventHandler)System.Delegate.Remove(q, value), q);
                }
                while(p != q);
            }
        }

        /// <summary>
        /// La función lblCaption_Click lanza un evento CaptionClick al ser pulsado sobre la etiqueta del control
        /// </summary>
        /// <param name="sender">El control que lanza el evento</param>
        /// <param name="e">Los eventos lanzados</param>
        protected void LblCaption_Click(object sender, EventArgs e) {
            // Clicks on the caption are ignored when the form is an IFrmPlantillaFormulario.
            if (this.FindForm() != null && this.FindForm() is IFrmPlantillaFormulario) {
                return;
            }
            // The caption acts only when it is a link, and on a read-only control only when
            // CaptionLinkOnLocked is set.
            if ((this.pCaptionLink && !this.ReadOnly) || (this.pCaptionLink && this.ReadOnly && this.CaptionLinkOnLocked == true)) {
                bool cancel = false;
                if (this.ActivarScripts) {
                    // A script can cancel the click by setting the second parameter to true; in
                    // that case CaptionClick subscribers are not raised.
                    cancel = this.EjecutaScriptCancel("ClickControl");
                    if (cancel) {
                        return;
                    }
                }
                CaptionClickEventArgs eventargs = new CaptionClickEventArgs(cancel);
                if (this.captionClickHandler != null) {
                    this.captionClickHandler(this, eventargs);
                }
                // Subscribers can set ACancel to keep the date helper from opening.
                cancel = eventargs.ACancel;
                if (!cancel && this.TipoDato == ETipoDato.Date & this.Formato != EFormatoCampo.HoraCorta & this.Formato != EFormatoCampo.HoraLarga) {
                    this.MuestraAsistenteFechas();
                }
            }

        }

        /// <summary>
        /// Comprueba los datos y guarda el valor real en la variable de la clase pValorReal
        /// </summary>
        /// <param name="NTexto">El texto que queremos comprobar y guardar</param>
        /// <param name="NombreCampo">El nombre del campo al que está asociado</param>
        protected bool CompruebaDatosOKYGuardaValorReal(Valor NTexto, string NombreCampo) {
            try {

                bool ResultadoOK = true;


                // A null argument is replaced by ValorEmpty.Value so the IsNull and ToString calls
                // below do not fail on a null reference.
                if (NTexto is null) {
                    NTexto=ValorEmpty.Value;
                }
                // Empty or null input presets the real value: DBNull for Numeric and Moneda, an
                // empty string for the rest. The switch below still runs and can overwrite it; for
                // Numeric and Moneda an empty entry ends as an empty string, not DBNull.
                if (NTexto.IsNull() || NTexto.ToString() == "") {
                    if (TipoDato == ETipoDato.Numeric || TipoDato == ETipoDato.Moneda) {
                        pValorReal = System.DBNull.Value;
                    }
                    else {
                        pValorReal = (Valor)"";
                    }
                }
                decimal v = 0m;
                System.DateTime d;
                // Comparamos los tipos de datos

                switch (TipoDato) {
                    case var @case when @case==ETipoDato.String:
                    {
                        pValorReal = NTexto.ToString();
                        break;
                    }
                    case var case1 when case1==ETipoDato.Numeric:
                    {
                        // Numeric text is checked with TryParse first, so a non-numeric entry
                        // raises the conversion exception caught below instead of failing inside
                        // the Valor cast.
                        if (NTexto == "")
                            pValorReal = (Valor)"";
                        else {
                            if (decimal.TryParse((string)NTexto, out v) == false)
                                throw (new Exception("Error en la conversión: " + NombreCampo));
                            // SinDecimales stores the value rounded to zero decimals; with
                            // Math.Round's default midpoint rule 2.5 becomes 2 and 3.5 becomes 4.
                            if (Formato == EFormatoCampo.SinDecimales)
                                pValorReal = (decimal)System.Math.Round((decimal)NTexto, 0);
                            else
                                pValorReal = (decimal)NTexto;
                        }
                        break;
                    }
                    case var case2 when case2==ETipoDato.Moneda:
                    {
                        // Moneda text is shown as the amount, a space and the ISO code (see
                        // AplicaFormatoNumerico), so only the part before the first space is
                        // parsed: "12.50 XXX" yields "12.50".
                        string valorNumerico = NTexto.ToString().Split(' ')[0];
                        if (valorNumerico == "")
                            pValorReal = (Valor)"";
                        else {
                            if (decimal.TryParse(valorNumerico, out v) == false)
                                throw (new Exception("Error en la conversión: " + NombreCampo));
                            pValorReal = Convert.ToDecimal(valorNumerico);
                        }
                        break;
                    }
                    case var case3 when case3==ETipoDato.Date:
                    {
                        // For dates (not hour formats) that parse, the value is rebuilt from its
                        // date, hour and minute, so seconds and fractions are dropped: 10:15:42
                        // becomes 10:15:00 on the same day.
                        if ((Formato != EFormatoCampo.HoraLarga & Formato != EFormatoCampo.HoraCorta) && System.DateTime.TryParse((string)NTexto, out d)) {
                            var D2 = (System.DateTime)NTexto;
                            d = D2.Date;
                            d = d.AddHours(D2.Hour);
                            NTexto = (Valor)d.AddMinutes(D2.Minute);
                        }
                        if (Formato == EFormatoCampo.HoraLarga || Formato == EFormatoCampo.HoraCorta) {
                            NTexto = NTexto.ToString().FormateaTextoHora();
                        }

                        // Text that is not empty and does not parse as a date goes through
                        // FormateaTextoFecha first; only if the result still does not parse is the
                        // entry rejected below.
                        if (NTexto.ToString().Length > 0 && !System.DateTime.TryParse((string)NTexto, out d) && NTexto != "")
                            NTexto = NTexto.ToString().FormateaTextoFecha();
                        // Comprobamos que el valor sea de tipo fecha

                        if (!System.DateTime.TryParse((string)NTexto, out d) && NTexto != "") {
                            // Mostramos un mensaje de error
                            NTexto = (Valor)"";
                            // On a bad date the control text and the real value are both cleared
                            // before the message box, so the field never keeps an unparsable date,
                            // and the method returns false without reaching the final assignment.
                            pValorReal = NTexto;
                            Text = NTexto;
                            Interaction.MsgBox(pCn.Traducir(0,"Error en el formato de fecha: " + NombreCampo), VbMsgBoxStyle.vbExclamation, pCn.Traducir(0, "proceso: " + "Comprobacion de datos OK"));
                            return false;
                        }
                        pValorReal = NTexto;
                        break;
                    }
                    case var case4 when case4==ETipoDato.NIF:
                    {
                        pValorReal = NTexto;
                        break;
                    }
                    default:
                    {
                        pValorReal = Conversion.CStr(NTexto);
                        break;
                    }
                }
                return ResultadoOK;
            }
            catch (Exception e1) {
                // Any exception clears the real value and returns false; pMostrandoError stays
                // true only while the trace is written, so nested checks during that time can skip
                // further error handling.
                pValorReal = (Valor)"";
                NTexto = (Valor)"";
                this.pMostrandoError = true;
                this.pTr.Trace(TracerOrigen.TError, "OCX", "Comprobacion de datos OK", 0, this.pCn.Traducir(0, "Error en el control TextoUsuario. " + "Ha ocurrido un error comprobando los datos: " + e1.ToString()), false);
                this.pMostrandoError = false;
                return false;
            }
        }
        /// <summary>
        /// Encapsula los elementos a usar en la generación del nuevo control en la estructura de arrays
        /// </summary>
        /// <param name="textoUsuario">true si es single-line, falso si es multi-line</param>
        /// <param name="Form">El form donde se mostrará</param>
        /// <param name="nombreControl">El nombre del control</param>
        /// <param name="caption">El caption que tendrá</param>
        /// <param name="left">Su posición left</param>
        /// <param name="top">Su posición top</param>
        /// <param name="width">Su ancho</param>
        /// <param name="height">Su altura</param>
        /// <param name="control">Su controlContenedor</param>
        /// <param name="captionVisible">Si tiene caption visible</param>
        /// <param name="tipoDato">El TipoDato</param>
        /// <param name="captionWidth">El captionWidth</param>
        /// <param name="tabIndex">El TabIndex</param>
        /// <returns>Nada</returns>
        protected IBaseTextoUsuario CrearNuevoControlBase(bool textoUsuario, IForm form, string nombreControl, string caption, int left, int top, int width, int height, IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex) {
            // A new control is created only if the form has none with that name; otherwise null is
            // returned, so callers must check for it.
            if (form.Controls[(Valor)nombreControl] == null) {
                if (textoUsuario) {
                    var nuevoTexto = new TextoUsuario();
                    return this.ConfiguraNuevoControl(nuevoTexto, nombreControl, caption, left, top, width, height, controlContenedor, captionVisible, tipoDato, captionWidth, tabIndex);
                }
                else {
                    var nuevoMultilinea = new TextoMultilinea();
                    return this.ConfiguraNuevoControl(nuevoMultilinea, nombreControl, caption, left, top, width, height, controlContenedor, captionVisible, tipoDato, captionWidth, tabIndex);
                }
            }
            return null;
        }
        /// <summary>
        /// Encapsula los elementos a usar en la generación del nuevo control
        /// </summary>
        /// <param name="control">El control del que partimos y al que añadiremos las funcionalidades del nuevo</param>
        /// <param name="nombreControl">El nombre del control</param>
        /// <param name="caption">El caption que tendrá</param>
        /// <param name="left">Su posición left</param>
        /// <param name="top">Su posición top</param>
        /// <param name="width">Su ancho</param>
        /// <param name="height">Su altura</param>
        /// <param name="controlContenedor">Su controlContenedor</param>
        /// <param name="captionVisible">Si tiene caption visible</param>
        /// <param name="tipoDato">El TipoDato</param>
        /// <param name="captionWidth">El captionWidth</param>
        /// <param name="tabIndex">El TabIndex</param>
        /// <returns>Nada</returns>
        private IBaseTextoUsuario ConfiguraNuevoControl(BaseTextoUsuario control, string nombreControl, string caption, int left, int top, int width, int height, IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex) {
            control.AccessibleName = nombreControl;
            control.Name = nombreControl;
            control.CaptionVisible = captionVisible;
            control.CaptionControl = caption;
            control.CaptionWidth = captionWidth;
            control.Location = new System.Drawing.Point(left, top);
            control.Size = new System.Drawing.Size(width, height);
            // A tabIndex of -1 keeps the default tab order.
            if (tabIndex != -1) {
                control.TabIndex = tabIndex;
            }
            control.TipoDato = tipoDato;
            // The parent is set last, after size, caption and data type are configured, and the
            // cast requires the container to be a WinForms Control.
            control.Parent = (System.Windows.Forms.Control)controlContenedor;
            return control;
        }

        /// <summary>
        /// Aplica el formato al valor indicado
        /// </summary>
        /// <param name="valorAFormatear">El valor que queremos formatear</param>
        /// <param name="tipoDatoValor">El tipo de dato del valor</param>
        /// <param name="formatoValor">Donde queremos formatear: texto en el control o presentación del control</param>
        /// <returns>El valor formateado</returns>
        protected Valor AplicaFormato(Valor valorAFormatear, ETipoDato tipoDatoValor, EFormatoCampo formatoValor, EFormatoCampo presentacionValor) {
            try {
                switch (tipoDatoValor) {
                    case var @case when @case==ETipoDato.String:
                    {
                        // Strings are changed only for Mayusculas; every other format returns the
                        // value as given.
                        if (formatoValor == EFormatoCampo.Mayusculas)
                            return valorAFormatear.ToString().ToUpper();
                        else
                            return valorAFormatear;
                    }
                    case var case1 when case1==ETipoDato.Numeric:
                    case var case2 when case2==ETipoDato.Moneda:
                    {
                        // El tipo de formato es Número o Moneda, usamos el mismo código para ambas cosas porque sólo se diferencian en el final
                        return AplicaFormatoNumerico(tipoDatoValor, presentacionValor, formatoValor, valorAFormatear);
                    }
                    case var case3 when case3==ETipoDato.Date:
                    {
                        // Formateamos el String y le damos el formato adecuado
                        switch (formatoValor) {
                            case EFormatoCampo.FechaCorta:
                            {
                                // Formateamos como fecha corta
                                return DraviVex.VBA.Strings.Format(valorAFormatear, LorlaRo.Constantes.cFmt_DateCorto);
                            }
                            case EFormatoCampo.FechaAnyoCompleto:
                            {
                                // Formateamos como fecha completa
                                return DraviVex.VBA.Strings.Format(valorAFormatear, LorlaRo.Constantes.cFmt_Date);
                            }
                            case EFormatoCampo.FechaMediana:
                            {
                                // FechaMediana throws on purpose; the catch below traces it and
                                // returns false.
                                throw (new Exception("No está implementado"));
                            }
                            case EFormatoCampo.HoraCorta:
                            {
                                return DraviVex.VBA.Strings.Format(valorAFormatear, LorlaRo.Constantes.cFmt_Hora);
                            }
                            case EFormatoCampo.HoraLarga:
                            {
                                return DraviVex.VBA.Strings.Format(valorAFormatear, LorlaRo.Constantes.cFmt_HoraLarga);
                            }
                            default:
                            {
                                return valorAFormatear;
                            }
                        }
                    }
                    default:
                    {
                        return valorAFormatear;
                    }
                }
            }
            catch (Exception e1) {
                this.pTr.Trace(TracerOrigen.TError, "OCX", "Aplicar formato", 0, pCn.Traducir(0,"Error en el control TextoUsuario. " + "El error se ha producido aplicando formato: " + e1.ToString()), false);
                // On a formatting error the method returns the Valor false, not the original
                // value, so callers get false instead of text.
                return (Valor)false;
            }
        }

        /// <summary>
        /// Aplica el formato al valor indicado
        /// </summary>
        /// <param name="TipoDatoFormato">El tipo de dato del valor, si es moneda no podemos cambiar F1</param>
        /// <param name="PresentacionFormato">Siempre ir a presentacion de texto</param>
        /// <param name="FormatoFormato">El formato a aplicar</param>
        /// <param name="ValorFormato">El valor al que aplicaremos el formato</param>
        /// <returns>El valor formateado</returns>
        protected Valor AplicaFormatoNumerico(ETipoDato TipoDatoFormato, EFormatoCampo PresentacionFormato, EFormatoCampo FormatoFormato, Valor ValorFormato) {
            string tipoFormato = (string)"";

            // Si el tipo de valor es moneda forzamos aunque el formato recibido sea diferente a moneda
            //MODIFICACIÓN PARA FORMATO DE MONEDA CON DECIMALES personalizables
            if (TipoDatoFormato == ETipoDato.Moneda) {
                // The ISO code and the number of currency decimals are read once from the
                // application cache and then kept on the instance. A decimal count of 0 counts as
                // not loaded, so a currency with no decimals is looked up again on every call.
                if (this.pCodigoISO == "") {
                    this.pCodigoISO = this.pCn.CacheAplicacion("ISO").Rows[0]["ISO"].ToString();
                }
                if (this.pNumDecimalesMoneda1 == 0) {
                    this.pNumDecimalesMoneda1 = Convert.ToInt32(this.pCn.CacheAplicacion("ISO").Rows[0]["NumDecimales"].ToString());
                }
                // When no presentation is given, it comes from the currency's decimal count: 0 to
                // 5 map to their own format and any larger count uses six decimals.
                if (PresentacionFormato == EFormatoCampo.MayusculasyMinusculas) {

                    switch (this.pNumDecimalesMoneda1) {

                        case var @case when @case==0:
                        {
                            PresentacionFormato = EFormatoCampo.SinDecimales;
                            break;
                        }
                        case var case1 when case1==1:
                        {
                            PresentacionFormato = EFormatoCampo.Con1decimal;
                            break;
                        }
                        case var case2 when case2==2:
                        {
                            PresentacionFormato = EFormatoCampo.Con2decimales;
                            break;
                        }
                        case var case3 when case3==3:
                        {
                            PresentacionFormato = EFormatoCampo.Con3decimales;
                            break;
                        }
                        case var case4 when case4==4:
                        {
                            PresentacionFormato = EFormatoCampo.Con4decimales;
                            break;
                        }
                        case var case5 when case5==5:
                        {
                            PresentacionFormato = EFormatoCampo.Con5decimales;
                            break;
                        }
                        default:
                        {
                            PresentacionFormato = EFormatoCampo.Con6decimales;
                            break;
                        }
                    }
                }

                // Si la presentación formato es sin decimales, obviamos los decimales del formato, ya que los formatos los hemos pasado por parámetro para no
                // tener que añadirle más código y no aumentar el número de parámetros, así sabemos con qué variable llamó esa función

                if (PresentacionFormato == EFormatoCampo.SinDecimales) {
                    // With no decimals the Moneda format is applied directly to the Valor;
                    // otherwise the format string is built from the cached decimal count, e.g. 2
                    // decimals gives cFmt_Moneda_P + "2" + cFmt_P.
                    tipoFormato = string.Format(Constantes.cFmt_Moneda, ValorFormato).ToString();
                }
                else {
                    tipoFormato = string.Format(Constantes.cFmt_Moneda_P + this.pNumDecimalesMoneda1.ToString() + Constantes.cFmt_P, (decimal)ValorFormato).ToString();
                }
                // The ISO code is appended after a space. CompruebaDatosOKYGuardaValorReal relies
                // on this space to split the amount from the code.
                tipoFormato = tipoFormato + Constantes.cSpace + this.pCodigoISO;
            }
            else {
                // Non-currency numbers take their decimals from Formato; Presentacion is ignored
                // in this branch.
                switch (FormatoFormato) {

                    case EFormatoCampo.SinDecimales:
                    {
                        tipoFormato = Constantes.cFmt_Entero;
                        break;
                    }
                    case EFormatoCampo.Con1decimal:
                    {
                        tipoFormato = Constantes.cFmt_Dbl;
                        break;
                    }
                    case EFormatoCampo.Con3decimales:
                    {
                        tipoFormato = Constantes.cFmt_Dbl_3;
                        break;
                    }
                    case EFormatoCampo.Con4decimales:
                    {
                        tipoFormato = Constantes.cFmt_Dbl_4;
                        break;
                    }
                    case EFormatoCampo.Con5decimales:
                    {
                        tipoFormato = Constantes.cFmt_Dbl_5;
                        break;
                    }
                    case EFormatoCampo.Con6decimales:
                    {
                        tipoFormato = Constantes.cFmt_Dbl_6;
                        break;
                    }
                    // Con2decimales and any format not listed fall back to two decimals.
                    default:
                    {
                        tipoFormato = Constantes.cFmt_Dbl_2;
                        break;
                    }
                }
            }

            // In the Moneda branch tipoFormato is already the formatted text, not a pattern, so
            // this second string.Format only returns it unchanged when it holds no braces.
            return string.Format(tipoFormato, (decimal)ValorFormato).ToString();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.lblCaption = new CntLabel();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(0, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(47, 13);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "lblCaption";
            this.lblCaption.Click += new System.EventHandler(this.LblCaption_Click);
            this.lblCaption.MouseHover += new System.EventHandler(LblCaption_MouseHover);
            // 
            // TextoUsuario
            // 
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblCaption);
            this.Name = "TextoUsuario";
            this.Size = new System.Drawing.Size(233, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
