/*
 * Holds the connection that console scripts read as global gCn.
 */
using A = aou.atu;

namespace DraviVex;

public class ConsolaGlobals
{
    private TorvoDex.IConexion cn;
    public TorvoDex.IConexion gCn
    {
        get { return this.cn; }
        set { this.cn = value; }
    }
}
