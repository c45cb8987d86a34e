/*
 * eFlags (3) is eSWP_NOMOVE (2) combined with eSWP_NOSIZE (1) by bitwise OR.
 */
namespace RalvoVex
{
    public enum eSwp_FormStyle : int
    {
        eSWP_NOMOVE = 2,
        eSWP_NOSIZE = 1,
        eFlags = 3
    }
}
