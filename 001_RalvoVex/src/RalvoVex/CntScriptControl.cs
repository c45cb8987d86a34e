/*
 * Compiles C# script source with Roslyn into in-memory IL and portable PDB bytes, loads them into
 * a collectible ScriptAssemblyLoadContext, and invokes the script's public methods by name through
 * reflection. AddCode and EstablecerCodigo store the source and validate it through Test,
 * CompilarCodigo and Compile, which share a process-wide byte cache keyed by the source hash. Run
 * and Procedures compile and load on demand, and CargarEnsamblado then registers the script's
 * methods in pProcedures. Each call creates a fresh script instance and injects the host objects
 * given to AddObject, while failures land in Error and the trace. A debug assembly path on the
 * session redirects Run to Debug, and Reset unloads the context and clears the compiled state.
 */
using AhoraAPI;
using DraviVex;
using BridaLor;
using CalvoVik;
using TorvoDex;
using DevExpress.Utils.Drawing;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Threading;

namespace RalvoVex
{
    public partial class CntScriptControl:Component, ICntScriptControl
    {
        #region Atributos
        /// <summary>
        /// Host objects stored by AddObject; the shown execution paths copy only pCn, pForm,
        /// pFormDDA and pFrmAux into script instances.
        /// </summary>
        protected IForm pForm;
        protected IfrmDDA_Pantalla pFormDDA;
        protected IConexion pCn;
        protected IfrmScript_Generico pFrmAux;
        protected IItem pObjeto;
        protected IColecciones pColeccion;
        protected IObjetos pColObjetos;
        protected IScreen pScreen;
        protected IMainForm pFrmMain;
        protected ISesion pSesion;
        protected IScript_Apoyo pApoyo;
        /// <summary>
        /// Current script source, null after Reset; also the text used to recover the failing
        /// source line from a runtime stack trace.
        /// </summary>
        protected string codigo;

        /// <summary>
        /// Sets the source and compiles it through Test for validation only: errors are discarded,
        /// nothing is reset or thrown, and on success pCode is left ready for Run.
        /// </summary>
        internal void EstablecerCodigo(string value)
        {
            codigo = value;
            if (!string.IsNullOrEmpty(value))
            {
                string errors;

                Test(out errors);
            }
        }

        protected ICntScriptProcedures pProcedures;
        protected ICntScriptError pError;

        /// <summary>
        /// IL and portable PDB bytes of the compiled script, or null when not yet compiled or when
        /// compilation failed.
        /// </summary>
        protected byte[] pCode;
        protected byte[] pSymbols;
        /// <summary>
        /// Weak reference to the ScriptAssemblyLoadContext holding the loaded script, so this
        /// control by itself does not keep the collectible context alive.
        /// </summary>
        protected WeakReference asmref;
        /// <summary>
        /// Diagnostics from the last CompilarCodigo call; empty when compilation succeeded or was
        /// served from the cache.
        /// </summary>
        protected string compilationErrors;


        /// <summary>
        /// Process-wide caches shared by all instances, mapping the source string's hash to IL and
        /// PDB bytes; both are filled together under _assemblyCacheLock, so a key in one is also in
        /// the other.
        /// </summary>
        private static readonly Dictionary<int, byte[]> _assemblyCodeCache = new();
        private static readonly Dictionary<int, byte[]> _assemblySymbolsCache = new();

        /// <summary>
        /// Metadata references built once by ObtenerReferencias and reused for every compilation.
        /// </summary>
        private static readonly List<MetadataReference> s_references = new();
        private static readonly object _assemblyCacheLock = new object();

        private bool allowUI = false;
        private int timeout = 0;
        private System.ComponentModel.IContainer components=null;
        #endregion

        #region Constructores
        public CntScriptControl()
        {
            InitializeComponent();

            this.pProcedures = new CntScriptProcedures();
            // The connection is fetched from GalmeTix.Current's services when available; Run,
            // Debug and the error tracing dereference pCn, so they need it set.
            var loc = GalmeTix.Current;
            if (loc != null)
                this.pCn = loc.GetService<IConexion>();
        }
        #endregion

