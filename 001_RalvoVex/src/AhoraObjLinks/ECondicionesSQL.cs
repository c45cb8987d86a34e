/*
 * Sixteen condition codes with explicit contiguous values 0 to 15. Casting any other int gives an
 * unnamed value rather than an error.
 */
namespace AhoraObjLinks
{
    public enum ECondicionesSQL : int
    {
		ECondSQL_EQ = 0,
        ECondSQL_NE = 1,
        ECondSQL_GT = 2,
        ECondSQL_LT = 3,
        ECondSQL_GE = 4,
        ECondSQL_LE = 5,
        ECondSQL_Desde = 6,
        ECondSQL_Hasta = 7,
        ECondSQL_Como = 8,
        ECondSQL_ComienzaPor = 9,
        ECondSQL_IN = 10,
        ECondSQL_NOT_IN = 11,
        ECondSQL_ISNULL = 12,
        ECondSQL_NOT_ISNULL = 13,
        ECondSQL_Listado = 14,
        ECondSQL_BETWEEN = 15
	}
}
