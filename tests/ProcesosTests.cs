/*
 * Checks that a collection's Seleccionar gets its list screen from the service locator and returns
 * the item chosen there. Each test installs a provider that registers a stub form for
 * IfrmListaColeccion. The stub adds every instance of itself to a static list, so the test can
 * find the screen that the catalogue built. Dispose disposes those forms and puts back the
 * provider that was in place before, read through reflection from its private static field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AhoraObjLinks;
using DraviVex;
using Microsoft.Extensions.DependencyInjection;
using RalvoVex;
using TorvoDex;
using WelveRia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A collection's list screen: the catalogue hands out the list screen registered for
    /// collections (an add-on registers it through AddAhoraERPServices), and Seleccionar returns
    /// the item chosen on it.
    /// </summary>
    [Collection("Servicios")]
    public class ListaColeccionTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so previo holds the provider from
        /// before this test's swap, and Dispose can restore exactly that one.
        /// </summary>
        private static readonly FieldInfo Proveedor = typeof(GalmeTix).GetField("s_locatorProvider", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object previo = Proveedor.GetValue(null);

        public ListaColeccionTests() =>
            GalmeTix.SetLocatorProvider(new ServiceCollection().AddDraviVexServices().AddTransient<IfrmListaColeccion, ListaDePrueba>().BuildServiceProvider());

        public void Dispose()
        {
            // Clearing the static list keeps a later test's Assert.Single from counting forms from
            // this one.
            ListaDePrueba.Abiertas.ForEach(l => l.Dispose());
            ListaDePrueba.Abiertas.Clear();
            Proveedor.SetValue(null, previo);
        }

        // Seleccionar asks the catalogue for a list screen; the catalogue gives the registered one,
        // the collection keeps it as its screen, and the item chosen there comes back.
        [Fact]
        public void Seleccionar_ReturnsTheItemChosenOnTheRegisteredListScreen()
        {
            var objetos = GalmeTix.Current.GetService<IObjetos>();
            // Only the catalogue is given; every other argument is null.
            var coleccion = new Colecciones(null, objetos, null, null);

            IItem elegido = coleccion.Seleccionar();

            // Exactly one screen was built, and it was asked about this collection, so the
            // catalogue handed out the registered stub.
            var lista = Assert.Single(ListaDePrueba.Abiertas);
            Assert.Same(coleccion, lista.Pedida);
            Assert.NotNull(elegido);
            Assert.Same(lista.Elegido, elegido);
        }

        /// <summary>
        /// A list screen as an add-on supplies it: a plain form that answers Seleccionar with an
        /// item of its own and remembers the collection it was asked about.
        /// </summary>
        public sealed class ListaDePrueba : System.Windows.Forms.Form, IfrmListaColeccion
        {
            /// <summary>
            /// The locator builds each instance itself, so this static list is how the test reaches
            /// the one that was built.
            /// </summary>
            public static readonly List<ListaDePrueba> Abiertas = new List<ListaDePrueba>();

            public IColecciones Pedida;
            /// <summary>
            /// Built from the locator while the stub is constructed, so a provider must already be
            /// installed by then.
            /// </summary>
            public readonly IItem Elegido = new Item(null, GalmeTix.Current.GetService<IObjetos>(), null, null, null);

            public ListaDePrueba() => Abiertas.Add(this);

            /// <summary>
            /// Records the collection it was asked about and returns the same item every time.
            /// </summary>
            public IItemColeccion Seleccionar(IColecciones aObject, IForm aPropietario = null)
            {
                Pedida = aObject;
                return Elegido;
            }

            public void Carga(IColecciones aCol, IForm aPropietario = null, bool aModoSeleccionar = false, eModo_Func aModoForm = eModo_Func.eModo_Form) => throw new NotSupportedException();

            // The rest of the form contract is not used by the list's callers.
            string IControl.Tag { get => (string)Tag; set => Tag = value; }
            /// <summary>
            /// Any of these members reached by a caller throws, so the test fails instead of
            /// passing on a default value.
            /// </summary>
            IControl IForm.ActiveControl { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            IBelbeRia IForm.Icon { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            IControlCollection IForm.Controls => throw new NotSupportedException();
            public IControl FindControl(string name) => throw new NotSupportedException();
            /// <summary>
            /// Plain auto-properties, so setting them works without any side effect.
            /// </summary>
            public int CaptionIdRecurso { get; set; }
            public string CaptionControl { get; set; }
            public void Invoca(MethodInvoker method) => throw new NotSupportedException();
            public object InvocaRet(IForm.FuncObject function) => throw new NotSupportedException();
            public void Show(FormShowConstants Modal = FormShowConstants.vbModeless, IForm OwnerForm = null) => throw new NotSupportedException();
            public IItem Objeto { get; set; }
            public bool IsClosing => false;
            public bool AgenteAsociado { get; set; }
            public List<string> AgentesIA { get; set; }
            public bool AyudaAsociada { get; set; }
            public List<string> NodosAyuda { get; set; }
            public int TextWidth(string text) => throw new NotSupportedException();
            public void OnResize() => throw new NotSupportedException();
            public event EventHandler Activate;
            public event IForm.QueryUnloadHandler QueryUnload;
            public event IForm.UnloadHandler Unload;
            public event EventHandler PersonalizacionCargada;
            /// <summary>
            /// Paint subscriptions are accepted and dropped.
            /// </summary>
            event EventHandler IForm.Paint { add { } remove { } }
            public IVB6Collection<IControl> LoadControls(string objetoOrigen = null) => throw new NotSupportedException();
            public bool EObjeto_Actualiza(IItem objeto, bool verbose = false) => throw new NotSupportedException();
            public void HabilitaBotones(IItemColeccion objeto, bool cargaProcesos = false) => throw new NotSupportedException();
            public void MuestraAyuda(bool reinicia) => throw new NotSupportedException();
            public void MuestraAgente(bool reinicia) => throw new NotSupportedException();
            public bool Carga(IItemColeccion objeto) => throw new NotSupportedException();
            public bool Carga(IItemColeccion objeto, IForm propietario = null) => throw new NotSupportedException();
            public bool Carga(IItem objeto, IForm propietario = null) => throw new NotSupportedException();
            public void Refresca(IItemColeccion objeto = null) => throw new NotSupportedException();
            public IEnumerable<Control> ControlesFormulario() => throw new NotSupportedException();
            public void EjecutaScript(string metodo, object[] parametros) => throw new NotSupportedException();
            public void ReseteaScript() => throw new NotSupportedException();
            public void ConfigurarControles() => throw new NotSupportedException();
            public void ConfigurarFormulario() => throw new NotSupportedException();
            public bool TienePersonalizacion => false;
            public bool PriorizaSelectForm { get; set; }
        }
    }
}
