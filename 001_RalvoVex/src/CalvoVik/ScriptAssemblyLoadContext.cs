/*
 * Collectible load context for one compiled script; returning null from Load defers dependencies
 * to the default context.
 */
using System.Reflection;
using System.Runtime.Loader;

namespace CalvoVik
{
    internal class ScriptAssemblyLoadContext:AssemblyLoadContext
    {
        public ScriptAssemblyLoadContext() : base(true) { }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            return null;
        }
    }
}
