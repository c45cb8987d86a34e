using DraviVex;
using RalvoVex;

namespace A
{
	/// <summary>
	/// One field of a column assistant (J.E()), in the order IAsistente.AddField takes them: name,
	/// description, type, size, auto size, data field, search field, format.
	/// </summary>
	internal class j
	{
		private string campo;
		private string descripcion;
		private ETipoDato tipo;
		private Valor tamanyo;
		private bool autoSize;
		private bool dataField;
		private bool busqueda;
		private EFormatoCampo formato;

		public void A(string value) { campo = value; }
		public string A() { return campo; }
		public void a(string value) { descripcion = value; }
		public string a() { return descripcion; }
		public void A(ETipoDato value) { tipo = value; }
		public ETipoDato B() { return tipo; }
		public void A(Valor value) { tamanyo = value; }
		public Valor b() { return tamanyo; }
		public void A(bool value) { autoSize = value; }
		public bool C() { return autoSize; }
		public void a(bool value) { dataField = value; }
		public bool c() { return dataField; }
		public void B(bool value) { busqueda = value; }
		public bool D() { return busqueda; }
		public void A(EFormatoCampo value) { formato = value; }
		public EFormatoCampo d() { return formato; }
	}
}