        #region Propiedades
        public bool AllowUI { get { return this.allowUI; } set { this.allowUI = value; } }
        public ICntScriptError Error { get { return this.pError; } }
        public string Language { get { return "csharp"; } set { } }
        /// <summary>
        /// Reading this property has side effects: it compiles the source if needed and loads the
        /// assembly, which is what fills the collection with the script's methods; if compilation
        /// fails the collection stays empty.
        /// </summary>
        public ICntScriptProcedures Procedures 
        {
            get 
            {
                if (pCode == null && !string.IsNullOrEmpty(this.codigo))
                    CompilarCodigo(true);

                if (this.asmref == null && this.pCode != null)
                    this.asmref = CargarEnsamblado();
                return (this.pProcedures);
            }
        }
        public int Timeout { get { return this.timeout; } set { this.timeout = value; } }
        #endregion

        #region Métodos Públicos

        // new support for compilation by roslyn
        public void AddCode(string code)
        {
            // The script loaded from earlier code is released before the new code is taken.
            Reset();
            this.codigo = code;

            if (string.IsNullOrEmpty(code))
                return;

            string errors;
            this.Test(out errors);

            // Any compile error is stored in Error and rethrown, so callers must catch to see
            // failures; the source stays in codigo.
            if (errors.Trim() != string.Empty)
            {
                pError = new CntScriptError(0, 0, errors, errors, PScript.codeFile, 0);
                throw new Exception(errors);
            }
        }

        public void AddCode(string code, bool puedeContenerCorchetes)
        {
            // Only when the caller allows it and the source contains '[' is the text parsed and
            // rewritten by ProcesarCorchetes before the normal path runs.
            if (puedeContenerCorchetes && code.Contains("["))
                this.ProcesarCorchetes(CSharpSyntaxTree.ParseText(code).GetRoot(), ref code);

            this.AddCode(code);
        }

        /// <summary>
        /// Maps a known name to its typed field; the cast throws if the object lacks the expected
        /// interface. A null reference is ignored, Conexion and cn are accepted but ignored since
        /// pCn comes from the constructor, and any other name throws.
        /// </summary>
        public void AddObject(string name, object reference, bool addMembers = false)
        {
            if (reference == null)
                return;

            if (name == "Form")
            {
                this.pForm = (IForm)reference;
                return;
            }
            else if (name == "FormDDA")
            {
                this.pFormDDA = (IfrmDDA_Pantalla)reference;
                return;
            }
            else if (name == "Conexion" || name == "cn")
                return;
            else if (name == "FrmAux")
            {
                this.pFrmAux = (IfrmScript_Generico)reference;
                return;
            }
            else if (name == "Coleccion")
            {
                this.pColeccion = (IColecciones)reference;
                return;
            }
            else if (name == "Objeto")
            {
                this.pObjeto = (TorvoDex.IItem)reference;
                return;
            }
            else if (name == "ColObjetos")
            {
                this.pColObjetos = (TorvoDex.IObjetos)reference;
                return;
            }
            else if (name == "Screen")
            {
                this.pScreen = (DraviVex.IScreen)reference;
                return;
            }
            else if (name == "FrmMain")
            {
                this.pFrmMain = (IMainForm)reference;
                return;
            }
            else if (name == "Sesion")
            {
                this.pSesion = (ISesion)reference;
                return;
            }
            else if (name == "Apoyo")
            {
                this.pApoyo = (IScript_Apoyo)reference;
                return;
            }

            throw new InvalidOperationException("Referencia no soportada: " + reference.GetType().Name + ". Utilice Form, FrmDDA, Cn, cn, FrmAux, Coleccion, Objeto, ColObjetos, FrmMain, Screen, Sesion, Apoyo.");
        }

        /// <summary>
        /// Compiles and loads into the default load context rather than a collectible one, so the
        /// returned assembly stays loaded for the process lifetime. Returns null on empty code or
        /// compile failure, with diagnostics in errors; the compiled bytes also enter the shared
        /// cache.
        /// </summary>
        public static Assembly GenerarEnsamblado(string codigo, ref string errors)
        {
            byte[] pcode = null;
            byte[] pSymbols = null;

            if (string.IsNullOrEmpty(codigo))
            {
                return null;
            }

            if (!Compile(codigo, ref errors, out pcode, out pSymbols))
            {
                return null;
            }

            AssemblyLoadContext context = AssemblyLoadContext.Default;
            Stream stream = new MemoryStream(pcode);
            Stream symbols = new MemoryStream(pSymbols);
            return context.LoadFromStream(stream, symbols);
        }

