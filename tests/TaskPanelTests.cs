using System.Linq;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using DevExpress.XtraBars.Navigation;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The task panel's groups and items, on a plain form with no service locator.
    /// </summary>
    public class TaskPanelTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        private static CntTaskPanel EnFormulario(Form form)
        {
            var panel = new CntTaskPanel();
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return panel;
        }

        // A group joins the panel's elements and an item its group's; items count from 1 within
        // their group.
        [Fact]
        public void GroupsAndItems_JoinTheAccordion()
        {
            using (var form = new Form())
            {
                var panel = EnFormulario(form);
                var ventas = (CntTaskPanelGroup)panel.Groups.Add(1, "Ventas");
                var pedidos = ventas.Items.Add(10, "Pedidos", XTPTaskPanelItemType.xtpTaskItemTypeLink);
                var facturas = ventas.Items.Add(11, "Facturas", XTPTaskPanelItemType.xtpTaskItemTypeLink, 2);

                Assert.Same(ventas, Assert.Single(panel.Groups.Values));
                Assert.Equal(new AccordionControlElement[] { ventas }, panel.Elements);
                Assert.Equal(ElementStyle.Group, ventas.Style);
                Assert.Equal(new[] { pedidos, facturas }, ventas.Elements.Cast<ICntTaskPanelItem>());
                Assert.Equal(new[] { 10, 11 }, ventas.Items.Select(i => i.Id));
                Assert.Equal("Facturas", ((CntTaskPanelItem)facturas).Text);
                Assert.Equal(2, facturas.Index);
            }
        }

        // Remove on an item or a group only takes it off the accordion, while Clear on the groups
        // empties both the collection and the panel.
        [Fact]
        public void Remove_LeavesTheCollections_ClearEmptiesThePanel()
        {
            using (var form = new Form())
            {
                var panel = EnFormulario(form);
                var ventas = panel.Groups.Add(1, "Ventas");
                var compras = panel.Groups.Add(2, "Compras");
                var pedidos = ventas.Items.Add(10, "Pedidos", XTPTaskPanelItemType.xtpTaskItemTypeLink);
                var facturas = ventas.Items.Add(11, "Facturas", XTPTaskPanelItemType.xtpTaskItemTypeLink);

                pedidos.Remove();
                compras.Remove();

                Assert.Equal(1, facturas.Index);
                Assert.Equal(2, ventas.Items.Count);
                Assert.Equal(new AccordionControlElement[] { (CntTaskPanelGroup)ventas }, panel.Elements);
                Assert.Equal(2, panel.Groups.Count);

                panel.Groups.Clear();

                Assert.Equal(0, panel.Groups.Count);
                Assert.Empty(panel.Elements);
            }
        }
    }
}
