using DraviVex;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The property grid's typed rows. The grid itself and its category rows stop at the vault
    /// while being built, and so do the number and decimal rows; the others are built here.
    /// </summary>
    public class PropertyGridTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        // AddChildItem builds the row class of the type asked for, keeps the title and value, and
        // adds the row both to Childs and to the row's own child rows.
        [Theory]
        [InlineData(PropertyItemType.PropertyItemString, typeof(CntPropertyGridItemEdString))]
        [InlineData(PropertyItemType.PropertyItemBool, typeof(CntPropertyGridItemEdBool))]
        [InlineData(PropertyItemType.PropertyItemColor, typeof(CntPropertyGridItemEdColor))]
        [InlineData(PropertyItemType.PropertyItemDate, typeof(CntPropertyGridItemEdDate))]
        [InlineData(PropertyItemType.PropertyItemFont, typeof(CntPropertyGridItemEdFont))]
        [InlineData(PropertyItemType.PropertyItemPicture, typeof(CntPropertyGridItemEdPicture))]
        [InlineData(PropertyItemType.PropertyItemOption, typeof(CntPropertyGridItemEdOption))]
        [InlineData(PropertyItemType.PropertyItemEnumFlags, typeof(CntPropertyGridItemEdEnumFlags))]
        [InlineData(PropertyItemType.PropertyItemMultilineString, typeof(CntPropertyGridItemEdMultiline))]
        public void AddChildItem_BuildsTheTypedRow(PropertyItemType tipo, System.Type clase)
        {
            var padre = new CntPropertyGridItemEdString("Cliente", "C1");

            var hija = padre.AddChildItem(tipo, "Campo", "valor");

            Assert.IsType(clase, hija);
            Assert.Equal(tipo, hija.Type);
            Assert.Equal("valor", (string)hija.Value);
            Assert.Equal("valor", hija.DefaultValue);
            Assert.Equal("Campo", ((CntPropertyGridItemEd)hija).Properties.Caption);
            Assert.Same(hija, Assert.Single(padre.Childs.Values));
            Assert.Same(hija, padre.ChildRows[0]);
        }

        // MaskedText shows the caption of the constraint whose Data is the row's value, and
        // writing it renames that constraint.
        [Fact]
        public void MaskedText_IsTheCaptionOfTheValuesConstraint()
        {
            var fila = new CntPropertyGridItemEdOption("Estado", 2);
            fila.Constraints.Add("Abierto", 1);
            fila.Constraints.Add("Cerrado", 2);

            Assert.Equal("Cerrado", fila.MaskedText);

            fila.MaskedText = "Terminado";

            Assert.Equal(new[] { "Abierto", "Terminado" }, fila.Constraints.Keys);
        }

        // A row whose ReadOnly was never set reads as editable; writing MaskedText while the
        // value matches no constraint, or while the row holds no value, renames nothing.
        [Fact]
        public void UnsetReadOnlyAndUnmatchedMaskedText_LeaveTheRowAsItIs()
        {
            var fila = new CntPropertyGridItemEdOption("Estado", 3);
            fila.Constraints.Add("Abierto", 1);

            Assert.False(fila.ReadOnly);
            fila.MaskedText = "Terminado";
            fila.Value = null;
            fila.MaskedText = "Terminado";

            Assert.Equal(new[] { "Abierto" }, fila.Constraints.Keys);
        }

        // Writing a constraint through the indexer with a Data value replaces the entry that
        // reading with the same Data finds.
        [Fact]
        public void ConstraintIndexer_WritesTheEntryItReadsByData()
        {
            var fila = new CntPropertyGridItemEdOption("Estado", 2);
            fila.Constraints.Add("Abierto", 1);
            fila.Constraints.Add("Cerrado", 2);

            fila.Constraints[2] = new CntPropertyGridItemConstraint("Terminado", 2);

            Assert.Equal("Terminado", fila.Constraints[2].Caption);
            Assert.Equal(new[] { "Abierto", "Terminado" }, fila.Constraints.Keys);
        }
    }
}
