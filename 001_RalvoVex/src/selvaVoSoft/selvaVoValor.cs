using static aou.atu;

namespace selvaVoSoft;

// Hidden strings reached as selvaVoSoft.selvaVoValor.X(): each member reads its own slot of the vault (aou/atu.3.cs),
// which throws while its byte block is empty.
internal static class selvaVoValor {
    public static string ClaseRegistro() => ewp[5725] ?? ewq(5725, 243576, 0);
    public static string Ensamblado1() => ewp[5726] ?? ewq(5726, 243576, 0);
    public static string Namespace1() => ewp[5727] ?? ewq(5727, 243576, 0);
    public static string Namespace2() => ewp[5728] ?? ewq(5728, 243576, 0);
    public static string Namespace3() => ewp[5729] ?? ewq(5729, 243576, 0);
    public static string Nombre1() => ewp[5730] ?? ewq(5730, 243576, 0);
    public static string Nombre10() => ewp[5731] ?? ewq(5731, 243576, 0);
    public static string Nombre11() => ewp[5732] ?? ewq(5732, 243576, 0);
    public static string Nombre12() => ewp[5733] ?? ewq(5733, 243576, 0);
    public static string Nombre13() => ewp[5734] ?? ewq(5734, 243576, 0);
    public static string Nombre14() => ewp[5735] ?? ewq(5735, 243576, 0);
    public static string Nombre15() => ewp[5736] ?? ewq(5736, 243576, 0);
    public static string Nombre16() => ewp[5737] ?? ewq(5737, 243576, 0);
    public static string Nombre2() => ewp[5738] ?? ewq(5738, 243576, 0);
    public static string Nombre3() => ewp[5739] ?? ewq(5739, 243576, 0);
    public static string Nombre4() => ewp[5740] ?? ewq(5740, 243576, 0);
    public static string Nombre5() => ewp[5741] ?? ewq(5741, 243576, 0);
    public static string Nombre6() => ewp[5742] ?? ewq(5742, 243576, 0);
    public static string Nombre7() => ewp[5743] ?? ewq(5743, 243576, 0);
    public static string Nombre8() => ewp[5744] ?? ewq(5744, 243576, 0);
    public static string Nombre9() => ewp[5745] ?? ewq(5745, 243576, 0);
    public static string Separador() => ewp[5746] ?? ewq(5746, 243576, 0);
}
