using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as DaoCommon.FCommon.yo.X: each member reads its own slot of the vault (aou/atu.3.cs), which
// throws while its byte block is empty.
internal static class DaoCommon {
    public sealed class FCommon {
        public static readonly FCommon yo = new FCommon();
        public string ConfGridCampoInsert => ewp[5938] ?? ewq(5938, 243576, 0);
        public string ConfGridCabeceraInsert => ewp[6123] ?? ewq(6123, 243576, 0);
    }
}
