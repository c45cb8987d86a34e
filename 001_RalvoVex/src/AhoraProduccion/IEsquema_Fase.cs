/*
 * Declares the schema-phase contract on the same base interfaces as IEsquema. It adds field-change
 * and parameter-change events, element locking, copying and removal, and cost and price totals.
 * Simulation and offer-description state are exposed as read-write properties.
 */
using TorvoDex;
using AhoraProduccion;
using LorlaRo;
using DraviVex;

namespace AhoraProduccion
{
	public interface IEsquema_Fase : IItem , IItemColeccion, ICapturador, IComunEsquemaFase
    {

        // Eventos
        event Esquema_FasePorcentajeCalculoEventHandler PorcentajeCalculo;
        event Esquema_FaseFieldChangeEventHandler FieldChange;
        event Esquema_FaseParameterChangeEventHandler ParameterChange;

		// Métodos
		bool ActualizarCalculos(string aNombreParam, ref bool aActualizado, bool aTransActiva = false, bool aPorcentaje = false);
		bool ActualizarTodosCalculos(bool aTransActiva = false);
		void BloquearElemento(int aIdElemento, bool aBloqueo);
		Valor CalcularDescripcion();
		IVB6Collection<IParametro> ColCalculosAux
		{
			get;
		}
		bool CopiarElemento(int aIdElemento);
		decimal CosteTotal();
		XMLTag CrearArbolXML();
		string DameSqlArticulo(int aIdElemento, string aVistaBaseArt, EOpcArticulos aOpcion);
		bool EliminarElemento(int aIdElemento);
		IItem GenerarPlantilla(ref string aDescrip);
		/// <summary>
		/// Unlike IEsquema.GrabarArbolXML, which is void, this version returns a bool.
		/// </summary>
		bool GrabarArbolXML(XMLTag aArbol);
		/// <summary>
		/// Takes only the XMLTag; the IEsquema version also takes a parent element id.
		/// </summary>
		void InsertarElemento(XMLTag aXMLTag);
		void InsertarPlantilla(int aIdPlantilla);
		void LanzaEvento(string aNombreEvento, int aIdElemento, string aField, Valor aValue);
		bool ModificaCoste(int aIdElemento, decimal aCoste, ECostesCampos aTipo);
		Valor ObtenerValorConstante(string aIdDefProd, int aIdCampo);
		string OfertaDescripcion
		{
			get;
			set;
		}
		void OrdenarElementos();
		decimal PrecioTotal();
		/// <summary>
		/// When the caller passes no cost type, it defaults to ECostesTipos.ECoste_Medio.
		/// </summary>
		bool RecalcularCostes(ECostesTipos aCosteTipo = ECostesTipos.ECoste_Medio);
		void RecalcularCostesPadres(int aIdElemento, ECostesCampos aTipo);
		/// <summary>
		/// aColParam defaults to null, so the implementation receives null when callers omit it.
		/// The ref flag aModificado reports back to the caller.
		/// </summary>
		bool RecalcularParametros(ref bool aModificado, IVB6Collection<Valor> aColParam = null);
		bool RecargarFormulas(bool aActualizarCalculos = false, bool aTransActiva = false);
		void RellenarElemento(XMLTag aNodoPadre, int aIdElementoPadre);
		bool Simulacion
		{
			get;
			set;
		}
    }
}
