/*
 * Enumerates five display choices numbered 1 to 5; no member is 0.
 */
namespace TorroLio
{
	public enum EDatosFraProvShow
	{
		eDatosFraProvPunteoPedidos = 1,
		eDatosFraProvPunteoAlbaranes = 2,
		eDatosFraProvProveedor = 3,
		eDatosFraProvPedido = 4,
		eDatosFraProvAlbaran = 5,
	}
}
