/*
 * Row shape with an integer Clave0 key and two text descriptions; the context maps both
 * descriptions as non-Unicode columns.
 */
namespace TorvoDex
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class RowComboClaveInt
    {
        [System.Reflection.Obfuscation(Exclude = true)]
        public int Clave0 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip1 { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Descrip2 { get; set; }

    }
}
