/*
 * Holds the rows of a combo's internal list. Each RegistroCombo carries up to three column names
 * and their Valor values. ListaInternaCombo is a typed collection of these records that can hand
 * out a plain List.
 */
using DraviVex;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace RalvoVex
{
    [Obfuscation(Exclude = true)]
    class RegistroCombo
    {
        [Obfuscation(Exclude = true)]
        public string C1Nombre { get; set; }
        [Obfuscation(Exclude = true)]
        public string C2Nombre { get; set; }
        [Obfuscation(Exclude = true)]
        public string C3Nombre { get; set; }

        [Obfuscation(Exclude = true)]
        public Valor C1Valor { get; set; }

        [Obfuscation(Exclude = true)]
        public Valor C2Valor { get; set; }

        [Obfuscation(Exclude = true)]
        public Valor C3Valor { get; set; }

        #region métodos

        /// <summary>
        /// Columns 1 to 3 map to C1 to C3, and any other number gives an empty name rather than an
        /// exception.
        /// </summary>
        internal string GetNombre(int i)
        {
            switch (i)
            {
                case 1: return C1Nombre;
                case 2: return C2Nombre;
                case 3: return C3Nombre;
                default: return "";
            }
        }
        /// <summary>
        /// Out-of-range columns give ValorEmpty.Value rather than null.
        /// </summary>
        internal Valor GetValor(int i)
        {
            switch (i)
            {
                case 1: return C1Valor;
                case 2: return C2Valor;
                case 3: return C3Valor;
                default: return ValorEmpty.Value;
            }
        }

        #endregion

    }
    [Obfuscation(Exclude = true)]
    class ListaInternaCombo : CollectionBase
    {
        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the underlying
        /// list.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public RegistroCombo this[int index]
        {
            get
            {
                return (RegistroCombo)List[index];
            }

            set
            {
                List[index] = value;
            }
        }

        [Obfuscation(Exclude = true)]
        public int Add(RegistroCombo value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// The new list is separate but holds the same RegistroCombo objects. Edits to a record
        /// show in both, while adding or removing items does not.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public List<RegistroCombo> DameLista()
        {
            List<RegistroCombo> dev = new List<RegistroCombo>();
            foreach (RegistroCombo reg in this)
            {
                dev.Add(reg);
            }

            return dev;

        }
    }
}