        /// <summary>
        /// Releases the loaded script and clears procedures, compiled bytes and source. While the
        /// weak reference is alive it forces up to 8 collect-and-finalize rounds, and if the
        /// context is still reachable after that it is unloaded explicitly. The shared compilation
        /// cache is untouched, so recompiling the same source reuses its bytes.
        /// </summary>
        public void Reset()
        {
            if (this.asmref != null)
            {
                for (int x = 0; this.asmref.IsAlive && (x < 8); ++x)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                if (this.asmref.Target != null)
                {
                    ((ScriptAssemblyLoadContext)this.asmref.Target).Unload();
                }
                
                this.asmref = null;
            }

            this.pProcedures.Clear();
            this.pCode = null;
            this.pSymbols = null;
            this.codigo = null;

        }
        // no es posible ejecutar expresiones
        public Valor Eval(string expression, params object[] parameters)
        {
            throw new NotSupportedException();
        }

        // new support for execution via roslyn
        public Valor Run(string procedureName, params object[] parameters)
        {
            // A debug assembly path on the session sends every call to Debug, bypassing the
            // compiled source.
            if (this.pCn.Sesion.DebugAssemblyPath != null)
                return Debug(procedureName, parameters);

            if (String.IsNullOrEmpty(this.codigo))
                return null;

            if (pCode == null)
                CompilarCodigo(true);

            if (this.pCode == null)
                return ValorEmpty.Value;

            if (this.asmref == null)
                this.asmref = CargarEnsamblado();

            if (this.asmref == null)
                return ValorEmpty.Value;

            return new Valor(this.EjecutarProcedimiento(procedureName, parameters));
        }

        /// <summary>
        /// Runs the procedure from a prebuilt assembly at the session's debug path. The type name
        /// comes from the host: a FrmDDA_Pantalla form named Clientes gives
        /// BridaLor.FrmDDA_Clientes; any other form gives CalvoVik, its assembly name and its form
        /// name joined by dots; with only FrmAux and a script debugger origin, a Codigo of 42 gives
        /// CalvoVik.FrmScript_42.
        /// </summary>
        public Valor Debug(string procedureName, params object[] parameters)
        {
            object obj = null;

            Assembly asm = Assembly.LoadFrom(this.pCn.Sesion.DebugAssemblyPath);

            string nombreItem = null;
            if (this.pForm != null)
            {
                if (this.pForm is DraviVex.FrmDDA_Pantalla)
                {
                    nombreItem = "BridaLor.FrmDDA_" + (this.pForm as IfrmDDA_Pantalla).NombreForm;
                }
                else
                {
                    nombreItem = "CalvoVik." + this.pForm.GetType().Assembly.GetName().Name + "." + this.pForm.Name;
                }
            }
            else if (this.pFrmAux != null && this.pCn.Sesion.Depurador!=null && this.pCn.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenScript && this.pCn.Sesion.Depurador.ItemOrigen!=null)
            {
                string codigo = (string)this.pCn.Sesion.Depurador.ItemOrigen["Codigo"];
                nombreItem = "CalvoVik.FrmScript_" + codigo;
            }

            // With no matching host, the call falls back to the compiled script.
            if (nombreItem == null)
            {
                object valor = this.EjecutarProcedimiento(procedureName, parameters);
                return new Valor(valor);
            }

            Type type = asm.GetType(nombreItem);

            // A missing type or method yields ValorEmpty rather than an error.
            if (type == null)
                return ValorEmpty.Value;

            MethodInfo method = type.GetMethod(procedureName);
            if (method == null)
                return ValorEmpty.Value;

            object scriptInstance = asm.CreateInstance(nombreItem, true);


            // cn and Form must exist on the debug type, since their setters are called without a
            // null check; FrmAux and FormDDA are optional.
            PropertyInfo pinfoCn = type.GetProperty("cn");
            PropertyInfo pinfoFormAux = type.GetProperty("FrmAux");
            PropertyInfo pinfoForm = type.GetProperty("Form");
            PropertyInfo pinfoFormDDA = type.GetProperty("FormDDA");

            pinfoCn.SetValue(scriptInstance, this.pCn);
            pinfoForm.SetValue(scriptInstance, this.pForm);
            if(pinfoFormAux!=null)
                pinfoFormAux.SetValue(scriptInstance, this.pFrmAux);
            if(pinfoFormDDA!=null)
                pinfoFormDDA.SetValue(scriptInstance, this.pFormDDA);

            

            // Script exceptions arrive wrapped in TargetInvocationException; the inner exception
            // is recorded so Error shows the script's own message, and the error is also traced.
            try
            {
                this.pError = null;
                obj = method.Invoke(scriptInstance, parameters);
            }
            catch (TargetInvocationException ex)
            {
               

                this.pError = new CntScriptError(0, 0, ex.InnerException.Message, ex.InnerException.ToString(), nombreItem + "." + method.Name, 0);
                obj = null;
            }
            catch (Exception ex)
            {

                this.pError = new CntScriptError(0, 0, ex.Message, ex.ToString(), nombreItem + "." + method.Name, 0);
                obj = null;
            }
            if (this.pError != null)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, this.pError.Source, "", 0, this.pError.Description);
            }
            return new Valor(obj);
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Fills pCode and pSymbols for the current source, from the shared cache when its hash is
        /// present, otherwise by compiling. The lock is reentrant, so Compile taking the same lock
        /// on success does not block. traceD decides whether failures are traced; Test passes
        /// false.
        /// </summary>
        private void CompilarCodigo(bool traceD)
        {
            this.compilationErrors = string.Empty;

            int hash = this.codigo.GetHashCode();
            lock (_assemblyCacheLock)
            {
                if (_assemblyCodeCache.ContainsKey(hash))
                {
                    pCode = _assemblyCodeCache[hash];
                    pSymbols = _assemblySymbolsCache[hash];
                    return;
                }
                else if (!CntScriptControl.Compile(this.codigo, ref compilationErrors, out pCode, out pSymbols))
                { 
                    if (traceD)
                        pCn.Tr.Trace(TracerOrigen.TError, "AhoraScript.Procedures", "Compilación de código", 0, compilationErrors);
                }
            }
        }
        /// <summary>
        /// Needs asmref set; returns null without invoking when the name was not registered by
        /// CargarEnsamblado or there is no source. A new script instance is created per call, so
        /// instance state does not carry over between procedures, and host objects go into matching
        /// cn, Form, FormDDA and FrmAux properties when present.
        /// </summary>
        private object EjecutarProcedimiento(string procedureName, object[] parameters)
        {
            if (!this.pProcedures.ContainsKey(procedureName))
                return null;

