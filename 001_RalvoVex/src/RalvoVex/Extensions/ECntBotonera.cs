using static aou.atu;

namespace RalvoVex.Extensions;

// Hidden strings: names of the button bar's Aceptar and Cerrar buttons, as RalvoVex/FrmCambiaCrystalDB.cs compares
// them. Each member reads its own slot of the vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class ECntBotonera {
    public static string eBotAceptar => ewp[6019] ?? ewq(6019, 243576, 0);
    public static string eBotCerrar => ewp[6020] ?? ewq(6020, 243576, 0);
}
