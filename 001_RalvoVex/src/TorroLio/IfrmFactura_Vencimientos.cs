/*
 * Form contract in which Carga's aIdFpa defaults to 0 and aFecha to default(DateTime), which is
 * DateTime.MinValue.
 */
using System;
using RalvoVex;
using DraviVex;

namespace TorroLio
{
    public interface IfrmFactura_Vencimientos : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(string aFrom, int aIdFactura, decimal aImporte, string aFmt, int aIdFpa = 0, string aIdCliPro = "",
        DateTime aFecha = default);
    }
}
