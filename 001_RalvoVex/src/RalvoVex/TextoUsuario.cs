/*
 * Wraps an inner editor, `txt`, and a caption label in one bindable field control: font, colour,
 * alignment, read-only, length and selection properties are forwarded to the editor, and
 * AplicaEstilo lays the caption out around it. Values pass through
 * CompruebaDatosOKYGuardaValorReal, which stores the accepted value in pValorReal. Comparing that
 * value with the pValorAnterior baseline decides whether AvisaCambio and Texto_AfterUpdate fire.
 * Typing marks Modificado through Texto_TextChanged unless pNoModificar is set, so code that
 * writes the editor text sets that flag first. When the editor is left, Texto_LostFocus validates
 * the text, runs BeforeUpdate, commits through ActualizaObjeto and reformats the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraviVex;
using TorvoDex;
using LorlaRo;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using A;
using DDA = BridaLor;

namespace RalvoVex;

/// <summary>
/// Each public property below works on the inner editor unless it says otherwise, so the container
/// itself mostly supplies layout and the caption.
/// </summary>
[ToolboxItem(true)]
public class TextoUsuario : BaseTextoUsuario, ITextoUsuario, IBaseTextoUsuario, IControlArray, IControlFont, IControlEnlazable, IControl, IControlTraducible, IControlScriptable
{
	/// <summary>
	/// Set by a mouse click and cleared when the editor is left, so Texto_Click selects all text
	/// only on the first click after focus arrives.
	/// </summary>
	private bool clickRealizado;

	/// <summary>
	/// Kept apart from the editor's ReadOnly so the Enabled setter can combine it with the enabled
	/// state.
	/// </summary>
	private bool soloLectura;

	/// <summary>
	/// Backing delegate for the TextChanged event below, raised from Texto_TextChanged.
	/// </summary>
	private EventHandler eventoTextChanged;

	/// <summary>
	/// Backing delegate for the LostFocus event below, raised only from Texto_LostFocus.
	/// </summary>
	private EventHandler eventoLostFocus;

	private IContainer components;

    /// <summary>
    /// Created in InitializeComponent, so the constructor must run that before any property touches
    /// it.
    /// </summary>
    private A.s txt;

	public override Font Font
	{
		get
		{
			return ((Control)txt).Font;
		}
		set
		{
			((Control)txt).Font = value;
		}
	}

	[DefaultValue("Tahoma")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override string FontName
	{
		get
		{
			return ((Control)txt).Font.Name;
		}
		set
		{
			((Control)txt).Font = ExtensionFont.CambiaFuente(((Control)txt).Font, value, 0f);
		}
	}

	[DefaultValue(8.25)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override decimal FontSize
	{
		get
		{
			// Font.Size is a float, so it is converted to decimal and rounded to two places before
			// being returned.
			return Math.Round((decimal)((Control)txt).Font.Size, 2);
		}
		set
		{
			((Control)txt).Font = ExtensionFont.CambiaFuente(((Control)txt).Font, null, (float)(decimal)value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override bool FontBold
	{
		get
		{
			return ((Control)txt).Font.Bold;
		}
		set
		{
			((Control)txt).Font = ExtensionFont.CambiaFuente(((Control)txt).Font, null, 0f, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override bool FontItalic
	{
		get
		{
			return ((Control)txt).Font.Italic;
		}
		set
		{
			((Control)txt).Font = ExtensionFont.CambiaEstilo(((Control)txt).Font, FontStyle.Italic, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override bool FontUnderline
	{
		get
		{
			return ((Control)txt).Font.Underline;
		}
		set
		{
			((Control)txt).Font = ExtensionFont.CambiaEstilo(((Control)txt).Font, FontStyle.Underline, value);
		}
	}

	[DefaultValue(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public override bool FontStrikethru
	{
		get
		{
			return ((Control)txt).Font.Strikeout;
		}
		set
		{
            ((Control)txt).Font = ExtensionFont.CambiaEstilo(((Control)txt).Font, FontStyle.Strikeout, value);
		}
	}

	[DefaultValue(EBorderStyles.Default)]
	[Category("Ahora")]
	[Description("Determina el formato del borde del control")]
	public override EBorderStyles BorderStyle
	{
		get
		{
			// Both directions cast by underlying numeric value, so EBorderStyles members must keep
			// the same values as the DevExpress BorderStyles members.
			return (EBorderStyles)txt.BorderStyle;
		}
		set
		{
			txt.BorderStyle = (DevExpress.XtraEditors.Controls.BorderStyles)value;
		}
	}

	[DefaultValue("")]
	[Category("Ahora")]
	[Description("Determina el texto emergente de ayuda al posicionar el ratón encima")]
	public override string ToolTipText
	{
		get
		{
			// The tooltip is attached to the inner editor, not to the container, so it shows while
			// hovering the editor area.
			return toolTipController.GetToolTip((Control)txt);
		}
		set
		{
            toolTipController.SetToolTip((Control)txt, value);
		}
	}

	public override Color ForeColor
	{
		get
		{
			return ((Control)txt).ForeColor;
		}
		set
		{
			((Control)txt).ForeColor = value;
		}
	}

	public override Color BackColor
	{
		get
		{
			// The getter and setter use the same GalmeTix.Current test, so a value read back
			// always comes from the same target it was written to.
			if ((object)GalmeTix.Current == null)
			{
				return base.BackColor;
			}
			return ((Control)txt).BackColor;
		}
		set
		{
			if ((object)GalmeTix.Current == null)
			{
				base.BackColor = value;
			}
			else
			{
				((Control)txt).BackColor = value;
			}
		}
	}

	[DefaultValue(AlignmentConstants.vbLeftJustify)]
	public override AlignmentConstants AlineacionTexto
	{
		get
		{
			switch (txt.Properties.Appearance.TextOptions.HAlignment)
			{
			case DevExpress.Utils.HorzAlignment.Center:
				return AlignmentConstants.vbCenter;
			case DevExpress.Utils.HorzAlignment.Far:
				return AlignmentConstants.vbRightJustify;
			case DevExpress.Utils.HorzAlignment.Near:
				return AlignmentConstants.vbLeftJustify;
			// Any other alignment, such as the default, reads back as left-justified.
			default:
				return AlignmentConstants.vbLeftJustify;
			}
		}
		set
		{
			// Values with no case here leave the current alignment unchanged.
			switch (value)
			{
			case AlignmentConstants.vbLeftJustify:
				txt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
				break;
			case AlignmentConstants.vbRightJustify:
				txt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				break;
			case AlignmentConstants.vbCenter:
				txt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				break;
			}
		}
	}

	[DefaultValue(true)]
	public override bool Enabled
	{
		get
		{
			return pEnabled;
		}
		set
		{
            // Disabling never disables the inner editor; it makes it read-only and, with a
            // palette, paints colorDesactivado.
            pEnabled = value;
			((BaseEdit)txt).ReadOnly = !value || soloLectura;
			if (value)
			{
				if (pTenemosPaleta)
				{
                    txt.Properties.Appearance.BackColor = colorActivado;
				}
                ((Control)txt).Enabled = true;
			}
			else if (pTenemosPaleta)
			{
				txt.Properties.Appearance.BackColor = colorDesactivado;
			}
		}
	}

	[DefaultValue(false)]
	[Category("Ahora")]
	[Description("Determina si el campo es de sólo lectura")]
	public override bool ReadOnly
	{
		get
		{
			return soloLectura;
		}
		set
		{
			// Remembered so that a later Enabled = true does not undo it.
			soloLectura = value;
			((BaseEdit)txt).ReadOnly = value;
		}
	}

	[DefaultValue(0)]
	[Category("Ahora")]
	[Description("Determina el número de caracteres máximo del campo")]
	public override int Longitud
	{
		get
		{
			return txt.Properties.MaxLength;
		}
		set
		{
			// Texto_TextChanged also truncates String-typed text to this length; zero skips that
			// check.
			txt.Properties.MaxLength = value;
		}
	}

	[Browsable(false)]
	public override Valor Inicializa
	{
		set
		{
			// Loads a value as the new baseline. When it differs from pValorAnterior the baseline
			// moves, AvisaCambio is raised and Modificado is cleared. The Text assignment below
			// then finds pValorAnterior equal to pValorReal, so it raises no further change
			// notification.
			if (CompruebaDatosOKYGuardaValorReal(value, base.Name))
			{
				if (pValorAnterior != pValorReal)
				{
					pValorAnterior = pValorReal;
					AvisaCambio();
					Modificado = false;
				}
				if (!Modificado)
				{
					// Stops the editor's TextChanged from marking the field modified while the
					// value is shown.
					pNoModificar = true;
				}
				Text = pValorReal;
				pNoModificar = false;
			}
			// Cleared even when the value is rejected.
			pOmiteResize = false;
		}
	}

	[Browsable(false)]
	public override Valor EObjetoValue
	{
		set
		{
			// Writes the raw value without AplicaFormato; the editor's TextChanged still marks
			// Modificado unless pNoModificar is set.
			if (((Control)txt).Text != value)
			{
				((Control)txt).Text = (string)value;
                Texto_AfterUpdate(this, EventArgs.Empty);
			}
		}
	}

	[Category("Ahora")]
	[DefaultValue(null)]
	[Browsable(false)]
	[Description("Texto del control")]
	public override Valor Text
	{
		get
		{
			// While the user is editing, the editor text is validated again on each read. If it is
			// rejected, the raw editor text is returned in place of the stored value.
			if (Modificado)
			{
				if (CompruebaDatosOKYGuardaValorReal(((Control)txt).Text, base.Name))
				{
					return pValorReal;
				}
				return ((Control)txt).Text;
			}
			return pValorReal;
		}
		set
		{
			// A rejected value is ignored completely: the editor, the baseline and the events stay
			// as they were.
			if (!CompruebaDatosOKYGuardaValorReal(value, base.Name))
			{
				return;
			}
			// flag decides whether handlers hear about the change. A move between blank and a
			// numeric zero does not count, so blank to "0" in a Numeric field raises nothing.
			bool flag = false;
			if (pValorAnterior != pValorReal)
			{
				// The separators are swapped through CUtil before Convert.ToDecimal, so the zero
				// test parses the stored text.
				if (pValorAnterior.IsBlank() && !pValorReal.IsBlank() && TipoDato == ETipoDato.Numeric && Convert.ToDecimal(pValorReal.ToString().Replace(CUtil.pPuntoComa, CUtil.pComaPunto)) == 0m)
				{
					flag = false;
				}
				else if (!pValorAnterior.IsBlank() && pValorReal.IsBlank() && TipoDato == ETipoDato.Numeric && Convert.ToDecimal(pValorAnterior.ToString().Replace(CUtil.pPuntoComa, CUtil.pComaPunto)) == 0m)
				{
					flag = false;
				}
				else
				{
					flag = true;
				}
				// The baseline moves even when flag stays false.
				pValorAnterior = pValorReal;
			}
			_ = Modificado;
			// Null or NullData values show NullData; any other value is shown through
			// AplicaFormato with TipoDato, Formato and Presentacion.
			if (pValorReal != cDb.NullData && !pValorReal.IsNull())
			{
                ((Control)txt).Text = (string)AplicaFormato(pValorReal, TipoDato, Formato, Presentacion);
			}
			else
			{
                ((Control)txt).Text = cDb.NullData;
			}
			// Raised after the editor text is updated, so handlers read the new display.
			if (flag)
			{
				AvisaCambio();
                Texto_AfterUpdate(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// Pushes Value into the bound item under the ObjPOrigen key only when the link is synchronous;
	/// otherwise the link is only flagged modified. The control is marked modified in both cases.
	/// </summary>
	public override void ActualizaObjeto()
	{
		EnlaceObjetos enlaceObjetos = ExtensionControl.EnlaceObjetosAsociado(this);
		if (enlaceObjetos != null)
		{
			if (enlaceObjetos.Sincrono)
			{
				((IItemColeccion)enlaceObjetos.ObjItem)[ObjPOrigen] = Value;
			}
			enlaceObjetos.Modificado = true;
		}
		Modificado = true;
	}

	[Browsable(false)]
	public override Valor Value
	{
		get
		{
			// Text equal to NullData is returned as DBNull.Value, so database bindings receive a
			// null and not that text.
			if (Text.ToString() == cDb.NullData)
			{
				return DBNull.Value;
			}
			return Text;
		}
		set
		{
			if (Text != value)
			{
				Text = value;
                Texto_AfterUpdate(this, EventArgs.Empty);
			}
		}
	}

	[DefaultValue(null)]
	[Browsable(false)]
	public string PasswordChar
	{
		get
		{
			// The character '\0' means no password masking and is reported as null.
			if (txt.Properties.PasswordChar.Equals('\0'))
			{
				return null;
			}
			return txt.Properties.PasswordChar.ToString();
		}
		set
		{
			// Only the first character is used; null or an empty string leaves the current
			// character in place.
			if (value != null && value.Length > 0)
			{
				txt.Properties.PasswordChar = value[0];
			}
		}
	}

	[DefaultValue(0)]
	[Browsable(false)]
	public int SelStart
	{
		get
		{
			return txt.SelectionStart;
		}
		set
		{
			txt.SelectionStart = value;
		}
	}

	[DefaultValue(0)]
	[Browsable(false)]
	public int SelLength
	{
		get
		{
			return txt.SelectionLength;
		}
		set
		{
			txt.SelectionLength = value;
		}
	}

	/// <summary>
	/// Hides the base TextChanged, so subscribers receive the inner editor's changes, forwarded
	/// with the editor as sender. Adding and removing retry through CompareExchange: a new delegate
	/// is built from a snapshot and stored only if the field still holds that snapshot.
	/// </summary>
	public event EventHandler TextChanged
	{
		add
		{
			EventHandler eventHandler = eventoTextChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref eventoTextChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = eventoTextChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref eventoTextChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Hides the base LostFocus; it is raised when the inner editor is left, by every path through
	/// Texto_LostFocus.
	/// </summary>
	public event EventHandler LostFocus
	{
		add
		{
			EventHandler eventHandler = eventoLostFocus;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref eventoLostFocus, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = eventoLostFocus;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref eventoLostFocus, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// The editor must exist before the font is copied and styled. The Paint hook draws the
	/// required-field border, and Enter hands focus to the editor.
	/// </summary>
	public TextoUsuario()
	{
		InitializeComponent();
		InicializaControlTexto();
		Font = ((Control)txt).Font;
        txt.Properties.Appearance.Options.UseTextOptions = false;
		txt.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		if (pTenemosPaleta)
		{
			if ((object)GalmeTix.Current != null)
			{
				txt.Properties.AppearanceFocused.BackColor = pColorCampoDestacado;
			}
			((Control)lblCaption).ForeColor = pColorNormal;
		}
		((Control)txt).Paint += Contenido_Paint;
		base.Enter += TextoUsuario_Enter;
	}

	/// <summary>
	/// Focus given to the container moves straight to the editor; OnEnter also selects it.
	/// </summary>
	private void TextoUsuario_Enter(object eventSender, EventArgs eventArgs)
	{
		((Control)txt).Focus();
	}

	private void Contenido_Paint(object eventSender, PaintEventArgs eventArgs)
	{
		// The border is drawn only for required fields when both colour flags allow it. Editable
		// fields also get the required background here.
		if (Necesario && pTenemosColoresNecesarios && AutorizadoPintadoCampoNecesario)
		{
			Graphics graphics = eventArgs.Graphics;
			// Width and height are reduced by one so the right and bottom edges of the rectangle
			// fall inside the editor.
			Rectangle rect = new Rectangle(((Control)txt).ClientRectangle.Location, new Size(((Control)txt).ClientRectangle.Width - 1, ((Control)txt).ClientRectangle.Height - 1));
			graphics.DrawRectangle(new Pen(pColorBordeNecesario), rect);
			if (Enabled && !ReadOnly)
			{
                txt.Properties.Appearance.BackColor = pColorCampoNecesario;
			}
		}
	}

	private void Texto_TextChanged(object eventSender, EventArgs eventArgs)
	{
		// With Longitud 5 in a String field, typing "abcdefg" traces the message and sets Text to
		// "abcde". That assignment writes the editor again and re-enters this handler.
		if (Longitud > 0 && TipoDato == ETipoDato.String && ((Control)txt).Text.ToString().Length > Longitud)
		{
			pTr.Trace(TracerOrigen.TMsg, "TextoUsuario", "Campo fecha no válido.", 0, CUtil.Sprintf(pCn.Traducir(19660, "Se han introducido mas caracteres que la máscara definida. La máscara es de {0} caracteres "), Longitud.ToString()), false);
			Text = (Valor)((Control)txt).Text.ToString().Substring(0, Longitud);
		}
		// pNoModificar marks writes made by code, so only user edits set Modificado.
		if (!pNoModificar)
		{
			Modificado = true;
		}
		eventoTextChanged?.Invoke(eventSender, eventArgs);
	}

	/// <summary>
	/// AplicaEstilo does nothing without a handle, so styling runs again here once the handle
	/// exists.
	/// </summary>
	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		AplicaEstilo();
	}

	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);
        ((Control)txt).Select();
	}

	private void Texto_GotFocus(object eventSender, EventArgs eventArgs)
	{
		// Focus selects all text only when the current selection equals NullData.
		if (txt.SelectedText == cDb.NullData)
		{
			txt.SelectAll();
		}
	}

	private void Texto_Click(object eventSender, EventArgs eventArgs)
	{
		// Click is raised before MouseClick, so the first click after entry selects all text, and
		// clickRealizado blocks it until the editor is left.
		if (txt.SelectedText == cDb.NullData && !clickRealizado)
		{
            clickRealizado = true;
            txt.SelectAll();
		}
        // Re-raises the click as the container's own Click, which IControl.Click subscribers
        // receive.
        OnClick(eventArgs);
	}

	private void Texto_MouseClick(object eventSender, MouseEventArgs eventArgs)
	{
		clickRealizado = true;
	}

	/// <summary>
	/// Wired to the editor's Leave. If nothing was edited, or an error is showing, the handler only
	/// raises LostFocus. Rejected text restores the baseline through the Text setter.
	/// </summary>
	private void Texto_LostFocus(object eventSender, EventArgs eventArgs)
	{
		clickRealizado = false;
		if (!Modificado || pMostrandoError)
		{
			eventoLostFocus?.Invoke(this, EventArgs.Empty);
		}
		else
		{
			if (!CompruebaDatosOKYGuardaValorReal(((Control)txt).Text, base.Name))
			{
				Text = pValorAnterior;
				eventoLostFocus?.Invoke(this, EventArgs.Empty);
				return;
			}
			// Holds the old baseline so a cancelled BeforeUpdate can put it back.
			Valor text = pValorAnterior;
			bool flag = false;
			if (pValorAnterior != pValorReal)
			{
				pValorAnterior = pValorReal;
				flag = true;
			}
			bool cancel = false;
			// Modificado is cleared and pNoModificar set, so the reformatting below does not mark
			// the field dirty again.
			Modificado = false;
			pNoModificar = true;
			// BeforeUpdate is consulted only when the value changed. An unchanged value therefore
			// still goes through ActualizaObjeto and AfterUpdate.
			if (flag)
			{
				BeforeUpdateEventArgs eventArgs2 = new BeforeUpdateEventArgs(cancel);
				Texto_BeforeUpdate(this, eventArgs2);
				cancel = eventArgs2.Cancel;
			}
			if (!cancel)
			{
				ActualizaObjeto();
				AvisaCambio();
                Texto_AfterUpdate(this, EventArgs.Empty);
			}
			else
			{
				// pValorAnterior already holds the new value, so this restore counts as a change
				// and can raise AvisaCambio and AfterUpdate for the old value.
				Text = text;
			}
			if (pValorReal != cDb.NullData && !pValorReal.IsNull())
			{
                ((Control)txt).Text = (string)AplicaFormato(pValorReal, TipoDato, Formato, Presentacion);
			}
			pNoModificar = false;
			eventoLostFocus?.Invoke(this, EventArgs.Empty);
		}
	}

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        // On the first scale, the current AutoScaleDimensions become the reference shared with the
        // caption and the editor.
        if (pInitialAutoScaleDimensions.IsEmpty)
        {
            pInitialAutoScaleDimensions = AutoScaleDimensions;
            lblCaption.InitialAutoScaleDimensions = pInitialAutoScaleDimensions;
            txt.OriginalSize = pInitialAutoScaleDimensions;
        }

        // Cuando estamos en el DDA forzamos que se cree el handle porque de otra manera el ScaleControl devuelve unos valores descuadrados
        if (!pInitialAutoScaleDimensions.IsEmpty && !IsHandleCreated && FindForm() != null && FindForm() is DDA.IfrmDDA_Pantalla)
            CreateHandle();

        base.ScaleControl(factor, specified);
    }

    public IBaseTextoUsuario CrearNuevoControl(IForm form, string nombreControl, string caption, int left, int top, int width, int height, IControl controlContenedor, bool captionVisible, ETipoDato tipoDato, int captionWidth, int tabIndex)
	{
		// The base result is cast to ITextoUsuario, so any other control type throws
		// InvalidCastException.
		return (ITextoUsuario)CrearNuevoControlBase(textoUsuario: true, form, nombreControl, caption, left, top, width, height, controlContenedor, captionVisible, tipoDato, captionWidth, tabIndex);
	}

	public override void AplicaEstilo()
	{
		// Returns until a handle exists; OnHandleCreated calls this again.
		if (!base.IsHandleCreated)
		{
			return;
		}
		// Raised while the layout is rebuilt and cleared once it is done.
		pOmiteResize = true;
		SuspendLayout();
		if (CaptionVisible)
		{
			// The caption shows CaptionControl when it is not blank, otherwise ObjPOrigen.
			if (CaptionControl.Trim() != cDb.NullData)
			{
				((Control)lblCaption).Text = CaptionControl;
			}
			else if (ObjPOrigen != null)
			{
				((Control)lblCaption).Text = ObjPOrigen;
			}
		}
		if (!CaptionVisible)
		{
			((Control)lblCaption).Visible = false;
			((Control)txt).Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			((Control)txt).Dock = DockStyle.Fill;
		}
		else
		{
			lblCaption.AutoSizeMode = LabelAutoSizeMode.None;
			// Scaled caption width, used only by the left and right layouts.
			int num = GetScaledCaptionWidth(pCaptionWidth);
			switch (CaptionPosition)
			{
			// The 13-pixel caption height is scaled by the control's DPI against the form's. At
			// 144 against 96 the ratio is 1.5, and Convert.ToInt32(19.5f) rounds to even, giving
			// 20.
			case ECaptionPosition.eCaptionPositionTop:
				((Control)txt).Dock = DockStyle.Bottom;
				((Control)txt).Location = new Point(0, 0);
				((Control)lblCaption).Height = 13;
				if (FindForm() != null)
				{
					SizeF autoScaleDimensions = (FindForm() as Form)?.GetScaleSize() ?? SizeF.Empty;
					if (!autoScaleDimensions.IsEmpty)
					{
						float num2 = base.CurrentAutoScaleDimensions.Height / autoScaleDimensions.Height;
						((Control)lblCaption).Height = Convert.ToInt32(num2 * (float)((Control)lblCaption).Height);
					}
				}
				((Control)txt).Size = new Size(base.Size.Width, base.Height - ((Control)lblCaption).Height);
				((Control)lblCaption).Width = ((Control)txt).Width;
				((Control)lblCaption).Location = new Point(((Control)txt).Location.X, 0);
				break;
			// The caption takes num pixels and the editor the rest. The caption is centred by
			// integer halves: an editor 27 high and a label 13 high give 13 - 6 = 7.
			case ECaptionPosition.eCaptionPositionLeft:
				((Control)txt).Dock = DockStyle.None;
				((Control)txt).Location = new Point(num, 0);
				((Control)lblCaption).Size = new Size(num, base.Size.Height);
				((Control)txt).Size = new Size(base.Size.Width - num, base.Height);
				((Control)lblCaption).Location = new Point(0, ((Control)txt).Height / 2 - ((Control)lblCaption).Height / 2);
				((Control)txt).Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
				break;
			// The editor is docked left with width reduced by num, and the caption starts num
			// pixels from the right edge.
			case ECaptionPosition.eCaptionPositionRight:
				((Control)txt).Dock = DockStyle.None;
				((Control)txt).Size = new Size(base.Size.Width - num, base.Height);
				((Control)lblCaption).Location = new Point(base.Width - num, ((Control)txt).Height / 2 - ((Control)lblCaption).Height / 2);
				((Control)txt).Dock = DockStyle.Left;
				break;
			}
		}
		ResumeLayout(false);
		PerformLayout();
		pOmiteResize = false;
		Skin skin = DevExpress.Skins.ChartSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
		Color backColor = skin[DevExpress.Skins.ChartSkins.SkinBackground].Color.BackColor;
		skin.TranslateColor(backColor);
		((Control)lblCaption).BackColor = Color.Transparent;
	}

	/// <summary>
	/// Repaints only the inner editor.
	/// </summary>
	public void Refresh()
	{
		((Control)txt).Refresh();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

    #region Inicializacion

    /// <summary>
    /// Sends every editor event to handlers of this class. Both child indexes are set to 0 in turn,
    /// so the caption ends in front of the editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.txt = new A.s();
        ((System.ComponentModel.ISupportInitialize)(this.txt.Properties)).BeginInit();
        base.SuspendLayout();
        // 
        // lblCaption
        // 
        this.lblCaption.Appearance.Options.UseTextOptions = true;
        this.lblCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.lblCaption.Location = new System.Drawing.Point(9, 6);
        // 
        // txt
        // 
        this.txt.Location = new System.Drawing.Point(90, 0);
        this.txt.Name = "txt";
        this.txt.Properties.Appearance.Options.UseFont = true;
        this.txt.Properties.AutoHeight = false;
        this.txt.Size = new System.Drawing.Size(141, 27);
        this.txt.TabIndex = 0;
        this.txt.GotFocus += new System.EventHandler(this.Texto_GotFocus);
        this.txt.Leave += new System.EventHandler(this.Texto_LostFocus);
        this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
        this.txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Texto_KeyDown);
        this.txt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Texto_KeyUp);
        this.txt.DoubleClick += new System.EventHandler(this.Texto_DoubleClick);
        this.txt.TextChanged += new System.EventHandler(this.Texto_TextChanged);
        this.txt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseDown);
        this.txt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseMove);
        this.txt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseUp);
        this.txt.Resize += new System.EventHandler(this.TextoUsuario_Resize);
        this.txt.Click += new System.EventHandler(this.Texto_Click);
        this.txt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Texto_MouseClick);
        // 
        // TextoUsuario
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.txt);
        this.Name = "TextoUsuario";
        this.Controls.SetChildIndex(this.txt, 0);
        this.Controls.SetChildIndex(this.lblCaption, 0);
        ((System.ComponentModel.ISupportInitialize)(this.txt.Properties)).EndInit();
        base.ResumeLayout(false);

    }

    #endregion

    #region IControl

    /// <summary>
    /// These explicit implementations forward to the container, not the editor, so callers using
    /// IControl move, size and focus the whole field.
    /// </summary>
    int IControl.Left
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

    string IControl.Name
    {
        get
        {
            return base.Name;
        }
    }

    int IControl.Top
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
    /// The first two arguments go to SetBounds as x and y.
    /// </summary>
    void IControl.SetBounds(int lAnchura, int lAltura, int lWidth, int lHeight)
    {
        base.SetBounds(lAnchura, lAltura, lWidth, lHeight);
    }

    bool IControl.Visible
    {
        get
        {
            return base.Visible;
        }
        set
        {
            base.Visible = value;
        }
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
    /// Subscribing here attaches to the container's own events; editor clicks reach them through
    /// OnClick in Texto_Click.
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

    void IControl.Select()
    {
        base.Select();
    }

    #endregion
}
