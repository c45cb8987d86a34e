/*
 * Declares the header contract for a production offer. It builds XMLTag trees for processes,
 * operations, materials, machines, labour and indirect costs from integer ids. It inserts XMLTag
 * nodes against process, operation and line ids, and creates IFase objects from processes and from
 * the whole header. The Rellenar, Insertar and Crear groups all work on the same XMLTag type.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOfertas_Prod_Cab : IItem, IItemColeccion, ICapturador
	{

		// Propiedades y métodos
		IOfertas_Prod_Proc AddSubProceso(string aCaption = "");
		/// <summary>
		/// Returns an XMLTag. The new name is optional.
		/// </summary>
		XMLTag AñadeNodo(XMLTag aNodoPadre, XMLTag aNodoHijo, string aNewName = "");
		void AñadirCI(XMLTag aNodoCI, XMLTag aNodoPadre);
		void AñadirCI_XML(XMLTag aXMLTag, int aIdProceso);
		void AñadirMaquinasOperacion(XMLTag aTagOperMaq, XMLTag aTagParticular);
		void AñadirMargenesXML(XMLTag aXMLTag);
		void AñadirPropiedadesXML(XMLTag aXMLTag);
		void Clear();
		XMLTag CrearArbolXML();
		IFase CrearEscandalloContinua();
		void CrearFaseOperacion(XMLTag aTagOper, XMLTag aTagTrabajo);
		IFase CrearFaseProceso(XMLTag aTagProceso, bool aActivar);
		void CrearFaseProyecto(XMLTag aTagOperacion, XMLTag aTagPadre);
		void CrearUnidadFuncional(XMLTag aTagProceso, XMLTag aTagPadre);
		IFase GenerarEscandallo();
		IItem GenerarPlantilla(ref string aDescrip);
		void GrabarCamposTrabajo(XMLTag aTagHijo, XMLTag aTagTrabajo, XMLTag aNodoGeneral, XMLTag aNodoParticular);
		void GrabarPropiedades(XMLTag aTagHijo, XMLTag aTagFase, XMLTag aNodoGeneral, XMLTag aNodoParticular);
		void InsertarArbol(XMLTag aArbol);
		void InsertarCI(XMLTag aXMLTag, int aIdProceso, int aIdCosteInd);
		/// <summary>
		/// The table name, key column name and key value are all arguments, so one method can serve
		/// several tables.
		/// </summary>
		void InsertarCIS(XMLTag aNodoCIS, string aTableName, string aNombreCampoClave, int aValorCampoClave);
		void InsertarIncrementos(XMLTag aXMLTag);
		void InsertarLineaMaterial(XMLTag aXMLTag, int aIdOperacion, int aIdLinea);
		void InsertarMargenes(XMLTag aXMLTag, int aIdLinea);
		void InsertarOperacion(XMLTag aXMLTag, int aIdProceso, int aIdOperacion);
		void InsertarPlantilla(int aIdPlantilla);
		void InsertarProceso(XMLTag aXMLTag, int aOrden, int aIdProceso);
		void InsertarRegOper(XMLTag aXMLTag, int aIdProceso, int aIdOperacion);
		Valor ObtenerCampo(string aNombreCampo, XMLTag aTag);
		IItem OfertaLinea
		{
			get;
		}
		bool RecalcularUnidadObra(decimal aUnidades);
		/// <summary>
		/// Takes the template id as a Valor, whereas InsertarPlantilla takes an int.
		/// </summary>
		XMLTag RecuperarPlantilla(Valor aIdPlantilla);
		XMLTag RellenarOperXML(int aIdOperacion, string aDescrip, string aIdTipo);
		void RellenarOperXML_Campos(XMLTag aXMLTag, int aIdOperacion);
		/// <summary>
		/// Each of the next four methods takes an XMLTag and an operation id and returns an XMLTag,
		/// one method for each kind of child data.
		/// </summary>
		XMLTag RellenarOperXML_CI(XMLTag aXMLTag, int aIdOperacion);
		XMLTag RellenarOperXML_Maq(XMLTag aXMLTag, int aIdOperacion);
		XMLTag RellenarOperXML_Mat(XMLTag aXMLTag, int aIdOperacion);
		XMLTag RellenarOperXML_MO(XMLTag aXMLTag, int aIdOperacion);
		XMLTag RellenarProcesoXML(int aIdProceso, string aDescrip);
		/// <summary>
		/// Takes a string array and returns a single string.
		/// </summary>
		string RellenarSelect(string[] aArray);
		void RellenarTablaOper(XMLTag aXMLTag, string aTableName, int aIdOperacion, int aIdLinea);
		void RellenarTablaOperMaq(XMLTag aXMLTag, string aTableName, int aIdOperacion, int aIdLinea);
    }
}
