/*
 * Holds an amount as three decimal values: Euros, Pesetas and Moneda.
 */
namespace LorlaRo {
	public class TImporte {
		public decimal Euros { get; set; }

		public decimal Pesetas { get; set; }

		public decimal Moneda { get; set; }
	}
}
