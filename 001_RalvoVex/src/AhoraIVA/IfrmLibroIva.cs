/*
 * Form whose Carga takes an optional owner, an IScript_Parametro filter collection and a flag;
 * AcotarGrid then narrows the grid by an exercise id and two where strings.
 */
using DraviVex;
using CalvoVik;
using System;
using TorvoDex;

namespace AhoraIVA
{
    public interface IfrmLibroIva : IForm
    {
        void Carga(IForm Propietario = null,  IVB6Collection<IScript_Parametro> aFiltro = null, bool aDesdeFactura = false);
        void AcotarGrid(string IdEjercicio, string WhereIVA, string WhereRECC);

        bool setCargarGridVacia { set; }
        void SetFechaInicial(DateTime aValor);
        void SetFechaFinal(DateTime aValor);
        void setCapturador(ICapturador Contenedor);
    }
}
