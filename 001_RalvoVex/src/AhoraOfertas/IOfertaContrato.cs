/*
 * Declares the contract and contract-line item contracts, both built on IItem, IItemColeccion and
 * ICapturador. It also declares the delegate type for the PropertyChange event that
 * IOferta_Contrato exposes.
 */
using System;
using TorvoDex;
using TorroLio;
using DraviVex;
using ZalroVik;
using TelmeTro;
using AhoraProduccion;

namespace AhoraOfertas;

public interface IOferta_Contrato : IItem, IItemColeccion, ICapturador
{
    #region Properties 
    IfrmOfertas? Formulario { get; }
    IClientePlanta? Cliente { get; }
    #endregion
    #region Functions 
    Valor? Dame_Referencia(Valor? aIdCliente);
    Valor? DameFechaFinalPeriodo(DateTime aFechaInicio, int aPeriodoMinFact, bool aFestivos, int aTipoAlquiler);
    bool DatosCliente();
    /// <summary>
    /// Takes the client id as a string, while Dame_Referencia takes it as Valor?, so callers
    /// convert between the two forms. The referencia itself may be null.
    /// </summary>
    void Guarda_Referencia(string aIdCliente, Valor? aReferencia, int aIdContrato);
    bool GenerarSolicitud();
    bool GeneraContrato(IForm aPropietario, bool aVerbose = true);
    event Oferta_ContratoPropertyChangeEventHandler? PropertyChange;
    #endregion        
}

public interface IOferta_Contrato_Linea : IItem, IItemColeccion, ICapturador
{
    #region Properties 
    string ArticuloPrecio { get; }
    int Dias { get; }
    bool EsPosibleReservar();
    string IdCliente { get; }
    int IdLista { get; }
    bool NoActualizar { get; set; }
    bool AsignarMaquinas();
    IArticulo_Maquina Maquina { get; }
    #endregion
}

public delegate void Oferta_ContratoPropertyChangeEventHandler(object sender, Oferta_ContratoPropertyChangeEventArgs args);
