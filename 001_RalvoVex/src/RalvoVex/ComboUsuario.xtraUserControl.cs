/*
 * Wraps a drop-down lookup editor (cboCombo) and an optional caption label (lblCaption) in one
 * user control, adding caption layout, font forwarding, script hooks and handling of values typed
 * outside the list. Caption settings and Width all funnel into AplicaEstilo, which sizes and
 * places the label and editor by CaptionPosition using a width scaled from the DPI captured in
 * ScaleControl. Typed-in values move through shared fields: cboCombo_ProcessNewValue stores the
 * text in _strNotInList and sets o, cboCombo_Validating may hold focus while dvm is set, and
 * OnLeave reconciles EditValue, the mask text and _pValor from those fields. The NotInList and
 * Resize events keep their handlers with lock-free compare-and-swap accessors, and Resize is
 * raised only outside AplicaEstilo's own layout pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TorvoDex;

namespace RalvoVex
{
    public partial class ComboUsuario : DevExpress.XtraEditors.XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
    {
        #region Propiedades Personalizables
        /// <summary>
        /// Validation handler for the editor: it logs the account and the flags abiertoPorBoton,
        /// _strNotInList and dvm, then either cancels the focus change or clears abiertoPorBoton.
        /// </summary>
        private void cboCombo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The account is the trimmed login, then ADO.COMCHAR, then the editor name; with no
            // connection or login the null-conditional chain yields null, which string.Concat
            // treats as empty.
            string mStrCuenta = string.Concat(conexion?.LoginActual?.Trim(), ADO.COMCHAR, this.cboCombo.Name);

            Traza(mStrCuenta, string.Concat(ADO.IGUAL, abiertoPorBoton, ADO.IGUAL, _strNotInList, ADO.IGUAL, dvm));

            // While dvm is set, focus cannot leave the combo; returning here also keeps abiertoPorBoton
            // unchanged.
            if (dvm)
            {
                e.Cancel = true;
                return;
            }
            if (cboCombo == null)
                return;

            // Only the non-cancelled path gets here, so abiertoPorBoton is reset just when
            // validation lets focus leave.
            abiertoPorBoton = false;
        }

        /// <summary>
        /// Handlers are kept in NotInListEvent and added or removed without a lock, so concurrent
        /// subscriptions cannot lose one another.
        /// </summary>
        public event IComboUsuario.NotInListEventHandler NotInList
        {
            add
            {
                IComboUsuario.NotInListEventHandler obEvent = NotInListEvent;// Guarda el evento actual
                IComboUsuario.NotInListEventHandler objEvent;
                // Each pass builds a new delegate from the value read; CompareExchange stores it
                // only if the field still holds that value and returns what it found, so a
                // mismatch means another thread changed it and the loop retries with the newer
                // value.
                do
                {
                    objEvent = obEvent;
                    IComboUsuario.NotInListEventHandler objHandel = (IComboUsuario.NotInListEventHandler)System.Delegate.Combine(objEvent, value);
                    obEvent = System.Threading.Interlocked.CompareExchange(ref this.NotInListEvent, objHandel, objEvent);
                } while (obEvent != objEvent);
            }
            remove
            {
                IComboUsuario.NotInListEventHandler objEvent = NotInListEvent;
                IComboUsuario.NotInListEventHandler objHandler;
                do
                {
                    objHandler = objEvent;
                    // Delegate.Remove returns null once the last handler is gone, leaving the
                    // field null; removing a handler that was never added returns the list
                    // unchanged, and the exchange then succeeds on the first pass.
                    IComboUsuario.NotInListEventHandler objNewValue = (IComboUsuario.NotInListEventHandler)System.Delegate.Remove(objEvent, value);
                    objEvent = System.Threading.Interlocked.CompareExchange(ref this.NotInListEvent, objNewValue, objHandler);
                } while (objEvent != objHandler);
            }
        }

        /// <summary>
        /// The editor raises this when the user commits text that is not in the list; the text is
        /// kept for OnLeave, which applies it to EditValue.
        /// </summary>
        private void cboCombo_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            try
			{
				Traza(conexion?.LoginActual?.Trim(), ADO.COMCHAR + this.cboCombo.Text);

				_strNotInList = cboCombo.Text; // Guardamos lo que ha puesto el usuario
                // o marks that a new value was typed; OnLeave uses it to decide between
                // AsignaValorCombo with _strNotInList and marking the control modified itself.
                o = true;

                if (AgregarFueraDeLista)
                    _modoSelectGridLookupEdit = false;
            }
            catch (Exception ex)
            {
                // Failures are logged through tracer and not rethrown, so the editor's own
                // processing of the new value goes on.
                tracer.Trace(TracerOrigen.TError, ADO.METODOACCION, conexion.LoginActual?.Trim(), 0, conexion.Traducir(0, ADO.MSGERROR + ex.ToString()), false);
            }

        }

		/// <summary>
		/// Unless EsFiltroPersonalizado reports a custom filter, the view's filter is replaced with
		/// the one GridFilterSubstitutor.Substitute returns; cboCombo_Disposed detaches this
		/// handler.
		/// </summary>
		private void cboCombo_Filtrando(object sender, DevExpress.Data.SubstituteFilterEventArgs e)
		{
            if (!EsFiltroPersonalizado())
            {
                e.Filter = GridFilterSubstitutor.Substitute(e.Filter);
            }
		}
		
		/// <summary>
		/// Handlers are stored in ResizeEvent, which AhoraGridCombo_Resize raises.
		/// </summary>
		public event EventHandler Resize
        {
            add
            {
                EventHandler? obEvent = ResizeEvent;// Guarda el evento actual
                EventHandler? objEvent;
                do
                {
                    objEvent = obEvent;
                    // Same compare-and-swap loop as NotInList; it retries until no other thread
                    // has replaced ResizeEvent between the read and the exchange.
                    EventHandler? objHandel = (EventHandler)System.Delegate.Combine(objEvent, value);// Combina el evento en un solo delegado
                    obEvent = System.Threading.Interlocked.CompareExchange(ref this.ResizeEvent, objHandel, objEvent);// Almacenar el evento en una sola operación atómica
                } while (obEvent != objEvent);
            }
            remove
            {
                // Mirrors the add accessor: the removal is retried until the exchange sees the
                // same delegate that was read.
                EventHandler? objEvent = ResizeEvent;
                EventHandler objHandler;
                do
                {
                    objHandler = objEvent;
                    EventHandler? objNewValue = (EventHandler)System.Delegate.Remove(objEvent, value);
                    objEvent = System.Threading.Interlocked.CompareExchange(ref this.ResizeEvent, objNewValue, objHandler);
                } while (objEvent != objHandler);
            }
        }

        /// <summary>
        /// _lblCaptionAplicandoEstilo is also set for the whole of AplicaEstilo, so resizes caused
        /// by its own repositioning raise no Resize, and a handler that resizes the control again
        /// cannot re-enter this method.
        /// </summary>
        private void AhoraGridCombo_Resize(object sender, System.EventArgs e)
        {
            if (this._lblCaptionAplicandoEstilo == false)
            {
                this._lblCaptionAplicandoEstilo = true;
                this.ResizeEvent?.Invoke(this, e);
                this._lblCaptionAplicandoEstilo = false;
            }
        }

        /// <summary>
        /// Detaches cboCombo_Filtrando from the view so the view's delegate no longer points at
        /// this control once the editor is disposed.
        /// </summary>
        private void cboCombo_Disposed(object sender, EventArgs e)
        {
            this.cboCombo.Properties.View.SubstituteFilter -= new System.EventHandler<DevExpress.Data.SubstituteFilterEventArgs>(this.cboCombo_Filtrando);
        }

		/// <summary>
		/// Shows a hand cursor over the control only while the caption works as a link.
		/// </summary>
		private void AhoraComboUsuario_MouseEnter(object sender, EventArgs e)
		{
			if (this.CaptionLink)
			{
                this.Cursor = System.Windows.Forms.Cursors.Hand;
			}
		}
        #endregion

        #region Propiedades valoradas
        public new System.Int32 Left
        {
            get
            {
                // Obtiene la coordenada x de la esquina superior izquierda del control
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        public new Int32 Top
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

        /// <summary>
        /// Unlike Left, Top and Height, setting Width reruns AplicaEstilo because caption and
        /// editor widths depend on it; for example, with a left caption of 47 and no scaling, a
        /// width of 200 leaves the editor 153 wide.
        /// </summary>
        public new Int32 Width
        {
            get
            {
				return base.Width;
			}
            set
            {
                base.Width = value;
                this.AplicaEstilo();
            }
        }

        public new System.Int32 Height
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


        [DefaultValue(false), Category("Ahora"), Description("Si está activo se mostrará una etiqueta con el texto establecido en CaptionControl")]
		public Boolean CaptionVisible
		{
			get
			{
                return this.captionVisible;
			}
			set
			{
                // changed is worked out before the field is overwritten, so the label is refreshed
                // only on a false-to-true change, while the layout is reapplied on every
                // assignment.
                var changed = !(value == this.captionVisible);
                this.captionVisible = value;
                this.lblCaption.Visible = this.captionVisible;
				if (changed & (value == true))
				{
					this.lblCaption.Refresh();
				}
                this.AplicaEstilo();
			}
		}

        /// <summary>
        /// When the trimmed text equals ADO.VARIABLENULA, AplicaEstilo uses ObjPOrigen for the
        /// label if that is not null.
        /// </summary>
        [DefaultValue(""), Category("Ahora"), Description("Texto que se mostrará en la etiqueta del control. Debe estar CaptionVisible activa")]
        public String CaptionControl
        {
            get
            {
                return this.captionControl;
            }
            set
            {
                this.captionControl = value;
                this.AplicaEstilo();
            }
        }

        [DefaultValue(false), Category("Ahora"), Description("Si está activo se podrá hacer click en la etiqueta del control aunque esté marcado como ReadOnly (sólo lectura)")]
        public Boolean CaptionLinkOnLocked
        {
            get
            {
                return this.captionLinkOnLocked;
            }
            set
            {
                this.captionLinkOnLocked = value;
            }
        }

        /// <summary>
        /// Outside design mode the caption underline follows this flag at once; its colour is
        /// changed only once the window handle exists, so a value set earlier changes the underline
        /// but not the colour.
        /// </summary>
        [DefaultValue(false), Category("Ahora"), Description("Si está activo se podrá hacer click en la etiqueta")]
        public Boolean CaptionLink
        {
            get
            {
                return this.captionLink;
            }
            set
            {
                this.captionLink = value;
                // In the designer only the field is stored, so the label's look is not changed
                // there.
                if (this.DesignMode == true)
                    return;
                lblCaption.FontUnderline = value;
                if (!this.IsHandleCreated)
                    return;
                if (value)
                {
                    // With paletaCargada set, the themed link colour colorNecesario is used; without it the link is plain
                    // blue, and switching the link off restores colorTexto only under paletaCargada.
                    this.lblCaption.ForeColor = paletaCargada ? colorNecesario : System.Drawing.Color.Blue;
                }
                else
                {
                    if (paletaCargada)
                        this.lblCaption.ForeColor = colorTexto;
                }
            }
        }

        /// <summary>
        /// Kept in unscaled units; AplicaEstilo passes it through GetScaledWidth before it sizes
        /// the label and editor.
        /// </summary>
        [DefaultValue(47), Category("Ahora"), Description("Establece el ancho de la etiqueta del control. Debe estar CaptionVisible activo")]
        public System.Int32 CaptionWidth
        {
            get
            {
                return this.pCaptionWidth;
            }
            set
            {
                this.pCaptionWidth = value;
                this.AplicaEstilo();
            }
        }

        /// <summary>
        /// Each of the three alignment values maps to the label's horizontal text alignment; any
        /// other value is stored but leaves the label as it was.
        /// </summary>
        [DefaultValue(DraviVex.AlignmentConstants.vbLeftJustify), Category("Ahora"), Description("Determina la alineación del texto de la etiqueta del control. Debe estar CaptionVisible activo")]
        public DraviVex.AlignmentConstants CaptionAlign
        {
            get
            {
                return this.captionAlign;
            }
            set
            {
                this.captionAlign = value;
                switch (value)
                {
                    case DraviVex.AlignmentConstants.vbLeftJustify:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                    case DraviVex.AlignmentConstants.vbRightJustify:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case DraviVex.AlignmentConstants.vbCenter:
                        this.lblCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                }
            }
        }

        [DefaultValue(ECaptionPosition.eCaptionPositionLeft), Category("Ahora"), Description("Determina la posición de la etiqueta del control. Debe estar CaptionVisible activo")]
        public ECaptionPosition CaptionPosition
        {
            get
            {
                return this.captionPosition;
            }
            set
            {
                this.captionPosition = value;
                this.AplicaEstilo();
            }
        }

		/// <summary>
		/// Hides the base Enabled: false makes the editor read-only instead of disabling the
		/// control, and the value is kept in p_Enabled.
		/// </summary>
		[DefaultValue(true)]
		public new Boolean Enabled
		{
			get
			{
				return this.p_Enabled;
			}
			set
			{
				this.p_Enabled = value;
				this.cboCombo.ReadOnly = !value;
				// Enabling also sets cboCombo.Enabled to true, while disabling leaves it as is and
				// relies on ReadOnly; with a loaded palette the back colour swaps between
				// pBackColor and colorFondoAlterno.
				if (value)
				{
					if (this.paletaCargada)
					{
						this.cboCombo.Properties.Appearance.BackColor = this.pBackColor;
					}

					this.cboCombo.Enabled = true;
				}
				else
				{
					if (this.paletaCargada)
					{
						this.cboCombo.Properties.Appearance.BackColor = this.colorFondoAlterno;
					}
				}
			}
		}
        #endregion

        #region Propiedades sustituidas

        /// <summary>
        /// Scales a design-time width by the ratio of current to initial AutoScaleDimensions;
        /// before ScaleControl has captured the initial size the width is returned unchanged.
        /// </summary>
        protected Int32 GetScaledWidth(int width)
        {
            if (this.pInitialAutoScaleDimensions.IsEmpty)
                return width;

            // Example: initial width 96, current 144 and width 47 give 70.5, which Convert.ToInt32
            // rounds to the even value 70.
            return (Convert.ToInt32(this.CurrentAutoScaleDimensions.Width / this.pInitialAutoScaleDimensions.Width * width));

        }
        protected Int32 GetScaledHeight(int height)
        {
            if (this.pInitialAutoScaleDimensions.IsEmpty)
                return height;

            return (Convert.ToInt32(this.CurrentAutoScaleDimensions.Height / this.pInitialAutoScaleDimensions.Height * height));

        }
        /// <summary>
        /// Lays out the caption and editor for the current caption settings; property setters and
        /// Width call it, so it must cope with being called repeatedly.
        /// </summary>
        public void AplicaEstilo()
        {
            // Raised for the whole layout pass so AhoraGridCombo_Resize raises no Resize for the
            // size changes made below.
            _lblCaptionAplicandoEstilo = true;
            this.SuspendLayout();

            if (this.CaptionVisible == true)
            {
                // The label text is set only while the caption is visible; a hidden caption keeps
                // whatever text it had.
                if (this.CaptionControl.Trim() != ADO.VARIABLENULA)
                {
                    this.lblCaption.Text = this.CaptionControl;
                }
                else
                {
                    if (this.ObjPOrigen != null)
                        this.lblCaption.Text = this.ObjPOrigen;

                }
            }

			// With no caption the editor fills the whole control.
			if (this.CaptionVisible == false)
			{
				this.lblCaption.Visible = false;
                cboCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                cboCombo.Dock = DockStyle.Fill;
            }
			else
			{
                // Turning auto-size off keeps the label at the size assigned below instead of
                // fitting its text.
                lblCaption.AutoSizeMode = LabelAutoSizeMode.None;
                Int32 w = this.GetScaledWidth(this.pCaptionWidth);

                // Ponemos la etiqueta centrada

                switch (this.CaptionPosition)
                {
                    // Example: width 200, scaled caption 47 and editor height 20 with a 14-high
                    // label give a label 47 wide at y 3, and the editor at x 47, 153 wide.
                    case ECaptionPosition.eCaptionPositionLeft:

						cboCombo.Dock = DockStyle.None;

                        // Establecemos el tamaño correcto para el caption y el control
                        cboCombo.Location = new System.Drawing.Point(w, 0);
						this.lblCaption.Size = new System.Drawing.Size(w, this.Size.Height);
						this.cboCombo.Size = new System.Drawing.Size(this.Size.Width - w, this.Height);

						this.lblCaption.Location = new System.Drawing.Point(0, cboCombo.Height / 2 - this.lblCaption.Height / 2); // Centramos la etiqueta

                        cboCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        break;
                    // The editor is sized to Width minus the caption and then docked left, and the
                    // label sits in the right-hand strip starting at x Width minus the caption
                    // width.
                    case ECaptionPosition.eCaptionPositionRight:
						cboCombo.Dock = DockStyle.None;
						this.cboCombo.Size = new System.Drawing.Size(this.Size.Width - w, this.Height);
                        this.lblCaption.Location = new System.Drawing.Point(this.Width - w, cboCombo.Height / 2 - this.lblCaption.Height / 2); // Centramos la etiqueta
                        cboCombo.Dock = DockStyle.Left;
                        break;
                    // The label takes the editor's width just above the top edge and is sent
                    // behind, and the editor moves to the bottom at full control width, keeping
                    // its height, and is brought to the front.
                    case ECaptionPosition.eCaptionPositionTop:
						cboCombo.Dock = DockStyle.None;
						this.lblCaption.Width = cboCombo.Width;
                        this.lblCaption.Location = new System.Drawing.Point(cboCombo.Location.X, -5);
                        this.lblCaption.SendToBack();
                        this.cboCombo.Location = new System.Drawing.Point(0, this.Height - cboCombo.Height);
                        this.cboCombo.Size = new System.Drawing.Size(this.Size.Width, cboCombo.Height);
						this.cboCombo.BringToFront();
						break;

                    default:
                        break;
                }
            }
            // Layout is resumed without an immediate pass and then laid out explicitly once, after
            // all sizes and docking are final.
            this.ResumeLayout(false);
            this.PerformLayout();
            _lblCaptionAplicandoEstilo = false;
        }

        /// <summary>
        /// Font is the editor's font; the caption label keeps its own.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return this.cboCombo.Font;
            }
            set
            {
                this.cboCombo.Font = value;
            }
        }

        /// <summary>
        /// The style flags read the editor font and replace it with the font CambiaEstilo returns;
        /// they are hidden from the designer because Font already carries these values.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean FontBold
        {
            get
            {
                return this.cboCombo.Font.Bold;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaEstilo(System.Drawing.FontStyle.Bold, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean FontItalic
        {
            get
            {
                return this.cboCombo.Font.Italic;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaEstilo(System.Drawing.FontStyle.Italic, value);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean FontUnderline
        {
            get
            {
                return this.cboCombo.Font.Underline;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaEstilo(System.Drawing.FontStyle.Underline, value);
            }
        }
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean FontStrikethru
        {
            get
            {
                return this.cboCombo.Font.Strikeout;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaEstilo(System.Drawing.FontStyle.Strikeout, value);
            }
        }

        [DefaultValue("Tahoma")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public String FontName
        {
            get
            {
                return cboCombo.Font.Name;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaFuente(value);
            }
        }

        /// <summary>
        /// The size is exposed as Decimal and converted to and from the font's Single size; the
        /// setter passes null as the name to CambiaFuente.
        /// </summary>
        [DefaultValue(8.25)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Decimal FontSize
        {
            get
            {
                return (Decimal)this.cboCombo.Font.Size;
            }
            set
            {
                this.cboCombo.Font = this.cboCombo.Font.CambiaFuente(null, (Single)value);
            }
        }

        /// <summary>
        /// Stored here without being read by the code in this class.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public Boolean ActivarScripts
        {
            get
            {
                return activarScripts;
            }
            set
            {
                activarScripts = value;
            }
        }
        /// <summary>
        /// Ejecuta el script o evento del control
        /// </summary>
        /// <param name="nombre">nombre del evento o script</param>
        protected void EjecutaScript(string nombre)
        {

            // Without a connection no script runs; a null form from FindForm passes the cast and
            // is caught by the check below.
            if (conexion == null)
                return;

            DraviVex.IForm iform = (DraviVex.IForm)this.FindForm();
            if (iform == null)
                return;

            // The script gets the control itself as its only argument.
            object[] arguments = { this };
            iform.EjecutaScript(nombre, arguments);
        }

        /// <summary>
        /// Ejecuta un script o evento pasándole la descripción del control
        /// </summary>
        /// <param name="nombre">nombre del script o evento</param>
        protected void EjecutaScriptDescripcion(string nombre)
        {
            if (conexion == null)
                return;

            DraviVex.IForm iform = (DraviVex.IForm)this.FindForm();
            if (iform == null)
                return;

            // The description goes in wrapped in a Valor so the script can replace it; afterwards
            // a non-empty result is written back only if it differs other than by letter case, so
            // "abc" against "ABC" changes nothing.
            object[] arguments = { this, new DraviVex.Valor(this.Descripcion) };
            iform.EjecutaScript(nombre, arguments);
            if (!string.IsNullOrEmpty(arguments[1].ToString()))
            {
                if (Descripcion.ToLower() != arguments[1].ToString().ToLower())
                {
                    this.Descripcion = arguments[1].ToString();
                }
            }
        }
        /// <summary>
        /// Ejecuta un evento o script pasandole un objeto por referencia para que lo modifique en el script.
        /// </summary>
        /// <param name="nombre">nombre del script o evento</param>
        /// <returns></returns>
        protected Boolean EjecutaScriptCancel(string nombre)
        {
            // The flag starts as false inside a Valor, the script may change it, and the result is
            // read back through Valor's Boolean conversion.
            object[] arguments = { this, new DraviVex.Valor((object)false) };
            (this.FindForm() as DraviVex.IForm).EjecutaScript(nombre, arguments);
            return (Boolean)(DraviVex.Valor)arguments[1];
        }

        /// <summary>
        /// The colour is read from and written to the editor; colorTextoAsignado keeps the last
        /// value set here.
        /// </summary>
        public new System.Drawing.Color ForeColor
        {
            get => this.cboCombo.ForeColor;
            set
            {
                this.cboCombo.ForeColor = value;
                // colorTextoAsignado keeps a copy of the colour assigned here, alongside the editor's own colour.
                colorTextoAsignado = value;
            }
        }

        /// <summary>
        /// The cast between EBorderStyles and the DevExpress BorderStyles goes by numeric value, so
        /// each member maps to the one with the same number.
        /// </summary>
        [DefaultValue(EBorderStyles.Default)]
        [Category("Ahora")]
        [Description("Determina el formato del borde del control")]
        public EBorderStyles BorderStyle
        {
            get => (EBorderStyles)this.cboCombo.BorderStyle;
            set => this.cboCombo.BorderStyle = (DevExpress.XtraEditors.Controls.BorderStyles)value;
        }
        #endregion

        #region P R O C E D I M I E N T O S
        #region Eventos del Control
        /// <summary>
        /// On the first scaling the control's AutoScaleDimensions become the reference size shared
        /// with the label and editor, and GetScaledWidth and GetScaledHeight scale against it from
        /// then on.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (this.pInitialAutoScaleDimensions.IsEmpty)
            {
                pInitialAutoScaleDimensions = this.AutoScaleDimensions;
                lblCaption.InitialAutoScaleDimensions = pInitialAutoScaleDimensions;
                cboCombo.pSizeF = pInitialAutoScaleDimensions;
            }

            // Creates the handle early only when a reference size exists, no handle exists yet and
            // the containing form is a BridaLor.IfrmDDA_Pantalla.
            if (!(this.pInitialAutoScaleDimensions.IsEmpty || this.IsHandleCreated || this.FindForm() == null || !(this.FindForm() is BridaLor.IfrmDDA_Pantalla)))
                this.CreateHandle();

            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Copies the base control's Enabled state, not the p_Enabled value of the hiding property,
        /// to the editor after the base handler runs.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // sincronizandoEnabled is true while the editor's Enabled is being synchronised with the base state.
            sincronizandoEnabled = true;
            base.OnEnabledChanged(e);
            this.cboCombo.Enabled = base.Enabled;
            sincronizandoEnabled = false;
        }

        /// <summary>
        /// When focus leaves, this settles the editor's value, mask text and _pValor from the typed
        /// text in _strNotInList and the Agregar, AgregarFueraDeLista and o flags, marking the
        /// control modified when a new value is applied.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // The special ADO.ADDNEW value is handed to KeyDevEnter before anything else runs.
                if (cboCombo.EditValue != null && cboCombo.EditValue.ToString() == ADO.ADDNEW)
                    KeyDevEnter();

                string mStrDevolver = (cboCombo.EditValue == null) ? ADO.VARIABLENULL : cboCombo.EditValue.ToString();
                string mStrCuenta = string.Concat(conexion?.LoginActual?.Trim(), ADO.COMCHAR, cboCombo.Name);
                Traza(mStrCuenta, string.Concat("OnLeave", ADO.IGUAL, datosCargados, ADO.IGUAL, Agregar, ADO.IGUAL, AgregarFueraDeLista, ADO.IGUAL, _strNotInList, ADO.IGUAL, o, ADO.IGUAL, cboCombo.MaskBox.EditText, ADO.IGUAL, mStrDevolver));

                // With loaded rows and typing outside the list not allowed, showSelectItem runs on
                // every leave.
                if (datosCargados == true &&
                    this.cboCombo != null &&
                    AgregarFueraDeLista == false &&
                    tablaDatos != null &&
                    tablaDatos.Rows.Count > 0)
                    showSelectItem();

				// The typed text is still what the mask box shows, so it is made the edit value;
				// if ProcessNewValue did not run, o is false and the change is marked here.
				if (Agregar == true &&
					AgregarFueraDeLista == true &&
					_strNotInList == cboCombo.MaskBox.EditText)
				{
					cboCombo.EditValue = _strNotInList;
					cboCombo.MaskBox.SetEditValue(cboCombo.EditValue, _strNotInList, true);
					if (o == false)
					{
						Modificado = true;
						showSelectItem();
                        MarcaEnlaceModificado();
					}
				}
				else if (Agregar == true &&
						 AgregarFueraDeLista == true)
				{
                    // ignorarCambioValor is set while the editor text and value are being rewritten so that this
                    // rewrite is marked as internal; it is cleared afterwards.
                    ignorarCambioValor = true;
                    // A null EditValue leaves the visible text empty before the typed value is
                    // applied.
                    cboCombo.Text = cboCombo.EditValue?.ToString() ?? string.Empty;
					cboCombo.EditValue = _strNotInList;
					_strNotInList = cboCombo.EditValue.ToString();
					_pValor = (DraviVex.Valor)cboCombo.EditValue.ToString();
					cboCombo.MaskBox.SetEditValue(cboCombo.EditValue, _strNotInList, true);
					ignorarCambioValor = false;
				}

                // A new value was typed and differs from the current one, so it is assigned
                // through AsignaValorCombo and, unless it equals ADO.VARIABLENULA, the control is
                // marked modified.
                if (o && cboCombo.EditValue != null && (_strNotInList != ADO.VARIABLENULA && _strNotInList != cboCombo.EditValue.ToString()))
                {                  
                    AsignaValorCombo(_strNotInList);

                    if (this.cboCombo != null && _strNotInList != ADO.VARIABLENULA)
                    {
                        Modificado = true;
                        showSelectItem();
                        MarcaEnlaceModificado();
					}
				}
				if (cboCombo.EditValue != null)
                {
                    // With typing outside the list allowed, the mask text is forced back to the
                    // typed text whenever it or EditValue differs from it, and _pValor follows.
                    if ((Agregar == true && AgregarFueraDeLista == true && this._strNotInList.Length > 0 && this.cboCombo.MaskBox.EditText != this._strNotInList) ||
                        (AgregarFueraDeLista == true && Agregar == true && cboCombo.EditValue.ToString() != _strNotInList))
                    {
                        cboCombo.MaskBox.EditText = _strNotInList;
						if (_pValor.ToString() != _strNotInList)
                            _pValor = (DraviVex.Valor)_strNotInList;
                    }
                }

                base.OnLeave(e);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so leaving the control never raises an
                // exception to the form.
                tracer.Trace(TracerOrigen.TError, ADO.METODOACCION, conexion?.LoginActual?.Trim(), 0, conexion.Traducir(0, ADO.MSGERROR + ex.ToString()), false);
            }
        }

        /// <summary>
        /// Header colouring is changed only when a palette is loaded; headers without a column are
        /// left to the default drawing.
        /// </summary>
        private void cboCombo_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null)
                return;

            if (paletaCargada)
            {
                // Colouring is enabled only for headers that already have a back colour; all
                // headers get colorResaltado when paletaCargada is set.
                if (e.Column.AppearanceHeader.BackColor != System.Drawing.Color.Empty)
                    e.Info.AllowColoring = true;
                // Every column header gets colorResaltado while the palette is loaded.
                e.Column.AppearanceHeader.BackColor = colorResaltado;
            }
        }
        #endregion
        #region propiedades
        /// <summary>
        /// ReadOnly is the inverse of Enabled: setting it goes through Enabled, and the getter
        /// reads the editor's ReadOnly, which that setter keeps in step.
        /// </summary>
        [DefaultValue(false), Category("Ahora"), Description("Determina si el campo es de sólo lectura")]
        public new Boolean ReadOnly
        {
            get
            {
                return cboCombo.ReadOnly;
            }
            set
            {
                this.Enabled = !value;
            }
        }
        /// <summary>
        /// Only stored here; the code in this class never reads it.
        /// </summary>
        [DefaultValue(ETipoDato.String), Category("Ahora"), Description("Determina el tipo de dato del control")]
        public ETipoDato TipoDato
        {
            get
            {
                return tipoDato;
            }
            set
            {
                tipoDato = value;
            }
        }
        
        [DefaultValue(EFormatoCampo.MayusculasyMinusculas), Category("Ahora"), Description("Determina el formato del control")]
        public EFormatoCampo Formato
        {
            get
            {
                return formato;
            }
            set
            {
                formato = value;
            }
        }

        /// <summary>
        /// The tooltip is attached to the editor through toolTipController, not to the user control
        /// itself.
        /// </summary>
        [DefaultValue(""), Category("Ahora"), Description("Determina el texto emergente de ayuda al posicionar el ratón encima")]
        public String ToolTipText
        {
            get
            {
                return toolTipController.GetToolTip(this.cboCombo);
            }
            set
            {
                toolTipController.SetToolTip(this.cboCombo, value);
            }
        }

        /// <summary>
        /// Stored here apart from Formato and hidden from the designer.
        /// </summary>
        [DefaultValue(EFormatoCampo.MayusculasyMinusculas), Browsable(false)]
        public EFormatoCampo Presentacion
        {
            get
            {
                return presentacion;
            }
            set
            {
                presentacion = value;
            }
        }
        #endregion
        #endregion
    }
}
