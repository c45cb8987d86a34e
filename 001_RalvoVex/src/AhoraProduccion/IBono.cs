/*
 * Declares IBono and the related IBono_Entrada, IBono_Linea, IBono_Linea_Operario,
 * IBono_Paso_Entrada and IBono_Salida contracts, all built on IItem, IItemColeccion and
 * ICapturador. The children point back up: IBono_Linea_Operario exposes Bono_Linea, IBono_Salida
 * exposes Bono, and IBono_Linea offers a Bono() method. IBono itself offers Orden() to reach an
 * IOrden.
 */
using System;
using System.Windows.Forms;
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using AhoraProyectos;
using TorvoDex;
using LorlaRo;

namespace AhoraProduccion;

public interface IBono : IItem, IItemColeccion, ICapturador
{
    #region Functions
    void CambiarPrioridad(int aPrioridad);
    int CFinal();
    bool Desvalidar();
    /// <summary>
    /// aEntradasOn and aSalidasOn default to false, Actualiza to true and Doblacount to 1, so
    /// DoblaBono() with no arguments uses exactly those values. It returns an IBono.
    /// </summary>
    IBono DoblaBono(bool aEntradasOn = false, bool aSalidasOn = false, bool Actualiza = true, int Doblacount = 1);
    /// <summary>
    /// Both arguments are optional. aTipoMov defaults to ETipoMov.ETipoBonEnt and the owner to
    /// null.
    /// </summary>
    void DameUbicaciones(object? aPropietario = null, ETipoMov aTipoMov = ETipoMov.ETipoBonEnt);
    void GeneraAlbaranEnvioProv();
    void GeneraAlbaranRecepcionSalida(IForm? aPropietario = null);
    IOrden Orden();
    bool Validar();
    #endregion
    #region Properties
    bool RequiereLotes { get; }
    #endregion
}

public interface IBono_Entrada : IItem, IItemColeccion, ICapturador
{
    #region Properties 
    IArticulo? Articulo { get; }

    IPresentacion? Presentacion { get; }
    #endregion

}

public interface IBono_Linea : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    IBono Bono();
    void DameUbicaciones(object aPropietario = null);
    void DameUbicacionesXTipoMov(ETipoMov aTipoMovimiento, Object aPropietario = null);
    bool Desvalidar();
    decimal IncidenciasDuracion();
    int OperariosCuantos();
    /// <summary>
    /// Takes two flags, both false by default, whereas IBono.Validar takes none.
    /// </summary>
    bool Validar(bool aTranActiva = false, bool aEstudio = false);
    void RecalculaUnidadesStock();
    #endregion
    #region Properties 
    IColecciones Componentes { get; }
    #endregion

}

public interface IBono_Linea_Operario : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    void CompruebaHoras(bool aHoraInicial);
    public IBono_Linea Bono_Linea { get; }
    #endregion

}

public interface IBono_Paso_Entrada : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    void RecalcularCantidadStock(decimal aCantidadPresNew, string aIdTipoUnidad);
    void RecalculaUnidadesStock();
    #endregion
    #region Properties 
    IArticulo? Articulo { get; }
    IPresentacion? Presentacion { get; }
    #endregion

}

public interface IBono_Salida : IItem, IItemColeccion, ICapturador
{
    #region Properties 
    IBono Bono { get; }
    #endregion

}
