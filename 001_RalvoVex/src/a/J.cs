using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Assistant settings of a grid column (E.CntGridUsuarioColumn.AsignaAsistente): icon, FROM,
	/// WHERE, ORDER BY, returned data field, size, focused control and the fields to show.
	/// </summary>
	internal class J
	{
		private string icono;
		private string from;
		private string where;
		private string order;
		private string dataField;
		private int width;
		private int height;
		private int controlFoco;
		private readonly List<j> campos = new List<j>();

		public void A(string value) { icono = value; }
		public void a(string value) { from = value; }
		public string a() { return from; }
		public void B(string value) { where = value; }
		public string B() { return where; }
		public void b(string value) { order = value; }
		public string b() { return order; }
		public void C(string value) { dataField = value; }
		public string C() { return dataField; }
		public void A(int value) { width = value; }
		public int c() { return width; }
		public void a(int value) { height = value; }
		public int D() { return height; }
		public void B(int value) { controlFoco = value; }
		public List<j> E() { return campos; }
	}
}
