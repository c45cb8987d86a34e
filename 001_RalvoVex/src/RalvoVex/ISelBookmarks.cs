/*
 * Integer list contract redeclaring Add and Remove. Its void Remove(int) differs in return type
 * from ICollection<int>.Remove, so an implementer needs an explicit implementation of one.
 */
using System.Collections;
using System.Collections.Generic;

namespace RalvoVex
{
    public interface ISelBookmarks : IList<int>
    {
        void Remove(int item);
        void Add(int item);
    }
}
