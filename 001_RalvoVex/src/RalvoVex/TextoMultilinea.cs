/*
 * Provides a multiline text field that wraps one TextoMemoEdit editor next to a caption label.
 * Font, colour, alignment, border, tooltip and selection properties are all forwarded to that
 * editor. Values pass through CompruebaDatosOKYGuardaValorReal into pValorReal, while
 * pValorAnterior keeps the last committed value. Modificado and pNoModificar separate user edits
 * from text written by code. When focus leaves a modified editor, the value is validated and
 * offered to Texto_BeforeUpdate; if not cancelled it is written to the bound object by
 * ActualizaObjeto and shown formatted. AplicaEstilo places the caption and editor according to
 * CaptionPosition, and it runs again after the handle is created and whenever the size changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorvoDex;
using DraviVex;
using LorlaRo;

namespace RalvoVex
{
    /// <summary>
    /// The caption label, the state fields (pValorReal, pValorAnterior, Modificado, pNoModificar,
    /// pEnabled) and the handlers wired in InitializeComponent all come from BaseTextoUsuario,
    /// since this class does not declare them.
    /// </summary>
    [ToolboxItem(true)]
    public class TextoMultilinea : BaseTextoUsuario, ITextoMultilinea
    {
        /// <summary>
        /// Set by the first Click that selects all text, and by any MouseClick. It is cleared only
        /// in txtResultado_Leave, so select-all on click happens at most once between two leaves.
        /// On IFrmPlantillaFormulario forms Leave returns before the clear, so the flag stays set.
        /// </summary>
        bool clickSeleccionaTodo = false;
        /// <summary>
        /// These five fields back the Resize* properties. Within this class nothing reads them
        /// except those properties.
        /// </summary>
        int resizeV;
        int resizeH;
        bool resizeEnabled;
        bool resizeRestanteV;
        bool resizeRestanteH;
        /// <summary>
        /// Holds the ReadOnly value requested by the caller, so the Enabled setter can keep the
        /// editor read-only after re-enabling.
        /// </summary>
        bool soloLectura;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the inner editor. Text, font, colours, selection and focus are all read from or
        /// written to it rather than to the container.
        /// </summary>
        private TextoMemoEdit txtResultado;

        /// <summary>
        /// Constructor
        /// </summary>
        public TextoMultilinea()
            : base()
        {
            // Must run first because it creates txtResultado, which every following line touches.
            InitializeComponent();
            InicializaControlTexto();
            txtResultado.Properties.Appearance.Options.UseTextOptions = false;

            // The focused background colour is set only when a palette is present; otherwise the
            // editor keeps its default focused look.
            if (pTenemosPaleta)
            {
                txtResultado.Properties.AppearanceFocused.BackColor = pColorCampoDestacado;
            }
            // Does nothing while the handle is not yet created; OnHandleCreated calls it again
            // once the handle exists.
            AplicaEstilo();
            // The border for required fields is drawn on the editor's own surface, not the
            // container's.
            txtResultado.Paint += TextoMultilinea_Paint;
            // Together with OnEnter, this moves focus from the container into the editor, so
            // keystrokes reach txtResultado.
            Enter += TextoMultilinea_Enter;
        }

        private void TextoMultilinea_Enter(object sender, EventArgs e)
        {
            txtResultado.Focus();
        }

        void TextoMultilinea_Paint(object sender, PaintEventArgs e)
        {
            // Draws the required-field border only when the field is required, required-field
            // colours exist, and painting is authorised.
            if (Necesario && pTenemosColoresNecesarios && AutorizadoPintadoCampoNecesario)
            {
                System.Drawing.Graphics g = e.Graphics;
                // One pixel is taken off each dimension so DrawRectangle's right and bottom edges
                // stay inside the editor.
                Rectangle rectangle = new Rectangle(txtResultado.ClientRectangle.Location, new Size((txtResultado.ClientRectangle.Width - 1), (txtResultado.ClientRectangle.Height - 1)));
                g.DrawRectangle(new Pen(pColorBordeNecesario), rectangle);
                if (Enabled && !ReadOnly)
                {
                    // The required background is applied only while the field is enabled and
                    // editable, so the disabled colour set by Enabled is not overwritten on each
                    // paint.
                    txtResultado.Properties.Appearance.BackColor = pColorCampoNecesario;                    
                }
            }
        }

        /// <summary>
        /// Layout depends on the container size, so the caption and editor are placed again after
        /// every size change.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            AplicaEstilo();
        }

        /// <summary>
        /// This is the first point where AplicaEstilo can act, because it returns early until the
        /// handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AplicaEstilo();
        }

        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            // The dimensions are recorded only on the first scaling pass, so later passes keep the
            // original dimensions in the control, label and editor.
            if (pInitialAutoScaleDimensions.IsEmpty)
            {
                pInitialAutoScaleDimensions = AutoScaleDimensions;
                lblCaption.InitialCaptionAutoScaleDimensions = pInitialAutoScaleDimensions;
                txtResultado.InitialCaptionAutoScaleDimensions = pInitialAutoScaleDimensions;
            }
            // On forms of type BridaLor.IfrmDDA_Pantalla, the handle is forced into being before
            // scaling so AplicaEstilo can lay out the control at the scaled size.
            if ((!pInitialAutoScaleDimensions.IsEmpty) && (!this.IsHandleCreated) && (this.FindForm() != null) && (this.FindForm() is BridaLor.IfrmDDA_Pantalla))
            {
                this.CreateHandle();
            }
            // The base scaling runs after the handle checks, so any handle created above already
            // exists when child bounds are scaled.
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Sets the caption text and then positions the label and editor for the current
        /// CaptionPosition, with layout suspended; it returns without doing anything until the
        /// handle exists.
        /// </summary>
        public override void AplicaEstilo()
        {
            if (!IsHandleCreated) return;
            // Raised while the children are moved and sized here, which fires Resize on
            // txtResultado and on the container, both wired to TextoUsuario_Resize; it is lowered
            // at the end.
            pOmiteResize = true;
            SuspendLayout();
            if (CaptionVisible)
            {
                // Uses CaptionControl when its trimmed text differs from CUtil.c(); otherwise uses
                // ObjPOrigen if set, and leaves the label text unchanged when both are absent.
                if (CaptionControl.Trim() != CUtil.c())
                {
                    lblCaption.Text = CaptionControl;
                }
                else
                {
                    if (ObjPOrigen != null)
                    {
                        lblCaption.Text = ObjPOrigen;
                    }
                }
            }
            // With no caption, the label is hidden and the editor takes the whole area.
            if (!CaptionVisible)
            {
                lblCaption.Visible = false;
                txtResultado.Dock = DockStyle.Fill;
            }
            else
            {
                // Auto-size is switched off so the widths and heights assigned below are kept.
                lblCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                int captionWidth = GetScaledCaptionWidth(pCaptionWidth);
                switch (CaptionPosition)
                {
                    // Example with a 227x32 control, a caption width of 90 and a label 13 high:
                    // the editor sits at (90,0) sized 137x32, and the label is 90 wide at y = 32/2
                    // - 13/2 = 16 - 6 = 10.
                    case ECaptionPosition.eCaptionPositionLeft:
                        {
                            txtResultado.Dock = DockStyle.None;
                            txtResultado.Location = new System.Drawing.Point(captionWidth, 0);
                            lblCaption.Size = new System.Drawing.Size(captionWidth, Size.Height);
                            txtResultado.Size = new System.Drawing.Size(Size.Width - captionWidth, Height);
                            lblCaption.Location = new System.Drawing.Point(0, txtResultado.Height / 2 - lblCaption.Height / 2);
                            // Anchoring left, top and right keeps the editor stretched to the
                            // right edge when the container widens.
                            txtResultado.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
                        }
                        break;
                    // Example with width 227 and caption width 90: the editor is sized 137 wide
                    // and docked left, and the label is placed at x = 227 - 90 = 137.
                    case ECaptionPosition.eCaptionPositionRight:
                        {
                            txtResultado.Dock = DockStyle.None;
                            txtResultado.Size = new System.Drawing.Size(Size.Width - captionWidth, Height);
                            lblCaption.Location = new System.Drawing.Point(Width - captionWidth, txtResultado.Height / 2 - lblCaption.Height / 2);
                            txtResultado.Dock = DockStyle.Left;
                        }
                        break;
                    // The label starts 13 high and is scaled by the ratio of the current
                    // auto-scale height to the form's GetScaleSize height. At 144 over 96 the
                    // ratio is 1.5, giving 19.5, which Convert.ToInt32 rounds to 20, so a 32-high
                    // control leaves 12 for the editor.
                    case ECaptionPosition.eCaptionPositionTop:
                        {
                            txtResultado.Dock = DockStyle.Bottom;
                            txtResultado.Location = new System.Drawing.Point(0, 0);
                            lblCaption.Height = 13;
                            if (FindForm() != null)
                            {
                                SizeF sDesigner;
                                sDesigner = (FindForm() as Form)?.GetScaleSize() ?? SizeF.Empty;
                                // When there is no form, or the form reports an empty scale size,
                                // the label stays 13 high.
                                if (!sDesigner.IsEmpty)
                                {
                                    float scale;
                                    scale = CurrentAutoScaleDimensions.Height / sDesigner.Height;
                                    lblCaption.Height = Convert.ToInt32(scale * lblCaption.Height);
                                }
                            }
                            txtResultado.Size = new System.Drawing.Size(Size.Width, Height - lblCaption.Height);
                            lblCaption.Width = txtResultado.Width;
                            lblCaption.Location = new System.Drawing.Point(txtResultado.Location.X, 0);
                        }
                        break;
                }
            }
            // Layout resumes without an immediate pass and PerformLayout then runs one pass with
            // all new bounds; pOmiteResize is cleared only after that pass.
            ResumeLayout(false);
            PerformLayout();
            pOmiteResize = false;
        }

        /// <summary>
        /// Tipo de letra del texto del control
        /// </summary>
        public override Font Font
        {
            get
            {
                // Font is read from and written to the editor, not the container, so the caption
                // label keeps its own font.
                return txtResultado.Font;
            }
            set
            {
                txtResultado.Font = value;
            }
        }

        /// <summary>
        /// Nombre del tipo de letra del texto
        /// </summary>
        [
        DefaultValue("Tahoma"),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override string FontName
        {
            get { return txtResultado.Font.Name; }
            set
            {
                // Only the name argument carries a value here; size is passed as 0 and bold as
                // null.
                txtResultado.Font = ExtensionFont.CambiaFuente(txtResultado.Font, value, 0f, null);
            }
        }

        /// <summary>
        /// Tamaño del tipo de letra
        /// </summary>
        [
        DefaultValue(8.25),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override decimal FontSize
        {
            // The size is rounded to two decimals, so a size of 8.254 reads back as 8.25.
            get { return (decimal)(System.Math.Round((decimal)txtResultado.Font.Size, 2)); }
            set
            {
                txtResultado.Font = ExtensionFont.CambiaFuente(txtResultado.Font, null, (float)value, null);
            }
        }

        /// <summary>
        /// Determina si está en negrita el tipo de letra del control
        /// </summary>
        [
        DefaultValue(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override bool FontBold
        {
            get
            {
                return txtResultado.Font.Bold;
            }
            set
            {
                txtResultado.Font = ExtensionFont.CambiaFuente(txtResultado.Font, null, 0f, value);
            }
        }

        /// <summary>
        /// Determina si está en cursiva el tipo de letra del control
        /// </summary>
        [
        DefaultValue(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override bool FontItalic
        {
            get
            {
                return txtResultado.Font.Italic;
            }
            set
            {
                // The italic, underline and strikeout setters switch one style flag each on the
                // current editor font and leave the other flags as they are.
                txtResultado.Font = ExtensionFont.CambiaEstilo(txtResultado.Font, FontStyle.Italic, value);
            }
        }

        /// <summary>
        /// Determina si el texto del control está subrayado
        /// </summary>
        [
        DefaultValue(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override bool FontUnderline
        {
            get
            {
                return txtResultado.Font.Underline;
            }
            set
            {
                txtResultado.Font = ExtensionFont.CambiaEstilo(txtResultado.Font, FontStyle.Underline, value);
            }
        }

        /// <summary>
        /// Determina si el texto del campo está tachado
        /// </summary>
        [
        DefaultValue(false),
        DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override bool FontStrikethru
        {
            get
            {
                return txtResultado.Font.Strikeout;
            }
            set
            {
                txtResultado.Font = ExtensionFont.CambiaEstilo(txtResultado.Font, FontStyle.Strikeout, value);
            }
        }

        /// <summary>
        /// Determina el formato del borde del control
        /// </summary>
        [
        Category("Ahora"),
        DefaultValue(EBorderStyles.Default),
        Description("Determina el formato del borde del control")
        ]
        public override EBorderStyles BorderStyle
        {
            get
            {
                // Both casts map by numeric value, so the members of EBorderStyles must line up
                // one to one with DevExpress BorderStyles.
                return (EBorderStyles)txtResultado.BorderStyle;
            }
            set
            {
                txtResultado.BorderStyle = (DevExpress.XtraEditors.Controls.BorderStyles)value;
            }
        }

        /// <summary>
        /// Determina el texto emergente de ayuda al posicionar el ratón encima
        /// </summary>
        [
        Category("Ahora"),
        DefaultValue((""))
        ,
        Description("Determina el texto emergente de ayuda al posicionar el ratón encima")
        ]
        public override string ToolTipText
        {
            get
            {
                // The tooltip is attached to the editor, the child the mouse is actually over.
                return toolTipController.GetToolTip(txtResultado);
            }
            set
            {
                toolTipController.SetToolTip(txtResultado, value);
            }
        }

        /// <summary>
        /// Exclusivamente para el Control Campo Password, determina el carácter que se usa como máscara del texto del campo
        /// </summary>
        [
        DefaultValue((null)),
        Browsable(false)
        ]
        public string PasswordChar
        {
            get
            {
                // The char '\0' means no mask and is reported as null.
                if (this.txtResultado.Properties.PasswordChar.Equals('\0'))
                {
                    return (null);
                }
                else
                {
                    return (this.txtResultado.Properties.PasswordChar.ToString());
                }
            }
            set
            {
                // A null or empty string leaves the current mask unchanged; only the first
                // character is used, so "*#" sets '*'.
                if (value != null)
                {
                    if (value.Length > 0)
                    {
                        this.txtResultado.Properties.PasswordChar = value[0];
                    }
                }
            }
        }

        /// <summary>
        /// Determina el color del texto del control
        /// </summary>
        public override System.Drawing.Color ForeColor
        {
            get
            {
                return txtResultado.Properties.Appearance.ForeColor;
            }
            set
            {
                txtResultado.Properties.Appearance.ForeColor = value;
            }
        }

        /// <summary>
        /// Determina el color de fondo del control
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                // When GalmeTix.Current is null, the colour is read from and written to the
                // container. Otherwise it goes to the editor's appearance.
                if (DraviVex.GalmeTix.Current == null)
                {
                    return base.BackColor;
                }
                else
                {
                    return txtResultado.Properties.Appearance.BackColor;
                }
            }
            set
            {
                if (DraviVex.GalmeTix.Current == null)
                {
                    base.BackColor = value;
                }
                else
                {
                    txtResultado.Properties.Appearance.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Determina la alineación del texto del control
        /// </summary>
        [
        DefaultValue(AlignmentConstants.vbLeftJustify)
        ]
        public override DraviVex.AlignmentConstants AlineacionTexto
        {
            get
            {
                // Any alignment other than Center, Far or Near reads back as left-justified.
                switch (txtResultado.Properties.Appearance.TextOptions.HAlignment)
                {
                    case DevExpress.Utils.HorzAlignment.Center:
                        return AlignmentConstants.vbCenter;
                    case DevExpress.Utils.HorzAlignment.Far:
                        return AlignmentConstants.vbRightJustify;
                    case DevExpress.Utils.HorzAlignment.Near:
                        return AlignmentConstants.vbLeftJustify;
                    default:
                        return AlignmentConstants.vbLeftJustify;
                }
            }
            set
            {
                // Values outside the three listed constants are ignored and leave the current
                // alignment in place.
                switch (value)
                {
                    case AlignmentConstants.vbCenter:
                        txtResultado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                    case AlignmentConstants.vbRightJustify:
                        txtResultado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case AlignmentConstants.vbLeftJustify:
                        txtResultado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                }
            }
        }

        /// <summary>
        /// Método para refrescar el control
        /// </summary>
        new public void Refresh()
        {
            // Because this uses new, it runs only through a TextoMultilinea-typed reference; a
            // call through a Control reference still runs Control.Refresh.
            txtResultado.Refresh();
        }

        /// <summary>
        /// Determina si el control está activado o desactivado
        /// </summary>
        [
        DefaultValue(true)
        ]
        public override bool Enabled
        {
            get
            {
                // The flag is kept in pEnabled and the container's own Enabled is not changed
                // here.
                return pEnabled;
            }
            set
            {
                pEnabled = value;
                // The editor is read-only when disabled or when ReadOnly was requested. Setting
                // ReadOnly = true and then Enabled = true therefore leaves it read-only.
                this.txtResultado.ReadOnly = !value || soloLectura;
                if (value == true)
                {
                    if (pTenemosPaleta)
                    {
                        txtResultado.Properties.Appearance.BackColor = colorActivado;
                    }
                    // Disabling never sets txtResultado.Enabled to false; the editor is made
                    // read-only and recoloured instead, so it can still take focus.
                    this.txtResultado.Enabled = true;
                }
                else
                {
                    if (pTenemosPaleta)
                    {
                        txtResultado.Properties.Appearance.BackColor = colorDesactivado;
                    }
                }
            }
        }

        /// <summary>
        /// Determina si el campo es de sólo lectura
        /// </summary>
        [
        Category("Ahora"),
        DefaultValue(false),
        Description("Determina si el campo es de sólo lectura")
        ]
        public override bool ReadOnly
        {
            get
            {
                // This reads the editor state, which the Enabled setter also drives, so it returns
                // true while disabled even if ReadOnly was never set.
                return (txtResultado.ReadOnly);
            }
            set
            {
                soloLectura = value;
                txtResultado.ReadOnly = value;
            }
        }

        /// <summary>
        /// Determina el número de caracteres máximo del campo
        /// </summary>
        [
        Category("Ahora"),
        DefaultValue(0),
        Description("Determina el número de caracteres máximo del campo")
        ]
        public override int Longitud
        {
            get
            {
                return txtResultado.Properties.MaxLength;
            }
            set
            {
                // A value of -1 is ignored. Truncation in txtResultado_TextChanged applies only
                // when Longitud is above 0 and TipoDato is String.
                if (value != -1)
                {
                    txtResultado.Properties.MaxLength = value;
                }
            }
        }

        /// <summary>
        /// Inicializa el caption del control con el valor pasado como parámetro.
        /// </summary>
        [
        Browsable(false)
        ]
        public override Valor Inicializa
        {
            set
            {
                // Loads a value as the field's starting state. An invalid value changes nothing
                // apart from clearing pOmiteResize.
                if (CompruebaDatosOKYGuardaValorReal(value, Name))
                {
                    // When the stored value differs from the previous one, it becomes the new
                    // committed value, change listeners are notified, and the field is marked
                    // unmodified.
                    if (pValorAnterior != pValorReal)
                    {
                        pValorAnterior = pValorReal;
                        AvisaCambio();
                        Modificado = false;
                    }
                    // pNoModificar is raised only when the field is unmodified, so the text write
                    // below does not mark it modified; a field with pending user edits stays
                    // modified.
                    if (!Modificado)
                    {
                        pNoModificar = true;
                    }
                    Text = pValorReal;
                    pNoModificar = false;
                }
                pOmiteResize = false;
            }
        }

        /// <summary>
        /// Objeto Valor encapsulado en un objeto
        /// </summary>
        [
        Browsable(false)
        ]
        public override Valor EObjetoValue
        {
            set
            {
                // Writes the value straight into the editor with no validation or formatting, then
                // runs the after-update handler; an equal value does nothing.
                if (txtResultado.Text != value)
                {
                    txtResultado.Text = (string)value;
                    txtResultado.Refresh();
                    Texto_AfterUpdate(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Texto encapsulado en un objeto
        /// </summary>
        [
        DefaultValue(((string)null)),
        Browsable(false),
        Category("Ahora"),
        Description("Texto del control")
        ]
        public override Valor Text
        {
            get
            {
                // While modified, the editor text is checked again: on success the stored
                // pValorReal is returned, and on failure the raw editor text is returned. When
                // unmodified, pValorReal is returned without reading the editor.
                if (this.Modificado == true)
                {
                    if (CompruebaDatosOKYGuardaValorReal(txtResultado.Text, Name))
                    {
                        return pValorReal;
                    }
                    else
                    {
                        return txtResultado.Text;
                    }
                }
                else
                {
                    return pValorReal;
                }
            }
            set
            {
                // An invalid value leaves the editor and all stored values untouched.
                if (CompruebaDatosOKYGuardaValorReal(value, Name))
                {
                    bool llamaAlterUpdate = false;
                    // The after-update handler runs only when the stored value differs from the
                    // last committed one, so setting the same value twice raises it at most once.
                    if (pValorAnterior != pValorReal)
                    {
                        pValorAnterior = pValorReal;
                        llamaAlterUpdate = true;
                    }
                    // Non-blank, non-null values are shown through AplicaFormato using the field's
                    // type, format and presentation; other values clear the display to CUtil.c().
                    if (pValorReal != CUtil.c() && (!pValorReal.IsNull()))
                    {
                        // Writing txtResultado.Text runs txtResultado_TextChanged, which marks the
                        // field modified unless pNoModificar is raised.
                        txtResultado.Text = (string)AplicaFormato(value, TipoDato, Formato, Presentacion);
                    }
                    else
                    {
                        txtResultado.Text = CUtil.c();
                    }
                    txtResultado.Refresh();
                    if (llamaAlterUpdate)
                    {
                        Texto_AfterUpdate(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Actualiza el valor del objeto al que representa el control
        /// </summary>
        public override void ActualizaObjeto()
        {
            EnlaceObjetos vinculoDato;
            // The field is marked modified even when no data link is found.
            vinculoDato = ExtensionControl.EnlaceObjetosAsociado(this);
            if (vinculoDato != null)
            {
                // Only synchronous links write at once, storing Value under the ObjPOrigen key;
                // other links are just flagged as modified.
                if (vinculoDato.Sincrono)
                {
                    vinculoDato.ObjItem[this.ObjPOrigen] = this.Value;
                }
                vinculoDato.Modificado = true;
            }
            this.Modificado = true;

        }

        /// <summary>
        /// Objeto Valor encapsulado en un objeto
        /// </summary>
        [
        Browsable(false)
        ]
        public override Valor Value
        {
            get
            {
                // A value whose text equals CUtil.c() is reported as DBNull, so bound data gets a
                // database null instead of that text.
                if (this.Text.ToString() == CUtil.c())
                {
                    return System.DBNull.Value;
                }
                else
                {
                    return this.Text;
                }
            }
            set
            {
                // Texto_AfterUpdate runs here after the Text setter, which may already have run it
                // when the stored value changed.
                if (this.Text != value)
                {
                    this.Text = value;
                    Texto_AfterUpdate(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// En tiempo de ejecución  , devuelve o establece el punto inicial de la selección de texto o la posición actual del punto de inserción.
        /// </summary>
        [
        DefaultValue(0),
        Browsable(false)
        ]
        public int SelStart
        {
            get
            {
                return txtResultado.SelectionStart;
            }
            set
            {
                txtResultado.SelectionStart = value;
            }
        }

        /// <summary>
        /// En tiempo  de ejecución, devuelve o establece el número de caracteres seleccionados en el cuadro de texto.
        /// </summary>
        [
        DefaultValue(0),
        Browsable(false)
        ]
        public int SelLength
        {
            get
            {
                return txtResultado.SelectionLength;
            }
            set
            {
                txtResultado.SelectionLength = value;
            }
        }

        /// <summary>
        /// Resizing Vertical.
        /// </summary>
        [
        DefaultValue(0)
        ]
        public int ResizeV
        {
            get
            {
                return resizeV;
            }
            set
            {
                resizeV = value;
            }
        }

        /// <summary>
        /// Resizing Horizontal.
        /// </summary>
        [
        DefaultValue(0)
        ]
        public int ResizeH
        {
            get
            {
                return resizeH;
            }
            set
            {
                resizeH = value;
            }
        }

        /// <summary>
        /// ResizeEnabled
        /// </summary>
        [
        DefaultValue(false)
        ]
        public bool ResizeEnabled
        {
            get
            {
                return resizeEnabled;
            }
            set
            {
                resizeEnabled = value;
            }
        }

        /// <summary>
        /// ResizeRestanteV
        /// </summary>
        [
        DefaultValue(false)
        ]
        public bool ResizeRestanteV
        {
            get
            {
                return resizeRestanteV;
            }
            set
            {
                resizeRestanteV = value;
            }
        }

        /// <summary>
        /// ResizeRestanteH
        /// </summary>
        [
        DefaultValue(false)
        ]
        public bool ResizeRestanteH
        {
            get
            {
                return resizeRestanteH;
            }
            set
            {
                resizeRestanteH = value;
            }
        }

        /// <summary>
        /// Detecta cuando el control recibe el foco del sistema
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Selects the editor as the container is entered; the Enter handler from the
            // constructor also focuses it.
            txtResultado.Select();

        }

        /// <summary>
        /// Crea un nuevo control de Texto Multilinea en tiempo de excución.
        /// </summary>
        /// <param name="form">Formulario donde se creará el control</param>
        /// <param name="nombreControl">Nombre del control</param>
        /// <param name="caption">Título que llevará le control</param>
        /// <param name="left">Posición desde el borde izquierdo del contenedor padre</param>
        /// <param name="top">Posición desde el borde superior del contenedor padre</param>
        /// <param name="width">Ancho inicial del control</param>
        /// <param name="height">Alto inicial del control</param>
        /// <param name="controlContenedor">Control contenedor padre que contendrá el control en ejecución</param>
        /// <param name="captionVisible">Determina si el control debe ser visible</param>
        /// <param name="tipoDato">Determina si el tipo de dato para el control</param>
        /// <param name="captionWidth">Ancho del título visible en la parte izquierda en su caso del control</param>
        /// <param name="tabIndex">Indice del control en el tabulador</param>
        /// <returns></returns>
        public IBaseTextoUsuario CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width, int height, IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex)
        {
            // Delegates to the base with false as the first argument. The result is cast to
            // ITextoMultilinea, which throws InvalidCastException if the base returns another
            // type.
            return (ITextoMultilinea)CrearNuevoControlBase(false, form, nombreControl, caption, left, top, width, height, controlContenedor, captionVisible, tipoDato, captionWidth, tabIndex);
        }

        /// <summary>
        /// Evento que se produce cuando cambia el texto del campo de texto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResultado_TextChanged(object sender, EventArgs e)
        {
            // Example with Longitud 5: typing "abcdef" traces a message built from text 19660 and
            // sets Text to "abcde". That write re-enters this handler with 5 characters, so
            // truncation stops.
            if (Longitud > 0 && TipoDato == ETipoDato.String)
            {
                if (txtResultado.Text.ToString().Length > Longitud)
                {
                    pTr.Trace(TracerOrigen.TMsg, CUtil.cControlMensaje, CM.modNombreModulo, 0, CUtil.Sprintf(this.pCn.Traducir(19660, CM.ModuloTraduccion), Longitud.ToString()), false);
                    Text = txtResultado.Text.ToString().Substring(0, Longitud);
                }
            }
            // Code that raises pNoModificar before writing text, as Inicializa and Leave do, keeps
            // that write from counting as a user edit.
            if (pNoModificar == false)
            {
                Modificado = true;
            }
            // Passes the editor's change on to subscribers of the container's TextChanged.
            OnTextChanged(e);
        }

        /// <summary>
        /// Evento que se produce cuando recibe el foco
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResultado_GotFocus(object sender, EventArgs e)
        {
            //Cuando recibe el foco sin texto seleccionado, llevamos el cursor al final,
            //ya que se trata de campos multilinea
            if (txtResultado.SelectionLength == 0)
            {                
                txtResultado.DeselectAll();
                txtResultado.SelectionStart = txtResultado.Text.Length;                               
            }            
        }

        /// <summary>
        /// Evento que se produce cuando se hace clic en el campo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResultado_Click(object sender, EventArgs e)
        {                   
            // Selects everything only when nothing is selected and no click has been recorded
            // since the last leave.
            if (txtResultado.SelectedText == CUtil.c() && clickSeleccionaTodo==false)
            {
                clickSeleccionaTodo = true;
                txtResultado.SelectAll();
            }
            // Passes the click on to subscribers of the container's Click event.
            OnClick(e);
        }

        private void txtResultado_MouseClick(object sender, MouseEventArgs e)
        {
            // Records any mouse click, so later clicks do not select all again.
            clickSeleccionaTodo = true;
        }

        /// <summary>
        /// Evento que se produce cuando el control pierde el foco
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtResultado_Leave(object sender, EventArgs e)
        {
            //En los formularios de plantilla no se realizan validaciones ni intercambio de datos
            if ((FindForm() != null) && FindForm() is IFrmPlantillaFormulario)
            {                
                return;
            }
            clickSeleccionaTodo= false;
            // Validation is skipped while an error is being shown or when nothing was edited.
            if (Modificado == true && pMostrandoError == false)
            {
                // On a valid value, stores it as committed, offers it to Texto_BeforeUpdate, and
                // on acceptance writes it to the bound object and runs change and after-update
                // notifications.
                if (CompruebaDatosOKYGuardaValorReal(txtResultado.Text, Name))
                {
                    // The old committed value is kept before it is overwritten, so a cancelled
                    // update can restore it.
                    Valor oAntiguo = pValorAnterior;
                    if (pValorAnterior != pValorReal)
                    {
                        pValorAnterior = pValorReal;
                    }
                    bool cancel = false;
                    // The flags are reset before the handlers run, so text they write does not
                    // mark the field modified again.
                    Modificado = false;
                    pNoModificar = true;
                    BeforeUpdateEventArgs args = new BeforeUpdateEventArgs(cancel);
                    Texto_BeforeUpdate(sender, args);
                    if (args.Cancel == false)
                    {
                        ActualizaObjeto();
                        AvisaCambio();
                        Texto_AfterUpdate(this, System.EventArgs.Empty);
                    }
                    else
                    {
                        // On cancel the old value goes back through the Text setter, which
                        // validates it and may run the after-update handler itself.
                        Text=oAntiguo;                        
                    }
                    // The editor shows the formatted form of the stored value once editing ends.
                    // For blank or null values the display stays as it is.
                    if (pValorReal != CUtil.c() && (!pValorReal.IsNull()))
                    {
                        txtResultado.Text = (string)AplicaFormato(pValorReal, TipoDato, Formato, Presentacion);
                        txtResultado.Refresh();                        
                    }                    
                    pNoModificar = false;
                }
                else
                {
                    // An invalid entry is replaced with the last committed value through the Text
                    // setter.
                    Text = pValorAnterior;                    
                }
            }
        }

        /// <summary>
        /// Método dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base handles its own disposal; only the component container created in
            // InitializeComponent is disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor and wires its key, mouse, focus, text and resize events. The shared
        /// handlers (Texto_*, TextoUsuario_Resize) come from the base, and the container's own
        /// Resize goes to TextoUsuario_Resize too. The 96 DPI auto-scale setting is the baseline
        /// ScaleControl records, and AutoHeight is off so the editor takes the heights AplicaEstilo
        /// assigns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtResultado = new TextoMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResultado.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtResultado
            // 
            this.txtResultado.Location = new System.Drawing.Point(90, 0);
            this.txtResultado.Name = nameof(txtResultado);
            this.txtResultado.Properties.Appearance.Options.UseFont = true;
            this.txtResultado.Properties.AutoHeight = false;
            this.txtResultado.Size = new System.Drawing.Size(141, 27);
            this.txtResultado.TabIndex = 0;
            this.txtResultado.GotFocus += new System.EventHandler(this.txtResultado_GotFocus);
            this.txtResultado.Leave += new System.EventHandler(this.txtResultado_Leave);
            this.txtResultado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            this.txtResultado.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Texto_KeyDown);
            this.txtResultado.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Texto_KeyUp);
            this.txtResultado.DoubleClick += new System.EventHandler(this.Texto_DoubleClick);
            this.txtResultado.TextChanged += new System.EventHandler(this.txtResultado_TextChanged);
            this.txtResultado.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseDown);
            this.txtResultado.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseMove);
            this.txtResultado.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseUp);
            this.txtResultado.Resize += new System.EventHandler(this.TextoUsuario_Resize);
            this.txtResultado.Click += new System.EventHandler(this.txtResultado_Click);
            this.txtResultado.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtResultado_MouseClick);
            // 
            // TextoMultilinea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtResultado);
            this.Name = nameof(TextoMultilinea);
            this.Size = new System.Drawing.Size(227, 32);
            this.Resize += new System.EventHandler(this.TextoUsuario_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtResultado.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
