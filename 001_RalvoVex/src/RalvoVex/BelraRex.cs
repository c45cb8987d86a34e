/*
 * Collection of IAhoraTool objects keyed by each tool's Name, whose Add returns the tool it
 * stored.
 */
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Coleccion de AhoraTool
    /// </summary>
    public class BelraRex : VB6Collection<IAhoraTool>, IBelraRex
    {
        /// <summary>
        /// Returns the collection itself, not a copy.
        /// </summary>
        public IVB6Collection<IAhoraTool> Items
        {
            get { return (this); }
        }

        /// <summary>
        /// The key is the tool's Name at the moment of adding.
        /// </summary>
        public IAhoraTool Add(IAhoraTool tool)
        {
            this.Add(tool, tool.Name);
            return (tool);
        }
    }
}
