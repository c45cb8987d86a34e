// The byte block of the vault (aou/atu.cs: aow.bYY(ɘ.fmK)): fmK is empty and bYY hands back what it is given.
// azv and baq are imported by atu.cs and hold nothing else.
namespace aov { internal static class aow { internal static byte[] bYY(byte[] block) { return block; } } }
namespace ant { internal static class ɘ { internal static readonly byte[] fmK = new byte[0]; } }
namespace azv { }
namespace baq { }
