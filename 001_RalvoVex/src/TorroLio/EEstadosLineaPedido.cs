/*
 * Enumerates order line states from -2 to 8. The negative values mark annulled lines and
 * non-invoiceable albaran lines, and EPedido is 0, the default.
 */
namespace TorroLio
{
	public enum EEstadosLineaPedido
	{
		EAlbaranNOFacturable = -2,
		EAnulada = -1,
		EPedido = 0,
		EMarcadaAlbaran = 1,
		EMarcadaFactura = 2,
		EAlbaran = 3,
		EAlbaranMarcadaFactura = 4,
		EAlbaranActualizado = 5,
		EAlbaranActualizadoMarcadaFactura = 6,
		EFactura = 7,
		EFacturaActualizada = 8,
	}
}
