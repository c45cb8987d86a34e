/*
 * Declares a document-viewing form contract with refresh, document association returning type and
 * id by reference, and a Carga where every parameter is optional.
 */
namespace DordeNex
{
    using RalvoVex;
    
    public interface IfrmDocsVisualizar : DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        void Refrescar();
        
        void AsociaDocumento(string aIdProveedor, ref string aTipo, ref int aIdDoc);
    
        void Carga(DraviVex.IForm aPropietario = null, string aColeccion = "", string aIdProveedor = "", DraviVex.Valor aIdEstado = null);
    }
}
