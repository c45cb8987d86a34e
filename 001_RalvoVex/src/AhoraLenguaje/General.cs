/*
 * Field, object-type and menu-caption texts come out as read-only properties grouped in nested
 * classes, so a caller writes campo.Clave or just contSuma. Every read evaluates ewp[n] again and
 * reaches ewq only when that slot is null.
 */
using static aou.atu;

namespace AhoraLenguaje;

// Hidden strings reached through `using static AhoraLenguaje.General` (DraviVex/FrmMenu.cs): field names, object
// types and menu captions. Each member reads its own slot of the vault (aou/atu.3.cs), which throws while its byte
// block is empty.
internal static class General {
    /// <summary>
    /// The nested classes read slots 6000 to 6006 and the top-level members read 6007 to 6016, one
    /// slot each in declaration order, so a new member needs a slot that no other member reads.
    /// </summary>
    public static class campo {
        public static string Clave => ewp[6000] ?? ewq(6000, 243576, 0);
        public static string Nombre => ewp[6001] ?? ewq(6001, 243576, 0);
        public static string Usuario => ewp[6002] ?? ewq(6002, 243576, 0);
    }
    public static class tbltodos {
        public static string DescripcionObjeto => ewp[6003] ?? ewq(6003, 243576, 0);
        public static string ImagenPequeña => ewp[6004] ?? ewq(6004, 243576, 0);
    }
    public static class tablasistemaplataformapiezagestion {
        public static string TIPO => ewp[6005] ?? ewq(6005, 243576, 0);
    }
    public static class sluGestionautomativaLP {
        /// <summary>
        /// Although it has the same name, this TIPO reads slot 6006, not 6005, so it can hold a
        /// different text from tablasistemaplataformapiezagestion.TIPO.
        /// </summary>
        public static string TIPO => ewp[6006] ?? ewq(6006, 243576, 0);
    }
    public static string contEntrada => ewp[6007] ?? ewq(6007, 243576, 0);
    public static string contIn => ewp[6008] ?? ewq(6008, 243576, 0);
    public static string contProcesaPedidosProveedor => ewp[6009] ?? ewq(6009, 243576, 0);
    public static string contResta => ewp[6010] ?? ewq(6010, 243576, 0);
    public static string contRestar2 => ewp[6011] ?? ewq(6011, 243576, 0);
    public static string contRestarP2 => ewp[6012] ?? ewq(6012, 243576, 0);
    public static string contSuma => ewp[6013] ?? ewq(6013, 243576, 0);
    public static string contSumar2 => ewp[6014] ?? ewq(6014, 243576, 0);
    public static string contSumarLineasCuaderno19 => ewp[6015] ?? ewq(6015, 243576, 0);
    public static string contSumarP2 => ewp[6016] ?? ewq(6016, 243576, 0);
}
