/*
 * Supplies the fixed strings that Recursos uses to build and filter resource names, each stored as
 * a UTF-8 byte range within one shared array. The static constructor transforms that array in
 * place once, before any accessor can read it. Each accessor decodes its range on first call,
 * stores the string in its own cache slot, and returns the cached string after that.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Strings {
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable {
        /// <summary>
        /// The accessors' ranges run back to back from offset 0 to 111, exactly the array length,
        /// with no gaps.
        /// </summary>
        internal static byte[] EncodedBytes = { 155, 157, 154, 157, 157, 157, 237, 197, 205, 209, 193, 243, 195, 196, 209, 215, 201,
            212, 203, 151, 247, 220, 211, 211, 221, 192, 158, 238, 138, 249, 138, 205, 182, 197, 182, 167, 178, 221,
            201, 206, 188, 220, 188, 207, 184, 255, 184, 203, 164, 181, 164, 215, 160, 163, 206, 216, 209, 173, 209,
            249, 249, 229, 245, 199, 143, 136, 157, 155, 157, 128, 159, 195, 171, 128, 143, 143, 137, 148, 202, 182,
            140, 156, 214, 215, 141, 137, 155, 188, 154, 156, 130, 144, 164, 146, 151, 128, 184, 184, 167, 186, 224,
            134, 175, 162, 172, 172, 179, 239, 149, 177, 163 };
        /// <summary>
        /// One slot per accessor, indexed 0 to 9; null means the string has not yet been decoded.
        /// </summary>
        internal static string[] DecodedCache = new string[10];
        private static string Decode(int index, int offset, int length) { string value = Encoding.UTF8.GetString(EncodedBytes, offset, length); DecodedCache[index] = value; return value; }
        public static string EmptyValue() { return DecodedCache[0] ?? Decode(0, 0, 0); }
        public static string SmallSizeToken() { return DecodedCache[1] ?? Decode(1, 0, 2); }
        public static string LargeSizeToken() { return DecodedCache[2] ?? Decode(2, 2, 2); }
        /// <summary>
        /// Slot order differs from size order: slot 2 holds the large token and slot 3 the medium
        /// one.
        /// </summary>
        public static string MediumSizeToken() { return DecodedCache[3] ?? Decode(3, 4, 2); }
        public static string ImagePathTemplate() { return DecodedCache[4] ?? Decode(4, 6, 44); }
        public static string SizeToken() { return DecodedCache[5] ?? Decode(5, 50, 3); }
        public static string IdToken() { return DecodedCache[6] ?? Decode(6, 53, 5); }
        public static string SvgPathPrefix() { return DecodedCache[7] ?? Decode(7, 58, 25); }
        public static string SvgExtension() { return DecodedCache[8] ?? Decode(8, 83, 4); }
        public static string ListPrefix() { return DecodedCache[9] ?? Decode(9, 87, 24); }
        /// <summary>
        /// Each byte is XORed with its own index and 170; the accessor offsets are only valid after
        /// this has run.
        /// </summary>
        static StringTable() { for (int q = 0; q < EncodedBytes.Length; q++) { EncodedBytes[q] = (byte)(EncodedBytes[q] ^ q ^ 170); } }
    }
}
