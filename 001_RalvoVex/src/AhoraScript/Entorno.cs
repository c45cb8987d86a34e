using static aou.atu;

namespace AhoraScript;

// The script procedure run at each hook point (Entorno.Script.Scripts): hidden strings. Each EScript value reads its
// own slot of the vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class Entorno {
    internal static class Script {
        public static string Scripts(EScript script) => ewp[6075 + (int)script] ?? ewq(6075 + (int)script, 243576, 0);
    }
}
