using System;
using System.Linq;
using System.Reflection;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The scripting engine (CntScriptControl): C# compiled with Roslyn and loaded, with no service
    /// locator. The developer console (FrmConsola) is not tested here: building it reads hidden
    /// strings.
    /// </summary>
    [Collection("Servicios")]
    public class ScriptingTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        private const string Codigo = "public class Calculo { public int Suma(int a, int b) { return a + b; } public void Nada() { } }";

        // AddCode compiles the class at once; Procedures loads it and lists each public method with
        // its number of arguments and whether it returns a value.
        [Fact]
        public void AddCode_CompilesAClassAndListsItsProcedures()
        {
            using (var script = new CntScriptControl())
            {
                script.AddCode(Codigo);

                ICntScriptProcedures procedimientos = script.Procedures;
                Assert.True(procedimientos.ContainsKey("Suma"));
                ICntScriptProcedure suma = procedimientos.Values.Single(p => p.Name == "Suma");
                Assert.Equal(2, suma.NumArgs);
                Assert.True(suma.HasReturnValue);
                Assert.False(procedimientos.Values.Single(p => p.Name == "Nada").HasReturnValue);
                Assert.True(script.Test(out string errores));
                Assert.Equal(string.Empty, errores);
            }
        }

        // With no code the procedure list is empty; new code given by AddCode replaces the
        // procedures of the code that was loaded before it.
        [Fact]
        public void Procedures_EmptyWithoutCode_AndFollowTheNewCode()
        {
            using (var script = new CntScriptControl())
            {
                Assert.Equal(0, script.Procedures.Count);

                script.AddCode(Codigo);
                Assert.True(script.Procedures.ContainsKey("Suma"));

                script.AddCode("public class Resto { public int Resta(int a, int b) { return a - b; } }");
                Assert.True(script.Procedures.ContainsKey("Resta"));
                Assert.False(script.Procedures.ContainsKey("Suma"));
            }
        }

        // GenerarEnsamblado (how the DDA screens are compiled): good code gives a loaded assembly
        // whose class runs; code with errors gives none, and the compiler's errors.
        [Fact]
        public void GenerarEnsamblado_LoadsGoodCodeAndReportsErrors()
        {
            string errores = null;
            Assembly ensamblado = CntScriptControl.GenerarEnsamblado(Codigo, ref errores);
            object calculo = Activator.CreateInstance(ensamblado.GetType("Calculo"));
            Assert.Equal(5, calculo.GetType().GetMethod("Suma").Invoke(calculo, new object[] { 2, 3 }));

            Assert.Null(CntScriptControl.GenerarEnsamblado("public class Mal { int x = ; }", ref errores));
            Assert.Contains("error CS", errores);
        }
    }
}
