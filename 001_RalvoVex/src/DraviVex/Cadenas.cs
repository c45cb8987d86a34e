/*
 * Fixed texts for DraviVex code come out as read-only properties, one vault slot each from 5663 to
 * 5695 in declaration order. Nothing is cached in this class, so every read repeats the ewp lookup
 * and reaches ewq only for a null slot.
 */
using static aou.atu;

namespace DraviVex;

// Hidden strings reached as Cadenas.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class Cadenas {
    /// <summary>
    /// Members are sorted by ordinal name, so a slot number says nothing about meaning. A new
    /// member must take a slot that no other class reads; General, for example, already reads 6000
    /// onward.
    /// </summary>
    public static string cAND => ewp[5663] ?? ewq(5663, 243576, 0);
    public static string cArroba => ewp[5664] ?? ewq(5664, 243576, 0);
    public static string cArrobaCaracterValido => ewp[5665] ?? ewq(5665, 243576, 0);
    public static string cCoRecursos => ewp[5666] ?? ewq(5666, 243576, 0);
    public static string cDataTable => ewp[5667] ?? ewq(5667, 243576, 0);
    public static string cDLL => ewp[5668] ?? ewq(5668, 243576, 0);
    public static string cGuionBajo => ewp[5669] ?? ewq(5669, 243576, 0);
    public static string cIgualdad => ewp[5670] ?? ewq(5670, 243576, 0);
    public static string cMethodName => ewp[5671] ?? ewq(5671, 243576, 0);
    public static string cMsgError1 => ewp[5672] ?? ewq(5672, 243576, 0);
    /// <summary>
    /// Ordinal sorting places cMsgError10 to cMsgError16 before cMsgError2, so the number in a name
    /// does not follow its slot: cMsgError2 reads 5679.
    /// </summary>
    public static string cMsgError10 => ewp[5673] ?? ewq(5673, 243576, 0);
    public static string cMsgError11 => ewp[5674] ?? ewq(5674, 243576, 0);
    public static string cMsgError13 => ewp[5675] ?? ewq(5675, 243576, 0);
    public static string cMsgError14 => ewp[5676] ?? ewq(5676, 243576, 0);
    public static string cMsgError15 => ewp[5677] ?? ewq(5677, 243576, 0);
    public static string cMsgError16 => ewp[5678] ?? ewq(5678, 243576, 0);
    public static string cMsgError2 => ewp[5679] ?? ewq(5679, 243576, 0);
    public static string cMsgError3 => ewp[5680] ?? ewq(5680, 243576, 0);
    public static string cMsgError4 => ewp[5681] ?? ewq(5681, 243576, 0);
    public static string cMsgError5 => ewp[5682] ?? ewq(5682, 243576, 0);
    public static string cMsgError7 => ewp[5683] ?? ewq(5683, 243576, 0);
    public static string cMsgError8 => ewp[5684] ?? ewq(5684, 243576, 0);
    public static string cMsgError9 => ewp[5685] ?? ewq(5685, 243576, 0);
    public static string cRollbackTrans => ewp[5686] ?? ewq(5686, 243576, 0);
    public static string cRutaArchivosSistema => ewp[5687] ?? ewq(5687, 243576, 0);
    public static string cSchema => ewp[5688] ?? ewq(5688, 243576, 0);
    public static string cSeparadorComa => ewp[5689] ?? ewq(5689, 243576, 0);
    public static string cSet => ewp[5690] ?? ewq(5690, 243576, 0);
    public static string cSQL => ewp[5691] ?? ewq(5691, 243576, 0);
    public static string cTabulador => ewp[5692] ?? ewq(5692, 243576, 0);
    public static string cUpdate => ewp[5693] ?? ewq(5693, 243576, 0);
    public static string cVacia => ewp[5694] ?? ewq(5694, 243576, 0);
    public static string cWhere => ewp[5695] ?? ewq(5695, 243576, 0);
}
