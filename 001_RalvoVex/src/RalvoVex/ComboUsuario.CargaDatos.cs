/*
 * Manages the rows behind a grid lookup combo, which come either from a server-mode source or from
 * an in-memory list. UsaConsultaServidor decides the mode: an explicit ConsultaServidor wins, and
 * otherwise the row count of the combo's query is compared with a session threshold and the key
 * column is checked, with the result cached. CargarDataSource rebuilds the query through
 * ObtenerConsultaServidor and creates an EntityServerModeSource typed by the key column. It then
 * gives that source an EF Core FromSqlRaw query from the ERP context and may open a popup that was
 * requested earlier. AddItem fills an in-memory list, Clear resets the editor, Recargar and
 * Refresh reload while keeping the text, and MuestraAsistente shows the rows in an external
 * assistant. pEsquema is filled lazily on first use and shared by the query builders.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using TorvoDex;
using LorlaRo;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.EntityFrameworkCore;

namespace RalvoVex
{
	public partial class ComboUsuario : XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
	{
		/// <summary>
		/// Setting true loads the server source at once. Setting false or null detaches the data
		/// source, and null also leaves the choice of mode to UsaConsultaServidor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool? ConsultaServidor
		{
			get
			{
				return pConsultaServidor;
			}
			set
			{
				pConsultaServidor = value;
				if (value.HasValue && value.Value)
				{
					CargarDataSource();
				}
				else
				{
					((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource = null;
				}
			}
		}

		/// <summary>
		/// Returns false in design mode, otherwise the explicit ConsultaServidor value, and
		/// otherwise a result computed once and cached in pConsultaServidorCalculada.
		/// </summary>
		private bool UsaConsultaServidor()
		{
			if (pDesignMode)
			{
				return false;
			}
			if (pConsultaServidor.HasValue)
			{
				return pConsultaServidor.Value;
			}
			// Only a fully computed result is cached. The early false returns for an empty
			// Descripcion, an empty query or a parse failure leave the cache null, so these checks
			// run again on the next call.
			if (!pConsultaServidorCalculada.HasValue)
			{
				if (string.IsNullOrEmpty(Descripcion))
				{
					return false;
				}
				string text = ConsultaCombo();
				if (string.IsNullOrEmpty(text))
				{
					return false;
				}
				CadenaSqlSelect value;
				try
				{
					value = CadenaSqlSelect.ParseSql(text);
				}
				catch
				{
					return false;
				}
				// Rows of the combo query are counted through the connection cache and compared
				// with a session parameter. For example, with a threshold of 500 a 1200-row query
				// goes on to the key check, while a 300-row query stays out of server mode without
				// it.
				int num = conexion.CuentaRegistrosCache(text, pSqlParams);
				int num2 = (int)conexion.Sesion.ParametroValor(aou.atu.zm(), null);
				bool value2 = false;
				if (num >= num2)
				{
					// Server mode also needs the key check to pass, because the server source
					// identifies rows through its KeyExpression.
					value2 = ValoresClaveUnicos(value, num);
				}
				pConsultaServidorCalculada = value2;
			}
			return pConsultaServidorCalculada.Value;
		}

		/// <summary>
		/// Logs the grid's data error twice, once through Traza and once through the connection
		/// tracer, and marks it handled so the grid does not report it itself.
		/// </summary>
		private void OnDataError(object sender, ColumnViewDataErrorEventArgs e)
		{
			Traza(aou.atu.ahP(), aou.atu.wp() + e.DataException.Message + aou.atu.BD() + e.DisplayMessage);
			conexion.Tr.Trace(TracerOrigen.TError, aou.atu.zt(), aou.atu.ahP(), 0, e.DataException.Message, false);
			e.Handled = true;
		}

		private void CargarDataSource()
		{
			string text = ObtenerConsultaServidor();
			Traza(aou.atu.ahp(), aou.atu.ahl() + text);
			EntityServerModeSource entityServerModeSource;
			// The ERP context is resolved once from GalmeTix.Current and then kept for later
			// loads.
			if (contextoErp == null)
			{
				DraviVex.GalmeTix current = DraviVex.GalmeTix.Current;
				contextoErp = current.GetService<IDbContextERP>();
			}
			// An empty rebuilt query, which ObtenerConsultaServidor also returns after an error,
			// is replaced by a fixed query text.
			if (string.IsNullOrEmpty(text))
			{
				text = aou.atu.ahQ();
			}
			entityServerModeSource = null;
			// A new server source is created only when there is no source or the current one is of
			// another type, such as a ListaInternaCombo. An existing server source is reused with
			// its element type unchanged.
			if (((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource == null || !(((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource is EntityServerModeSource))
			{
				entityServerModeSource = CrearOrigenServidor(text);
				((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource = entityServerModeSource;
			}
			// The source is read back from the editor so that both the new and the reused case
			// continue with the same object.
			entityServerModeSource = (EntityServerModeSource)((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource;
			ConfiguraColumnas(bMuestraMemoria: false);
			// The entity query is assigned only once. Later loads keep the existing
			// QueryableSource even if the rebuilt SQL has changed.
			if (entityServerModeSource.QueryableSource == null)
			{
				entityServerModeSource.QueryableSource = CrearConsultaEntidades(text);
			}
			((Control)cboCombo).Enabled = Enabled;
			datosCargados = true;
			Traza(aou.atu.ahp(), $"{aou.atu.ahq()}{popupPendiente}{aou.atu.ahR()}{dwm}{aou.atu.ahr()}{inicializando}{aou.atu.ahS()}{seguirCambios}");
			// The popup opens only when a drop-down was requested, the control is visible, and seguirCambios
			// allows it. Otherwise dwy records that the request was deferred.
			if (popupPendiente && !dwm && base.Visible && !inicializando && seguirCambios)
			{
				if (!N)
				{
					((PopupBaseEdit)cboCombo).ShowPopup();
					// popupPendiente is reset so that the next load does not open the popup again.
					popupPendiente = false;
					// When a focus request is pending, the caret is placed at the end of the text
					// with nothing selected, dwy is set and dwq is cleared.
					if (dwq || N)
					{
						if (Enabled && ((TextEdit)cboCombo).MaskBox != null)
						{
							((Control)((TextEdit)cboCombo).MaskBox).Focus();
							((TextEdit)cboCombo).SelectionStart = ((Control)cboCombo).Text.Length;
							((TextEdit)cboCombo).SelectionLength = 0;
							dwy = true;
							dwq = false;
						}
					}
					// The text shown after opening is stored in ultimoTexto for later comparisons.
					ultimoTexto = ((Control)cboCombo).Text;
					if (abiertoPorBoton && Count() > 0)
					{
						((Control)((TextEdit)cboCombo).MaskBox).Focus();
					}
				}
			}
			else
			{
				dwy = true;
			}
			// dwm is cleared on every path, whether or not the popup opened.
			dwm = false;
		}

		/// <summary>
		/// Rewrites the combo's SELECT into the shape the server-mode entity expects. The key
		/// column chosen by CActiva and the other columns become fixed members, and FROM, WHERE,
		/// ORDER BY and concatenated queries are carried over. Any exception is traced and yields
		/// an empty string.
		/// </summary>
		private string ObtenerConsultaServidor()
		{
			try
			{
				if (string.IsNullOrEmpty(Descripcion))
				{
					return aou.atu.c();
				}
				string text = ConsultaCombo();
				CadenaSqlSelect cadenaSqlSelect = CadenaSqlSelect.ParseSql(text);
				if (pEsquema == null)
				{
					pEsquema = conexion.GetCachedSchema(text);
				}
				// The key column depends on CActiva: 1 selects schema column 0, 2 selects column
				// 1, and any other value selects column 2.
				DataColumn obj = ((CActiva == 1) ? pEsquema.Columns[0] : ((CActiva == 2) ? pEsquema.Columns[1] : pEsquema.Columns[2]));
				string value = aou.atu.zn();
				string value2 = aou.atu.zO();
				string text2 = aou.atu.zo();
				string text3 = aou.atu.c();
				string text4 = aou.atu.c();
				string text5 = aou.atu.c();
				string text6 = aou.atu.c();
				string text7 = aou.atu.c();
				string text8 = aou.atu.c();
				// This piece is included only when the source query already contains the same
				// text, compared without regard to case.
				if (text.Contains(aou.atu.zP(), StringComparison.OrdinalIgnoreCase))
				{
					text7 = aou.atu.zP();
				}
				int num = cadenaSqlSelect.CamposSelectSinAlias.Count;
				bool flag = true;
				// With no parsed select fields, for example a star select, schema column names are
				// used instead and capped at three, so a 5-column schema gives num = 3. flag =
				// false then makes every name lookup below read the schema.
				if (num == 0 && pEsquema.Columns.Count > 0)
				{
					num = pEsquema.Columns.Count;
					if (num > 3)
					{
						num = 3;
					}
					flag = false;
				}
				string text9 = aou.atu.c();
				if (num > 0)
				{
					// With CActiva 1 the first column is the key. Short and byte keys are wrapped
					// before the member suffix is added, and C1Descrip keeps the alias, or the
					// schema name when there are no parsed fields.
					if (CActiva == 1)
					{
						text9 = flag ? cadenaSqlSelect.CamposSelectSinAlias[0] : pEsquema.Columns[0].ColumnName;
						if (obj.DataType == typeof(short) || obj.DataType == typeof(byte))
						{
							text9 = aou.atu.zp() + text9 + aou.atu.j();
						}
						value = text9 + aou.atu.zQ();
						C1Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[0] : pEsquema.Columns[0].ColumnName);
						pConsultaServidorDisplayMember = aou.atu.zN();
					}
					else if (CActiva == 2 || CActiva == 3)
					{
						// With CActiva 2 or 3 the first column is only displayed, and it is
						// wrapped when it is not a string.
						DataColumn dataColumn = pEsquema.Columns[0];
						text9 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[0] : pEsquema.Columns[0].ColumnName);
						value = text9;
						if (dataColumn.DataType != typeof(string))
						{
							value = aou.atu.zR() + value + aou.atu.j();
						}
						value = value + aou.atu.zq();
						C1Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[0] : pEsquema.Columns[0].ColumnName);
						pConsultaServidorDisplayMember = aou.atu.ahN();
					}
				}
				if (num > 1)
				{
					int num3 = 1;
					switch (CActiva)
					{
					case 1:
					case 3:
						{
							// The numeric suffix used in the second column's piece becomes 2 only
							// for CActiva 3 when the first piece contains a given text. Otherwise
							// it stays 1.
							if (CActiva == 3 && value.Contains(aou.atu.ahs()))
							{
								num3 = 2;
							}
							DataColumn dataColumn = pEsquema.Columns[1];
							text9 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[1] : pEsquema.Columns[1].ColumnName);
							if (dataColumn.DataType == typeof(string))
							{
								value2 = aou.atu.ad() + text9 + aou.atu.ahT() + num3 + aou.atu.CH();
							}
							else
							{
								value2 = aou.atu.aht() + text9 + aou.atu.ahU() + num3 + aou.atu.CH();
							}
							C2Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[1] : pEsquema.Columns[1].ColumnName);
							break;
						}
					// With CActiva 2 the second column is the key, so it gets the same short or
					// byte wrapping as the first column gets for CActiva 1.
					case 2:
						text9 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[1] : pEsquema.Columns[1].ColumnName);
						if (obj.DataType == typeof(short) || obj.DataType == typeof(byte))
						{
							text9 = aou.atu.zp() + text9 + aou.atu.j();
						}
						value2 = aou.atu.ad() + text9 + aou.atu.zQ();
						C2Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[1] : pEsquema.Columns[1].ColumnName);
						break;
					}
				}
				if (num > 2)
				{
					// With CActiva 1 or 2 the third column is a plain value wrapped by type, and
					// with CActiva 3 it is the key with the small-integer wrapping.
					if (CActiva == 1 || CActiva == 2)
					{
						DataColumn dataColumn2 = pEsquema.Columns[2];
						text9 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[2] : pEsquema.Columns[2].ColumnName);
						if (dataColumn2.DataType == typeof(string))
						{
							text2 = aou.atu.ad() + text9 + aou.atu.zr();
						}
						else
						{
							text2 = aou.atu.aht() + text9 + aou.atu.ahu();
						}
						C3Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[2] : pEsquema.Columns[2].ColumnName);
					}
					else if (CActiva == 3)
					{
						text9 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[2] : pEsquema.Columns[2].ColumnName);
						if (obj.DataType == typeof(short) || obj.DataType == typeof(byte))
						{
							text9 = aou.atu.zp() + text9 + aou.atu.j();
						}
						text2 = aou.atu.ad() + text9 + aou.atu.zQ();
						C3Descrip = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[2] : pEsquema.Columns[2].ColumnName);
					}
				}
				if (!string.IsNullOrEmpty(cadenaSqlSelect.From))
				{
					text3 = cadenaSqlSelect.From;
				}
				if (!string.IsNullOrEmpty(cadenaSqlSelect.Where))
				{
					text4 = cadenaSqlSelect.Where;
				}
				// The ORDER BY is rewritten to point at the generated members. A 4-character
				// suffix is dropped, and a 5-character suffix is dropped but remembered in flag2
				// so that it can be appended again afterwards.
				if (!string.IsNullOrEmpty(cadenaSqlSelect.OrderBy))
				{
					text5 = cadenaSqlSelect.OrderBy;
					bool flag2 = true;
					string text11 = text5.Replace(aou.atu.K(), aou.atu.c(), StringComparison.OrdinalIgnoreCase).Trim();
					if (text11.EndsWith(aou.atu.uf(), StringComparison.OrdinalIgnoreCase))
					{
						text11 = text11.Substring(0, text11.Length - 4);
					}
					if (text11.EndsWith(aou.atu.uF(), StringComparison.OrdinalIgnoreCase))
					{
						flag2 = false;
						text11 = text11.Substring(0, text11.Length - 5);
					}
					string text12 = flag ? cadenaSqlSelect.CamposSelectSinAlias[0] : pEsquema.Columns[0].ColumnName;
					string text13 = flag ? cadenaSqlSelect.CamposSelectSoloAlias[0] : pEsquema.Columns[0].ColumnName;
					// The first column matches on its unaliased name, ignoring case, or on its
					// alias, case-sensitive and only when the alias differs from the name.
					if (text11.Equals(text12, StringComparison.OrdinalIgnoreCase))
					{
						text5 = aou.atu.k() + (CActiva == 1 ? aou.atu.zN() : aou.atu.ahN());
					}
					else if (text11.Equals(text13) && !text13.Equals(text12))
					{
						text5 = aou.atu.k() + (CActiva == 1 ? aou.atu.zN() : aou.atu.ahN());
					}
					else if (num > 1)
					{
						string text14 = (flag ? cadenaSqlSelect.CamposSelectSinAlias[1] : pEsquema.Columns[1].ColumnName);
						string text15 = (flag ? cadenaSqlSelect.CamposSelectSoloAlias[1] : pEsquema.Columns[1].ColumnName);
						if (text11.Equals(text14, StringComparison.OrdinalIgnoreCase))
						{
							text5 = aou.atu.k() + (CActiva == 1 ? aou.atu.ahN() : aou.atu.zN());
						}
						else if (text11.Equals(text15) && !text15.Equals(text14))
						{
							// Sorting by the second column, by name or by alias, maps to the
							// opposite member from the first column's branches.
							text5 = aou.atu.k() + (CActiva == 1 ? aou.atu.ahN() : aou.atu.zN());
						}
					}
					if (!flag2)
					{
						text5 = text5 + aou.atu.uF();
					}
					text6 = aou.atu.zT();
				}
				// Each concatenated query adds up to three of its fields, with a filler for
				// missing ones, followed by its own FROM and WHERE.
				if (cadenaSqlSelect.ConsultasConcatenadas != null && cadenaSqlSelect.ConsultasConcatenadas.Count > 0)
				{
					foreach (ConsultaConcatenada consultasConcatenada in cadenaSqlSelect.ConsultasConcatenadas)
					{
						CadenaSqlSelect consulta = consultasConcatenada.Consulta;
						string text16 = aou.atu.cV() + consulta.CamposSelectSinAlias[0];
						text16 = text16 + aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 1) ? consulta.CamposSelectSinAlias[1] : aou.atu.aT());
						text16 = text16 + aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 2) ? consulta.CamposSelectSinAlias[2] : aou.atu.aT());
						text16 = text16 + aou.atu.D() + consulta.From + aou.atu.D() + consulta.Where;
						text8 = text8 + aou.atu.aa() + text16;
					}
				}
				// Pieces are joined in a fixed order: optional prefix, column pieces, FROM, WHERE,
				// concatenated queries, then ORDER BY.
				return $"{aou.atu.cV()}{text7}{text6}{aou.atu.D()}{value}{value2}{text2}{aou.atu.D()}{text3}{aou.atu.D()}{text4}{text8}{aou.atu.D()}{text5}";
			}
			catch (Exception ex)
			{
				conexion.Tr.Trace(TracerOrigen.TError, aou.atu.zt(), aou.atu.zU(), 0, ex.Message, false);
				return aou.atu.c();
			}
		}

		/// <summary>
		/// Chooses the entity row type from the key column: string gives RowComboClaveString, and
		/// int, short or byte give RowComboClaveInt. Any other type leaves ElementType null.
		/// </summary>
		private EntityServerModeSource CrearOrigenServidor(string sql)
		{
			if (pEsquema == null)
			{
				pEsquema = conexion.GetCachedSchema(sql);
			}
			Type type = null;
			DataColumn dataColumn = ((CActiva == 1) ? pEsquema.Columns[0] : ((CActiva == 2) ? pEsquema.Columns[1] : pEsquema.Columns[2]));
			if (dataColumn.DataType == typeof(string))
			{
				type = typeof(RowComboClaveString);
			}
			if (dataColumn.DataType == typeof(int) || dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
			{
				type = typeof(RowComboClaveInt);
			}
			return new EntityServerModeSource
			{
				ElementType = type,
				KeyExpression = aou.atu.zN()
			};
		}

		/// <summary>
		/// Uses the same column choice as CrearOrigenServidor, so the query's row type matches the
		/// source's ElementType. It runs the SQL raw without parameters and without tracking, and
		/// returns null for other key types.
		/// </summary>
		private IQueryable CrearConsultaEntidades(string sql)
		{
			if (pEsquema == null)
			{
				pEsquema = conexion.GetCachedSchema(sql);
			}
			DataColumn dataColumn = ((CActiva == 1) ? pEsquema.Columns[0] : ((CActiva == 2) ? pEsquema.Columns[1] : pEsquema.Columns[2]));
			if (dataColumn.DataType == typeof(string))
			{
				return RelationalQueryableExtensions.FromSqlRaw<RowComboClaveString>(contextoErp.CombosString, sql, Array.Empty<object>()).AsNoTracking();
			}
			if (dataColumn.DataType == typeof(int) || dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
			{
				return RelationalQueryableExtensions.FromSqlRaw<RowComboClaveInt>(contextoErp.CombosInt, sql, Array.Empty<object>()).AsNoTracking();
			}
			return null;
		}

		/// <summary>
		/// Builds a query that selects only the key column over the same FROM and WHERE, and
		/// returns true only when its cached row count equals totalRegistros. For example, 1200
		/// against 1200 gives true, and 1150 against 1200 gives false.
		/// </summary>
		private bool ValoresClaveUnicos(CadenaSqlSelect consultaSql, int totalRegistros)
		{
			string text = consultaSql.ToString();
			if (pEsquema == null)
			{
				pEsquema = conexion.GetCachedSchema(text);
			}
			DataColumn dataColumn = ((CActiva == 1) ? pEsquema.Columns[0] : ((CActiva == 2) ? pEsquema.Columns[1] : pEsquema.Columns[2]));
			string text2 = aou.atu.zn();
			string text3 = aou.atu.c();
			string text4 = aou.atu.c();
			string text5 = aou.atu.zP();
			string text6 = aou.atu.c();
			string text7 = aou.atu.c();
			if (consultaSql.CamposSelectSinAlias.Count > 0)
			{
				// CActiva minus one maps 1, 2 and 3 to field indexes 0, 1 and 2.
				text7 = consultaSql.CamposSelectSinAlias[CActiva - 1];
			}
			else
			{
				text7 = pEsquema.Columns[CActiva - 1].ColumnName;
			}
			if (dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(byte))
			{
				text7 = aou.atu.zp() + text7 + aou.atu.j();
			}
			text2 = text7 + aou.atu.zQ();
			if (!string.IsNullOrEmpty(consultaSql.From))
			{
				text3 = consultaSql.From;
			}
			if (!string.IsNullOrEmpty(consultaSql.Where))
			{
				text4 = consultaSql.Where;
			}
			if (consultaSql.ConsultasConcatenadas != null && consultaSql.ConsultasConcatenadas.Count > 0)
			{
				foreach (ConsultaConcatenada consultasConcatenada in consultaSql.ConsultasConcatenadas)
				{
					CadenaSqlSelect consulta = consultasConcatenada.Consulta;
					string text8 = aou.atu.cV() + consulta.CamposSelectSinAlias[0];
					text8 = text8 + aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 1) ? consulta.CamposSelectSinAlias[1] : aou.atu.aT());
					text8 = text8 + aou.atu.ad() + ((consulta.CamposSelectSinAlias.Count > 2) ? consulta.CamposSelectSinAlias[2] : aou.atu.aT());
					text8 = text8 + aou.atu.D() + consulta.From + aou.atu.D() + consulta.Where;
					text6 = text6 + aou.atu.aa() + text8;
				}
			}
			string text9 = aou.atu.ahV() + text5 + aou.atu.D() + text2 + aou.atu.D() + text3 + aou.atu.D() + text4 + aou.atu.aX();
			return conexion.CuentaRegistrosCache(text9) == totalRegistros;
		}

		/// <summary>
		/// Filter mode 2 reads as starts-with and any other mode as contains. The setter subscribes
		/// OnAutoSearch for starts-with and unsubscribes it otherwise.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ETipoBusquedaCombos TipoBusquedaCombo
		{
			get
			{
				if (((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupFilterMode == (PopupFilterMode)2)
				{
					return ETipoBusquedaCombos.EBusquedaEmpiezaPor;
				}
				return ETipoBusquedaCombos.EBusquedaContiene;
			}
			set
			{
				if (value == ETipoBusquedaCombos.EBusquedaEmpiezaPor)
				{
					((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupFilterMode = (PopupFilterMode)2;
					cboCombo.Properties.AutoSearch += new LookUpEditAutoSearchEventHandler(OnAutoSearch);
				}
				else
				{
					((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupFilterMode = (PopupFilterMode)1;
					cboCombo.Properties.AutoSearch -= new LookUpEditAutoSearchEventHandler(OnAutoSearch);
				}
			}
		}

		/// <summary>
		/// Sets the same parser kind and filter condition on every auto search.
		/// </summary>
		private void OnAutoSearch(object sender, LookUpEditAutoSearchEventArgs e)
		{
			e.SetParameters((FindPanelParserKind)2, (FilterCondition)1);
		}

		public void Refresh()
		{
			// Lists filled by AddItem, marked by usaListaInterna, are not reloaded, because that would discard
			// the rows added by hand.
			if (!usaListaInterna)
			{
				Recargar();
			}
		}

		/// <summary>
		/// The first call on a combo with no data source creates an in-memory list and configures
		/// columns for it. Later calls add rows only while that list is the source, so with a
		/// server source attached nothing is added. Column names come from the current C1Nombre,
		/// C2Nombre and C3Nombre.
		/// </summary>
		public void AddItem(Valor C1, Valor C2 = null, Valor C3 = null)
		{
			if (((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource == null)
			{
				ListaInternaCombo listaInternaCombo2 = new ListaInternaCombo();
				((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource = listaInternaCombo2;
				usaListaInterna = true;
				ConfiguraColumnas(bMuestraMemoria: true);
			}
			if (usaListaInterna && ((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource is ListaInternaCombo)
			{
				ListaInternaCombo listaInternaCombo = (ListaInternaCombo)((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource;
				listaInternaCombo.Add(new RegistroCombo
				{
					C1Nombre = C1Nombre,
					C2Nombre = C2Nombre,
					C3Nombre = C3Nombre,
					C1Valor = C1,
					C2Valor = C2,
					C3Valor = C3
				});
				// listaInterna keeps a reference to the same list, and datosCargados marks the contents as changed
				// for Recargar.
				listaInterna = listaInternaCombo;
				datosCargados = true;
			}
		}

		/// <summary>
		/// seguirCambios is held false while the grid and editor are reset and set back to true at the end.
		/// Anything that checks it, such as opening the popup, is therefore suppressed during the
		/// reset.
		/// </summary>
		public void Clear()
		{
			seguirCambios = false;
			((RepositoryItemLookUpEditBase)cboCombo.Properties).DataSource = null;
			((CollectionBase)((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.Columns).Clear();
			((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.ClearColumnsFilter();
			((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.ClearColumnErrors();
			((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.ClearSorting();
			((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.RefreshData();
			((RepositoryItemGridLookUpEditBase)cboCombo.Properties).PopupView.RefreshEditor(true);
			// usaListaInterna is left unchanged, so Refresh still skips reloading after Clear. A
			// later AddItem creates a fresh list because DataSource is now null.
			listaInterna = null;
			((BaseEdit)cboCombo).EditValue = null;
			// ultimoTexto tracks the text after the value has been cleared.
			ultimoTexto = ((Control)cboCombo).Text;
			((Control)cboCombo).Refresh();
			seguirCambios = true;
		}

		/// <summary>
		/// Gets an assistant process from the connection, describes each column to it and loads it
		/// with the combo query. Returns the assistant's value, or null when Descripcion is empty,
		/// no assistant is returned, or an error is traced.
		/// </summary>
		public Valor MuestraAsistente()
		{
			try
			{
				if (Descripcion != aou.atu.c())
				{
					JalsaVel.IAsistente iAsistente = (JalsaVel.IAsistente)conexion.AhoraProceso(aou.atu.aGM(), out var _, conexion);
					if (iAsistente != null)
					{
						bool flag = true;
						ETipoDatoColumnaCombo eTipoDatoColumnaCombo = ETipoDatoColumnaCombo.Texto;
						// With no columns known yet, an immediate load runs first so that
						// NColumnas and the column settings are filled.
						if (NColumnas == 0)
						{
							CargaInmediata(ConsultaCombo(), bPrimeraConsulta: true);
						}
						for (int i = 1; i <= NColumnas; i++)
						{
							string text = null;
							string text2 = null;
							bool flag2 = false;
							switch (i)
							{
							case 1:
								text2 = C1Nombre;
								eTipoDatoColumnaCombo = C1TipoDato;
								text = ((!string.IsNullOrEmpty(C1Descrip)) ? C1Descrip : C1Nombre);
								break;
							case 2:
								text2 = C2Nombre;
								eTipoDatoColumnaCombo = C2TipoDato;
								text = ((!string.IsNullOrEmpty(C2Descrip)) ? C2Descrip : C2Nombre);
								break;
							case 3:
								text2 = C3Nombre;
								eTipoDatoColumnaCombo = C3TipoDato;
								text = ((!string.IsNullOrEmpty(C3Descrip)) ? C3Descrip : C3Nombre);
								break;
							}
							if (i > 1 && i > NColumnas)
							{
								flag2 = true;
							}
							EFormatoCampo eFormatoCampo;
							// Entero and Moneda are shown without decimals, Numerico, Monetario
							// and Numerico2Dec with two decimals, and every other type is left
							// unset.
							switch (eTipoDatoColumnaCombo)
							{
							case ETipoDatoColumnaCombo.Entero:
							case ETipoDatoColumnaCombo.Moneda:
								eFormatoCampo = EFormatoCampo.SinDecimales;
								break;
							case ETipoDatoColumnaCombo.Numerico:
							case ETipoDatoColumnaCombo.Monetario:
							case ETipoDatoColumnaCombo.Numerico2Dec:
								eFormatoCampo = EFormatoCampo.Con2decimales;
								break;
							default:
								eFormatoCampo = EFormatoCampo.NoEstablecido;
								break;
							}
							// Columns with a width get a caption and their width, and only the
							// first of them is passed as the search field. Zero-width columns are
							// passed with their name, width 0 and no search.
							if (Columns[i - 1].Width > 0)
							{
								// For a non-default language the caption is looked up first in a
								// translation cache for that language, then in a second cache, and
								// finally falls back to the column's DataField.
								if (conexion.Sesion.IdIdioma != 0)
								{
									string text3 = aou.atu.c();
									foreach (object item in new DataView(conexion.CacheAplicacion(aou.atu.ahv()), string.Format(aou.atu.ahW(), text2, conexion.Sesion.IdIdioma), aou.atu.ahw(), DataViewRowState.CurrentRows))
									{
										text3 = ((DataRowView)item)[aou.atu.ahw()].ToString();
										break;
									}
									if (text3 == aou.atu.c())
									{
										foreach (object item2 in new DataView(conexion.CacheAplicacion(aou.atu.RB()), string.Format(aou.atu.ahX(), text2), aou.atu.ahw(), DataViewRowState.CurrentRows))
										{
											text3 = ((DataRowView)item2)[aou.atu.cc()].ToString();
											break;
										}
									}
									if (text3 == aou.atu.c())
									{
										text3 = Columns[i - 1].DataField.ToString();
									}
									text = text3;
								}
								int num2 = Columns[i - 1].Width;
								if (flag2)
								{
									num2 = 0;
								}
								iAsistente.AddField(text2, text, TipoCampo(aou.atu.c(), i), num2, autosize: false, i == CActiva, flag, eFormatoCampo);
								flag = false;
							}
							else
							{
								iAsistente.AddField(text2, text2, ETipoDato.String, 0, autosize: false, i == CActiva, searchfiled: false, eFormatoCampo);
							}
						}
						// The ORDER BY is taken out of the query, with its aliases removed, and
						// passed separately. When it contains a given text its first 8 characters
						// are dropped, and otherwise a prefix is added.
						CadenaSqlSelect cadenaSqlSelect = CadenaSqlSelect.ParseSql(ConsultaCombo());
						if (cadenaSqlSelect.OrderBy != null)
						{
							cadenaSqlSelect.OrderBy = cadenaSqlSelect.QuitarAlias(cadenaSqlSelect.OrderBy);
						}
						string text4 = aou.atu.c();
						if (!string.IsNullOrEmpty(cadenaSqlSelect.OrderBy))
						{
							text4 = ((!cadenaSqlSelect.OrderBy.ToLower().Contains(aou.atu.aaI())) ? (aou.atu.k() + cadenaSqlSelect.OrderBy.Trim()) : cadenaSqlSelect.OrderBy.Trim().Substring(8).Trim());
						}
						cadenaSqlSelect.OrderBy = null;
						string text5 = cadenaSqlSelect.ToString();
						return iAsistente.Carga(text5, null, text4, NombreColumna(CActiva).Trim(), ((Control)cboCombo).Text, 0, 0, (IForm)FindForm(), load: false, JalsaVel.EAsistenteFoco.EFiltrarPor);
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				// The traced message differs depending on whether the column list length matches
				// NColumnas.
				if (Columns.Count != NColumnas)
				{
					tracer.Trace(TracerOrigen.TError, aou.atu.zt(), aou.atu.YO(), 0, conexion.Traducir(0, aou.atu.ahx() + ex.ToString()), false);
				}
				else
				{
					tracer.Trace(TracerOrigen.TError, aou.atu.zt(), aou.atu.YO(), 0, conexion.Traducir(0, aou.atu.bx() + ex.ToString()), false);
				}
				return null;
			}
		}

		/// <summary>
		/// Maps the column's type code: 0 gives Numeric when the value is numeric and String
		/// otherwise, 8 gives String, 7 gives Date, and every other code gives Numeric.
		/// </summary>
		public ETipoDato TipoCampo(Valor Valor, int NColumna)
		{
			switch (Convert.ToInt32(TipoDatoColumna(NColumna)))
			{
			case 0:
				if (Valor.IsNumeric())
				{
					return ETipoDato.Numeric;
				}
				return ETipoDato.String;
			case 8:
				return ETipoDato.String;
			case 7:
				return ETipoDato.Date;
			default:
				return ETipoDato.Numeric;
			}
		}

		/// <summary>
		/// Reloads the rows and then restores the text that was shown before. seguirCambios is held
		/// false while the text is written back.
		/// </summary>
		public void Recargar()
		{
			Valor text = Text;
			// When AgregarFueraDeLista is set and data was loaded or the text is empty, the combo
			// always reloads. Otherwise it reloads only when there is text, and datosCargados is
			// reset.
			if ((datosCargados || ((Control)cboCombo).Text == aou.atu.c()) && AgregarFueraDeLista)
			{
				Carga(true);
			}
			else
			{
				if (text.ToString().Length > 0)
				{
					// A hidden control whose last text differs from valorReal clears Inicializa, so the
					// reload does not reapply an outdated initial value.
					if (!base.Visible && !AgregarFueraDeLista && ultimoTexto != valorReal.ToString())
					{
						Inicializa = aou.atu.c();
					}
					Carga(true);
				}
				datosCargados = false;
			}
			seguirCambios = false;
			((Control)cboCombo).Refresh();
			Text = text;
			// The && is evaluated before the ||, so Inicializa is set when datosCargados and
			// AgregarFueraDeLista are both true, or whenever fuerzaInicializacionEnRecarga is set.
			if (datosCargados && AgregarFueraDeLista || fuerzaInicializacionEnRecarga)
			{
				Inicializa = text;
			}
			seguirCambios = true;
		}

		/// <summary>
		/// Acts only when AgregarFueraDeLista is set and the text is not empty. P is true while
		/// NotInListEvent handlers run. If a handler asks for a message, a translated
		/// ArgumentNullException is thrown and o stays false. Otherwise AfterUpdate is raised.
		/// </summary>
		private void ComprobarNoEnLista(string valorEscrito)
		{
			o = false;
			if (AgregarFueraDeLista && valorEscrito != aou.atu.c() && valorEscrito != aou.atu.c())
			{
				P = true;
				NotInListEventArgs notInListEventArgs = new NotInListEventArgs(false);
				this.NotInListEvent?.Invoke(this, notInListEventArgs);
				P = false;
				if (notInListEventArgs.MuestraMensaje)
				{
					string text = CUtil.Sprintf(conexion.Traducir(19661, aou.atu.ahY()), valorEscrito);
					string text2 = conexion.Traducir(19680, aou.atu.ahy());
					throw new ArgumentNullException(aou.atu.CV(), text + aou.atu.M() + text2);
				}
				LanzaAfterUpdate(this, EventArgs.Empty);
			}
			o = true;
		}

		/// <summary>
		/// Flags the associated EnlaceObjetos as modified, but only when both ObjOrigen and
		/// ObjPOrigen are set and an association exists.
		/// </summary>
		internal void MarcaEnlaceModificado()
		{
			if (!string.IsNullOrEmpty(ObjOrigen) && !string.IsNullOrEmpty(ObjPOrigen))
			{
				EnlaceObjetos enlaceObjetos = ExtensionControl.EnlaceObjetosAsociado(this);
				if (enlaceObjetos != null)
				{
					enlaceObjetos.Modificado = true;
				}
			}
		}
	}
}
