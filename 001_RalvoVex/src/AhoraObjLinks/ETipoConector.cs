/*
 * Two connector values, 0 and 1. An unassigned field of this type holds EnTC_AND.
 */
namespace AhoraObjLinks
{
    public enum ETipoConector:int
    {
		EnTC_AND = 0,
        EnTC_OR = 1
	}
}
