using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DraviVex;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Clears the service locator for one test and puts back the one the other tests set, so a
    /// control is built as the code leaves it with no locator. Used by every class that builds
    /// controls or screens; the tests run one at a time (TestRunSettings.cs).
    /// </summary>
    internal sealed class SinLocalizador : IDisposable
    {
        private static readonly FieldInfo Proveedor = typeof(GalmeTix).GetField("s_locatorProvider", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object previo = Proveedor.GetValue(null);

        public SinLocalizador() => Proveedor.SetValue(null, null);

        public void Dispose() => Proveedor.SetValue(null, previo);
    }

    /// <summary>
    /// The layout containers' own rules, with no service locator: the tab control, its pages and the
    /// control-array rules they rest on.
    /// </summary>
    [Collection("Servicios")]
    public class ContainersTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        // InsertItem puts a new AhoraTab at the position with its caption and keeps each page's
        // Index equal to its position; RemoveItem renumbers the pages after it.
        [Fact]
        public void CntTab_InsertAndRemoveKeepEachIndexAtItsPosition()
        {
            using (var tab = new CntTab())
            {
                IAhoraTab a = tab.InsertItem(0, "A", null, 0);
                IAhoraTab c = tab.InsertItem(1, "C", null, 0);
                IAhoraTab b = tab.InsertItem(1, "B", null, 0);

                Assert.Equal(new[] { "A", "B", "C" }, Enumerable.Range(0, tab.ItemCount).Select(i => tab.Item(i).Text));
                Assert.Equal(new[] { 0, 1, 2 }, new[] { a.Index, b.Index, c.Index });

                tab.RemoveItem(0);
                Assert.Equal(new[] { 0, 1 }, new[] { b.Index, c.Index });
                Assert.Same(tab, ((Control)b).Parent);

                tab.RemoveAll();
                Assert.Equal(0, tab.ItemCount);
            }
        }

        // Content given at insertion fills its page; Selected follows the selected page.
        [Fact]
        public void CntTab_ContentFillsItsPageAndSelectedFollowsTheSelection()
        {
            using (var tab = new CntTab())
            using (var contenido = new CntScrollPanel())
            {
                IAhoraTab datos = tab.InsertItem(0, "Datos", contenido, 0);
                IAhoraTab otros = tab.InsertItem(1, "Otros", null, 0);
                Assert.Same(contenido, datos.ControlContenido);
                Assert.Equal(DockStyle.Fill, contenido.Dock);

                otros.Selected = true;
                Assert.Same(otros, tab.Selected);
                Assert.False(datos.Selected);
            }
        }

        // VB6-style control arrays: an element's index is the number after the last "_" of its name,
        // and the bounds and count come from the elements on the same form; a name without an index
        // is no array.
        [Fact]
        public void ControlArray_IndexBoundsAndCountComeFromTheNames()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var panel = new Panel();
                form.Controls.Add(panel);
                var elementos = new[] { "tab_5", "tab_0", "tab_2" }.Select(n => new CntTab { Name = n }).ToArray();
                form.Controls.Add(elementos[0]);
                panel.Controls.Add(elementos[1]);
                panel.Controls.Add(elementos[2]);
                var suelto = new CntTab { Name = "tabSuelto" };
                form.Controls.Add(suelto);
                form.Controls.Add(new CntTab { Name = "otro_1" });

                IControlArray cinco = elementos[0];
                Assert.Equal(new[] { 5, 0, 5, 3 }, new[] { cinco.Index, cinco.LBound, cinco.UBound, cinco.Count });
                Assert.Equal(2, ((IControlArray)elementos[2]).Index);
                Assert.Equal(new[] { -1, 0 }, new[] { ((IControlArray)suelto).Index, ((IControlArray)suelto).Count });
            }
        }

        // A page fills a lone child; a second child sets the first back to no docking; after a
        // removal the remaining child fills again only if it is resizable.
        [Theory]
        [InlineData(true, DockStyle.Fill)]
        [InlineData(false, DockStyle.None)]
        public void AhoraTab_FillsOnlyALoneChild(bool restaRedimensionable, DockStyle esperado)
        {
            using (var pagina = new AhoraTab())
            {
                Control primero = restaRedimensionable ? new CntTab() : new Panel();
                var segundo = new Panel();
                pagina.Controls.Add(primero);
                Assert.Equal(DockStyle.Fill, primero.Dock);

                pagina.Controls.Add(segundo);
                Assert.Equal(DockStyle.None, primero.Dock);

                primero.Dock = DockStyle.Top;
                pagina.Controls.Remove(segundo);
                Assert.Equal(esperado, primero.Dock);
            }
        }
    }
}
