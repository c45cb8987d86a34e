using TorvoDex;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DraviVex
{
    /// <summary>
    /// Colección con nombre que se asemeja a la colección de VB6
    /// </summary>
    public class VB6Collection<T> : IVB6Collection<T>
    {
        #region declaracion variables miembro publicas y privadas
        /// <summary>
        /// Keys and items live in two parallel lists; every mutation must touch both at the same
        /// index so position N in one always matches position N in the other.
        /// </summary>
        protected readonly List<string> pClavesElementos;
        private readonly List<T> pElementos;
        private readonly Object thisLock;
        /// <summary>
        /// Offset subtracted from numeric indexes: 1 gives VB6-style indexing (item 1 is element
        /// 0); subclasses may set 0.
        /// </summary>
        protected int baseInt = 1;
        #endregion //declaracion variables miembro privadas y publicas

        #region constructores
        public VB6Collection()
        {
            pClavesElementos = new List<string>();
            pElementos = new List<T>();
            thisLock = new Object();
        }
        #endregion //constructores  

        #region propiedades publicas
        /// <summary>
        /// A numeric Valor is a position, anything else is a key; out-of-range positions throw from
        /// the list, while an unknown key returns default(T).
        /// </summary>
        public T this[Valor keyOrIndex]
        {
            get
            {

                if (keyOrIndex is null || keyOrIndex.IsBlank())
                {
                    throw new ArgumentNullException(Cadena.VB_SERVICE_NOELEMENT);
                }

                // With baseInt 1, index 3 reads pElementos[2]; 0 or Count+1 throws
                // ArgumentOutOfRangeException.
                if (keyOrIndex.IsTrueNumeric() && !keyOrIndex.IsBlank())
                {
                    int index = (int)keyOrIndex - baseInt;
                    return pElementos[index];
                }
                else
                {
                    string key = (string)keyOrIndex;
                    // Key lookup ignores case, so "Cliente" and "CLIENTE" resolve to the same
                    // entry; with duplicate keys the first match wins.
                    int index = pClavesElementos.FindIndex(c => c.Equals(key, StringComparison.OrdinalIgnoreCase));
                    if (index != -1)
                    {
                        return pElementos[index];
                    }
                    else
                    {
                        return default(T);
                    }
                }
            }
            // Unlike the getter, setting by an unknown key throws instead of adding the key, and
            // the setter uses IsNumeric rather than IsTrueNumeric.
            set
            {
                var key = keyOrIndex;
                if (key.IsNumeric())
                {
                    int index = (int)key - baseInt;
                    pElementos[index] = value;
                }
                else
                {
                    int index = pClavesElementos.FindIndex(c => c.Equals((string)key, StringComparison.OrdinalIgnoreCase));
                    if (index == -1)
                    {
                        throw new Exception(LorlaRo.CUtil.Sprintf(GalmeTix.Current.GetService<IConexion>().Traducir(0, Cadena.COL_Element0NotExists), (Valor)key.ToString()));
                    }
                    else
                    {
                        pElementos[index] = value;
                    }
                }

            }
        }
        /// <summary>
        /// Devuelve el número de elementos en la colección.
        /// </summary>
        public int Count
        {
            get { return pElementos.Count; }
        }
        /// <summary>
        /// Returns the live internal list; changing it from outside breaks the key/item pairing.
        /// </summary>
        public List<string> Keys
        {
            get { return pClavesElementos; }
        }
        public List<T> Values
        {
            get { return pElementos; }
        }
        #endregion //elementos de interface

        #region procesos publicos
            /// <summary>
            /// A generated GUID stands in as the key so the key list stays the same length as the
            /// item list.
            /// </summary>
            public void Add(T Item)
            {
                Add(Item, Guid.NewGuid().ToString());
            }

            /// <summary>
            /// Agrega un nuevo elemento a la colección.
            /// </summary>
            /// <param name="item">El elemento que desea agregar a la colección.</param>
            /// <param name="key">El nombre del elemento que desea agregar a la colección.</param>
            public void Add(T item, string key)
            {
                // Both inserts run under the same lock so no other caller sees a key without its
                // item.
                lock (thisLock)
                {
                    pClavesElementos.Add(key);
                    pElementos.Add(item);
                }
            }

            /// <summary>
            /// Inserts before the key named by before; that lookup is case-sensitive, and an
            /// unknown before key inserts at the front.
            /// </summary>
            public void Add(T item, string key, string before)
            {
                lock (thisLock)
                {
                    var pos = pClavesElementos.IndexOf(before);
                    if (pos < 0)
                    {
                        pos = 0;
                    }

                    pClavesElementos.Insert(pos, key);
                    pElementos.Insert(pos, item);
                }
            }
            /// <summary>
            /// Limpia la colección de elementos.
            /// </summary>
            public void Clear()
            {
                lock (thisLock)
                {
                    pClavesElementos.Clear();
                    pElementos.Clear();
                }
            }
            /// <summary>
            /// Retorna el valor por el cual se busca un elemento dentro de la colección.
            /// </summary>
            /// <param name="element">El elemento que desea buscar en la colección.</param>
            public bool Contains(T element)
            {
                // Uses the element type's default equality, not the keys.
                return pElementos.Contains(element);
            }
            /// <summary>
            /// Retorna True o False, en función de que exista una clave
            /// </summary>
            public bool ContainsKey(string key)
            {
                var index = pClavesElementos.FindIndex(c => c.Equals(key, StringComparison.OrdinalIgnoreCase));
                return index != -1;
            }
            /// <summary>
            /// Proporciona una interface con la que enlazar elementos de una collection.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                return pElementos.GetEnumerator();
            }
            /// <summary>
            ///  Elimina de la colección el elemento situado en la posición dentro de la colección o la clave especificada por index.
            /// </summary>
            /// <param name="keyOrIndex">El número Long que indica la posición en la que se encuentra el elemento dentro de la colección o una cadena de caracteres que contiene su nombre.</param>
            public void Remove(Valor keyOrIndex)
            {
                int index;
                // A numeric argument below baseInt or past the end makes RemoveAt throw; only an
                // unknown key returns silently.
                if (keyOrIndex.IsNumeric())
                {
                    index = (int)keyOrIndex - baseInt;
                }
                else
                {
                    index = pClavesElementos.FindIndex(c => c.Equals((string)keyOrIndex, StringComparison.OrdinalIgnoreCase));
                }

                // FindIndex gives -1 for a missing key, which is treated as nothing to remove.
                if (index == -1)
                {
                    return;
                }

                lock (thisLock)
                {
                    pClavesElementos.RemoveAt(index);
                    pElementos.RemoveAt(index);
                }
            }
            /// <summary>
            /// Devuelve un recorrido de elementos no genericos.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return pElementos.GetEnumerator();
            }
        #endregion //procesos publicos
    }
}
