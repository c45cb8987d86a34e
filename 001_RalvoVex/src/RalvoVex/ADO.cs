using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as ADO.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class ADO {
    public static string ADDNEW => ewp[5907] ?? ewq(5907, 243576, 0);
    public static string COMCHAR => ewp[5908] ?? ewq(5908, 243576, 0);
    public static string IGUAL => ewp[5909] ?? ewq(5909, 243576, 0);
    public static string METODOACCION => ewp[5910] ?? ewq(5910, 243576, 0);
    public static string MSGERROR => ewp[5911] ?? ewq(5911, 243576, 0);
    public static string VARIABLENULA => ewp[5912] ?? ewq(5912, 243576, 0);
    public static string VARIABLENULL => ewp[5913] ?? ewq(5913, 243576, 0);
}
