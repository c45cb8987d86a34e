/*
 * Wraps a column collection so that a lookup by Valor that yields null is reported to a tracer
 * before the null is returned.
 */
using DraviVex;
using RalvoVex;

namespace RalvoVex
{
    class CntGridUsuarioColumns : VB6Base0Collection<ICntGridUsuarioColumn>, ICntGridUsuarioColumns
    {
        public new ICntGridUsuarioColumn this[Valor keyOrIndex]
        {

            get
            {
                ICntGridUsuarioColumn column = base[keyOrIndex];

                // A miss does not throw: it is traced only if a current context and tracer service
                // exist, and the caller still receives null.
                if (column == null)
                {
                    var tracer = GalmeTix.Current?.GetService<TorvoDex.ITracer>();
                    tracer?.Trace(TorvoDex.TracerOrigen.BaseDeDatos
                                , GetType().Name
                                , nameof(this.Column)
                                , 0
                                , $"Column( {keyOrIndex} )"
                                );

                }

                return column;
            }
            set => base[keyOrIndex] = value;

        }
        /// <summary>
        /// Delegates to the indexer, so misses here are traced too.
        /// </summary>
        public ICntGridUsuarioColumn Column (Valor index)
        {
            return this[index];
        }
    }
}
