/*
 * Declares an order contract. It adds phases or item collections, links and unlinks albaranes by
 * optional order, albaran and article ids, generates a parte for a phase, and launches the order.
 * Lanzamiento returns the launched item.
 */
using DraviVex;
using TorvoDex;
using ZalroVik;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IOrden : IItem, IItemColeccion, ICapturador
	{

		// Métodos
		int AgregaFases(IItemColeccion aObjs, ref IVB6Collection<IItem> aCol, bool pAutolanza = false, bool aSubFases = true, IForm aPropietario = null);
		int AgregarColeccion(IVB6Collection<IItem> aCol, bool aAutolanza = false);
		void AsociaAlbaran(int IdPedido = 0, int IdAlbaran = 0, string IdArticulo = "", decimal Cantidad = 0.0M);
		Valor DameCliente();
		void DesAsociaAlbaran(int IdPedido = 0, int IdAlbaran = 0, string IdArticulo = "");
		bool GeneraParte(int aIdFase, bool aTranActiva);
		void Imprimir_InformeCoste();
		IItem Lanzamiento();
		bool LanzarOrden(bool aTransaction = false);


		// Propiedades
		bool RequiereLotes
		{
			get;
		}

		void VerAlbaranes();
		void VerPedidos();
	}
}
