/*
 * Extends IItem with a document record that adds and deletes child documents by id, copies
 * templates and builds references from a table name and id, merges with an IItemColeccion for
 * printing or mail, and exposes naming, storage and path properties.
 */
using DraviVex;
using TorvoDex;

namespace DrariNo
{
    public interface IDoc : IItem
    {
        bool AgregarHijo();
        bool AñadeDocumentoaDoc(string aDocumento);
        void CargaValores(bool aNuevo);
        int CopiaPlantillaADocumento(string aTabla, int aIdDoc);
        IDoc CreaReferencia(string aTabla, int aIdDoc);
        string DameRutaAbsoluta();
        bool DeleteHijo(int aIdHijo);
        bool DescargarDocumento();
        void Edita(int aIdHijo = 0, IForm aPropietario = null);
        bool EnviarMailFusion(IItemColeccion aElObj, ref string Atexto);
        bool Fusion(IItemColeccion aElObj, bool aShow = true);
        void Imprimir(bool aFusiona = false, IItemColeccion aElObj = null);
        bool GuardarEnB64 { get; set; }
        string NombreDocumento { get; set; }
        IItemColeccion ObjPadre { get; }
        string RutaOrigenArchivo { get; set; }
        /// <summary>
        /// Five read-only bool flags share the Seg_ prefix, one for each kind of action.
        /// </summary>
        bool Seg_Admin { get; }
        bool Seg_Borrar { get; }
        bool Seg_Editar { get; }
        bool Seg_Insertar { get; }
        bool Seg_Ver { get; }
        string TerminacionDoc { get; set; }
        bool ValoresCargados { get; }
    }
}
