/*
 * Form contract: Carga takes aIdFormaPago, aImporte and aFecha, and the read-only pIdFormaPago,
 * pImporte, pFecha and OK expose values afterwards.
 */
using System;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmDatosFactAnticipo : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(int aIdFormaPago, decimal aImporte, DateTime aFecha);
        int pIdFormaPago { get; }
        decimal pImporte { get; }
        DateTime pFecha { get; }
        bool OK { get; }

    }
}
