/*
 * Declares a line contract with only Cerrar, which returns error text through ref aError with
 * aAbrirTrans defaulting to true. Unlike its sibling line contracts, it has no IdListaPrecios.
 */
using Renravia;
using TorroLio;
using ZalroVik;
using AhoraProduccion;
using TorvoDex;
using DraviVex;
using TelmeTro;
using System.Security.Cryptography.X509Certificates;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;

namespace AhoraPartes;

public interface IParte_Linea_TExt : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    bool Cerrar(ref string aError, bool aAbrirTrans = true);
    #endregion
}
