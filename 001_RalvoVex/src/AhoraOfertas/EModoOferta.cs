/*
 * Declares EModoOferta, the three-valued (0 to 2) mode that IOferta.OfertasModo reports.
 */
namespace AhoraOfertas
{
    public enum EModoOferta
    {
        EModoOfe_Normal = 0,
        EModoOfe_Arbol = 1,
        EModoOfe_Tarifa = 2
    }

}
