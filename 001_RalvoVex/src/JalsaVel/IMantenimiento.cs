/*
 * Describes the maintenance form contract. Grids are addressed by a name string through the
 * indexer and through the Get and Set pairs for links and filter visibility. Selection state lives
 * in CampoSel, GridSel, MultiSeleccion and ValoresSel. Grid, menu, button and property activity is
 * raised as events, each with its own nested delegate type.
 */
using JalsaVel;
using DraviVex;
using WelveRia;
using RalvoVex;
using System;


namespace JalsaVel
{

	public interface IMantenimiento : IForm, IMantenimiento_Events
	{
		 
		public EBotonesMant Boton
		{
			get;
			set;
		}

		 
		public string CampoSel
		{
			get;
			set;
		}

		 
		public string Text
		{
			get;
			set;
		}

		 
		/// <summary>
		/// With the defaults the form is non-modal, shows no buttons (eBotMant_Ninguno), has no
		/// icon, and has descargar set to true.
		/// </summary>
		public void Carga(IForm propietario, bool modal = false, EBotonesMant botones = EBotonesMant.eBotMant_Ninguno, IBelbeRia icono = null, bool descargar = true);

		public string GetEnlaceGrid(string grid);

		 
		public void SetEnlaceGrid(string grid, string enlace);

		public bool GetMuestraFiltro(string grid);

		 
		public void SetMuestraFiltro(string grid, bool valor);

		 
		public IFrmMantenimientos Form
		{
			get;
		}

		/// <summary>
		/// Grid controls are looked up by the same name string that GetEnlaceGrid, SetEnlaceGrid
		/// and the filter methods take.
		/// </summary>
		public ICntGridUsuario this[string grid]
		{
			get;
		}

		 
		public string GridSel
		{
			get;
			set;
		}

		 
		public IEnlaceObjetos EnlaceObjetos
		{
			get;
		}

		 
		public bool MultiSeleccion
		{
			get;
			set;
		}

		 
		/// <summary>
		/// The collection has only a getter, so callers work on the returned collection and cannot
		/// replace it through this interface.
		/// </summary>
		public IVB6Collection<Valor> ValoresSel
		{
			get;
		}

		 
		public ICntBotonera Botonera
		{
			get;
		}

		/// <summary>
		/// The delegates are nested in the interface, so handlers are typed as
		/// IMantenimiento.GrdAfterColUpdateHandler and so on. IFrmMantenimientos brings them into
		/// scope with using static.
		/// </summary>
		public delegate void GrdAfterColUpdateHandler(object sender, GrdAfterColUpdateEventArgs args);

		public event GrdAfterColUpdateHandler GrdAfterColUpdate;

		public delegate void GrdBeforeColEditHandler(object sender, GrdBeforeColEditEventArgs args);

		public event GrdBeforeColEditHandler GrdBeforeColEdit;

		public delegate void GrdBeforeColUpdateHandler(object sender, GrdBeforeColUpdateEventArgs args);

		public event GrdBeforeColUpdateHandler GrdBeforeColUpdate;

		public delegate void GrdButtonClickHandler(object sender, GrdButtonClickEventArgs args);

		public event GrdButtonClickHandler GrdButtonClick;

		public delegate void GrdRowColChangeHandler(object sender, GrdRowColChangeEventArgs args);

		public event GrdRowColChangeHandler GrdRowColChange;

		public delegate void MenuClickHandler(object sender, IMantenimientoMenuClickEventArgs args);

		public event MenuClickHandler MenuClick;

		public delegate void PropiedadValorHandler(object sender, GrdPropiedadValorEventArgs args);

		public event PropiedadValorHandler PropiedadValor;

		public delegate void GrdFetchCellStyleHandler(object sender, GrdFetchCellStyleEventArgs args);

		public event GrdFetchCellStyleHandler GrdFetchCellStyle;

		
		public delegate void BotonPulsadoHandler(object sender, BotonPulsadoEventArgs args);
		public event BotonPulsadoHandler BotonPulsado;

		public delegate void GrdKeyDownHandler(object sender, GrdKeyDownEventArgs args);

		public event GrdKeyDownHandler GrdKeyDown;

		/// <summary>
		/// Unlike the other events, this one uses the plain EventHandler and carries no custom
		/// arguments.
		/// </summary>
		public event EventHandler GrdLostFocus;
	}
}
