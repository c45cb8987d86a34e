/*
 * Declares a tree list control contract. Its Records hold child records and are shown as Rows,
 * alongside Columns, a focused column and row, and selected rows. Populate, Redraw, Refrescar,
 * Actualiza and ExpandAll are separate parameterless calls.
 */
using AhoraAuxiliares;
using DraviVex;
using WelveRia;

using System.Windows.Forms;

namespace RalvoVex;

public interface ICntTreeList : IControl, IControlResizable, IControlFont
{

  bool OcultarAgregar { get; set; }

  bool OcultarMenu { get; set; }

  void Refrescar();

  void SetImageList(ICntImageList imageList);

  int Columna { get; }

  ICntTreeListRows Rows { get; }

  /// <summary>
  /// GetValue takes a Valor column, whereas ICntReport.GetValue takes a field name string. ColIndex
  /// maps a key string to an int.
  /// </summary>
  Valor GetValue(Valor columna);

  int ColIndex(string key);

  void Actualiza();

  bool HabilitarMarkup { get; set; }

  bool AllowGroup { get; set; }

  bool AllowColumnRemove { get; set; }

  bool AllowColumnReorder { get; set; }

  bool AllowColumnSort { get; set; }

  bool AllowColumnResize { get; set; }

  bool AllowEdit { get; set; }

  ICntTreeListColumns Columns { get; }

  void ExpandAll();

  ICntTreeListColumn FocusedColumn { get; }

  ICntTreeListRow FocusedRow { get; set; }

  void Populate();

  ICntTreeListRecords Records { get; }

  void Redraw();

  ICntTreeListRows SelectedRows { get; }

  void ExportarTexto(string path);

  /// <summary>
  /// The four delegates pair with the four events below, each re-declared with new so handlers get
  /// these argument types.
  /// </summary>
  new delegate void ItemClickEventHandler(object sender, TreeListItemClickEventArgs args);
  new delegate void CntTreeListValueChangedEventHandler(object sender, CntTreeListValueChangedEventArgs args);
  new delegate void CntTreeListRowRClickEventHandler(object sender, CntTreeListRowRClickEventArgs args);
  new delegate void CntTreeListItemCheckEventHandler(object sender, CntTreeListItemCheckEventArgs args);
  new event ItemClickEventHandler ItemClick;
  new event CntTreeListItemCheckEventHandler ItemCheck;
  new event CntTreeListRowRClickEventHandler RowRClick;
  new event CntTreeListValueChangedEventHandler ValueChanged;
}
