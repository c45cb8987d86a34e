/*
 * Seven data-type codes, 0 to 6. The default value 0 is EnTD_Entero, not EnTD_SinDefinir.
 */
namespace AhoraObjLinks
{
    public enum ETipoDatoSQL:int
    {
		EnTD_Entero = 0,
        EnTD_Decimal = 1,
        EnTD_Cadena = 2,
        EnTD_Fecha = 3,
        EnTD_Logico = 4,
        EnTD_Otro = 5,
        EnTD_SinDefinir = 6
	}
}
