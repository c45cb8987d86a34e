/*
 * Declares a follow-up contract. It covers price calculation, closing, cloning, duplicating, cost
 * insertion and removal, document generation and action launching. Errors come back through ref
 * parameters or are shown according to optional screen flags.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProyectos
{
    public interface ISeguimiento : IItem, IItemColeccion, ICapturador
    {
        // Métodos
        bool CalcularPrecios(ref decimal aPrecioVenta, ref decimal aPrecioCoste, ref Valor aError);
        void CargaPadres(IItemColeccion aObjeto = null);
        string CargaRelaciones();
        bool Cerrar(ref string aError, bool aTrans = true);
        ISeguimiento Clon();
        bool Comprueba(string aCampo, IItemColeccion aObjeto);
        ICapturador DameContainer();
        ISeguimiento Duplica();
        void EliminaCoste(int aIdDoc, bool aPantallaError = true);
        object FormParent { get; set; }
        void GeneraDocumento(int aIdDefinicion);
        void InsertaCoste(int aIdTipoCoste, decimal aCoste = 0, string aDescrip = "", bool aPantallaError = false);
        bool LanzaAcciones(bool aNuevoSeguimiento, bool aPantallaError = false, bool aTransActiva = true);
        IfrmSeguimiento PantallaShow { get; }
    }
}
