/*
 * Declares an enumerable collection of grid columns with a count, where the Column method and the
 * indexer both look up a column by a Valor key.
 */
using DraviVex;
using System.Collections.Generic;

namespace RalvoVex
{
    public interface ICntGridUsuarioColumns : IEnumerable<ICntGridUsuarioColumn>
    {
        ICntGridUsuarioColumn Column(Valor index);
        ICntGridUsuarioColumn this[Valor index] { get; }
        int Count { get; }
    }
}
