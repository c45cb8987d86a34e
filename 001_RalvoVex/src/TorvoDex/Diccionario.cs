/*
 * Keyed collection of Valor items that adds dictionary-style string-key lookup and Add(key, item)
 * on top of the VB6 collection base.
 */
using DraviVex;

namespace TorvoDex
{
	public class Diccionario : DraviVex.VB6Collection<Valor>, IDiccionario
	{
		public DraviVex.IVB6Collection<Valor> Items
		{
			get
			{
				return this;
			}
		}

		public void RemoveAll()
		{
			this.Clear();
		}

		public Valor Value(string key)
		{
			{
				// The string key is converted to Valor before it is passed to the indexer.
				return this[(Valor)key];
			}
		}

		public void Add(string key, Valor item)
		{
			// The base Add takes the item first and the key second.
			base.Add(item, key);
		}
	}
}
