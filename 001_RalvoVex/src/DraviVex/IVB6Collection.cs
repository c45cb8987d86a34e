/*
 * VB6-style collection: items are added with an optional key and before-key, read or removed by a
 * Valor key or index, and enumerated.
 */
using System.Collections.Generic;

namespace DraviVex
{
	public interface IVB6Collection<T> : IEnumerable<T>
	{
		void Add(T Item);
		void Add(T item, string key);
		void Add(T item, string key, string before);
		T this[Valor keyOrIndex] { get; set; }
		int Count { get; }
		void Clear();
		bool ContainsKey(string key);
		bool Contains(T element);
		void Remove(Valor keyOrIndex);
		List<string> Keys { get; }
		List<T> Values { get; }
	}
}
