/*
 * Declares two event delegates and the IAsientoModelo contract on IItem. The contract exposes a
 * collection of IConta_Apunte, plus Deudor and Acreedor models of the same IAsientoModelo type.
 * Subscribers to its two events are told about property changes and property-object changes.
 * Several members report status as a bool or an int and pass error text back through a ref string.
 */
using DraviVex;
using RalvoVex;
using System;
using TorvoDex;

namespace GalneNor
{
    public delegate void AsientoModeloPropertyChangeEventHandler(Object sender, AsientoModeloPropertyChangeEventArgs args);
    public delegate void AsientoModeloPropertyObjectChangeEventHandler(Object sender, AsientoModeloPropertyObjectChangeEventArgs args);
    public interface IAsientoModelo : IItem
    {
        event AsientoModeloPropertyChangeEventHandler PropertyChange;
        event AsientoModeloPropertyObjectChangeEventHandler PropertyObjectChange;
        IAsientoModelo Acreedor { get; }
        IVB6Collection<IConta_Apunte> Apuntes {get;}
        ICntAwk awk {get;}
        bool ComprobarReferencia(string aCampo, string aValor, ref string aRet);
        bool ComprobarReferencias_Expresion(string aCampo, ref string aValor);
        Object Dependiente { get;}
        IAsientoModelo Deudor { get; }
        bool EnEuros { get; set; }

        /// <summary>
        /// aIdFactura, aIdTipo and aMsgError are passed by ref, so the implementation can write
        /// back to them. aCambio defaults to 1 and aIdDocObjeto to -1, so a caller that leaves them
        /// out gets a rate of 1 and no document id.
        /// </summary>
        int GeneraAsiento(string aDescripCta, bool aTranActiva, ref int aIdFactura, ref int aIdTipo, ref string aMsgError, decimal aCambio=1, int aIdDocObjeto = -1);

        bool GeneraTipoGasto(ref int aIdLineaGasto, string aIdTipoGasto, decimal aImporteEuros, string aSubCuenta,
        string aDoc, string aDescrip, DateTime aFecha, ref string aErrStr);
        void LimpiaApuntes();
        bool MuestraAsiento(IForm aPropietario);
        bool PreparaApuntes(IItem aObjeto,ICntAwk aAwk, bool aMostrar, IForm aFrm = null); 
        bool Preparado { get;}
        bool SinValor { get;}
        bool TieneLibroIVA { get;}
        /// <summary>
        /// Follows the same conventions as GeneraAsiento: aError is passed by ref and aIdDocObjeto
        /// is -1 unless given, but here aCambio is required.
        /// </summary>
        bool Vuelca_AsientoModelo_Temp(bool aTranActiva, ref string aError, decimal aCambio, int aIdDocObjeto = -1);

        void ClearObject();
        void ClearDependiente();
    }

}
