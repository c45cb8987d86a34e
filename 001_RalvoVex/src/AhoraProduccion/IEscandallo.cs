using System.Data.Common;
using System.Windows.Forms;
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using RalvoVex;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using System.Media;
using System.Net.NetworkInformation;
using System.Security.Policy;
using TorvoDex;
using DevExpress.Spreadsheet;
using DevExpress.Charts.Native;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace AhoraProduccion;
public enum ECostesTipos
{
    ECoste_Medio = 0,
    ECoste_Actual = 1,
    ECoste_Maximo = 2,
    ECoste_Minimo = 3
}

public enum ECostesCampos
{
    ECoste_Mat = 0,
    ECoste_MO = 1,
    ECoste_Maq = 2,
    ECoste_Otros = 3
}

/// <summary>
/// The enum has no [Flags], so EOpc_Todos (2) is its own value rather than a combination. For
/// example, 0 | 1 yields 1, which is EOpc_Definicion, not both options.
/// </summary>
public enum EOpcArticulos
{
    EOpc_Calculado = 0,
    EOpc_Definicion = 1,
    EOpc_Todos = 2
}

public interface IEscandallo : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    /// <summary>
    /// DameFase is a read-only property, while Fase() below is a method; both yield an IFase, but
    /// only Fase() is declared nullable.
    /// </summary>
    IFase DameFase { get; }
    void Excepciones(IForm? aPropietario = null);
    void Recalcula();
    void RecalculaUnidadesStock();
    bool RevisionActualArticulo(ref string aStr);
    #endregion
    #region Properties 
    IItem? Articulo { get; }
    /// <summary>
    /// A method rather than a property, unlike Articulo and ArticuloPres, and its result may be
    /// null.
    /// </summary>
    Valor? ArticuloVersion();
    IItem? ArticuloPres { get; }
    IFase? Fase();
    IPresentacion? Presentacion { get; }
    #endregion

}

public interface IEscandallo_Entrada : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    bool Stock();
    void RecalcularCantidadStock(decimal aCantidadPresNew, string aIdTipoUnidad);
    void RecalculaUnidadesStock();
    void RecalcularIdTipoUnidad(string aIdTipoUnidadOld, string aIdTipoUnidadNew);
    #endregion
    #region Properties 
    IItem? Articulo { get; }
    /// <summary>
    /// Fase is declared non-nullable, while FaseActiva may be null.
    /// </summary>
    IFase Fase { get; }
    IFase? FaseActiva { get; }
    IPresentacion? Presentacion { get; }
    #endregion

}

public interface IComunEsquemaFase : IItem, IItemColeccion, ICapturador
{
    #region Functions 
    /// <summary>
    /// GuardarCampo and ObtenerValorCampo both key by aIdElemento plus aEtiqueta. For parameters
    /// the two sides differ: GuardarParametro keys by label alone, while ObtenerValorParametro
    /// takes an int aIdCampo and makes the label optional.
    /// </summary>
    Valor? GuardarCampo(int aIdElemento, string aEtiqueta, Valor? aValor);
    Valor? GuardarParametro(string aEtiqueta, Valor? aValor);
    Valor? ObtenerValorCampo(int aIdElemento, string aEtiqueta);
    Valor? ObtenerValorParametro(int aIdCampo, string aEtiqueta = "");
    void DisparaPorcentaje(int aPorc);
    #endregion
    #region Properties 
    IVB6Collection<Valor?> ColOrden { get; }
    IVB6Collection<Valor?> ColOrigen { get; }
    IVB6Collection<IParametro> ColParametros { get; }
    IVB6Collection<IXArrayDB> ColPropOrigen { get; }
    IVB6Collection<IEsquema_Formula> ColFormulas { get; }
    #endregion

}

/// <summary>
/// Each delegate follows the sender/args shape with its own args type, so a handler written for one
/// event does not fit another.
/// </summary>
public delegate void FaseEliminaEscandalloEventHandler(object sender, FaseEliminaEscandalloEventArgs args);

public delegate void FaseNuevaFaseEventHandler(object sender, FaseNuevaFaseEventArgs args);

public delegate void FaseNuevoEscandalloEventHandler(object sender, FaseNuevoEscandalloEventArgs args);

public delegate void FaseRepaintEventHandler(object sender, FaseRepaintEventArgs args);

public delegate void EsquemaPorcentajeCalculoEventHandler(object sender, EsquemaPorcentajeCalculoEventArgs args);

public delegate void Esquema_FaseFieldChangeEventHandler(object sender, Esquema_FaseFieldChangeEventArgs args);

public delegate void Esquema_FaseParameterChangeEventHandler(object sender, Esquema_FaseParameterChangeEventArgs args);

public delegate void Esquema_FasePorcentajeCalculoEventHandler(object sender, Esquema_FasePorcentajeCalculoEventArgs args);
