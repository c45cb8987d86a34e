/*
 * Declares the line and header state enums, the IParte contract, IFrmRevisionesTipoCab and the
 * small IParteProduccion contract. IParte exposes four separate TotalCoste_* decimals alongside
 * TotalCosteParte, and it reaches its Cliente as an IItemColeccion.
 */
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using AhoraOfertas;
using TorvoDex;
using LorlaRo;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace AhoraPartes;

public enum EEstadosLineaParte
{
    EParteLinAbierta = 0,
    EParteLinAlbaraneada = 1,
    EParteLinCerrada = 2,
    EParteLinReservado = 3
}

/// <summary>
/// Starts at 1, while EEstadosLineaParte starts at 0. A default-initialised EEstadosPartes (0)
/// therefore matches none of its named values.
/// </summary>
public enum EEstadosPartes
{
    eParteAbierto = 1,
    eParteCerrado = 2,
    eParteFacturado = 3
}

public interface IFrmRevisionesTipoCab : IForm, IControl, RalvoVex.IControlTraducible 
{
    #region Properties
    int IdRevTipo {
        get; set;
    }
    #endregion
    #region Functions
    bool Carga(IItem aObjeto, IForm aPropietario, bool aModal);
    #endregion
}

public interface IParte : IItem, IItemColeccion, ICapturador, INotas
{
    #region Properties
    IItemColeccion Cliente {
        get;
    }
    #endregion
    #region Functions
    bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
    bool CambiarSituacionTaller();
    bool Cerrar();
    bool ComprobarUbicacionesCabecera();
    void DameUbicaciones();
    void DameUbicacionesCabecera();
    bool GenerarSolicitud();
    decimal TotalCoste_Desplazamientos();
    decimal TotalCoste_ManoObra();
    decimal TotalCoste_Materiales();
    decimal TotalCoste_TrabajosExternos();
    decimal TotalCosteParte();
    #endregion
}

public interface IParteProduccion
    {
        int IdParte { get; set; }
        void DameUbicaciones();
    }
