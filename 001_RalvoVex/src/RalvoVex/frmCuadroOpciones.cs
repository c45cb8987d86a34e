/*
 * Shows a small dialog with an optional read-only text, one option control per entry of a caller's
 * array and an accept button, and returns the 1-based index of the option the user checked. Carga
 * sets the text and title. CargarOpciones then loads the option controls as Opciones_1, Opciones_2
 * and so on, and calls Modificartamano to stack text, panel and button and size the form. The form
 * is shown through the connection service. Aceptar_Click sets blnAceptar and hides the form, after
 * which Carga reads the checked option and unloads it.
 */
using System;
using DraviVex;
using TorvoDex;
using LorlaRo;
using WelveRia;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RalvoVex;


namespace RalvoVex
{
public partial class frmCuadroOpciones
	: Form
{
	/// <summary>
	/// Connection service taken from GalmeTix in the constructor; used to show the form, translate
	/// the error text and supply the icon.
	/// </summary>
	protected TorvoDex.IConexion pCn;
	
	/// <summary>
	/// Set only by Aceptar_Click; if it is still false after the form is shown, Carga returns 0.
	/// </summary>
	private bool blnAceptar;
	
	public frmCuadroOpciones() : base()
	{
		try
		{
			DraviVex.GalmeTix sl = DraviVex.GalmeTix.Current;
			// Must be assigned before AsignarIcono, which calls pCn.DameIcono.
			pCn = sl.GetService<TorvoDex.IConexion>();
			// This call is required by the designer.
			InitializeComponent();
			// Solo asigna el icono para el caso de abrirlo con el 'Unload Me'
			AsignarIcono();
		}
		catch (Exception)
		{
			throw ;
		}
	}
	
	public int Carga(int OpcionDefecto, string TextoCuadro, string TextoTitulo, int Width, DraviVex.Valor[] Vars)
	{
		base.Width = Width;
		// The panel is kept a scaled 15 wider than the options it holds.
		Panel.Width = Width + LorlaRo.CUtil.GetScaledWidth(this, 15);
		Opciones_0.Width = Width;
		return Carga(OpcionDefecto, TextoCuadro, TextoTitulo, Vars);
	}
	
	public int Carga(int OpcionDefecto, string TextoCuadro, string TextoTitulo, DraviVex.Valor[] Vars)
	{
		string strElementos = "";
		int intAceptar = 0;
		int intCuantosElemento = 0;
		int intElemento = 0;
		int y = 0;
		int AnchoMaxCuadroComentario = 0;
		
		try
		{
			DraviVex.VB.Global.VbLoad(this, -1);
			//Pongo texto al cuadro de informacion
			if (DraviVex.VBA.Strings.Len(TextoCuadro) == 0)
			{
				txtCuadro.Visible = false;
				Text = TextoTitulo;
			}
			else
			{
				txtCuadro.Value = (DraviVex.Valor) TextoCuadro;
				//Pongo el Width del cuadro de informacion

				Text = TextoTitulo;

				if (AnchoMaxCuadroComentario > 0)
				{
					if (DraviVex.VBA.Strings.Len((string) txtCuadro.Value) > AnchoMaxCuadroComentario)
					{
						//Cuantas veces me cabe en el cuadro
						intCuantosElemento = DraviVex.VBA.Strings.Len((string) txtCuadro.Value) / AnchoMaxCuadroComentario;
						//Le sumo el resto por si tengo que añadir caracteres
						if (DraviVex.VBA.Strings.Len((string) txtCuadro.Value) % AnchoMaxCuadroComentario > 0)
						{
							intCuantosElemento = intCuantosElemento + 1;
						}
						//Pongo el cuadro de como de alto
						txtCuadro.Height = txtCuadro.Height * intCuantosElemento;
					}
				}
				else
				{
					txtCuadro.Height = txtCuadro.Height * 4;
				}
				
			}
			
			
			//Cuento cuantos elementos llegan por la array
			y = DraviVex.VBA.Information.UBound(Vars, 1) + 1;
			// y is the number of array entries, e.g. UBound 2 gives three options. The text box
			// must already have its final height here, because CargarOpciones ends with
			// Modificartamano, which places the panel and button below it.
			CargarOpciones(y);
			
			for (int tmp2 = 0; tmp2 <= DraviVex.VBA.Information.UBound(Vars,1); tmp2++)
			{
				// Vars[0] becomes the caption of Opciones_1, so option indexes are 1-based and
				// Opciones_0 stays a hidden template.
				Opciones(tmp2 + 1).Caption = (string) Vars[tmp2];
				intElemento = tmp2;
			}
			
			//Si la opcion defecto es distinta de cero, pongo en el check
			if (OpcionDefecto > 0 & OpcionDefecto <= y)
			{
				// A default outside 1..y, including 0, leaves every option unchecked.
				Opciones(OpcionDefecto).Value = DraviVex.VBA.Conversion.CBool((DraviVex.Valor) (1));
			}
			
			pCn.Obj.FormShow(this, pCn.Sesion.MainForm, true, false, null);
			
			if (!blnAceptar)
			{
				intAceptar = 0;
				return intAceptar;
			}
			
			intAceptar = 0;
			// Returns the first checked index, scanning from 1; e.g. with three options and the
			// second checked the result is 2, and with none checked it stays 0.
			for (int tmp3 = 1; tmp3 <= Opciones(-1).Count - 1; tmp3++)
			{
				if (Opciones(tmp3).Value)
				{
					intAceptar = tmp3;
					intElemento = tmp3;
					break;
				}
				intElemento = tmp3;
			}
			
			DraviVex.VB.Global.VbUnload(this);
		}
		catch (Exception excep)
		{
			strElementos = excep.Message;
			// Any failure shows translated message 19684 with the exception text inserted, then
			// falls through to return whatever intAceptar holds.
			DraviVex.VBA.Interaction.MsgBox((DraviVex.Valor) LorlaRo.CUtil.Sprintf(pCn.Traducir(19684, string.Empty), new DraviVex.Valor[]{(DraviVex.Valor) strElementos}), DraviVex.VbMsgBoxStyle.vbCritical, null, null);
		}
		return intAceptar;
	}
	
	private void CargarOpciones(int TotalOpciones)
	{
		//Cargo las opciones posibles
		//Si el total de opciones es 0, cierro el modelo
		try
		{
			// With no entries the panel is hidden and shrunk to 1, so Modificartamano puts the
			// button almost directly under the text.
			if (TotalOpciones == 0)
			{
				Panel.Visible = false;
				Panel.Height = 1;
			}
			else
			{
				for (int i = 1; i <= TotalOpciones; i++)
				{
					DraviVex.VB.Global.VbLoad(Opciones_0, i);
					Opciones(i).Visible = true;
					// Each copy is placed at a multiple of the template's Top: with Top 28, option
					// 1 sits at 56 and option 2 at 112. The panel height grows to the last
					// option's bottom plus a scaled 5.
					Opciones(i).Top = Opciones(0).Top * (i * 2);
					Opciones(i).Left = Opciones(0).Left;
					Panel.Height = Opciones(i).Top + Opciones(i).Height + LorlaRo.CUtil.GetScaledHeight(this, 5);
				}
			}
			
			
			Modificartamano();
		}
		catch (Exception excep)
		{
			// Errors are shown and not rethrown, so Carga goes on with whatever options were
			// loaded.
			DraviVex.VBA.Interaction.MsgBox((DraviVex.Valor) excep.Message, DraviVex.VbMsgBoxStyle.vbOKOnly, null, null);
		}
	}
	
	private void Modificartamano()
	{
		try
		{
			
			
			//Si llega un cuadro comentario, meto las opciones por debajo
			if (DraviVex.VBA.Strings.Len(Convert.ToString(null) + txtCuadro.Text) > 0)
			{
				// With text, a scaled 5 gap separates text, panel and button, and the form is a
				// scaled 30 taller than the button's bottom.
				Panel.Top = txtCuadro.Top + txtCuadro.Height + LorlaRo.CUtil.GetScaledHeight(this, 5);
				Aceptar.Top = txtCuadro.Top + txtCuadro.Height + LorlaRo.CUtil.GetScaledHeight(this, 5) + Panel.Height + LorlaRo.CUtil.GetScaledHeight(this, 5);
				Height = Aceptar.Top + Aceptar.Height + LorlaRo.CUtil.GetScaledHeight(this, 30);
			}
			else
			{
				// Without text the panel takes the text box's place and the button sits a scaled
				// 10 below it.
				Panel.Top = txtCuadro.Top;
				Aceptar.Top = Panel.Top + Panel.Height + LorlaRo.CUtil.GetScaledHeight(this, 10);
				Height = Aceptar.Top + Aceptar.Height + LorlaRo.CUtil.GetScaledHeight(this, 30);
			}
		}
		catch (Exception)
		{
			throw ;
		}
		
	}
	
	private void Aceptar_Click(Object eventSender, BotonMantClickEventArgs eventArgs)
	{
		try
		{
			blnAceptar = true;
			// The form is only hidden: Carga reads the options' values after the form is shown and
			// unloads it itself.
			Hide();
		}
		catch (Exception)
		{
			throw ;
		}
	}
	
	private void AsignarIcono()
	{
		try
		{
			Icon = pCn.DameIcono(122, WelveRia.EIcoSize.eIcoSize_32);
		}
		catch (Exception)
		{
			throw ;
		}
	}
	
	public ICntBotonOpcion Opciones(int Index=-1)
	{
		ICntBotonOpcion Opciones = null;
		try
		{
			// -1 returns the template field directly, and Carga reads Count on it; any other
			// index, 0 included, is looked up by the name Opciones_<index>.
			if (Index == -1)
			{
				Opciones = Opciones_0;
			}
			else
			{
				Opciones = (ICntBotonOpcion) (object) FindControl("Opciones_" + DraviVex.VBA.Conversion.CStr((DraviVex.Valor) Index));
			}
		}
		catch (Exception)
		{
			throw ;
		}
		return Opciones;
	}
}
}
