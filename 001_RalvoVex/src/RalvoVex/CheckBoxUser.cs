/*
 * Wraps a DevExpress check editor and a caption label in one user control that binds a checked
 * state to a named property of a linked object. Clicks on the box or the label go through
 * chkContenido_CheckedChanged, which raises the control's own Click, an optional form script, and
 * then ActualizaObjeto to push the -1/0 value back. Values loaded by code go through Inicializa,
 * Value or EObjetoValue, and the pInicializando and pCambiandoValor flags decide which of those
 * steps are skipped. AplicaEstilo places label and box from CaptionVisible, CaptionPosition and
 * the current size, and does nothing until a window handle exists. Key and mouse events of the
 * inner editors are raised again as the control's own, and the explicit IControl members expose
 * them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using BridaLor;
using TorvoDex;
using DraviVex;

namespace RalvoVex
{
    public class CheckBoxUser : DevExpress.XtraEditors.XtraUserControl, ICheckBoxUser, IControlScriptable, IControlEnlazable, IControl, IControlTraducible, IControlFont, IControlArray
    {

        #region Constructor
        /// <summary>
        /// Sets defaults through the public properties, so each setter's side effects run. The
        /// handle does not exist yet, so the AplicaEstilo calls made by CaptionControl and
        /// CaptionVisible return at once; layout happens later in OnHandleCreated.
        /// </summary>
        public CheckBoxUser() : base()
        {
            InitializeComponent();

            // The control's size is fixed by its parent and by ScaleControl, not by its content.
            AutoSize = false;
            CaptionAlign = AlignmentConstants.vbLeftJustify;
            CaptionPosition = ECaptionPosition.eCaptionPositionLeft;

            // Clears the editor's own caption, because the text is shown by lblCaption instead.
            chkContenido.Text = "";
            ToolTipText = "";

            // Starts unmodified and updatable; ActualizaObjeto sets Modificado to true later.
            Modificado = false;
            ObjOrigen = "";
            ObjPOrigen = "";
            Necesario = false;
            Actualizable = true;

            //Esto para forzar la interfaz a enlazar con los miembros de la clase con estas propiedades
            Text = "";
            Tag = "";
            CaptionControl = "";
            CaptionVisible = false;

            // Format, presentation and data type start as NoEstablecido until a creator such as
            // CrearNuevoControl sets them.
            Presentacion = EFormatoCampo.NoEstablecido;
            Formato = EFormatoCampo.NoEstablecido;
            TipoDato = ETipoDato.NoEstablecido;

            {
                // The connection service is taken from GalmeTix.Current only when that is not
                // null; otherwise pCn stays null.
                var withBlock = GalmeTix.Current;
                if (withBlock != null)
                {
                    pCn = withBlock.GetService<IConexion>();
                }
            }

            // Looks up the skin palette whose name matches this control's active SVG palette, to
            // take the text and focus colors from the current theme.
            SvgPalette tempPalette = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[this.LookAndFeel.ActiveSvgPaletteName];
            if (tempPalette!= null)
            {
                // If the palette has no such entry, the field keeps its default Color value and
                // the palette flag below is still set.
                SvgColor tempColorCampoDestacado = tempPalette.GetSvgColor("ControlLightLight", "");
                if (tempColorCampoDestacado != null)
                    pColorCampoDestacado = tempColorCampoDestacado.Value;

                SvgColor tempColorNormal = tempPalette.GetSvgColor("WindowText", "");
                if (tempColorNormal != null)
                    pColorNormal = tempColorNormal.Value;

                // Records whether theme colors were found, so the block below applies them only
                // when a palette exists.
                pUsingSvgPalette = true;
            }
            else
            {
                pUsingSvgPalette = false;
            }

            // Applies the theme text color to the caption (ForeColor maps to lblCaption) and the
            // highlight color to the box's focused background.
            if(pUsingSvgPalette)
            {
                ForeColor = pColorNormal;
                chkContenido.Properties.AppearanceFocused.BackColor = pColorCampoDestacado;
            }
        }
        #endregion

        #region "Variables locales"

        /// <summary>
        /// Theme colors read in the constructor: highlight for the focused box, normal for the
        /// caption text.
        /// </summary>
        protected Color pColorCampoDestacado;
        protected Color pColorNormal;
        /// <summary>
        /// Backing value for CaptionWidth; the setter also copies it straight into
        /// lblCaption.Width.
        /// </summary>
        protected int pCaptionWidth;

        /// <summary>
        /// AutoScaleDimensions captured on the first ScaleControl call; later calls scale bounds by
        /// the ratio against it.
        /// </summary>
        protected SizeF pInitialAutoScaleDimensions;

        private string pCaptionControl;
        private AlignmentConstants pCaptionAlign;
        private ECaptionPosition pCaptionPosition;
        /// <summary>
        /// True only while Inicializa assigns a value, so that CheckedChanged does not write back
        /// to the bound object.
        /// </summary>
        private bool pInicializando;
        private bool pCaptionVisible;
        /// <summary>
        /// True only while the Value setter changes Checked, so that CheckedChanged skips OnClick
        /// and the script.
        /// </summary>
        private bool pCambiandoValor;
        /// <summary>
        /// Connection service resolved in the constructor; it may be null when no current service
        /// container exists.
        /// </summary>
        protected IConexion pCn;
        private bool pUsingSvgPalette;
        private bool pActivarScripts;
        private bool pModificado;
        private string pObjOrigen;
        private string pObjPOrigen;
        private bool pNecesario;
        private int pCaptionIdRecurso;
        private bool pActualizable;
        private bool pResized;
        private string pTablaOrigen;
        private string pTablaCOrigen;
        private string pDescripcion;
        private ETipoDato pTipoDato;
        private EFormatoCampo pFormato;
        private EFormatoCampo pPresentacion;
        private bool pCaptionLink;
        private bool pCaptionLinkOnLocked;
        /// <summary>
        /// Read-only field returned by ObjetoSincrono.
        /// </summary>
        private readonly Valor pObjetoSincrono;
        private EBorderStyles pBorderStyle;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Inner check editor; Enabled, ReadOnly, Value and ToolTipText all read and write its
        /// state.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkContenido;
        /// <summary>
        /// Caption label; Text, Font, ForeColor and the Font* properties act on it rather than on
        /// the user control.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblCaption;
        /// <summary>
        /// Tooltip controller created in the components container, so Dispose releases it.
        /// </summary>
        private DevExpress.Utils.ToolTipController tipChekbxUsr;

        #endregion

        #region "Eventos locales"
        //Datos de guardado de los cambios en el control
        public event EventHandler AfterUpdate;

        /// <summary>
        /// Declared for IControlEnlazable together with CaptionClick.
        /// </summary>
        public event IControlEnlazable.BeforeUpdateEventHandler BeforeUpdate;

        public event IControlEnlazable.CaptionClickEventHandler CaptionClick;
        #endregion Eventos locales

        #region "Eventos locales"
        //Los eventos siguientes son para reemplazar los que existen y poder interceptar y bloquearlos (nonvirtual)
        private void chkContenido_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for the editor's CheckedChanged and the label's Click. A read-only
            // control ignores both and so never toggles from a label click.
            if (ReadOnly)
                return;

            // When the sender is the label, this toggles Checked only if enabled. That raises
            // CheckedChanged again with the editor as sender, and the nested call does the click,
            // script and update work. This call then returns, so the work is not done twice.
            if (!(sender is DevExpress.XtraEditors.CheckEdit))
            {
                //Si los dispara el control clickar caja de edición cambiamos el valor del check
                if (Enabled)
                {
                    chkContenido.Checked = !chkContenido.Checked;
                }
                return;
            }
            else
            {
                // Raises the user control's own Click. Subscribers added through IControl.Click
                // receive it here, except during a Value assignment.
                if (Enabled && !pCambiandoValor)
                {
                    OnClick(EventArgs.Empty);
                }
            }

            // Runs the form script named evtClick, passing this control as the only argument. This
            // happens only when scripts are switched on and the change did not come from the Value
            // setter.
            if (Enabled && ActivarScripts && !pCambiandoValor)
            {
                RaiseScript("evtClick");
            }

            //Si estamos inicializando el valor NO ACTUALIZAMOS
            if (!pInicializando)
                ActualizaObjeto();
        }

        /// <summary>
        /// The key and mouse handlers below raise the event again on the user control only while
        /// the editor is enabled, so disabled input never reaches outside subscribers.
        /// </summary>
        private void chkContenido_KeyDown(object sender, KeyEventArgs e)
        {
            if (Enabled) OnKeyDown(e);
        }

        private void chkContenido_KeyUp(object sender, KeyEventArgs e)
        {
            if (Enabled) OnKeyUp(e);
        }

        private void chkContenido_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Enabled)
            {
                // Enter moves focus to the next control in tab order on the parent form, wrapping
                // past the last one. The KeyPress is still raised afterwards.
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    ParentForm.SelectNextControl(this, true, true, true, true);
                }
                OnKeyPress(e);
            }
        }

        private void chkContenido_MouseDown(object sender, MouseEventArgs e)
        {
            if (Enabled) OnMouseDown(e);
        }

        private void chkContenido_MouseMove(object sender, MouseEventArgs e)
        {
            if (Enabled) OnMouseMove(e);
        }

        private void chkContenido_MouseUp(object sender, MouseEventArgs e)
        {
            if (Enabled) OnMouseUp(e);
        }
        #endregion Eventos locales

        #region "Métodos"

        /// <summary>
        /// Hides the base property and passes straight through to it.
        /// </summary>
        public new int Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        public new int Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }

        //Reposicionación del control
        protected override void OnSizeChanged(EventArgs e)
        {
            // Every resize reapplies the layout so that label and box stay placed relative to the
            // new size.
            base.OnSizeChanged(e);
            AplicaEstilo();
        }

        //Inicialización del control (alineación etiquetas y campos) cuando se hayan asignado todas las propiedades
        //                            que no se pueda hacer en el evento OnSizeChanged por no tener todas las propiedades. EJ: La imagen del botón
        protected override void OnHandleCreated(EventArgs e)
        {
            // This is the first point at which AplicaEstilo can do any work, because it returns
            // early while no handle exists.
            base.OnHandleCreated(e);
            AplicaEstilo(); //Se llama una vez pq al ponerle el nombre se inicializa el control con la dimensión por defecto
        }
        #endregion

        #region Eventos de escalado del control

        //Escalado del control que no afecta a las dimensiones de los controles contenidos en él (PINTABA DEMASIADO)
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The first call only records the design dimensions. Later calls rescale only on forms
            // implementing IfrmDDA_Pantalla, by the ratio of current to recorded dimensions. For
            // example, a ratio of 144/96 = 1.5 turns location (10,20) and size (65,16) into
            // (15,30) and (98,24), since Convert.ToInt32 rounds 97.5 to the even 98. The base
            // scaling still runs afterwards.
            if (pInitialAutoScaleDimensions.IsEmpty)// contains empty float
            {
                pInitialAutoScaleDimensions = AutoScaleDimensions;
            }
            else if(FindForm() != null && FindForm() is IfrmDDA_Pantalla)
            {
                // reduce or enlarge clientsize relative to its container

                SuspendLayout();
                float AutoScaleFactorWidth = AutoScaleDimensions.Width / pInitialAutoScaleDimensions.Width;
                float AutoScaleFactorHeight = AutoScaleDimensions.Height / pInitialAutoScaleDimensions.Height;
                Bounds = new Rectangle(Convert.ToInt32(Location.X * AutoScaleFactorWidth), Convert.ToInt32(Location.Y * AutoScaleFactorHeight), Convert.ToInt32(Size.Width * AutoScaleFactorWidth), Convert.ToInt32(Size.Height * AutoScaleFactorHeight));
                ResumeLayout(true);
            }
            base.ScaleControl(factor, specified);
        }
        #endregion Eventos de escalado del control

        #region "Enlazado etiqueta-control"

        /// <summary>
        /// Each caption setter below, except CaptionAlign, calls AplicaEstilo so the layout follows
        /// the new setting once a handle exists.
        /// </summary>
        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Si está activo se mostrará una etiqueta con el texto establecido en CaptionControl")]
        public bool CaptionVisible
        {
            get
            {
                return pCaptionVisible;
            }
            set
            {
                pCaptionVisible = value;
                AplicaEstilo();
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Texto que se mostrará en la etiqueta del control. Debe estar CaptionVisible activa")]
        public string CaptionControl
        {
            get
            {
                return pCaptionControl;
            }
            set
            {
                pCaptionControl = value;
                AplicaEstilo();
            }
        }

        [DefaultValue(47)]
        [Category("Ahora")]
        [Description("Establece el ancho de la etiqueta del control. Debe estar CaptionVisible activo")]
        public int CaptionWidth
        {
            get
            {
                return pCaptionWidth;
            }
            set
            {
                pCaptionWidth = value;
                // Sets the label width at once. For left and right captions AplicaEstilo then
                // overwrites that width from the control's own width.
                lblCaption.Width = value;
                AplicaEstilo();
            }
        }

        [DefaultValue(AlignmentConstants.vbLeftJustify)]
        [Category("Ahora")]
        [Description("Determina la alineación del texto de la etiqueta del control. Debe estar CaptionVisible activo")]
        public AlignmentConstants CaptionAlign
        {
            get
            {
                return pCaptionAlign;
            }
            set
            {
                pCaptionAlign = value;
                // Maps the three alignment values to the label's horizontal text alignment. Any
                // other value changes nothing on the label, though it is still stored.
                switch (value)
                {
                    case AlignmentConstants.vbLeftJustify:
                        lblCaption.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case AlignmentConstants.vbRightJustify:
                        lblCaption.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case AlignmentConstants.vbCenter:
                        lblCaption.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                }
            }
        }

        [DefaultValue(ECaptionPosition.eCaptionPositionLeft)]
        [Category("Ahora")]
        [Description("Determina la posición de la etiqueta del control. Debe estar CaptionVisible activo")]
        public ECaptionPosition CaptionPosition
        {
            get
            {
                return pCaptionPosition;
            }
            set
            {
                pCaptionPosition = value;
                AplicaEstilo();
            }
        }

        //Función que mueve el control y lo readapta al contenedor
        public void AplicaEstilo()
        {
            // Without a handle, sizes and positions are not final. OnHandleCreated calls this
            // method again once the handle exists.
            if (!IsHandleCreated)
                return;

            //para evitar que salte el evento paint y repinte innecesariamente
            SuspendLayout();

            //Mostrar u ocultar la etiqueta con pCaptionVisible
            //Si caption visible está activo hay que mostrar la etiqueta ponerle el texto y reajustarla
            lblCaption.Visible = CaptionVisible;
            // Caption text comes from CaptionControl when it is not blank, otherwise from
            // ObjPOrigen when that is not null, otherwise the label keeps its current text.
            if (CaptionVisible && lblCaption != null)
            {
                //Poner el texto de la etiqueta
                if (CaptionControl.Trim() != "")
                {
                    lblCaption.Text = CaptionControl;
                }
                else if (ObjPOrigen != null)
                {
                    lblCaption.Text = ObjPOrigen;
                }

                //Vamos a recolocar el campo y la etiqueta en función a la posición definida

                switch (CaptionPosition)
                {
                    // Label on the left, box on the right. With Width 65 and a box 18 wide, the
                    // label gets 65 - 18 - 2 = 45 pixels and the box starts at x = 45. Vertical
                    // centering subtracts one extra pixel, so a 20-pixel label in a 20-pixel
                    // control sits at y = -1.
                    case ECaptionPosition.eCaptionPositionLeft: //Etiqueta a la izquierda
                        chkContenido.Dock = DockStyle.None;

                        lblCaption.Location = new Point(0, Height / 2 - lblCaption.Height / 2 - 1);
                        int tempWidthEtiqueta = Width - chkContenido.Width - 2;
                        //y se lo reducimos a la etiqueta
                        if (tempWidthEtiqueta < 0)
                        {
                            // A control narrower than the box plus 2 would give a negative width,
                            // so it is clamped to 0 and the box starts at x = 0.
                            tempWidthEtiqueta = 0;
                        }
                        lblCaption.Size = new Size(tempWidthEtiqueta, lblCaption.Height);
                        chkContenido.Location = new Point(tempWidthEtiqueta, Height / 2 - chkContenido.Height / 2 - 1);
                        break;

                    // Box at x = 0 and label after it with a 2-pixel gap. The label width is Width
                    // minus the box width, so the label runs 2 pixels past the right edge.
                    case ECaptionPosition.eCaptionPositionRight: //Etiqueta a la derecha
                        chkContenido.Dock = DockStyle.None;

                        // The box's vertical position is computed from the label's height, not the
                        // box's.
                        chkContenido.Location = new Point(0, Height / 2 - lblCaption.Height / 2 - 1);
                        lblCaption.Width = Width - chkContenido.Width;
                        //Nos situamos a la derecha del campo
                        lblCaption.Location = new Point(chkContenido.Left + chkContenido.Width + 2, Height / 2 - lblCaption.Height / 2 - 1);
                        break;

                    // Label across the full width at y = -3, box centered under it. With Width 65
                    // and a box 18 wide the box sits at x = 32 - 9 = 23, 5 pixels above the
                    // label's bottom edge.
                    case ECaptionPosition.eCaptionPositionTop: //Etiqueta arriba

                        chkContenido.Dock = DockStyle.None;

                        lblCaption.Width = Width;
                        lblCaption.Location = new Point(0, -3);
                        //Colocamos el campo debajo de la etiqueta
                        chkContenido.Location = new Point(this.Size.Width / 2 - chkContenido.Size.Width / 2, this.lblCaption.Location.Y + this.lblCaption.Size.Height - 5);
                        break;
                }
            }
            else //Si el captionvisible no está activo sólo nos preocupamos de que el campo ocupe todo el control
            {
                // Without a caption, the box is pinned to the top-left corner at (2,2) and the
                // label stays hidden.
                lblCaption.Visible = false;
                chkContenido.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                chkContenido.Location = new Point(2, 2);
            }

            // Resumes without an immediate layout pass, then forces one explicitly so that all the
            // moves above are applied together.
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region "Propiedades comunes del control"

        /// <summary>
        /// Showing the control reapplies the layout. Hiding it only hides it.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                if (value)
                    AplicaEstilo(); //Para calibrar el control antes de obligar a herencia del style
            }
        }

        public ICntLabel ControlLabel
        {
            get
            {
                // The caption is created as a CntLabel, so the cast holds.
                return (CntLabel)(object)lblCaption;
            }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool ActivarScripts
        {
            get
            {
                return pActivarScripts;
            }
            set
            {
                pActivarScripts = value;   //Poner en true si se quieren activar los scripts de los eventos
            }
        }

        /// <summary>
        /// Asks the containing form, treated as IForm, to run the named script with the parameter
        /// array built here.
        /// </summary>
        private void RaiseScript(string pNombreFuncion)
        {
            object[] vParams = new object[] { this };
            (FindForm() as IForm).EjecutaScript(pNombreFuncion, vParams);
        }

        /// <summary>
        /// Text color applies to the caption label only; the check box keeps its own color.
        /// </summary>
        public new Color ForeColor
        {
            get
            {
                return lblCaption.ForeColor;
            }
            set
            {
                lblCaption.ForeColor = value;
            }
        }

        /// <summary>
        /// Reads and writes the editor's Enabled state, not the user control's. The label and the
        /// user control stay enabled, and the handlers above check this value.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled
        {
            get
            {
                return chkContenido.Enabled;
            }
            set
            {
                chkContenido.Enabled = value;
            }
        }

        /// <summary>
        /// Read-only state lives on the editor. chkContenido_CheckedChanged returns at once while
        /// it is set.
        /// </summary>
        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si el campo es de sólo lectura")]
        public bool ReadOnly
        {
            get
            {
                return chkContenido.ReadOnly;
            }
            set
            {
                chkContenido.ReadOnly = value;
            }
        }
        /// <summary>
        /// The tooltip is attached to the check editor only, so hovering over the label does not
        /// show it.
        /// </summary>
        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Determina el texto emergente de ayuda al posicionar el ratón encima")]
        public string ToolTipText
        {
            get
            {
                return this.tipChekbxUsr.GetToolTip(chkContenido);
            }
            set
            {
                tipChekbxUsr.SetToolTip(chkContenido, value);
            }
        }
        #endregion

        #region "Propiedades enlazadas"

        /// <summary>
        /// Set to true by ActualizaObjeto after each user change. Nothing in this class sets it
        /// back to false except the constructor.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Modificado
        {
            get
            {
                return pModificado;
            }
            set
            {
                pModificado = value;
            }
        }


        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Objeto origen que se usará para enlazar el control")]
        public string ObjOrigen
        {
            get
            {
                return pObjOrigen;
            }
            set
            {
                pObjOrigen = value;
            }
        }


        /// <summary>
        /// Name of the property written on the linked object by ActualizaObjeto. It also serves as
        /// a fallback caption in AplicaEstilo.
        /// </summary>
        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Nombre de la propiedad del objeto origen (ObjOrigen) que se usará para enlazar el control")]
        public string ObjPOrigen
        {
            get
            {
                return pObjPOrigen;
            }
            set
            {
                pObjPOrigen = value;
            }
        }


        [Browsable(false)]
        public Valor Inicializa
        {
            // Loads a value without marking the control or the linked object as modified. The flag
            // makes CheckedChanged skip ActualizaObjeto, and the Value setter's flag also skips
            // the click and the script.
            set
            {
                //El control inicialmente no es seleccionado al 100%. En la inicialización no lanzará el evento
                //al actualizar el valor del control.
                pInicializando = true;
                // 4567 No debe acabar el -1
                if (value == -1)
                    value = 1;
                //Desde DDA los CheckBox al asignarles un -1 en su vínculo SíemprePonen 1. El programa pone un -1 
                Value = value;
                //Vuelve a activar la forma normal de actualizar el objeto
                pInicializando = false;
            }
        }



        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si es un campo que deba tener valor a la hora de guardar los datos")]
        public bool Necesario
        {
            get
            {
                return pNecesario;
            }
            set
            {
                pNecesario = value;
            }
        }


        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Identificador del recurso para el texto de la etiqueta")]
        public int CaptionIdRecurso
        {
            get
            {
                return pCaptionIdRecurso;
            }
            set
            {
                pCaptionIdRecurso = value;
            }
        }


        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        public bool Actualizable
        {
            get
            {
                return pActualizable;
            }
            set
            {
                pActualizable = value;
            }
        }


        /// <summary>
        /// Esta propiedad es necesario que se llame desde el programa que enlaza el control con algún objeto
        /// para que las actualizaciones de control->objeto y objeto->control puedan realizarse. No se incluye en el designer
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public Valor EObjetoValue
        {
            // Unlike Inicializa and Value, this sets neither flag. A real change here therefore
            // runs the full CheckedChanged path, raising Click and the script when enabled and
            // calling ActualizaObjeto, unless the control is read-only.
            set
            {
                //Sólo lo cambiamos en caso de que tengamos un valor distinto para evitar redraws innecesarios
                if (chkContenido.Checked != value)
                    chkContenido.Checked = value ? true : false;
            }
        }

        #endregion

        #region "Propiedades comunes a todos los controles"

        /// <summary>
        /// Text is the caption label's text, separate from CaptionControl. AplicaEstilo overwrites
        /// it when CaptionControl or ObjPOrigen supplies a caption.
        /// </summary>
        [Browsable(false)]
        public Valor Text
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                lblCaption.Text = value;
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Información adicional del control")]
        public string Tag
        {
            // The getter casts base.Tag to string, so anything stored in Tag must be a string or
            // null.
            get
            {
                return (string)base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }


        //Para enviar los datos modificados al objeto origen
        public void ActualizaObjeto()
        {
            // Looks up the object link for this control. When it has an item, the -1/0 Value is
            // written under the property named by ObjPOrigen, but only for synchronous links. The
            // link is marked modified in either case, and the control is always marked modified,
            // even when no link exists.
            EnlaceObjetos tempEnlace = this.EnlaceObjetosAsociado();
            if (tempEnlace != null && tempEnlace.ObjItem != null)
            {
                if (tempEnlace.Sincrono)
                    tempEnlace.ObjItem[ObjPOrigen] = Value;
                tempEnlace.Modificado = true;
            }
            Modificado = true;
        }

        [Browsable(false)]
        public Valor Value
        {
            // Checked reads as -1 and unchecked as 0. Inicializa maps -1 to 1 on the way in.
            get
            {
                if (chkContenido.Checked)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Compares the incoming value with the current check state and assigns only when
                // they differ. The pCambiandoValor flag around the assignment makes CheckedChanged
                // skip OnClick and the script. ActualizaObjeto still runs unless Inicializa is the
                // caller.
                Valor va = (Valor)(value == 1 || value == -1);
                if ((bool)(va || value) != chkContenido.Checked)
                {
                    pCambiandoValor = true;
                    chkContenido.Checked = (bool)value;
                    pCambiandoValor = false;
                }
            }
        }

        /// <summary>
        /// Font applies to the caption label only; the check editor keeps its own font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return lblCaption.Font;
            }
            set
            {
                lblCaption.Font = value;
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontBold
        {
            get
            {
                return this.lblCaption.Font.Bold;
            }
            set
            {
                // Each style setter replaces the label's font with the one returned by
                // ExtensionFont.CambiaEstilo for that single style flag. The getters read the same
                // flag back from the label's font.
                this.lblCaption.Font = ExtensionFont.CambiaEstilo(this.lblCaption.Font, FontStyle.Bold, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontItalic
        {
            get
            {
                return this.lblCaption.Font.Italic;
            }
            set
            {
                this.lblCaption.Font = ExtensionFont.CambiaEstilo(this.lblCaption.Font, FontStyle.Italic, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontUnderline
        {
            get
            {
                return this.lblCaption.Font.Underline;
            }
            set
            {
                this.lblCaption.Font = ExtensionFont.CambiaEstilo(this.lblCaption.Font, FontStyle.Underline, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FontStrikethru
        {
            get
            {
                return this.lblCaption.Font.Strikeout;
            }
            set
            {
                this.lblCaption.Font = ExtensionFont.CambiaEstilo(this.lblCaption.Font, FontStyle.Strikeout, value);
            }
        }

        [DefaultValue("Tahoma")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string FontName
        {
            get
            {
                return this.lblCaption.Font.Name;
            }
            set
            {
                // Changes the font family of the label through ExtensionFont.CambiaFuente.
                this.lblCaption.Font = ExtensionFont.CambiaFuente(this.lblCaption.Font, value);
            }
        }

        [DefaultValue(8.25)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public decimal FontSize
        {
            get
            {
                return System.Convert.ToDecimal(this.lblCaption.Font.Size);
            }
            set
            {
                // Converts the decimal size to float before handing it to
                // ExtensionFont.CambiaFuente, with null passed as the second argument.
                this.lblCaption.Font = ExtensionFont.CambiaFuente(this.lblCaption.Font, null, System.Convert.ToSingle(value));
            }
        }

        #endregion

        #region "Propiedades para el reenvío del control"

        /// <summary>
        /// Stored only; nothing in this class reads or sets it.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Resized
        {
            get
            {
                return pResized;
            }
            set
            {
                pResized = value;
            }
        }
        #endregion

        #region "Propiedades extras"

        [DefaultValue(null)]
        [Browsable(false)]
        public string TablaOrigen
        {
            get
            {
                return pTablaOrigen;
            }
            set
            {
                pTablaOrigen = value;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        public string TablaCOrigen
        {
            get
            {
                return pTablaCOrigen;
            }
            set
            {
                pTablaCOrigen = value;
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        public string Descripcion
        {
            get
            {
                return pDescripcion;
            }
            set
            {
                pDescripcion = value;
            }
        }
        [DefaultValue(ETipoDato.NoEstablecido)]
        public ETipoDato TipoDato
        {
            get
            {
                return pTipoDato;
            }
            set
            {
                pTipoDato = value;
            }
        }
        [DefaultValue(EFormatoCampo.NoEstablecido)]
        public EFormatoCampo Formato
        {
            get
            {
                return pFormato;
            }
            set
            {
                pFormato = value;
            }
        }
        [DefaultValue(EFormatoCampo.NoEstablecido)]
        public EFormatoCampo Presentacion
        {
            get
            {
                return pPresentacion;
            }
            set
            {
                pPresentacion = value;
            }
        }
        [DefaultValue(false)]
        public bool CaptionLink
        {
            get
            {
                return pCaptionLink;
            }
            set
            {
                pCaptionLink = value;
            }
        }
        [DefaultValue(false)]
        public bool CaptionLinkOnLocked
        {
            get
            {
                return pCaptionLinkOnLocked;
            }
            set
            {
                pCaptionLinkOnLocked = value;
            }
        }
        [Browsable(false)]
        public Valor ObjetoSincrono
        {
            get
            {
                return pObjetoSincrono;
            }
        }
        /// <summary>
        /// Implemented explicitly, so the border style is reachable only through IControlEnlazable.
        /// It is stored but not applied to the editors.
        /// </summary>
        EBorderStyles IControlEnlazable.BorderStyle
        {
            get
            {
                return pBorderStyle;
            }
            set
            {
                pBorderStyle = value;
            }
        }
        /// <summary>
        /// Always false, so callers handle this control's value as non-text.
        /// </summary>
        public bool EsTipoString()
        {
            return false;
        }

        #endregion

        #region "Métodos extras"


        /// <summary>
        /// Builds and returns a new, separate CheckBoxUser; the instance it is called on is not
        /// changed. Caption properties are set before Parent, when no handle exists yet, so layout
        /// waits for OnHandleCreated. A tabIndex of -1 keeps the default tab order.
        /// controlContenedor must be a Control for the cast on Parent to succeed.
        /// </summary>
        public ICheckBoxUser CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width, int height, IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex)
        {
            CheckBoxUser tempControl = new CheckBoxUser();

            tempControl.AccessibleName = nombreControl;
            tempControl.Name = nombreControl;
            tempControl.CaptionVisible = captionVisible;
            tempControl.CaptionControl = caption;
            tempControl.CaptionWidth = captionWidth;
            tempControl.Location = new Point(left, top);
            tempControl.Size = new Size(width, height);

            if (tabIndex != -1) tempControl.TabIndex = tabIndex;

            tempControl.TipoDato = tipoDato;
            tempControl.Parent = (Control)controlContenedor;

            return tempControl;
        }

        /// <summary>
        /// Index, LBound, UBound and Count return the results of the GetIndex, GetLBound, GetUBound
        /// and GetCount extension methods called on this control.
        /// </summary>
        public int Index
        {
            get
            {
                return this.GetIndex();
            }
        }

        public int LBound
        {
            get
            {
                return this.GetLBound();
            }
        }

        public int UBound
        {
            get
            {
                return this.GetUBound();
            }
        }

        public int Count
        {
            get
            {
                return this.GetCount();
            }
        }


        #endregion Métodos extra

        #region "Diseño"

        /// <summary>
        /// The components container holds the tooltip controller. The box and the label are child
        /// controls, so the base Control disposal releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the editor events, the label's Click is wired to the CheckedChanged handler,
        /// which is why that handler checks its sender's type. Its key events reuse the editor's
        /// key handlers, so the Enter-to-next behaviour also works from the label. Properties
        /// initialization is bracketed by BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkContenido = new DevExpress.XtraEditors.CheckEdit();
            this.lblCaption = new CntLabel();
            this.tipChekbxUsr = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chkContenido.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkContenido
            // 
            this.chkContenido.Location = new System.Drawing.Point(0, 0);
            this.chkContenido.Name = nameof(chkContenido);
            this.chkContenido.Properties.Caption = "";
            this.chkContenido.Size = new System.Drawing.Size(18, 20);
            this.chkContenido.TabIndex = 0;
            this.chkContenido.CheckedChanged += new System.EventHandler(this.chkContenido_CheckedChanged);
            this.chkContenido.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkContenido_KeyDown);
            this.chkContenido.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkContenido_KeyUp);
            this.chkContenido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkContenido_KeyPress);
            this.chkContenido.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkContenido_MouseDown);
            this.chkContenido.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chkContenido_MouseMove);
            this.chkContenido.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkContenido_MouseUp);
            this.chkContenido.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chkContenido.Properties.GlyphVerticalAlignment = DevExpress.Utils.VertAlignment.Bottom;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCaption.Location = new System.Drawing.Point(18, 0);
            this.lblCaption.Name = nameof(lblCaption);
            this.lblCaption.Size = new System.Drawing.Size(46, 20);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = nameof(lblCaption);
            this.lblCaption.Click += new System.EventHandler(this.chkContenido_CheckedChanged);
            this.lblCaption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkContenido_KeyDown);
            this.lblCaption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkContenido_KeyPress);
            this.lblCaption.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkContenido_KeyUp);
            // 
            // CheckBoxUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chkContenido);
            this.Controls.Add(this.lblCaption);
            this.Name = nameof(CheckBoxUser);
            this.Size = new System.Drawing.Size(65, 16);
            ((System.ComponentModel.ISupportInitialize)(this.chkContenido.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region IControl Interface Implementation

        /// <summary>
        /// The explicit IControl members pass through to the base Control, so callers using the
        /// interface reach the real Control members rather than the properties hidden with new
        /// above.
        /// </summary>
        string IControl.Name
        {
            get
            {
                return base.Name;
            }
        }

        int IControl.Width
        {
            get
            {
                return base.Width;
            }

            set
            {
                base.Width = value;
            }
        }

        int IControl.Height
        {
            get
            {
                return base.Height;
            }

            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// When width and height are left out they default to 0, and base.SetBounds then sets the
        /// control's size to 0 by 0.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }

        int IControl.TabIndex
        {
            get
            {
                return base.TabIndex;
            }

            set
            {
                base.TabIndex = value;
            }
        }

        bool IControl.TabStop
        {
            get
            {
                return base.TabStop;
            }

            set
            {
                base.TabStop = value;
            }
        }

        Control IControl.Parent
        {
            get
            {
                return base.Parent;
            }

            set
            {
                base.Parent = value;
            }
        }

        System.Windows.Forms.Form IControl.FindForm()
        {
            return base.FindForm();
        }

        void IControl.BringToFront()
        {
            base.BringToFront();
        }

        void IControl.SendToBack()
        {
            base.SendToBack();
        }

        /// <summary>
        /// The interface events subscribe to the user control's own events, which the inner editor
        /// handlers raise through OnClick, OnKeyDown and the other On methods.
        /// </summary>
        event EventHandler IControl.Click
        {
            add
            {
                base.Click += value;
            }

            remove
            {
                base.Click -= value;
            }
        }

        event EventHandler IControl.DoubleClick
        {
            add
            {
                base.DoubleClick += value;
            }

            remove
            {
                base.DoubleClick -= value;
            }
        }

        event EventHandler IControl.Enter
        {
            add
            {
                base.Enter += value;
            }

            remove
            {
                base.Enter -= value;
            }
        }

        event EventHandler IControl.Leave
        {
            add
            {
                base.Leave += value;
            }

            remove
            {
                base.Leave -= value;
            }
        }

        event EventHandler IControl.LostFocus
        {
            add
            {
                base.LostFocus += value;
            }

            remove
            {
                base.LostFocus -= value;
            }
        }

        event KeyEventHandler IControl.KeyDown
        {
            add
            {
                base.KeyDown += value;
            }

            remove
            {
                base.KeyDown -= value;
            }
        }

        event KeyPressEventHandler IControl.KeyPress
        {
            add
            {
                base.KeyPress += value;
            }

            remove
            {
                base.KeyPress -= value;
            }
        }

        event KeyEventHandler IControl.KeyUp
        {
            add
            {
                base.KeyUp += value;
            }

            remove
            {
                base.KeyUp -= value;
            }
        }

        event MouseEventHandler IControl.MouseDown
        {
            add
            {
                base.MouseDown += value;
            }

            remove
            {
                base.MouseDown -= value;
            }
        }

        event MouseEventHandler IControl.MouseMove
        {
            add
            {
                base.MouseMove += value;
            }

            remove
            {
                base.MouseMove -= value;
            }
        }

        event MouseEventHandler IControl.MouseUp
        {
            add
            {
                base.MouseUp += value;
            }

            remove
            {
                base.MouseUp -= value;
            }
        }

        event EventHandler IControl.Resize
        {
            add
            {
                base.Resize += value;
            }

            remove
            {
                base.Resize -= value;
            }
        }

        void IControl.Select()
        {
            base.Select();
        }

        #endregion
    }
}
