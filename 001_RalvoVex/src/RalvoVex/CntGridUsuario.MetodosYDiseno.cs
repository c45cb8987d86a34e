/*
 * Adapts a DevExpress grid user control to the DraviVex control interfaces. Geometry and
 * visibility members forward to the base control, and column set-up methods swap the editors
 * registered in gridControl.RepositoryItems for masks, buttons and value lists. Row navigation and
 * hit testing go to gridView, and locked columns are refreshed from pLockedRefreshArray into Array
 * by matching the Bookmark column. Column configuration is written through pCn as SQL, with
 * failures reported to pTr, and the user layout is saved to the registry. The row appearance font,
 * grouping and the designer set-up of the grid, view and background worker complete the control.
 */
using DraviVex;
using TorvoDex;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using DevExpress.XtraTab;
using DsUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Versioning;

namespace RalvoVex {
  public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl, ICntGridUsuario,
  DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont {

    /// <summary>
    /// Each explicit DraviVex.IControl member below reads or writes the same-named base control
    /// property, so callers using the interface see the real WinForms bounds and visibility.
    /// </summary>
    int DraviVex.IControl.Left {
      get {
        return base.Left;
      }
      set {
        base.Left = value;
      }
    }
    string DraviVex.IControl.Name {
      get {
        return base.Name;
      }
    }
    int DraviVex.IControl.Top {
      get {
        return base.Top;
      }
      set {
        base.Top = value;
      }
    }
    int DraviVex.IControl.Width {
      get {
        return base.Width;
      }
      set {
        base.Width = value;
      }
    }
    int DraviVex.IControl.Height {
      get {
        return base.Height;
      }
      set {
        base.Height = value;
      }
    }
    /// <summary>
    /// Passes x, y, z and aa straight to base.SetBounds as left, top, width and height, so a call
    /// that omits the last two sets width and height to 0.
    /// </summary>
    void DraviVex.IControl.SetBounds(int x, int y, int z = 0, int aa = 0) {
      base.SetBounds(x, y, z, aa);
    }
    bool DraviVex.IControl.Visible {
      get {
        return base.Visible;
      }
      set {
        base.Visible = value;
      }
    }
    /// <summary>
    /// Requires column to be a GridColumn. Any previous editor is removed from the repository and
    /// detached first, so an empty EditMask leaves the column with no custom editor.
    /// </summary>
    public void SetColumnEditMask(ICntGridUsuarioColumn column) {
      GridColumn tmpColumn = column as GridColumn;
      // Inicializamos si ya estaba habilitado con otra mascara
      if (tmpColumn.ColumnEdit != null) {
        RepositoryItemTextEdit rtext = tmpColumn.ColumnEdit as RepositoryItemTextEdit;
        gridControl.RepositoryItems.Remove(rtext);
        tmpColumn.ColumnEdit = null;
      }
      // Habilitamos la nueva mascara
      if (column.EditMask.Length > 0) {
        RepositoryItemTextEdit rtext = new RepositoryItemTextEdit();
        // DaysAgo only caps input at 3 characters with no mask. The five other known masks get a
        // SimpleMaskManager whose EditMask comes from EquivalenceMask, with a space as
        // placeholder. Any other value throws, and because the old editor is already detached the
        // column is then left without one.
        switch (column.EditMask) {
          case AhoraMascara.DaysAgo:
            rtext.MaxLength = 3;
            break;
          case AhoraMascara.Currency:
          case AhoraMascara.Date:
          case AhoraMascara.DateTime:
          case AhoraMascara.Numeric:
          case AhoraMascara.Percentage:
            rtext.UseMaskAsDisplayFormat = true;
            rtext.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.SimpleMaskManager));
            rtext.MaskSettings.Set("EditMask", LorlaRo.GeneralUtils.EquivalenceMask(column.EditMask));
            rtext.MaskSettings.Set("MaskType", column.EditMask);
            rtext.MaskSettings.Set("PlaceHolder", ' ');
            break;
          default:
            throw new InvalidOperationException("Not found conversion method to: " + column.EditMask + " mask");
        }

        // The editor is named "rei" plus the column's DataField, the same prefix SetColumnButton
        // uses for its button editors.
        rtext.Name = "rei" + column.DataField;
        gridControl.RepositoryItems.Add(rtext);
        tmpColumn.ColumnEdit = rtext;
      }
    }
    /// <summary>
    /// Handles three cases: enabling on a column with no editor, enabling on an image combo column
    /// (which is replaced), and disabling. Enabling on a column whose editor is of any other kind
    /// does nothing.
    /// </summary>
    public void SetColumnButton(ICntGridUsuarioColumn column, bool enable) {
      GridColumn tmpColumn = column as GridColumn;
      if (enable && tmpColumn.ColumnEdit == null) {
        RepositoryItemButtonEdit rtext = new RepositoryItemButtonEdit();
        rtext.TextEditStyle = TextEditStyles.Standard;
        rtext.Name = "rei" + column.DataField;
        gridControl.RepositoryItems.Add(rtext);
        tmpColumn.ColumnEdit = rtext;
        // Si el campo no es modificable, podemos mostrar el boton
        if (column.Locked)
          tmpColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        // The handler captures tmpColumn and reads AbsoluteIndex when the click happens, so
        // GridButtonClick reports the column's position at click time.
        rtext.ButtonClick += delegate (object sender, ButtonPressedEventArgs e) {
          OnButtonClick(tmpColumn.AbsoluteIndex);
        };
        // Esto es necesario ya que cuando el control es un RepositoryItemImageComboBox
        // ignora el apunte del grid
      } else if (enable && tmpColumn.ColumnEdit is RepositoryItemImageComboBox) {
        RepositoryItemButtonEdit rtext = new RepositoryItemButtonEdit();
        rtext.Name = "rei" + column.DataField;
        gridControl.RepositoryItems.Add(rtext);
        rtext.TextEditStyle = TextEditStyles.DisableTextEditor;
        RepositoryItemImageComboBox rOld = tmpColumn.ColumnEdit as RepositoryItemImageComboBox;
        tmpColumn.ColumnEdit = rtext;
        tmpColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;

        // The first item's image becomes the button glyph only when the combo's images are an
        // SvgImageCollection; a bitmap collection leaves the default button.
        if (rOld.Items.Count > 0 && rOld.Items[0].ImageIndex > -1) {
          rtext.Buttons[0].Kind = ButtonPredefines.Glyph;
          if (rOld.Items[0].Images is SvgImageCollection) {
            SvgImageCollection tmp = (SvgImageCollection)rOld.Items[0].Images;
            rtext.Buttons[0].ImageOptions.SvgImage = tmp[rOld.Items[0].ImageIndex];
          }
        }

        rtext.ButtonClick += delegate (object sender, ButtonPressedEventArgs e) {
          OnButtonClick(tmpColumn.AbsoluteIndex);
        };
        // The old combo is removed from the repository only after the column has been switched to
        // the new editor.
        gridControl.RepositoryItems.Remove(rOld);
      } else if (!enable && tmpColumn.ColumnEdit != null) {
        // Removes the current editor from the repository, treating it as the button editor created
        // by the enable branches.
        RepositoryItemButtonEdit rtext = tmpColumn.ColumnEdit as RepositoryItemButtonEdit;
        gridControl.RepositoryItems.Remove(rtext);
        rtext = null;
      }
    }
    /// <summary>
    /// Raises GridButtonClick, if anyone subscribed, with the absolute column index.
    /// </summary>
    protected void OnButtonClick(int colIndex) {
      GridButtonClick?.Invoke(this, new GridButtonClickEventArgs(colIndex));
    }
    /// <summary>
    /// Reuses the column's image combo if it has one, otherwise creates and registers "reiCombo"
    /// plus Nombre. Items with an image go into the combo; if none has an image, the column gets a
    /// lookup editor built from the DataTable instead.
    /// </summary>
    public void SetColumnValueItems(ICntGridUsuarioColumn column, DraviVex.IValueItems valueItems) {
      SvgImageCollection svgImages = new SvgImageCollection();
      ImageCollection Images = new ImageCollection();
      SvgImage svg = null;
      Image img = null;
      RepositoryItemImageComboBox riic = null;
      bool LoadImage = false;
      if ((column as GridColumn).ColumnEdit != null &&
        (column as GridColumn).ColumnEdit is RepositoryItemImageComboBox)
        riic = (column as GridColumn).ColumnEdit as RepositoryItemImageComboBox;
      else {
        riic = new RepositoryItemImageComboBox();
        riic.Name = "reiCombo" + column.Nombre;
        gridControl.RepositoryItems.Add(riic);
      }
      // The Value/DisplayText table is filled for every item but is only used by the lookup branch
      // at the end.
      DataTable dt = new DataTable();
      dt.Columns.Add(new DataColumn("Value", typeof(object)));
      dt.Columns.Add(new DataColumn("DisplayText", typeof(string)));
      foreach (DraviVex.IValueItem item in valueItems) {
        DataRow dr = dt.NewRow();
        dr["Value"] = item.Value.ToObject();
        dr["DisplayText"] = item.DisplayText;
        if (item.DisplayImage != null) {
          object value = null;
          // Numeric values are parsed from their string form to short for Int16 and to int
          // otherwise, so combo item values match the column's data type; other values become
          // strings.
          if (item.Value.IsTrueNumeric()) {
            // Liberias no contemplan SmallInt por lo que convertimos a short explícitamente
            if (item.Value.GetTypeCode() == TypeCode.Int16) {
              value = short.Parse((string)item.Value);
            } else {
              value = int.Parse((string)item.Value);
            }
          } else {
            value = item.Value.ToString();
          }
          if (item.DisplayImage.IsSvg) {
            svg = item.DisplayImage.ToSvg();
            svgImages.Add(svg);
            // The item's image index is the position just added to its collection: the third SVG
            // item gets index 2.
            riic.Items.Add(new ImageComboBoxItem("", value, svgImages.Count - 1));
          } else {
            img = item.DisplayImage.ToBitmap();
            Images.AddImage(img);
            riic.Items.Add(new ImageComboBoxItem("", value, Images.Images.Count - 1));
          }
          LoadImage = true;
        }
        dt.Rows.Add(dr);
      }
      dt.AcceptChanges();
      // When any SVG image was added, the SVG collection becomes SmallImages; the bitmap
      // collection is used only when no SVG items exist.
      if (LoadImage) {
        if (svgImages.Count > 0) {
          riic.SmallImages = svgImages;
        } else {
          riic.SmallImages = Images;
        }
        riic.GlyphAlignment = HorzAlignment.Center;
        gridControl.RepositoryItems.Add(riic);
        (column as GridColumn).ColumnEdit = riic;
        return;
      }
      // Without images, values map to text through the table. For example, items (1, "Yes") and
      // (2, "No") show "Yes" and "No" for cell values 1 and 2, and an empty string for null.
      RepositoryItemLookUpEdit rckLook = new RepositoryItemLookUpEdit();
      rckLook.Name = "reiLook" + column.DataField; ;
      rckLook.ValueMember = "Value";
      rckLook.DisplayMember = "DisplayText";
      rckLook.NullText = "";
      rckLook.DataSource = dt;
      gridControl.RepositoryItems.Add(rckLook);
      (column as GridColumn).ColumnEdit = rckLook;
    }
    /// <summary>
    /// MoveFirst, MoveLast, MoveNext and MovePrevious move the focused row in gridView.
    /// </summary>
    public void MoveFirst() {
      gridView.MoveFirst();
    }
    public void MoveLast() {
      gridView.MoveLast();
    }
    public void MoveNext() {
      gridView.MoveNext();
    }
    public void MovePrevious() {
      gridView.MovePrev();
    }
    /// <summary>
    /// Y is treated as a screen coordinate and paired with the cursor's current screen X, then
    /// converted to client coordinates. Any negative handle, including group rows, returns -1.
    /// </summary>
    public int RowContaining(decimal Y) {
      Point test = this.PointToClient(new Point(Cursor.Position.X, Convert.ToInt32(Y)));
      GridHitInfo info = gridView.CalcHitInfo(test);
      if (info.RowHandle > -1) {
        return info.RowHandle;
      } else
        return -1;
    }

    /// <summary>
    /// Unlike RowContaining, X is not converted to client coordinates and Y is taken from the
    /// cursor's screen position; returns the hit column's absolute index or -1.
    /// </summary>
    public int ColContaining(decimal X) {
      Point test = new Point(Convert.ToInt32(X), Cursor.Position.Y);
      GridHitInfo info = gridView.CalcHitInfo(test);
      if (info.Column != null) {
        return info.Column.AbsoluteIndex;
      } else
        return -1;

    }
    /// <summary>
    /// True while backgroundWorker1 is still running its DoWork handler.
    /// </summary>
    public bool IsBusy {
      get {
        return backgroundWorker1.IsBusy;
      }
    }
    /// <summary>
    /// Deletes one row of pArray at the position held in Bookmark; does nothing when no array is
    /// bound.
    /// </summary>
    public void Delete() {
      if (pArray == null) {
        return;
      }
      pArray.DeleteRows((int)Bookmark, 1);
    }
    public decimal RowTop(int RowNum) {
      // Gets the cell in the focused column for RowNum from the current view info. The top is in
      // view pixels, and 0 means no cell info was found for that row.
      GridCellInfo row = (gridView.GetViewInfo() as GridViewInfo).GetGridCellInfo(RowNum, gridView.FocusedColumn);
      if (row != null) {
        return row.Bounds.Top;
      }
      return 0;
    }
    public void RefetchRow(DraviVex.Valor Bookmark = null) {
      // Funcionalidad no implementada en este grid no vinculado a BD
    }
    void ICntGridUsuario.RefrescarInterno() {
      RefrescarInterno();
    }
    /// <summary>
    /// Copies fresh values for columns with Locked false and LockedTabla true from
    /// pLockedRefreshArray into Array. Rows are matched on their Bookmark values, and the method
    /// returns early when there is no refresh table, no such column or no Bookmark column.
    /// </summary>
    internal void RefrescarInterno() {
      if (pLockedRefreshArray == null) {
        return;
      }

      IEnumerable<GridColumn> RefreshCols = gridView.Columns.Where(x => x.GetCampoGrid().Locked == false &&
        x.GetCampoGrid().LockedTabla == true);
      if (RefreshCols.Count() == 0) {
        return;
      }

      int ColumnBookmark = -1;
      // Searches from the last column back, so if several columns are named Bookmark the last one
      // is used.
      for (int i = pArray.AsDataTable().Columns.Count - 1; i >= 0; i--) {
        if (pArray.AsDataTable().Columns[i].ColumnName == "Bookmark") {
          ColumnBookmark = i;
          break;
        }
      }
      // Si no hemos encontrado la columna Bookmark
      if (ColumnBookmark == -1)
        return;
      IXArrayDB arrDestino = Array;
      for (int i = arrDestino.LowerBound(1); i <= arrDestino.UpperBound(1); i++) {
        // The Bookmark cell must hold an int. It is placed in the Select filter: a value of 7
        // gives "Bookmark = 7".
        int BookmarkCommand = (int)arrDestino[i, ColumnBookmark];
        DataRow[] result = pLockedRefreshArray.Select("Bookmark = " + BookmarkCommand);
        // Only a single match is copied. Zero or duplicate matches leave the row unchanged.
        if (result.Length == 1) {
          DataRow linea = result[0];
          foreach (ICntGridUsuarioColumn column in RefreshCols) {
            // Target columns are found by name in pArray's table, so each refreshed column's
            // Nombre must exist there and in the refresh table.
            arrDestino[i, pArray.AsDataTable().Columns[column.Nombre].Ordinal] =
              new DraviVex.Valor(linea[column.Nombre]);
          }
        }
      }
    }
    /// <summary>
    /// Fills the ConfGridCampoInsert template with idGrid and the column's settings, then runs it
    /// on pCn. Booleans become 0 or 1, quotes in text fields are doubled, and empty optional texts
    /// become NULL. Any failure is traced as an error and not rethrown, so the caller is not told.
    /// </summary>
    public void InsertarCampoConf(int idGrid, ICampoGrid campo) {
      string Sql = "";
      string Msg = "";
      try {
        Sql = LorlaRo.CUtil.Sprintf(DaoCommon.FCommon.yo.ConfGridCampoInsert, idGrid, campo.Column.DataField,
            LorlaRo.CUtil.SqlString(campo.Column.Caption, true),
            Convert.ToInt32(campo.Column.Visible), Convert.ToInt32(campo.Locked), Convert.ToInt32(campo.LockedTabla), Convert.ToInt32(campo.Obligado),
            Convert.ToInt32(campo.NoTabStop),
            LorlaRo.CUtil.SubstStr(LorlaRo.CUtil.VGetNumber(campo.Column.Width), ",", ".", DraviVex.VbCompareMethod.vbBinaryCompare, false),
            Convert.ToInt32(campo.Totales),
            campo.Column.VisibleIndex, LorlaRo.CUtil.VGetString(campo.Column.NumberFormat),
            LorlaRo.CUtil.SubstStr(campo.Default, "'", "''", DraviVex.VbCompareMethod.vbBinaryCompare, false),
            string.IsNullOrEmpty(campo.HeadTip) ? "NULL" : ("'" + LorlaRo.CUtil.SqlString(campo.HeadTip, false) + "'"),
            Convert.ToInt32(campo.Column.FetchStyle),
            campo.Column.BackColor, campo.ForeColor, campo.ReglaColor,
            LorlaRo.CUtil.SubstStr(campo.Combo, "'", "''", DraviVex.VbCompareMethod.vbBinaryCompare, false),
            LorlaRo.CUtil.SubstStr(campo.ComboWhere, "'", "''", DraviVex.VbCompareMethod.vbBinaryCompare, false),
            LorlaRo.CUtil.SubstStr(campo.ComboInner, "'", "''", DraviVex.VbCompareMethod.vbBinaryCompare, false),
            Convert.ToInt32(campo.RowRefreshCombo),
            Convert.ToInt32(campo.Nueva), string.IsNullOrEmpty(campo.Sustitucion) ? "NULL" : LorlaRo.CUtil.SqlString(campo.Sustitucion, true),
            string.IsNullOrEmpty(campo.FormulaSelect) ? "NULL" : LorlaRo.CUtil.SqlString(campo.FormulaSelect, true),
            string.IsNullOrEmpty(campo.ValueItems) ? "NULL" : LorlaRo.CUtil.SqlString(campo.ValueItems, true),
            Convert.ToInt32(campo.EsResId));

        if (!pCn.ExecuteSql(Sql, out Msg)) {
          throw new Exception(Msg);
        }
      } catch (Exception e) {
        pTr.Trace(TorvoDex.TracerOrigen.TError, "CntGridUsuario", "InsertarCampoConf", 0, e.Message, false);
      }

    }
    #region "IControlFont"
    /// <summary>
    /// The control's font is the grid rows' font, and the style and name properties below all
    /// modify it.
    /// </summary>
    public override Font Font {
      get {
        return gridView.Appearance.Row.Font;
      }
      set {
        gridView.Appearance.Row.Font = value;
      }
    }
    [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool FontBold {
      get {
        return gridView.Appearance.Row.Font.Bold;
      }
      set {
        // Each style setter replaces the row font with CambiaEstilo's result for that one style
        // and flag, leaving the other properties to that helper.
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaEstilo(FontStyle.Bold, value);
      }
    }
    [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool FontItalic {
      get {
        return gridView.Appearance.Row.Font.Italic;
      }
      set {
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaEstilo(FontStyle.Italic, value);
      }
    }
    [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool FontUnderline {
      get {
        return gridView.Appearance.Row.Font.Underline;
      }
      set {
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaEstilo(FontStyle.Underline, value);
      }
    }
    [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool FontStrikethru {
      get {
        return gridView.Appearance.Row.Font.Strikeout;
      }
      set {
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaEstilo(FontStyle.Strikeout, value);
      }
    }
    [DefaultValue("Tahoma"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public string FontName {
      get {
        return gridView.Appearance.Row.Font.Name;
      }
      set {
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaFuente(nuevoNombre: value);
      }
    }
    /// <summary>
    /// Converts between the decimal size exposed to callers and the float size of the Font.
    /// </summary>
    [DefaultValue(8.25), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public decimal FontSize {
      get {
        return (decimal)gridView.Appearance.Row.Font.Size;
      }
      set {
        gridView.Appearance.Row.Font = gridView.Appearance.Row.Font.CambiaFuente(nuevoTamanyo: (float)value);
      }
    }
    #endregion

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool PermitirGuardarConfiguracionUsuario {
      get {
        // A pIdGrid of -1 means the grid id has not been resolved, so DameIdGrid runs first.
        // Saving is then allowed only when both flags are on and the id is below 1.
        if (pIdGrid == -1)
          DameIdGrid();
        return pPermitirGuardarConfiguracion && pSesionPermiteGuardarConfiguracion && pIdGrid < 1;
      }
      set {
        pPermitirGuardarConfiguracion = value;
        // Column moving and quick hiding follow the control and session flags only; the grid id is
        // not consulted here.
        gridView.OptionsCustomization.AllowColumnMoving = pPermitirGuardarConfiguracion && pSesionPermiteGuardarConfiguracion;
        gridView.OptionsCustomization.AllowQuickHideColumns = pPermitirGuardarConfiguracion && pSesionPermiteGuardarConfiguracion;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool RestaurandoLayoutUsuario {
      get {
        // Returns pLayoutRegistryApply.
        return pLayoutRegistryApply;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool ConfiguracionUsuarioAplicada {
      get {
        // Returns pHasPersonalizacionUser.
        return pHasPersonalizacionUser;
      }
    }
    [Description("Si está activo se mostrará un panel con una animación indicando que los registros se están cargando")]
    [Category("Ahora")]
    [DefaultValue(false)]
    public bool MuestraPanelCarga {
      get {
        return pMuestraPanelCarga;
      }
      set {
        pMuestraPanelCarga = value;
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool PrevaleceEstiloSobreFoco {
      get {
        return pPrevaleceEstiloSobreFoco;
      }
      set {
        pPrevaleceEstiloSobreFoco = value;
      }
    }
    public void GuardarConfiguracionUsuario() {
      // Nothing is saved in design mode. The trace line already reads
      // PermitirGuardarConfiguracionUsuario, which may trigger the DameIdGrid lookup.
      if (pDesignMode) {
        return;
      }
      Traza("GuardarConfiguracionUsuario", "Inicio " + PermitirGuardarConfiguracionUsuario);
      if (PermitirGuardarConfiguracionUsuario) {
        string rutaCompleta = RutaConfiguracionUsuario();
        // An empty path from RutaConfiguracionUsuario skips the registry write.
        if (rutaCompleta.Length > 0) {
          gridView.SaveLayoutToRegistry(rutaCompleta);
        }
      }
    }
    public void AjustarColumnasAutomaticamente() {
      gridView.BestFitColumns();
      if (!string.IsNullOrEmpty(ColumnaEscalada)) {
        // Best fit runs first, then SetColumnsWidth reapplies the widths when a scaled column is
        // named, so the fitted widths don't replace it.
        SetColumnsWidth();
      }
    }
    public void AgrupaColumna(string columna, EAccionTrasAgruparColumnaGrid accionTrasAgrupar = EAccionTrasAgruparColumnaGrid.EDefecto) {
      // An unknown column name is ignored. With EDefecto the groups are left as the grid shows
      // them after grouping.
      GridColumn gridColumn = Columna(columna) as GridColumn;
      if (gridColumn == null) {
        return;
      }
      gridColumn.Group();
      if (accionTrasAgrupar != EAccionTrasAgruparColumnaGrid.EDefecto) {
        TrasAgrupar(accionTrasAgrupar);
      }
    }
    public void DesagrupaColumna(string columna, EAccionTrasAgruparColumnaGrid accionTrasAgrupar = EAccionTrasAgruparColumnaGrid.EDefecto) {
      GridColumn gridColumn = Columna(columna) as GridColumn;
      if (gridColumn == null) {
        return;
      }
      gridColumn.UnGroup();
      if (accionTrasAgrupar != EAccionTrasAgruparColumnaGrid.EDefecto) {
        TrasAgrupar(accionTrasAgrupar);
      }
    }
    public void EliminaAgrupacion() {
      this.gridView.ClearGrouping();
    }
    private void TrasAgrupar(EAccionTrasAgruparColumnaGrid accion) {
      // EDefecto and any other value fall to the default case and do nothing.
      switch (accion) {
        case EAccionTrasAgruparColumnaGrid.EExpandeTodosGrupos:
          gridView.ExpandAllGroups();
          break;
        case EAccionTrasAgruparColumnaGrid.EColapsaTodosGrupos:
          gridView.CollapseAllGroups();
          break;
        default:
          break;
      }
    }

    #region Component Designer generated code
    protected override void Dispose(bool disposing) {
      // Disposes the designer's container (bar manager and tooltip controller) before the base
      // cleanup.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Component Designer generated code
    #region Component Designer
    /// <summary>
    /// AutoPopulateColumns is off, so the grid shows only columns added explicitly. The group panel
    /// is hidden, and the background worker's DoWork and completion handlers are wired here.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.gridControl = new CntGridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this._handle = new BarManager(components);
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._handle)).BeginInit();
      this.SuspendLayout();
      // 
      // gridControl
      // 
      this.gridControl.Dock = DockStyle.Fill;
      this.gridControl.Location = new System.Drawing.Point(0, 0);
      this.gridControl.MainView = this.gridView;
      this.gridControl.Name = "gridControl";
      this.gridControl.Size = new System.Drawing.Size(406, 274);
      this.gridControl.TabIndex = 0;
      this.gridControl.ToolTipController = this.toolTipController;
      this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
      // 
      // gridView
      // 
      this.gridView.DetailHeight = 302;
      this.gridView.GridControl = this.gridControl;
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.AutoPopulateColumns = false;
      this.gridView.OptionsEditForm.PopupEditFormWidth = 686;
      this.gridView.OptionsView.ShowGroupPanel = false;
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.System_ComponentModel_BackgroundWorker_DoWork);
      this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
      // 
      // CntGridUsuario
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.gridControl);
      this.Name = "CntGridUsuario";
      this.Size = new System.Drawing.Size(406, 274);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._handle)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion Component Designer
  }

}
