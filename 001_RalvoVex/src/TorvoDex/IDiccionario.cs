/*
 * Declares a Valor collection that adds string-key lookup, Add, RemoveAll and an Items view.
 */
using DraviVex;

namespace TorvoDex
{
    public interface IDiccionario : IVB6Collection<Valor>
    {
        Valor Value(string key);
        void RemoveAll();
        void Add(string key, Valor item);
        IVB6Collection<Valor> Items { get; }
    }
}