            if (String.IsNullOrEmpty(this.codigo))
                return null;

            object result = null;

            // If the context was collected, reloading also re-registers the methods in
            // pProcedures.
            if (this.asmref.IsAlive==false)
                this.asmref = CargarEnsamblado();

            // The script is taken to be the first public type of the first assembly in the
            // context.
            Assembly asm = ((ScriptAssemblyLoadContext)this.asmref.Target).Assemblies.First();

            Type scriptType = asm.GetTypes().First();
            scriptType = asm.GetTypes().Where(t => t.IsVisible == true).First();

            string nombreTipoAhoraScript = "CalvoVik." + scriptType.Name;
            // ok, we have the method among the procedures
            MethodInfo method = scriptType.GetMethod(procedureName);
            object scriptInstance = Activator.CreateInstance(scriptType);
            PropertyInfo pinfoCn = scriptType.GetProperty("cn");
            PropertyInfo pinfoForm = scriptType.GetProperty("Form");
            PropertyInfo pinfoFormDDA = scriptType.GetProperty("FormDDA");
            PropertyInfo pinfoFrmAux = scriptType.GetProperty("FrmAux");

            if (pinfoCn != null)
                pinfoCn.SetValue(scriptInstance, this.pCn);
            if (pinfoForm != null)
                pinfoForm.SetValue(scriptInstance, this.pForm);
            if (pinfoFormDDA != null)
                pinfoFormDDA.SetValue(scriptInstance, this.pFormDDA);
            if (pinfoFrmAux != null)
                pinfoFrmAux.SetValue(scriptInstance, this.pFrmAux);
            try
            {
                this.pError = null;
                result = method.Invoke(scriptInstance, parameters);
            }
            catch (TargetInvocationException ex)
            {
                System.Exception inner = ex.InnerException;
                string sourceLine = string.Empty;
                int lineNumber = 0;
                if (inner != null)
                {
                    var st = new StackTrace(inner, true);    
                    // Get the top stack frame
                    var frame = st.GetFrame(0);
                    // Get the line number from the stack frame
                    lineNumber = frame.GetFileLineNumber();
                    if (lineNumber > 0)
                        sourceLine = this.codigo.Split('\n')[lineNumber - 1].Trim();
                }

                if (lineNumber>0)
                    this.pError = new CntScriptError(0, 0, ex.InnerException.Message + Environment.NewLine + Environment.NewLine + @"(Línea: " + lineNumber.ToString() + ") " + sourceLine, ex.InnerException.ToString(), nombreTipoAhoraScript + "." + method.Name, 0);
                else
                    this.pError = new CntScriptError(0, 0, ex.InnerException.Message, ex.InnerException.ToString(), nombreTipoAhoraScript + "." + method.Name, 0);
                result = null;
            }
            catch (Exception ex)
            {
                this.pError = new CntScriptError(0, 0, ex.Message, ex.ToString(), nombreTipoAhoraScript + "." + method.Name, 0);
                result = null;
            }
            if (this.pError != null)
            {
                this.pCn.Tr.Trace(TracerOrigen.TError, this.pError.Source, "", 0, this.pError.Description);
            }
            return result;
        }

