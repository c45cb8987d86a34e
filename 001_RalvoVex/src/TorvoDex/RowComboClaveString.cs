/*
 * Row shape with a text Clave0 key and two text descriptions; the context maps all three as
 * non-Unicode columns.
 */
namespace TorvoDex
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class RowComboClaveString
    {

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Clave0 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip1 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip2 { get; set; }

    }
}
