/*
 * Four codes from 0 to 3. An unassigned field holds EnTV_SinAsistente.
 */
namespace AhoraObjLinks
{
    public enum ETipoValorAsistente:int
    {
		EnTV_SinAsistente = 0,
        EnTV_Relacion = 1,
        EnTV_Fecha = 2,
        EnTV_SQL = 3
	}
}
