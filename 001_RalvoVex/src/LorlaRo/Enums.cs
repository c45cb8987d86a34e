/*
 * Declares enumerations with explicit integer values, one mutable value struct and one read-only
 * indexer interface, with no methods or shared state. Every enum member is given its number
 * explicitly, so reordering members keeps their values, but editing a number changes what any
 * stored value means.
 */
using System;
using System.Collections.Generic;

namespace LorlaRo;

/// <summary>
/// Values run 1 to 27 and 30 to 40, so 0, 28 and 29 name no member, and default(ETipoMov) is 0. Up
/// to 22 each Ent member is odd and the Sal after it is even, but from 23 that pairing breaks, so
/// parity cannot tell the two apart.
/// </summary>
public enum ETipoMov
{
    ETipoAlbProEnt = 1,
    ETipoAlbCliSal = 2,
    ETipoBonEnt = 3,
    ETipoBonSal = 4,
    ETipoAlbEnvEnt = 5,
    ETipoAlbEnvSal = 6,
    ETipoManEnt = 7,
    ETipoManSal = 8,
    ETipoTrnEnt = 9,
    ETipoTrnSal = 10,
    ETipoRchEnt = 11,
    ETipoRchSal = 12,
    ETipoTrsEnt = 13,
    ETipoTrsSal = 14,
    ETipoConEnt = 15,
    ETipoConSal = 16,
    ETipoParEnt = 17,
    ETipoParSal = 18,
    ETipoParBorEnt = 19,
    ETipoParBorSal = 20,
    ETipoRegEnt = 21,
    ETipoRegSal = 22,
    ETipoConBorEnt = 23,
    ETipoCnsSal = 24,
    ETipoParApeEnt = 25,
    ETipoTrsTrnEnt = 26,
    ETipoTrsTrnSal = 27,
    ETipoDesActAlb = 30,
    ETipoPresEmp = 31,
    ETipoPresEmpDev = 32,
    ETipoDesActAlbCli = 33,
    ETipoDesActAlbPro = 34,
    ETipoProdParMaAct = 35,
    ETipoProdParMaDes = 36,
    ETipoFactCliSal = 37,
    ETipoFactProvEnt = 38,
    ETipoDesActAlbEnvEnt = 39,
    ETipoDesActAlbEnvSal = 40,
}

public enum ETipoSerie
{
    ETipoSerie_Cliente = 0,
    ETipoSerie_Proveedor = 1,
    ETipoSerie_Cliente_Rect = 2,
    ETipoSerie_Proveedor_Rect = 3,
    ETipoSerie_Ticket = 4,
    ETipoSerie_Cliente_Recuperacion = 5,
}

public enum OperadorConsulta
{
    //
    // Resumen:
    //     Se aplica el operador UNION al combinar la consulta.
    Union = 0,
    //
    // Resumen:
    //     Operador UNION ALL.
    UnionAll = 1,
    //
    // Resumen:
    //     El operador Except.
    Except = 2,
    //
    // Resumen:
    //     El operador Intersect.
    Intersect = 3,
}

public enum TArticulo
{
    taOtro = 0,
    taMaterial = 1,
    taComponente = 2,
    taItem = 3,
    taUtillaje = 4,
    taPieza = 5,
    taEmbalaje = 6,
    taPrototipo = 7,
    taMaquina = 8,
    tapintura = 9,
    taCER = 10,
    taVehiculo = 11
}

public enum TConta_Procesos
{
    CP_Generico = 0,
    CP_Regularizacion = 1,
    CP_Cierre = 2,
    CP_Apertura = 3
}

public enum TCuentas_Generales
{
    CG_Retenciones = 0,
    CG_PyG = 1,
}

public enum TFactura
{
    F_Cliente = 0,
    F_Proveedor = 1,
    F_Acreedor = 2,
    F_Deudor = 3,
    F_VentaSWIN = 4,
    F_CompraSWIN = 5,
}


/// <summary>
/// Being a value type, assignment copies all five fields; default leaves IdMoneda and every amount
/// at 0 and FechaCambio at DateTime.MinValue.
/// </summary>
public struct TImporteMD
{
    public int IdMoneda;
    public decimal Importe;
    public decimal CambioEuros;
    public DateTime FechaCambio;
    public decimal ImporteEurosDesc;
}

public enum TLibroIva_Origen
{
    liFactura = 0,
    liRemesa = 1,
    liApunte = 2,
}

public enum TMoneda
{
    Peseta = 0,
    /// <summary>
    /// Euro is -1, so default(TMoneda), which is 0, is Peseta.
    /// </summary>
    Euro = -1,
}

public enum TProveedor
{
    TpNacional = 0,
    TpComunitario = 1,
    TpExtranjero = 2,
    TpSujetoPasivo = 3,
}

/// <summary>
/// A string key yields text and an int index yields another IJSonResult, so nested data is reached
/// by chaining indexers.
/// </summary>
public interface IJSonResult
{
    string this[string key] { get; }
    IEnumerable<string> Keys { get; }
    IJSonResult this[int index] { get; }
}

public enum eCampoStock
{
    eCampoStockReal = 0,
    eCampoStockReservado = 1,
    eCampoStockPedido = 2,
    eCampoStockMinimo = 3,
    eCampoStockMaximo = 4,
    eCampoStockDisponible = 5
}

public enum eStockUnidad
{
    eStockPrincipal = 0,
    eStockSecundaria = 1
}

public enum eTipoCertificacion
{
    /// <summary>
    /// eNinguno is -1, so an unset field defaulting to 0 reads as eVeriFactu, not eNinguno.
    /// </summary>
    eNinguno = -1,
    eVeriFactu = 0,
    eTBAI = 1,
    eNOVerifactu = 2,
    eSII = 3,
    eSII_TBAI = 4,
}
