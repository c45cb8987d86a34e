/*
 * Row shape whose Clave0 and Descrip1 are both integers while Descrip2 is text; the context keys
 * it on Clave0 alone.
 */
namespace TorvoDex
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class RowGridComboInt
    {
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Clave0 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public int Descrip1 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip2 { get; set; }

    }
}
