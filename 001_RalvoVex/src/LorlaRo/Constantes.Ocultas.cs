/*
 * Maps names to text for the LorlaRo code: five button names are compile-time constants, and
 * twenty-nine properties each return one vault slot. Each property reads ewp[n] first and calls
 * ewq(n, 243576, 0) only when that slot is null, so any throw happens on every read that finds its
 * slot null. Nothing here computes a value; the file only pairs names with slots.
 */
using static aou.atu;

namespace LorlaRo;

// Hidden strings reached as Constantes.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty; where C# needs a constant, it is its own name.
public static partial class Constantes {
    /// <summary>
    /// Being const, these five can serve as case labels, attribute arguments and default parameter
    /// values, which a property cannot; turning one into a vault read would stop such uses from
    /// compiling.
    /// </summary>
    public const string cBotonCancelar = nameof(cBotonCancelar);
    public const string cBotonEliminar = nameof(cBotonEliminar);
    public const string cBotonGuardar = nameof(cBotonGuardar);
    public const string cBotonNuevoCopiar = nameof(cBotonNuevoCopiar);
    public const string cBotonNuevoInsertar = nameof(cBotonNuevoInsertar);
    /// <summary>
    /// Each slot number is a literal, so inserting or reordering a member does not renumber the
    /// others; a new member needs a slot picked by hand. The slots run 5878 to 5906 in declaration
    /// order, between Runtime.AxUkv's 5877 and c's 5914.
    /// </summary>
    public static string cCampoDescripcion => ewp[5878] ?? ewq(5878, 243576, 0);
    public static string cCampoId => ewp[5879] ?? ewq(5879, 243576, 0);
    public static string cCampoValor => ewp[5880] ?? ewq(5880, 243576, 0);
    public static string cCfgDesired => ewp[5881] ?? ewq(5881, 243576, 0);
    public static string cCfgMinimalist => ewp[5882] ?? ewq(5882, 243576, 0);
    public static string cCfgSeguirTodos => ewp[5883] ?? ewq(5883, 243576, 0);
    /// <summary>
    /// The six cFmt_Dbl properties read separate slots, 5884 to 5889; none is built from another.
    /// </summary>
    public static string cFmt_Dbl => ewp[5884] ?? ewq(5884, 243576, 0);
    public static string cFmt_Dbl_2 => ewp[5885] ?? ewq(5885, 243576, 0);
    public static string cFmt_Dbl_3 => ewp[5886] ?? ewq(5886, 243576, 0);
    public static string cFmt_Dbl_4 => ewp[5887] ?? ewq(5887, 243576, 0);
    public static string cFmt_Dbl_5 => ewp[5888] ?? ewq(5888, 243576, 0);
    public static string cFmt_Dbl_6 => ewp[5889] ?? ewq(5889, 243576, 0);
    public static string cFmt_Entero => ewp[5890] ?? ewq(5890, 243576, 0);
    public static string cFmt_Moneda => ewp[5891] ?? ewq(5891, 243576, 0);
    public static string cFmt_Moneda_P => ewp[5892] ?? ewq(5892, 243576, 0);
    public static string cFmt_P => ewp[5893] ?? ewq(5893, 243576, 0);
    public static string cProcesoActualizacion => ewp[5894] ?? ewq(5894, 243576, 0);
    public static string cSpace => ewp[5895] ?? ewq(5895, 243576, 0);
    public static string cSt_Entre => ewp[5896] ?? ewq(5896, 243576, 0);
    public static string cSt_InfoLog => ewp[5897] ?? ewq(5897, 243576, 0);
    public static string cSt_Nombre => ewp[5898] ?? ewq(5898, 243576, 0);
    public static string cSt_PreAlfa => ewp[5899] ?? ewq(5899, 243576, 0);
    public static string cSt_Punto => ewp[5900] ?? ewq(5900, 243576, 0);
    public static string cSt_Separador => ewp[5901] ?? ewq(5901, 243576, 0);
    public static string cstrCacheFormularios => ewp[5902] ?? ewq(5902, 243576, 0);
    public static string cstrCacheFormulariosProp => ewp[5903] ?? ewq(5903, 243576, 0);
    public static string cVacio => ewp[5904] ?? ewq(5904, 243576, 0);
    public static string EnlacesInternosLocal => ewp[5905] ?? ewq(5905, 243576, 0);
    public static string NombreEnsamblado => ewp[5906] ?? ewq(5906, 243576, 0);
}
