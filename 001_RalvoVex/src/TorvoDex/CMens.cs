/*
 * Hands out fifty-nine strings to CMens callers, read from ewp, which this directive brings into
 * scope, at slots 5747 to 5805. All members but one are parameterless static methods ending in
 * _Get; BD_CR_LF alone is a property. Each member evaluates ewp at its own slot and, when that
 * entry is null, returns ewq called with the slot, 243576 and 0. No member keeps a value, takes an
 * argument or alters the text it gets.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CMens.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class CMens {
    /// <summary>
    /// Slots rise by one per member in the order written, starting here at 5747. Changing a
    /// member's number would make its name read another entry, and the run ends at 5805, right
    /// before CErrores takes 5806.
    /// </summary>
    public static string APORTE_CR_LF_ASI_FUNCIONA_Get() => ewp[5747] ?? ewq(5747, 243576, 0);
    public static string APORTE_USAR_ELLO_Get() => ewp[5748] ?? ewq(5748, 243576, 0);
    /// <summary>
    /// BD_CR_LF is read without parentheses, as CMens.BD_CR_LF, while its neighbours must be
    /// called, as in CMens.APORTE_USAR_ELLO_Get(). Turning one form into the other changes every
    /// caller's syntax.
    /// </summary>
    public static string BD_CR_LF => ewp[5749] ?? ewq(5749, 243576, 0);
    public static string CORRECTA_A1_AVISO_LO_MISMO_Get() => ewp[5750] ?? ewq(5750, 243576, 0);
    public static string CORRECTA_A2_TEST_Get() => ewp[5751] ?? ewq(5751, 243576, 0);
    public static string CORRECTA_A3_PROBABLE_INSTALADO_Get() => ewp[5752] ?? ewq(5752, 243576, 0);
    public static string CORRECTA_AL_NECESARIA_Get() => ewp[5753] ?? ewq(5753, 243576, 0);
    public static string CORRECTA_AL_NO_INSTALADO_Get() => ewp[5754] ?? ewq(5754, 243576, 0);
    public static string CORRECTA_EN_FASE_IMPLEMENTACION_Get() => ewp[5755] ?? ewq(5755, 243576, 0);
    public static string CORRECTA_IN_ESTABLE_SERVICIO_YA_NUEVA_DESCRIPCION_Get() => ewp[5756] ?? ewq(5756, 243576, 0);
    public static string CORRECTA_IN_ESTABLE_SERVICIO_YA_NUEVA_Get() => ewp[5757] ?? ewq(5757, 243576, 0);
    public static string CORRECTA_IN_INESTABLE_INSTALADO_Get() => ewp[5758] ?? ewq(5758, 243576, 0);
    public static string CORRECTA_INSTALACION_DISPONIBLE_Get() => ewp[5759] ?? ewq(5759, 243576, 0);
    public static string CORRECTA_OB_OBSOLETA_INSTALAR_ESTA_Get() => ewp[5760] ?? ewq(5760, 243576, 0);
    public static string CORRECTA_OR_ORIENTATIVA_Get() => ewp[5761] ?? ewq(5761, 243576, 0);
    /// <summary>
    /// The string1 and string2 in this name belong to the name only. The method takes no arguments
    /// and returns slot 5762 as ewp or ewq gives it, so putting any values into the text falls to
    /// the caller.
    /// </summary>
    public static string CORRECTA_REGISTRO_SVN_ACTUAL_INFORME_string1_string2_Get() => ewp[5762] ?? ewq(5762, 243576, 0);
    /// <summary>
    /// The same holds here for slot 5763: no values are passed in, and nothing in CMens formats the
    /// returned string.
    /// </summary>
    public static string CORRECTA_SEGUN_APLI_ES_PERO_NO_ES_string1_UPS_string2_Get() => ewp[5763] ?? ewq(5763, 243576, 0);
    /// <summary>
    /// Three members share the CORRECTA_VERSION_ACTUAL start but read slots 5764, 5765 and 5766
    /// separately, and nothing here ties their values together.
    /// </summary>
    public static string CORRECTA_VERSION_ACTUAL_Get() => ewp[5764] ?? ewq(5764, 243576, 0);
    public static string CORRECTA_VERSION_ACTUAL_invocado_por_get_MensajeVersion_Get() => ewp[5765] ?? ewq(5765, 243576, 0);
    public static string CORRECTA_VERSION_ACTUAL_No_esta_categorizada_Get() => ewp[5766] ?? ewq(5766, 243576, 0);
    public static string PROCES_ACTUALIZACION_CAPTION_VERSION_Get() => ewp[5767] ?? ewq(5767, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_API_NO_VALIDA_Get() => ewp[5768] ?? ewq(5768, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_CI_Get() => ewp[5769] ?? ewq(5769, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_CTH_Compilacion_Get() => ewp[5770] ?? ewq(5770, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_Descripcion_Get() => ewp[5771] ?? ewq(5771, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_Mensaje_Get() => ewp[5772] ?? ewq(5772, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_ReleaseInterna_Get() => ewp[5773] ?? ewq(5773, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_Validez_Get() => ewp[5774] ?? ewq(5774, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Columna_Version_Get() => ewp[5775] ?? ewq(5775, 243576, 0);
    /// <summary>
    /// Each ComboVersiones member reads its own slot: 5776 to 5780 for 00001 to 00005, and 5781 for
    /// the unnumbered ComboVersiones_Get. CMens itself never loops over them.
    /// </summary>
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones00001_Get() => ewp[5776] ?? ewq(5776, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones00002_Get() => ewp[5777] ?? ewq(5777, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones00003_Get() => ewp[5778] ?? ewq(5778, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones00004_Get() => ewp[5779] ?? ewq(5779, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones00005_Get() => ewp[5780] ?? ewq(5780, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_ComboVersiones_Get() => ewp[5781] ?? ewq(5781, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Compruebo_Sesiones_Get() => ewp[5782] ?? ewq(5782, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_DIFERENTE_Get() => ewp[5783] ?? ewq(5783, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_INSTALAR_Get() => ewp[5784] ?? ewq(5784, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_Get() => ewp[5785] ?? ewq(5785, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_REINTENTO_Get() => ewp[5786] ?? ewq(5786, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_NO_ENCONTRADO_WH_Get() => ewp[5787] ?? ewq(5787, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_NO_PERMITIDA_FICTICIA_Get() => ewp[5788] ?? ewq(5788, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_NO_REGISTRADO_Get() => ewp[5789] ?? ewq(5789, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_PARAM_API_SERVER_URL_Get() => ewp[5790] ?? ewq(5790, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_PREGUNTA_UNICA_Get() => ewp[5791] ?? ewq(5791, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_PREGUNTA_VARIAS_Get() => ewp[5792] ?? ewq(5792, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_PROCESO_BLOQUEADO_Get() => ewp[5793] ?? ewq(5793, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_Recoger_Sesiones_Api_Get() => ewp[5794] ?? ewq(5794, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_REFRESCANDO_ERROR_TRA_Get() => ewp[5795] ?? ewq(5795, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_SERVICIO_INSTALAR_AVISO_Get() => ewp[5796] ?? ewq(5796, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_SIN_SELECCION_Get() => ewp[5797] ?? ewq(5797, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_TITULO_REINTENTO_Get() => ewp[5798] ?? ewq(5798, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_TITULO_URL_Get() => ewp[5799] ?? ewq(5799, 243576, 0);
    public static string PROCES_ACTUALIZACION_MSG_TITULO_WH_Get() => ewp[5800] ?? ewq(5800, 243576, 0);
    public static string PROCES_ACTUALIZACION_PROGRESO_CAPTION_Get() => ewp[5801] ?? ewq(5801, 243576, 0);
    public static string PROCES_ACTUALIZACION_PROGRESO_DESCRIPCION_Get() => ewp[5802] ?? ewq(5802, 243576, 0);
    public static string PROCES_ACTUALIZACION_TAB_ESTADO_Get() => ewp[5803] ?? ewq(5803, 243576, 0);
    public static string PROCES_ACTUALIZACION_TAB_HISTORICO_Get() => ewp[5804] ?? ewq(5804, 243576, 0);
    /// <summary>
    /// This member holds the last slot of the run, 5805. For example, if ewp[5805] is null, the
    /// call returns ewq(5805, 243576, 0).
    /// </summary>
    public static string PROCES_ACTUALIZACION_TITULO_Get() => ewp[5805] ?? ewq(5805, 243576, 0);
}
