/*
 * Contract on IItem whose operations mostly report success as a bool. The exceptions are Saldo_PG,
 * which returns a decimal, Digitos_UltimoNivel, which returns a Valor, and refrescarParametria,
 * which returns nothing.
 */
using TorvoDex;
using DraviVex;
using System;

namespace GalneNor
{
    public interface IConta_Ejercicio : IItem
    {
        bool Cerrar(bool aParcial = false);

        bool ComprobarDatos();
        Valor Digitos_UltimoNivel();

        bool NuevoEjercicio_TrasvaseGenera(IConta_Ejercicio aT_Ejercicio, bool aT_PlanContable, bool aT_Subcuentas, bool aT_AnyosNum, 
        bool aT_CopiarDiarios, bool aT_MantNumeracionDiarios, bool aT_DtosCliente, bool aT_LineasDtosCliente);
        /// <summary>
        /// Takes the same eight values as NuevoEjercicio_TrasvaseGenera, in the same order and with
        /// the same types, but each one by ref so the implementation can set them.
        /// </summary>
        bool NuevoEjercicio_TrasvasePrepara(ref IConta_Ejercicio aT_Ejercicio, ref bool aT_PlanContable, ref bool aT_Subcuentas, ref bool aT_AnyosNum, 
        ref bool aT_CopiarDiarios, ref bool aT_MantNumeracionDiarios, ref bool aT_DtosCliente, ref bool aT_LineasDtosCliente);

        bool Predeterminado();

        bool reabrir(DateTime aFechaReapertura,int aIdEjercicioCierre);
        bool Regularizar();
        bool RenumerarAsientos();
        /// <summary>
        /// Only aEnEuros is required; the two date bounds default to null, aIgnorarCierre defaults
        /// to false, and aIdCentrocoste is also optional.
        /// </summary>
        decimal Saldo_PG(bool aEnEuros, Valor aFechaDesde = null, Valor aFechaHasta = null, bool aIgnorarCierre = false, string aIdCentrocoste = "");

        bool setFlagAbierto(bool aFlag);

        void refrescarParametria();
    }
}