        /// <summary>
        /// NoInlining keeps the context and assembly locals in this method's own frame, so after
        /// return only the weak reference remains and the context can be collected and unloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private WeakReference CargarEnsamblado()
        {
            using (var assemblyLoadContext = new MemoryStream(this.pCode))
            using (var assemblySymbols = new MemoryStream(this.pSymbols))
            {
                var context = new ScriptAssemblyLoadContext();
                Assembly assembly = context.LoadFromStream(assemblyLoadContext, assemblySymbols);
                Type scriptType = assembly.GetTypes().First();
                // Every public method of the first public type is registered, including public
                // methods inherited from object, with a return flag from the return type name and
                // the parameter count; the collection is not cleared here, Reset does that.
                Type scriptClass = assembly.GetTypes().Where(t => t.IsVisible == true).FirstOrDefault();

                var methods = scriptClass.GetMethods();
                foreach (MethodInfo method in methods)
                {
                    bool hasReturnValue = method.ReturnType.Name != "Void";

                    var p = new CntScriptProcedure(method.Name, hasReturnValue, method.GetParameters().Count());
                    ((IVB6Collection<ICntScriptProcedure>)this.pProcedures).Add(p, p.Name);
                }

                return (new WeakReference(context));
            }
        }



        /// <summary>
        /// Compiles source into an x64 library with debug optimization and portable PDB bytes, all
        /// in memory. Empty source returns true with null outputs. On failure errors receives each
        /// error and warning-as-error, one per line, and outputs are null; on success errors is
        /// left unchanged and the bytes go into the shared cache unless the hash is already there.
        /// </summary>
        internal static bool Compile(string codigo, ref string errors, out byte[] pcode, out byte[] pSymbols)
        {
            pcode = null;
            pSymbols = null;

            if (string.IsNullOrEmpty(codigo))
            {
                return true;
            }

            var encoding = System.Text.Encoding.UTF8;
            // A random file name gives each compilation a distinct assembly identity.
            string assemblyName = Path.GetRandomFileName();
            string pathSymbols = Path.ChangeExtension(assemblyName, "pdb");
            string codeFile = "codeFile.cs";

            byte[] codigoBytes = encoding.GetBytes(codigo);
            // The last argument allows the text to be embedded in the PDB, which
            // EmbeddedText.FromSource below needs; the codeFile.cs path names the document in the
            // debug info.
            SourceText text = SourceText.From(codigoBytes, codigoBytes.Length, encoding, SourceHashAlgorithm.Sha1, false, true);
            CSharpParseOptions poptions = CSharpParseOptions.Default.WithLanguageVersion(LanguageVersion.Default);

            SyntaxTree syntaxTree = SyntaxFactory.SyntaxTree(
                (CompilationUnitSyntax)
                    CSharpSyntaxTree.ParseText(text, poptions, path: codeFile)
                        .GetRoot(), encoding: encoding, path: codeFile);

            OptimizationLevel optimizationLevel = OptimizationLevel.Debug;
            // agregar las referencias necesarias
            var references = CntScriptControl.ObtenerReferencias();

            // compilar
            var csc = CSharpCompilation.Create(
                assemblyName,
                new[] { syntaxTree },
                references: references,
                options: new CSharpCompilationOptions(
                    outputKind: OutputKind.DynamicallyLinkedLibrary,
                    optimizationLevel: optimizationLevel,
                    allowUnsafe: false
                ).WithOptimizationLevel(optimizationLevel)
                .WithPlatform(Platform.X64)
                .WithAssemblyIdentityComparer(DesktopAssemblyIdentityComparer.Default));

            using (var ilStream = new MemoryStream())
            using (var pdbStream = new MemoryStream())
            {
                // Positional arguments select a full, not metadata-only, emit with a portable PDB
                // at pathSymbols, and the final true includes private members.
                EmitOptions emitOptions = new EmitOptions(
                    false,
                    DebugInformationFormat.PortablePdb,
                    pathSymbols,
                    null,
                    0, 0, false, default(SubsystemVersion), null, false, true);

                // Embedding the source in the PDB makes it available to debuggers without a file
                // on disk.
                var embeddedTexts = new List<EmbeddedText>
                {
                    EmbeddedText.FromSource(codeFile, text)
                };

                var result = csc.Emit(ilStream, pdbStream, null, null, null, emitOptions, null, null, embeddedTexts);

                if (!result.Success)
                {
                    var failures = result.Diagnostics.Where(diagnostic => diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error);
                    string errorMessage = string.Empty;
                    foreach (var diagnostic in failures)
                    {
                        errorMessage += diagnostic.ToString() + Environment.NewLine;
                    }
                    errors = errorMessage;
                    pcode = null;
                    pSymbols = null;
                    return false;
                }
                else
                {
                    ilStream.Seek(0, SeekOrigin.Begin);
                    if (pdbStream!=null)
                        pdbStream.Seek(0, SeekOrigin.Begin);

                    pcode = ilStream.ToArray();
                    pSymbols = pdbStream.ToArray();

                    int hash = codigo.GetHashCode();
                    lock (_assemblyCacheLock)
                    {
                        if (!_assemblyCodeCache.ContainsKey(hash))
                        {
                            _assemblyCodeCache.Add(hash, pcode);
                            _assemblySymbolsCache.Add(hash, pSymbols);
                        }
                    }
                }
                return true;
            }
        }

