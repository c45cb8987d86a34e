/*
 * Declares the contract for a schema object. It combines the item, collection and capture
 * interfaces with IComunEsquemaFase, and adds a percentage event and methods over elements keyed
 * by integer ids and parent ids. Trees go in and out as XMLTag values. Formula and dependency
 * problems come back to the caller through ref string parameters.
 */
using DraviVex;
using TorvoDex;
using AhoraProduccion;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IEsquema : IItem, IItemColeccion, ICapturador, IComunEsquemaFase
	{

		// Eventos
		event EsquemaPorcentajeCalculoEventHandler PorcentajeCalculo;

		// Métodos
		bool ActualizarCalculos(string aNombreParam, ref bool aActualizado, bool aTransActiva = false, bool aPorcentaje = false);
		/// <summary>
		/// The parent is given as an integer element id, the article id is optional, and the result
		/// is an int.
		/// </summary>
		int AddElemento(string aDescrip, int aIdElementoPadre, string aIdArticulo = "");
		IVB6Collection<IParametro> ColCalculosAux
		{
			get;
		}
		/// <summary>
		/// The formula, element id, label and error description are all passed by ref, so an
		/// implementation may rewrite any of them as well as return the bool.
		/// </summary>
		bool ComprobarCiclo(ref string aFormula, ref int aIdElemento, ref string aEtiqueta, IVB6Collection<Valor> aColEtiquetas, ref string aErrDescription, string aPadre);
		/// <summary>
		/// Element, parameter, constant and parent values arrive as separate collections. Errors
		/// and warnings come back in two separate ref strings, alongside the Valor result.
		/// </summary>
		Valor Comprobarformula(int aIdElemento, string aFormula, string aNombreCampo, IVB6Collection<Valor> aColElem, IVB6Collection<Valor> aColParam, IVB6Collection<Valor> aColConst, IVB6Collection<Valor> aColPadre, ref string aErrDescription, ref string aErrWarning);
		/// <summary>
		/// CrearArbolXML returns the same XMLTag type that GrabarArbolXML accepts, so a tree built
		/// by one can be handed to the other.
		/// </summary>
		XMLTag CrearArbolXML();
		IItem GenerarPlantilla(ref string aDescrip);
		void GrabarArbolXML(XMLTag aArbol);
		void InsertarElemento(XMLTag aXMLTag, int aIdElementoPadre);
		void InsertarPlantilla(int aIdPlantilla);
		Valor ObtenerValorConstante(string aIdDefProd, int aIdCampo);
		void OrdenarElemento(ref int aOrden, int aNivel, ref Valor aIdElemento);
		bool RecalcularTodo();
		void RellenarElemento(XMLTag aNodoPadre, int aIdElementoPadre);
		void RellenarElementoCampo(XMLTag aNodoPadre, int aIdElemento);
		void RemoveElemento(int aIdElemento);
		void RevisarDependenciasElementos(ref string aErrDescription);
		/// <summary>
		/// Three ref strings carry errors, warnings and a report back to the caller.
		/// </summary>
		void RevisarFormulas(ref string aErrorDescripcion, ref string aErrorWarning, ref string aInforme);
		void RevisarFormulasElemento(int aIdElemento, IVB6Collection<Valor> aColParam, IVB6Collection<Valor> aColConst, IVB6Collection<Valor> aColPadre, ref string aErrDescription, ref string aErrWarning);
    }
}
