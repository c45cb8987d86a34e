/*
 * Form contract: Carga takes an ETipoSerie plus optional settings, and seven read-only properties
 * expose Serie, Fecha, the motivo and code values, NumFactProv and OK.
 */
using System;
using LorlaRo;
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmDatosFactRect : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(ETipoSerie aTipoSerie, int aIcono = 0, bool MuestraFacturaprov = true, int aSerieFact = 0, string aObjeto = "",  int aIdDocObjeto = 0);
        int Serie { get;}
        int IdMotivoRect { get; }
        DateTime Fecha { get;}
        string NumFactProv { get;}
        string MotivoRect { get; }
        string PropIdCodigoRect { get; }
        bool OK { get; }

    }
}
