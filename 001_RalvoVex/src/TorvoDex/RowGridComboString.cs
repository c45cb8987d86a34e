/*
 * Row shape for the GridCombosString set: a text Clave0 key plus two text descriptions, all mapped
 * as non-Unicode columns.
 */
namespace TorvoDex
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class RowGridComboString
    {

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Clave0 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip1 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip2 { get; set; }

    }
}
