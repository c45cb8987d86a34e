using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CAC_Mto_MsgVersiones.X: each member reads its own slot of the vault (aou/atu.3.cs), which
// throws while its byte block is empty.
internal static class CAC_Mto_MsgVersiones {
    public static string TABLA_CAMPO_DESCRIPCION => ewp[5861] ?? ewq(5861, 243576, 0);
    public static string TABLA_CAMPO_MENSAJE_VERSION => ewp[5862] ?? ewq(5862, 243576, 0);
    public static string TABLA_CAMPO_VALIDEZ_VERSION => ewp[5863] ?? ewq(5863, 243576, 0);
    public static string TABLA_CAMPO_VERSION => ewp[5864] ?? ewq(5864, 243576, 0);
    public static string TABLA_CAMPO_VERSION_DECLARADA => ewp[5865] ?? ewq(5865, 243576, 0);
    public static string TABLA_CAMPO_VERSION_PARCHE => ewp[5866] ?? ewq(5866, 243576, 0);
}
