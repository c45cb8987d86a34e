using static aou.atu;

namespace RalvoVex.Extensions;

// Hidden string: the name of the session parameter holding the reports' folder (RalvoVex/FrmCambiaCrystalDB.cs). It
// reads its own slot of the vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class EDirParam {
    public static string eCRertPath => ewp[6021] ?? ewq(6021, 243576, 0);
}
