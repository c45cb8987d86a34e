// Stand-in for System.Runtime.Loader.AssemblyLoadContext (.NET Core only): loads through Assembly.Load; net48 can't unload.
using System.Reflection;

namespace System.Runtime.Loader {
    public class AssemblyLoadContext {
        private readonly List<Assembly> cargados = new List<Assembly>();

        public AssemblyLoadContext() { }

        public AssemblyLoadContext(bool isCollectible) => IsCollectible = isCollectible;

        public static AssemblyLoadContext Default { get; } = new AssemblyLoadContext();

        public bool IsCollectible { get; }

        public IEnumerable<Assembly> Assemblies => cargados;

        public Assembly LoadFromStream(Stream assembly, Stream assemblySymbols = null) {
            var ensamblado = assemblySymbols == null ? Assembly.Load(Leer(assembly)) : Assembly.Load(Leer(assembly), Leer(assemblySymbols));
            cargados.Add(ensamblado);
            return ensamblado;
        }

        /// <summary>net48 can't unload an assembly from its domain: the assemblies stay loaded.</summary>
        public void Unload() { }

        protected virtual Assembly Load(AssemblyName assemblyName) => null;

        private static byte[] Leer(Stream origen) {
            using var copia = new MemoryStream();
            origen.CopyTo(copia);
            return copia.ToArray();
        }
    }
}
