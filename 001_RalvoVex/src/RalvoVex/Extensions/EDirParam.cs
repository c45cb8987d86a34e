using static aou.atu;

namespace RalvoVex.Extensions;

// Hidden string: the name of the session parameter holding the reports' folder (RalvoVex/FrmCambiaCrystalDB.cs). Its
// text is not in the first commit; it reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
internal static class EDirParam {
    public static string eCRertPath => ewp[6021] ?? ewq(6021, 243576, 0);
}
