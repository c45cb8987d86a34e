/*
 * Exposes 29 string properties, each worked out again on every read rather than stored. Each one
 * takes the entry of ewp at its own index. Only when that entry is null does it call ewq with the
 * same index and the fixed arguments 243576 and 0.
 */
using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as Const.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class Const {
    /// <summary>
    /// The indices go up by one for each member in declaration order, from 5696 here to 5724 at ID.
    /// No two members share an index, and every member passes the same last two arguments.
    /// </summary>
    public static string c => ewp[5696] ?? ewq(5696, 243576, 0);
    public static string cEX => ewp[5697] ?? ewq(5697, 243576, 0);
    public static string gttr_app => ewp[5698] ?? ewq(5698, 243576, 0);
    public static string gttr_controlName => ewp[5699] ?? ewq(5699, 243576, 0);
    public static string gttr_d => ewp[5700] ?? ewq(5700, 243576, 0);
    public static string gttr_n => ewp[5701] ?? ewq(5701, 243576, 0);
    public static string gttr_name => ewp[5702] ?? ewq(5702, 243576, 0);
    public static string gttr_pad => ewp[5703] ?? ewq(5703, 243576, 0);
    public static string gttr_panel1Text => ewp[5704] ?? ewq(5704, 243576, 0);
    public static string gttr_panel2Text => ewp[5705] ?? ewq(5705, 243576, 0);
    public static string gttr_pch => ewp[5706] ?? ewq(5706, 243576, 0);
    public static string gttr_pl => ewp[5707] ?? ewq(5707, 243576, 0);
    public static string gttr_ploc => ewp[5708] ?? ewq(5708, 243576, 0);
    public static string gttr_pp => ewp[5709] ?? ewq(5709, 243576, 0);
    public static string gttr_ppc => ewp[5710] ?? ewq(5710, 243576, 0);
    public static string gttr_prd => ewp[5711] ?? ewq(5711, 243576, 0);
    public static string gttr_pri => ewp[5712] ?? ewq(5712, 243576, 0);
    public static string gttr_prm => ewp[5713] ?? ewq(5713, 243576, 0);
    /// <summary>
    /// gttr_pSt and gttr_pst differ only in letter case, which C# accepts as two names. They read
    /// separate entries, 5714 and 5715.
    /// </summary>
    public static string gttr_pSt => ewp[5714] ?? ewq(5714, 243576, 0);
    public static string gttr_pst => ewp[5715] ?? ewq(5715, 243576, 0);
    public static string gttr_pty => ewp[5716] ?? ewq(5716, 243576, 0);
    public static string gttr_rid => ewp[5717] ?? ewq(5717, 243576, 0);
    public static string gttr_rn => ewp[5718] ?? ewq(5718, 243576, 0);
    public static string gttr_schedulerName => ewp[5719] ?? ewq(5719, 243576, 0);
    public static string gttr_schedulerText => ewp[5720] ?? ewq(5720, 243576, 0);
    public static string gttr_splitName => ewp[5721] ?? ewq(5721, 243576, 0);
    public static string gttr_splitText => ewp[5722] ?? ewq(5722, 243576, 0);
    public static string gttr_treeName => ewp[5723] ?? ewq(5723, 243576, 0);
    public static string ID => ewp[5724] ?? ewq(5724, 243576, 0);
}
