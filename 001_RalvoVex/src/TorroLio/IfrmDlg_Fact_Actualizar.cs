/*
 * Form contract with a single Ver method that takes twenty parameters, none of them optional.
 * Eleven are passed by ref, including aFecha, aIdDiario and aFechaCobroPago, so the method can
 * write values back to the caller.
 */
using System;
using DraviVex;
using TelmeTro;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmDlg_Fact_Actualizar : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Ver(string aObjeto, int aIdDocObjeto, ref Valor aFecha, ref bool aAFechaFactura, string aMsg, bool aTop, IForm aPropietario, ref Valor aFechaDevengo, ref int aIdDiario, ref string aNumDocDiario, ref int aContadorDiario,int aIdProceso, int aIdEjercicio, ref Valor aFechaRegContable, bool aSiiFecha, bool aCobrarPagar, ref Valor aIdDomicEmpresa, ref decimal aCambioCobroPago, ref DateTime aFechaCobroPago, ref bool aFechaOperacion);

    }
}
