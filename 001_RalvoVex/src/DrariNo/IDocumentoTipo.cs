/*
 * Creates or opens a named document for an item; AbreDoc also returns a ref bool and takes flags
 * and a parent form.
 */
using DraviVex;
using TorvoDex;

namespace DrariNo
{
    public interface IDocumentoTipo
    {
        bool NuevoDoc(string documento, IItem objeto = null);
        void AbreDoc(string documento, bool cerrado, IItem objeto, ref bool existeOffice, int aFlags = 0, IForm aPadre = null);
    }
}
