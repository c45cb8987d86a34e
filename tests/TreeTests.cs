using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tree grid's rows. CntTree itself, with its keyed nodes, stops at the vault while being
    /// built (its palette name and column names are hidden strings), and so does CntGantt.
    /// </summary>
    public class TreeTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        // Populate turns the records into nodes; each row finds its record again through the key
        // kept in the node's hidden first cell, and knows its depth, parent and children.
        [Fact]
        public void TreeList_RowsFindTheirRecords()
        {
            using (var form = new Form())
            {
                var lista = new CntTreeList();
                form.Controls.Add(lista);
                form.Show();
                Application.DoEvents();
                ICntTreeList arbol = lista;
                arbol.Columns.Add(0, "Nombre", 100, true).Key = "nombre";
                var almacen = arbol.Records.Add();
                almacen.AddItem("Almacén");
                var estante = almacen.Childs.Add();
                estante.AddItem("Estante");
                arbol.Populate();

                var fila = arbol.Rows[0];
                var hija = fila.Childs[0];

                Assert.Equal(1, arbol.Rows.Count);
                Assert.Same(almacen, fila.Record);
                Assert.Null(fila.ParentRow);
                Assert.Same(estante, hija.Record);
                Assert.Equal(1, hija.RowTreeLevel);
                Assert.Same(almacen, hija.ParentRow.Record);
                Assert.Same(estante, arbol.Rows.FindRowInTree(estante).Record);

                arbol.FocusedRow = hija;

                Assert.Equal("Estante", (string)arbol.GetValue("nombre"));
                Assert.Equal("Estante", (string)arbol.GetValue(0));
            }
        }
    }
}
