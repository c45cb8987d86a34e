/*
 * Gives RalvoVex code the strings of aou.atu as static properties with the same names, so a caller
 * writes atu.m where the base member is called as aou.atu.m(). Because atu derives from aou.atu,
 * the base's static members, ewp and ewq among them, are in scope here without a using static
 * directive. Every property is expression-bodied, so each read calls the base member again, and
 * atu keeps no field of its own.
 */
namespace RalvoVex;

// The vault (aou/atu*.cs) as RalvoVex files reach it, without importing aou: the same accessors, and
// as properties the names they read without a call. aow alone reads its own slot: a vault member named
// aow would hide the class that atu.cs calls (aow.bYY).
internal class atu : aou.atu {
    /// <summary>
    /// The base member has to be named in full. Inside atu the bare name m now means this property,
    /// so m() would be a call on a string and would not compile.
    /// </summary>
    public static new string m => aou.atu.m();
    public static new string ae => aou.atu.ae();
    public static new string Cr => aou.atu.Cr();
    public static new string DU => aou.atu.DU();
    public static new string EC => aou.atu.EC();
    public static new string Ew => aou.atu.Ew();
    public static new string LI => aou.atu.LI();
    public static new string Nm => aou.atu.Nm();
    public static new string pr => aou.atu.pr();
    public static new string Qh => aou.atu.Qh();
    public static new string rU => aou.atu.rU();
    public static new string vF => aou.atu.vF();
    public static new string YU => aou.atu.YU();
    public static new string ym => aou.atu.ym();
    public static new string abk => aou.atu.abk();
    public static new string aIJ => aou.atu.aIJ();
    public static new string aif => aou.atu.aif();
    public static new string ain => aou.atu.ain();
    public static new string aio => aou.atu.aio();
    public static new string ajE => aou.atu.ajE();
    public static new string ajU => aou.atu.ajU();
    public static new string akU => aou.atu.akU();
    public static new string akW => aou.atu.akW();
    public static new string akX => aou.atu.akX();
    public static new string ald => aou.atu.ald();
    public static new string ami => aou.atu.ami();
    public static new string amj => aou.atu.amj();
    public static new string amk => aou.atu.amk();
    public static new string aml => aou.atu.aml();
    public static new string amN => aou.atu.amN();
    public static new string aoS => aou.atu.aoS();
    public static new string aoT => aou.atu.aoT();
    public static new string aoU => aou.atu.aoU();
    public static new string aoV => aou.atu.aoV();
    public static new string aoW => aou.atu.aoW();
    /// <summary>
    /// This member has no new modifier, so it hides nothing. It takes slot 5282 directly: a
    /// non-null entry is returned as it is, and otherwise ewq is called with the same index.
    /// </summary>
    public static string aow => ewp[5282] ?? ewq(5282, 243576, 0);
    public static new string aoX => aou.atu.aoX();
    public static new string aox => aou.atu.aox();
    public static new string aoY => aou.atu.aoY();
    public static new string apr => aou.atu.apr();
    public static new string ayH => aou.atu.ayH();
    public static new string ayy => aou.atu.ayy();
    public static new string DescrW => aou.atu.DescrW();
    public static new string Errores => aou.atu.Errores();
    public static new string ModuloT => aou.atu.ModuloT();
    public static new string MessageErr => aou.atu.MessageErr();
}
