namespace A
{
	/// <summary>
	/// The editor inside RalvoVex.ComboUsuario: a grid lookup that also keeps the first autoscale
	/// dimensions of its combo (ComboUsuario.ScaleControl sets them).
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal class R : DevExpress.XtraEditors.GridLookUpEdit
	{
		internal System.Drawing.SizeF pSizeF;
	}
}
