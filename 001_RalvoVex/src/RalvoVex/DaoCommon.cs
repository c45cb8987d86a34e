using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as DaoCommon.FCommon.yo.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class DaoCommon {
    public sealed class FCommon {
        public static readonly FCommon yo = new FCommon();
        public string ConfGridCampoInsert => ewp[5938] ?? ewq(5938, 243576, 0);
        public string ConfGridCabeceraInsert => ewp[6123] ?? ewq(6123, 243576, 0);
    }
}