        // add referencias a las assemblies necesarias
        private static List<MetadataReference> ObtenerReferencias()
        {
            // Built once, while the list is empty: core library, Valor's assembly, DevExpress
            // utilities, OleDb, the dynamic binder, every assembly referenced by the entry
            // assembly, and each assembly named in the DATOS column of the cached
            // ArchivosConfiguracion table ordered by Nombre; rows with empty DATOS are skipped.
            if (s_references.Count == 0)
            {
                s_references.Add(MetadataReference.CreateFromFile(typeof(object).Assembly.Location));
                s_references.Add(MetadataReference.CreateFromFile(typeof(DraviVex.Valor).Assembly.Location));
                s_references.Add(MetadataReference.CreateFromFile(typeof(DevExpress.Utils.Text.IStringImageProvider).Assembly.Location)); // DevExpress.Utils.v23.1
                s_references.Add(MetadataReference.CreateFromFile(typeof(System.Data.OleDb.OleDbConnection).Assembly.Location));
                s_references.Add(MetadataReference.CreateFromFile(typeof(Microsoft.CSharp.RuntimeBinder.Binder).Assembly.Location));
                // en principio, exponer todos los ensamblados implicados en el ensamblado Ahora
                Assembly.GetEntryAssembly()?.GetReferencedAssemblies().ToList().ForEach(a => s_references.Add(MetadataReference.CreateFromFile(Assembly.Load(a).Location)));
                // ahora, cargar los ensamblados que pudiera haber tanto en la base de datos como en local
                TorvoDex.IConexion cn = null;
                var loc = GalmeTix.Current;
                if (loc != null)
                    cn = loc.GetService<TorvoDex.IConexion>();
                if (cn != null)
                {
                    DataView dvCfg = new System.Data.DataView(cn.CacheAplicacion("ArchivosConfiguracion"), "", "Nombre", System.Data.DataViewRowState.CurrentRows);
                    foreach (DataRowView r in dvCfg)
                    {
                        string ensamblado = r["DATOS"].ToString();
                        if (ensamblado.Length > 0)
                        {
                            // cargar el ensamblado
                            Assembly at = Assembly.Load(ensamblado);
                            if (at != null)
                            {
                                s_references.Add(MetadataReference.CreateFromFile(at.Location));
                            }
                        }
                    }
                }
            }
            return s_references;
        }

        /// <summary>
        /// Discards any compiled bytes and recompiles without tracing, so the result reflects the
        /// current source, and a cached entry counts as success. Empty source returns true with
        /// empty errors and leaves state untouched.
        /// </summary>
        public bool Test(out string errors)
        {
            errors = string.Empty;

            if (string.IsNullOrEmpty(this.codigo))
                return true;

            pCode = null;
            pSymbols = null;
            CompilarCodigo(false);
            errors = this.compilationErrors;

            return pCode == null ? false : true;
        }
        #endregion


        /// <summary>
        /// Disposing also runs Reset, which unloads the script context and clears the source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            if (disposing) Reset();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
