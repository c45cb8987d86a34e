/*
 * Zero-based VB6Collection: numeric indexes subtract 0 rather than 1.
 */
namespace DraviVex
{
    public class VB6Base0Collection<T> : VB6Collection<T>
    {
        public VB6Base0Collection()
        {
            baseInt = 0;
        }
    }
}
