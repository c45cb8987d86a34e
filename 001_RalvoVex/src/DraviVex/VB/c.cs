using static aou.atu;

namespace DraviVex.VB;

// Hidden strings reached as c.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class c {
    public static string aackHt => ewp[5914] ?? ewq(5914, 243576, 0);
    public static string cCampoTipo => ewp[5915] ?? ewq(5915, 243576, 0);
    public static string cLF => ewp[5916] ?? ewq(5916, 243576, 0);
    public static string cMNhorizontal => ewp[5917] ?? ewq(5917, 243576, 0);
    public static string CntArticulo => ewp[5918] ?? ewq(5918, 243576, 0);
    public static string CntLabelForm => ewp[5919] ?? ewq(5919, 243576, 0);
    public static string CntTexto => ewp[5920] ?? ewq(5920, 243576, 0);
    public static string CntTimer => ewp[5921] ?? ewq(5921, 243576, 0);
    public static string cTimer => ewp[5922] ?? ewq(5922, 243576, 0);
    public static string cWarning => ewp[5923] ?? ewq(5923, 243576, 0);
    public static string IU06 => ewp[5924] ?? ewq(5924, 243576, 0);
    public static string IU17 => ewp[5925] ?? ewq(5925, 243576, 0);
    public static string IU18 => ewp[5926] ?? ewq(5926, 243576, 0);
}
