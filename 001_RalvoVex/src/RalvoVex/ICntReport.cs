/*
 * Declares the contract of a report grid control built from columns, records and rows. Data can be
 * given as an IColecciones through Carga and the Coleccion property, or as the Records and Columns
 * types declared in the ICntReport files. Selection and focus are exposed both as IItem values and
 * as rows. Hit testing maps a point either to an ICntReportHitTestInfo or straight to an IItem.
 * User actions come back through the events at the end.
 */
using DraviVex;
using WelveRia;
using TorvoDex;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Microsoft.VisualBasic;

using System;
using System.Windows.Forms;

namespace RalvoVex;

public interface ICntReport : IControl, IControlResizable, IControlFont
{
  bool OcultarAgregar { get; set; }

  bool OcultarMenu { get; set; }

  bool MostrarRegistros { get; set; }

  bool EditOnDoubleClick { get; set; }

  bool DeshabilitarShowDblClik { get; set; }

  /// <summary>
  /// Carga takes the same IColecciones type that the Coleccion property gets and sets.
  /// </summary>
  void Carga(IColecciones coleccion);

  IColecciones Coleccion { get; set; }

  void Refrescar();

  void ClearContent();

  /// <summary>
  /// SelectedItem works in IItem terms, while FocusedRow, SelectedRows and SelectedItems work in
  /// ICntReportRow terms.
  /// </summary>
  IItem SelectedItem { get; set; }

  int Columna { get; }

  int Fila { get; }

  int IdDoc { get; }

  /// <summary>
  /// MultiSeleccion is a separate property from MultipleSelection below. The contract does not say
  /// whether setting one changes the other.
  /// </summary>
  bool MultiSeleccion { get; set; }

  ICntReportRows SelectedItems { get; }

  int Columnas { get; }

  ICntReportRows Rows { get; }

  bool HabilitarMarkup { get; set; }

  /// <summary>
  /// Takes a field name as a string, while ICntTreeList.GetValue takes a Valor.
  /// </summary>
  Valor GetValue(string nombreCampo);

  bool AllowColumnRemove { get; set; }

  bool AllowColumnReorder { get; set; }

  bool AllowColumnResize { get; set; }

  bool AllowColumnSort { get; set; }

  bool AllowEdit { get; set; }

  bool AllowGroup { get; set; }

  bool AutoColumnSizing { get; set; }

  ICntReportColumns Columns { get; }

  bool EnableMarkup { get; set; }

  ICntReportRow FocusedRow { get; set; }

  bool FocusSubItems { get; set; }

  /// <summary>
  /// InsertRecord takes a position and returns the new record, whereas Records.Add takes no
  /// position.
  /// </summary>
  ICntReportRecord InsertRecord(int index);

  bool MultipleSelection { get; set; }

  void Populate();

  ICntReportRecords Records { get; }

  void Redraw();

  ICntReportRows SelectedRows { get; }

  /// <summary>
  /// HitTest and HitTestItem take the same x and y. The first returns column, row, item and code
  /// details; the second returns an IItem.
  /// </summary>
  ICntReportHitTestInfo HitTest(int x, int y);

  IItem HitTestItem(int x, int y);

  /// <summary>
  /// A cell is chosen here by a row and a column together.
  /// </summary>
  void EditItem(ICntReportRow row, ICntReportColumn column);

  void ExportarTexto(string path);

  bool OLEDragActivo { get; set; }

  int EnableDragDrop(string clipboardString, XTPReportDragDrop dragDrop);

  void ExportarColeccion();

  /// <summary>
  /// The new modifier on each delegate and event hides any same-named member from IControl,
  /// IControlResizable or IControlFont. Subscribers through ICntReport therefore get these argument
  /// types.
  /// </summary>
  new delegate void ItemClickEventHandler(object sender, ReportItemClickEventArgs args);
  new delegate void CntReportValueChaningEventHandler(object sender, CntReportValueChangingEventArgs args);
  new delegate void CntReportValueChangedEventHandler(object sender, CntReportValueChangedEventArgs args);
  new delegate void CntReportInplaceButtonDownEventHandler(object sender, CntReportInplaceButtonDownEventArgs args);
  new delegate void CntReportRowDblClickEventHandler(object sender, CntReportRowDblClickEventArgs args);
  new delegate void CntReportItemCheckEventHandler(object sender, CntReportItemCheckEventArgs args);
  new delegate void CntReportBeginEditEventHandler(object sender, CntReportBeginEditEventArgs args);
  new delegate void CntReportOLEDragOverEventHandler(object sender, OLEDragOverEventArgs args);
  new delegate void CntReportOLEDragDropEventHandler(object sender, OLEDragDropEventArgs args);
  new delegate void CntReportOLEStartDragEventHandler(object sender, OLEStartDragEventArgs args);
  new delegate void CntReportOLECompleteDragEventHandler(object sender, OLECompleteDragEventArgs args);
  new delegate void CntReportDragDropEventHandler(object sender, DragDropEventArgs args);
  new delegate void CntReportRecordsDroppedHandler(object sender, RecordsDroppedEventArgs args);
  new event ItemClickEventHandler ItemClick;
  /// <summary>
  /// SelectionChanged uses the plain EventHandler, so its arguments carry no selection data.
  /// </summary>
  new event EventHandler SelectionChanged;
  new event CntReportValueChaningEventHandler ValueChanging;
  new event CntReportValueChangedEventHandler ValueChanged;
  new event CntReportInplaceButtonDownEventHandler InplaceButtonDown;
  new event CntReportRowDblClickEventHandler RowDblClick;
  new event CntReportItemCheckEventHandler ItemCheck;
  new event CntReportBeginEditEventHandler BeginEdit;
  /// <summary>
  /// The OLE drag events, DragDrop and RecordsDropped each have their own argument type.
  /// </summary>
  new event CntReportOLEDragOverEventHandler OLEDragOver;
  new event CntReportOLEDragDropEventHandler OLEDragDrop;
  new event CntReportOLEStartDragEventHandler OLEStartDrag;
  new event CntReportOLECompleteDragEventHandler OLECompleteDrag;
  new event CntReportDragDropEventHandler DragDrop;
  new event CntReportRecordsDroppedHandler RecordsDropped;
}
