/*
 * Declares the form layer: IControlCollection indexes controls by a Valor key or position and adds
 * them by type and name under an optional parent, while IForm extends IControl with window
 * properties, loading by item or collection, script hooks and VB6-style lifecycle events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WelveRia;
using RalvoVex;
using TorvoDex;
using DevExpress.XtraEditors;

namespace DraviVex
{
    public interface IControlCollection : IVB6Collection<IControl>
	{
		/// <summary>
		/// Redeclares the Valor indexer of IVB6Collection&lt;IControl&gt;, with both get and set.
		/// </summary>
		IControl this[Valor keyOrIndex] { get; set; }
		IControl Add(string tipo, string nombre, IControl parent = null);
	}
    public interface IForm : IControl
	{
		string Text { get; set; }
		IControl ActiveControl { get; set; }
		System.Windows.Forms.FormBorderStyle FormBorderStyle { get; set; }
		IControl FindControl(string name);
		IBelbeRia Icon { get; set; }
		int CaptionIdRecurso { get; set; }
		IControlCollection Controls { get; }
		/// <summary>
		/// Invoca runs a MethodInvoker that returns nothing, while InvocaRet runs a FuncObject and
		/// passes its object result back.
		/// </summary>
		void Invoca(System.Windows.Forms.MethodInvoker method);
		delegate object FuncObject();
		object InvocaRet(FuncObject function);
		void Hide();
		void Close();
		bool KeyPreview { get; set; }
		Image BackgroundImage { get; set; }
		/// <summary>
		/// Both parameters are optional, so a bare Show() opens the form modeless with no owner.
		/// </summary>
		void Show(FormShowConstants Modal = FormShowConstants.vbModeless, IForm OwnerForm = null);
		System.Windows.Forms.FormWindowState WindowState { get; set; }
		
		IItem Objeto { get; set; }
		bool IsClosing { get; }
		bool AgenteAsociado { get; set; }
		List<string> AgentesIA { get; set; }
		bool AyudaAsociada { get; set; }
		List<string> NodosAyuda { get; set; }
		int TextWidth(string text);
		void OnResize();
		delegate void QueryUnloadHandler(Object sender, QueryUnloadEventArgs args);
		delegate void UnloadHandler(Object sender, UnloadEventArgs args);
		new event System.Windows.Forms.FormClosedEventHandler FormClosed;
		new event EventHandler Load;
		new event EventHandler Activate;
		new event EventHandler Deactivate;
		/// <summary>
		/// QueryUnload and Unload carry QueryUnloadEventArgs and UnloadEventArgs through the two
		/// delegates declared above.
		/// </summary>
		new event QueryUnloadHandler QueryUnload;
		new event UnloadHandler Unload;
		new event EventHandler Paint;
		IVB6Collection<IControl> LoadControls(string objetoOrigen = null);
		bool EObjeto_Actualiza(IItem objeto, bool verbose = false);
		void HabilitaBotones(IItemColeccion objeto, bool cargaProcesos = false);
		void MuestraAyuda(bool reinicia);
		void MuestraAgente(bool reinicia);
		/// <summary>
		/// A one-argument call Carga(coleccion) binds to this overload, because C# prefers a
		/// candidate that needs no default argument over the next one.
		/// </summary>
		bool Carga(IItemColeccion objeto);
		bool Carga(IItemColeccion objeto, IForm propietario = null);
		bool Carga(IItem objeto, IForm propietario = null);
		void Refresca(IItemColeccion objeto = null);
		IEnumerable<System.Windows.Forms.Control> ControlesFormulario();
		System.Windows.Forms.Cursor Cursor { get; set; }
		void EjecutaScript(string metodo, object[] parametros);
		void ReseteaScript();
        void ConfigurarControles();
        void ConfigurarFormulario();
		bool TienePersonalizacion { get; }
		event EventHandler PersonalizacionCargada;
		bool PriorizaSelectForm { get; set; }
    }
    public interface IFrmConsola : IForm, IControl
	{
		bool Carga();
	}
}
