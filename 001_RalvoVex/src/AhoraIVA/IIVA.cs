/*
 * Extends IItem with four string getters, each taking a provider type that defaults to 0.
 */
using TorvoDex;

namespace AhoraIVA
{
	public interface IIva : IItem
	{
		string CIvaCompras(int aTipoProv= 0);
		string CIvaCompras_Ventas(int aTipoProv = 0);
		string CRecCompras(int aTipoProv = 0);
		string CRecCompras_Ventas(int aTipoProv = 0);
	}
}
