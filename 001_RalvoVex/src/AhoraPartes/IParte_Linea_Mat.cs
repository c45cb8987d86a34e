/*
 * Declares a line contract that adds an Actualizado flag and movement methods returning error text
 * by ref. Its Cerrar names the flag aTrans. In Update, aTransActiva is ref, so the method can
 * change the caller's transaction flag. aHacerMovs defaults to true.
 */
using Renravia;
using TorroLio;
using ZalroVik;
using AhoraProduccion;
using TorvoDex;
using DraviVex;
using TelmeTro;
using LorlaRo;
using System.Security.Cryptography.X509Certificates;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;

namespace AhoraPartes;

public interface IParte_Linea_Mat : IItem, IItemColeccion, ICapturador
{
    #region Properties
    bool Actualizado {
        get; set;
    }
    #endregion
    #region Functions 
    bool Cerrar(ref string aError, bool aTrans = true);
    void DameUbicaciones();
    bool MovimientosEdicionPropiedades(ref string aMsgError);
    bool MovimientosInsercionPropiedades(int aIdLineaMax, ref string aMsgError, bool aSoloMovimientos = true);
    bool Update(bool PantallaError, bool refrescar, ref bool aTransActiva, bool aHacerMovs = true);
    #endregion
}
