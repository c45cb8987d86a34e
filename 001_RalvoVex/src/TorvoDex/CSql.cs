/*
 * Gives named access to fifteen hidden strings, one property per slot from 5826 to 5840 in
 * declaration order. Each getter is expression-bodied, so nothing is read until a property is
 * used, and the slot is read again on every access.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CSql.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class CSql {
    /// <summary>
    /// A non-null value already in ewp at the slot is returned as it is; only a null there falls
    /// through to ewq with the same slot number, so each property name and its number must stay
    /// paired.
    /// </summary>
    public static string COMPRUEBAN_SESIONES1 => ewp[5826] ?? ewq(5826, 243576, 0);
    public static string CSqlActualizacionVersiones => ewp[5827] ?? ewq(5827, 243576, 0);
    public static string CSqlParametros => ewp[5828] ?? ewq(5828, 243576, 0);
    public static string PARAM_APLI_REVISION => ewp[5829] ?? ewq(5829, 243576, 0);
    public static string PARAM_APLI_VERSION => ewp[5830] ?? ewq(5830, 243576, 0);
    public static string PARAM_HASH => ewp[5831] ?? ewq(5831, 243576, 0);
    public static string PARAM_UTIL_CATEGORIA_APLICACION => ewp[5832] ?? ewq(5832, 243576, 0);
    public static string PARAMETROS_BDAACTUAL => ewp[5833] ?? ewq(5833, 243576, 0);
    public static string PRIVA_VER_APLICACIONES_GET => ewp[5834] ?? ewq(5834, 243576, 0);
    public static string PRIVA_VER_COLOR_DE_APLI => ewp[5835] ?? ewq(5835, 243576, 0);
    public static string PRIVA_VER_DESCRIPCION_ESTADO_NEGOCIO_APLICACION => ewp[5836] ?? ewq(5836, 243576, 0);
    public static string PRIVA_VER_POWER_CONTROL_DE_VERSION => ewp[5837] ?? ewq(5837, 243576, 0);
    public static string VERSIONES_BUSCA_FINAL => ewp[5838] ?? ewq(5838, 243576, 0);
    public static string VERSIONES_BUSCA_SVN_PAQUETE => ewp[5839] ?? ewq(5839, 243576, 0);
    public static string VERSIONES_DIRECTORIO => ewp[5840] ?? ewq(5840, 243576, 0);
}
