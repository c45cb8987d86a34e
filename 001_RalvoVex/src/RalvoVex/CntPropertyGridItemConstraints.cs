/*
 * Keeps an ordered list of caption/data pairs that serve as a property grid item's allowed
 * choices. Entries can be looked up by caption, by data or by position, inserted before a named
 * entry, and removed wherever they match. The enum editor binds its dropdown to this list, and
 * adding by caption and data rebinds that dropdown. The file also defines the event arguments that
 * carry a changed grid item.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Collections;
using DraviVex;

namespace RalvoVex
{
    public class CntPropertyGridItemConstraints : IPropertyGridItemConstraints
    {
        private List<CntPropertyGridItemConstraint> collection;
        private CntPropertyGridItemEd m_item;
        internal CntPropertyGridItemConstraints(CntPropertyGridItemEd t)
		{
			collection = new List<CntPropertyGridItemConstraint>();
			m_item = t;
		}
		public IPropertyGridItemConstraint this[Valor keyOrIndex]
		{
			// Reading looks up by Data and returns null when nothing matches; writing replaces the
			// entry with that Data, or else treats the argument as a list position.
			get => collection.FirstOrDefault(c => c.Data == keyOrIndex);
			set
			{
				int i = collection.FindIndex(c => c.Data == keyOrIndex);
				// With no Data match, the argument is cast to an int position, and a position
				// outside the list throws from the List indexer.
				collection[i >= 0 ? i : (int)(keyOrIndex)] = (CntPropertyGridItemConstraint)value;
			}
		}

		public void Add(string constraint, int data = 0)
		{
			CntPropertyGridItemConstraint c = new CntPropertyGridItemConstraint(constraint, data);
			collection.Add(c);
			// Reassigns the enum editor's lookup data source after the append, so its dropdown
			// rows come from the updated list.
			if (m_item is CntPropertyGridItemEdEnum)
			{
				((CntPropertyGridItemEdEnum)m_item).RiCombo().DataSource = collection;
			}
		}

		public void Add(IPropertyGridItemConstraint item) => collection.Add((CntPropertyGridItemConstraint)item);

		public void Add(IPropertyGridItemConstraint item, string key)
		{
			item.Caption = key;
			collection.Add((CntPropertyGridItemConstraint)item);
		}

		/// <summary>
		/// Sets the item's Caption to key and inserts it ahead of the first entry captioned before;
		/// when no caption matches, nothing is added.
		/// </summary>
		public void Add(IPropertyGridItemConstraint item, string key, string before)
		{
			int i = 0;
			foreach (CntPropertyGridItemConstraint c in collection)
			{
				if (c.Caption == before)
				{
					item.Caption = key;
					collection.Insert(i, (CntPropertyGridItemConstraint)item);
					break;
				}
				i++;
			}
		}

		public void Clear() => collection.Clear();

		public bool Contains(IPropertyGridItemConstraint element)
			=> collection.Contains((CntPropertyGridItemConstraint)element);

		public bool ContainsKey(string key)
		{
			bool ret = false;
			foreach (CntPropertyGridItemConstraint c in collection)
			{
				if (c.Caption == key)
				{
					ret = true;
				}
			}
			return ret;
		}

		public IEnumerator<IPropertyGridItemConstraint> GetEnumerator() => collection.GetEnumerator();
		public int Count => collection.Count;

		public List<string> Keys
		{
			get
			{
				List<string> reto = new List<string>();
				foreach (CntPropertyGridItemConstraint c in collection)
				{
					reto.Add(c.Caption);
				}
				return reto;
			}
		}

		public void Remove(Valor keyOrIndex)
		{
			// Iterates a copy so entries can be removed from collection inside the loop, and every
			// entry whose Caption or Data matches is removed, not just the first.
			foreach (CntPropertyGridItemConstraint c in collection.ToList())
			{
				if (c.Caption == keyOrIndex || c.Data == keyOrIndex)
				{
					collection.Remove(c);
				}
			}
		}

		public List<IPropertyGridItemConstraint> Values
		{
			get
			{
				List<IPropertyGridItemConstraint> reto = new List<IPropertyGridItemConstraint>();
				foreach (CntPropertyGridItemConstraint c in collection)
				{
					reto.Add(c);
				}
				return reto;
			}
		}

		IEnumerator IEnumerable.GetEnumerator() => collection.GetEnumerator();

	}

	public class CntPropertyGridValueChangedEventArgs : System.EventArgs
	{
		private readonly IPropertyGridItem m_item;

		public IPropertyGridItem Item => m_item;

		internal CntPropertyGridValueChangedEventArgs(IPropertyGridItem item)
		{
			m_item = item;
		}
	}
}
