/*
 * A three-column combo control that checks each chosen entry against the connection and restores
 * the last accepted value if focus leaves on a rejected one. The constructor sets up the columns
 * and attaches handlers for AfterUpdate, CaptionClick and Leave. A caption click sets the shared
 * captionClicked flag, which decides whether AfterUpdate sends focus back to the inner combo after
 * a rejection. EsFormaPagoValida is the single check both paths use: it queries the connection,
 * records lastValidValue on success and shows a message on rejection. The explicit IControl
 * members forward to the base control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraviVex;

namespace RalvoVex;

public class CntFormaPago : ComboUsuario, ICntFormaPago, IControlEnlazable, IControl, IControlTraducible, IControlScriptable
{
	private bool captionClicked;

	private string descripcion;

	/// <summary>
	/// Starts at the same value that OnDoubleClick treats as empty, so leaving before any entry is
	/// accepted restores that value.
	/// </summary>
	private Valor lastValidValue = aou.atu.c();

	public string Descripcion
	{
		get
		{
			return descripcion;
		}
		set
		{
			// The value is stored even when it is blank, but only non-blank text replaces the
			// description parameters set in the constructor, so clearing it keeps the old
			// parameters.
			descripcion = value;
			if (!string.IsNullOrWhiteSpace(descripcion))
			{
				SetDescripcionParams(aou.atu.aoq() + descripcion + aou.atu.aoR());
			}
		}
	}

	[Browsable(false)]
	[DefaultValue(null)]
	public override Valor Inicializa
	{
		set
		{
			// Sets both the bound value and the displayed text, so the Text getter does not fall
			// back to 0 after initialisation.
			Value = value;
			base.Text = value;
		}
	}

	[Browsable(false)]
	[DefaultValue(null)]
	public new Valor Text
	{
		get
		{
			// Empty display text reads as 0 rather than as an empty value, so a cleared combo
			// yields 0.
			if (string.IsNullOrEmpty(base.Text))
			{
				return 0;
			}
			return base.Text;
		}
		set
		{
			base.Text = value;
		}
	}

	[Browsable(false)]
	public new Valor EObjetoValue
	{
		set
		{
			// The incoming value is ignored while the display text is empty, and 0 is pushed
			// instead.
			if (string.IsNullOrEmpty(base.Text))
			{
				base.EObjetoValue = 0;
			}
			else
			{
				base.EObjetoValue = value;
			}
		}
	}

	string IControl.Name => base.Name;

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

	public CntFormaPago()
	{
		C1Nombre = aou.atu.cc();
		C2Nombre = aou.atu.aom();
		C3Nombre = aou.atu.aoN();
		C1TipoDato = ETipoDatoColumnaCombo.Texto;
		C2TipoDato = ETipoDatoColumnaCombo.Long;
		C3TipoDato = ETipoDatoColumnaCombo.Long;
		C1Anchura = 333;
		C2Anchura = 45;
		C3Anchura = 45;
		NColumnas = 3;
		CActiva = 2;
		CaptionLink = true;
		SetDescripcionParams(aou.atu.aon());
		AfterUpdate += OnAfterUpdate;
		CaptionClick += OnCaptionClick;
		base.Leave += OnControlLeave;
	}

	private void OnCaptionClick(object sender, CaptionClickEventArgs e)
	{
		// Consumed and reset by OnAfterUpdate only when the next check fails; a passing check
		// leaves the flag set.
		captionClicked = true;
	}

	void IControl.SetBounds(int left, int top, int width = 0, int height = 0)
	{
		((Control)this).SetBounds(left, top, width, height);
	}

	bool IControl.Visible
	{
		get
		{
			return ((Control)this).Visible;
		}
		set
		{
			((Control)this).Visible = value;
		}
	}

	int IControl.TabIndex
	{
		get
		{
			return ((Control)this).TabIndex;
		}
		set
		{
			((Control)this).TabIndex = value;
		}
	}

	bool IControl.TabStop
	{
		get
		{
			return ((Control)this).TabStop;
		}
		set
		{
			((Control)this).TabStop = value;
		}
	}

	Control IControl.Parent
	{
		get
		{
			return ((ComboUsuario)this).Parent;
		}
		set
		{
			((ComboUsuario)this).Parent = value;
		}
	}

	System.Windows.Forms.Form IControl.FindForm()
	{
		return base.FindForm();
	}

	void IControl.BringToFront()
	{
		((Control)this).BringToFront();
	}

	void IControl.SendToBack()
	{
		((Control)this).SendToBack();
	}

	private void OnAfterUpdate(object sender, System.EventArgs e)
	{
		// The check runs first, so its message box appears even when no caption click is pending;
		// focus returns only when both conditions hold.
		if (!EsFormaPagoValida(Columns[1].Value) && captionClicked)
		{
			captionClicked = false;
			((Control)cboCombo).Focus();
		}
		// Scripts run whether or not the entry was accepted.
		if (ActivarScripts)
		{
			EjecutaScript(aou.atu.aoO());
		}
	}

	private void OnControlLeave(object sender, System.EventArgs e)
	{
		// A rejected value is replaced by lastValidValue; a blank value passes and is kept.
		if (!EsFormaPagoValida(Value))
		{
			Value = lastValidValue;
		}
	}

	protected override void OnDoubleClick(System.EventArgs e)
	{
		if (Value != aou.atu.c())
		{
			// The null-conditional skips Show when the lookup returns nothing; the cast throws if
			// the owning form is not an IForm.
			conexion.Obj.DameObjeto(aou.atu.aoo(), aou.atu.aoP(), new Valor[] { Value.ToString() })?.Show((IForm)base.FindForm());
		}
		base.OnDoubleClick(e);
	}

	private bool EsFormaPagoValida(Valor valor)
	{
		try
		{
			// A blank value is accepted without a query and leaves lastValidValue unchanged.
			if (valor.IsBlank())
			{
				return true;
			}
			if ((bool)conexion.DameValorCampo(aou.atu.aop(), new Valor[] { valor.ToString() }))
			{
				// Records the control's current Value, not the argument, as the fallback that
				// OnControlLeave restores.
				lastValidValue = Value;
				return true;
			}
			DraviVex.VBA.Interaction.MsgBox(conexion.Traducir(24303, aou.atu.aoQ()), VbMsgBoxStyle.vbExclamation, conexion.Traducir(95, aou.atu.TJ()));
			return false;
		}
		catch
		{
			// Any exception, whether from the query or the bool cast, makes the value count as
			// rejected without a message.
			return false;
		}
	}

	void IControl.Select()
	{
		((Control)this).Select();
	}
}
