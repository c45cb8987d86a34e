/*
 * Declares a request-type enum with values 0 to 2, a container interface built on four shared base
 * interfaces plus six members, and a state enum running from -1 to 3.
 */
using TorroLio;
using TorvoDex;

namespace AhoraContenedor
{
	public enum ETipoPeticion
	{
		ELlevada = 0,
		ERecogida = 1,
		ECambio = 2
	}
	public interface IContenedor : IItem, IItemColeccion, ICapturador, INotas
	{
		void ActualizarSuplementosZona(DraviVex.Valor aZona);
		TorvoDex.IItem AlbaranTrans { get; set; }
		bool Anular(bool PantallaError = false);
		int DameListasPreciosCont(string aMaquina);
		bool GeneraAlbaran();
		bool GeneraServicios();
	}
	public enum eEstados_Cont
	{
		eCont_Anulado = -1,
		eCont_Pendiente = 0,
		eCont_Asignado = 1,
		eCont_Realizado = 2,
		eCont_Finalizado = 3
	}
}
