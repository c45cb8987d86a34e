using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DraviVex;
using RalvoVex;
using TorvoDex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The report control loading a collection, and the tree list's column
    /// options. A collection of the program (Colecciones) is only filled from SQL Server or past the
    /// vault, so the one handed to the report here answers just what Carga reads: its objects and
    /// their fields.
    /// </summary>
    public class ReportAndTreeTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        /// <summary>
        /// An object of interface T whose calls are answered by name and arguments.
        /// </summary>
        private sealed class Doble<T> : RealProxy
        {
            private readonly Func<string, object[], object> responde;

            private Doble(Func<string, object[], object> responde) : base(typeof(T)) => this.responde = responde;

            public static T Crea(Func<string, object[], object> responde) => (T)new Doble<T>(responde).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var llamada = (IMethodCallMessage)msg;
                return new ReturnMessage(responde(llamada.MethodName, llamada.Args), null, 0, llamada.LogicalCallContext, llamada);
            }
        }

        private static IItemColeccion Objeto(Dictionary<string, object> campos) =>
            Doble<IItemColeccion>.Crea((metodo, args) => metodo == "get_Item" ? new Valor(campos[(string)args[0]]) : throw new NotSupportedException(metodo));

        private static IColecciones Coleccion(params IItemColeccion[] objetos)
        {
            var lista = new VB6Collection<IItemColeccion>();
            foreach (IItemColeccion objeto in objetos)
                lista.Add(objeto);
            return Doble<IColecciones>.Crea((metodo, args) => metodo == "get_Objetos" ? lista : throw new NotSupportedException(metodo));
        }

        // Carga shows one row per object of the collection, each column with the object's field of
        // the column's key; the object is the row's item, and a second Carga replaces the rows.
        [Fact]
        public void CntReport_CargaShowsOneRowPerObjectOfTheCollection()
        {
            var informe = new CntReport();
            informe.Columns.Add(0, "Nombre", 100, true).Key = "Nombre";
            informe.Columns.Add(1, "Saldo", 80, true).Key = "Saldo";
            IItemColeccion ventas = Objeto(new Dictionary<string, object> { ["Nombre"] = "Ventas", ["Saldo"] = 12.5m });
            IItemColeccion compras = Objeto(new Dictionary<string, object> { ["Nombre"] = "Compras", ["Saldo"] = 3m });

            informe.Carga(Coleccion(ventas, compras));

            var tabla = (DataTable)((GridControl)informe.Controls[0]).DataSource;
            Assert.Equal(2, informe.Rows.Count);
            Assert.Equal(new object[] { "Compras", 3m }, tabla.Rows[1].ItemArray);
            informe.FocusedRow = informe.Rows[1];
            Assert.Equal(3m, informe.GetValue("Saldo").ToObject());
            Assert.Same(compras, informe.FocusedRow.Record.Tag.ToObject());

            informe.Carga(Coleccion(ventas));

            Assert.Equal(1, informe.Records.Count);
            Assert.Equal("Ventas", informe.Rows[0].Record[0].Value.ToObject());
        }

        // The column options act on the tree: removing, moving and sorting columns are the tree's
        // own options, and resizing is each column's.
        [Fact]
        public void CntTreeList_ColumnOptionsActOnTheTreeAndItsColumns()
        {
            using (var form = new Form())
            {
                var lista = new CntTreeList();
                form.Controls.Add(lista);
                form.Show();
                Application.DoEvents();
                ICntTreeList arbol = lista;
                ICntTreeListColumn nombre = arbol.Columns.Add(0, "Nombre", 100, true);

                arbol.AllowColumnRemove = false;
                arbol.AllowColumnReorder = false;
                arbol.AllowColumnSort = false;
                arbol.AllowColumnResize = false;

                TreeListOptionsCustomization opciones = ((TreeList)lista).OptionsCustomization;
                Assert.False(opciones.AllowQuickHideColumns);
                Assert.False(opciones.AllowColumnMoving);
                Assert.False(opciones.AllowSort);
                Assert.False(nombre.Resizable);
            }
        }
    }
}
