using static aou.atu;

namespace AhoraScript;

// Hidden strings reached as EDataBase.X (the application cache sections): each member reads its own slot of the vault
// (aou/atu.3.cs), which throws while its byte block is empty.
internal static class EDataBase {
    public static string dbNTNoTocar => ewp[6069] ?? ewq(6069, 243576, 0);
    public static string dbNTTraducciones => ewp[6070] ?? ewq(6070, 243576, 0);
    public static string dbNTAgentes => ewp[6071] ?? ewq(6071, 243576, 0);
    public static string dbNTAyudas => ewp[6072] ?? ewq(6072, 243576, 0);
}
