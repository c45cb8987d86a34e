/*
 * Lets a user view and edit group-specific property values for one control of a screen. Values are
 * stored in TSistPropGrpUsr when the loaded type name is IFormMantenimiento, and in TSistPropGrp
 * otherwise, where they are also keyed by division. Carga has to run first: it stores the module,
 * form, control, copy, division and optional parent, sets m_tipo and m_enumeraTipo, and fills the
 * group list. Selecting a group sets pIdGrupo, and CargaGrupos reads property rows that
 * CargaPropiedad and AgregarEnumerado turn into grid items, each tagged with a
 * ThisItemIdentification. Saving goes through Guardar or Guardar_grupos_SaveRow_Interno, then
 * reloads the form and raises ControlModificado. m_Modificado separates browse mode (configured
 * groups) from add mode (unused groups).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorvoDex;
using LorlaRo;
using DraviVex.VBA;
using DraviVex;

namespace RalvoVex
{
	using Strings = DraviVex.VBA.Strings;
	public partial class FrmConfiguradorGrupos : Form
	{
		/// <summary>
		/// Signature of ControlModificado. The args are built from ControlCopia, the copy control
		/// handed to Carga.
		/// </summary>
		public delegate void frmConfiguradorGruposControlModificadoEventHandler(object sender, frmConfiguradorGruposControlModificadoEventArgs args);
		/// <summary>
		/// Raised after each successful save, once the list and the grid have been reloaded.
		/// </summary>
		public event frmConfiguradorGruposControlModificadoEventHandler ControlModificado;

		/// <summary>
		/// Raised after a group has been deleted and the grid reloaded, so the host screen can
		/// refresh itself.
		/// </summary>
		public event System.EventHandler RestableceForm;

		/// <summary>
		/// The control whose properties are edited. Most queries use its Name as Id_Control, and
		/// the general group also writes values back into it.
		/// </summary>
		private IControl m_control;
		/// <summary>
		/// Division value passed to Carga. It filters TSistGruposUsr and TSistPropGrp rows only on
		/// the non-maintenance path.
		/// </summary>
		private int m_division;
		/// <summary>
		/// Optional parent control. When set, its Name replaces m_control.Name as Id_Control in
		/// most TSistPropGrp queries, and its type name becomes m_tipo.
		/// </summary>
		private IControl m_controlPadre;
		/// <summary>
		/// Id of the selected group. An empty string stands for the synthetic "General" row, which
		/// also pushes saved values onto the live controls.
		/// </summary>
		public string pIdGrupo;
		/// <summary>
		/// Second control that receives the same property values as m_control when the general
		/// group is saved.
		/// </summary>
		private object ControlCopia;
		/// <summary>
		/// True in browse mode and false in add mode. Set by EsNuevo and read by the selection and
		/// double-click handlers.
		/// </summary>
		private bool m_Modificado;
		/// <summary>
		/// 2 when m_tipo is "IFormMantenimiento", 1 otherwise. It decides which save routine and
		/// which property query run.
		/// </summary>
		private int m_enumeraTipo;
		/// <summary>
		/// Module key written to and filtered on as Id_PadreForm.
		/// </summary>
		private string m_idPadre = "";
		/// <summary>
		/// Form key written to and filtered on as Id_Hijo.
		/// </summary>
		private string m_idHijo = "";
		/// <summary>
		/// Type name of the parent control, or of the control when there is no parent. It is stored
		/// as TS_Form and picks the table used for the group list.
		/// </summary>
		private string m_tipo = "";

		// The connection every screen holds (RalvoVex.Form), under the name this file and its designer part reach it by.
		private IConexion Renravia => connection;

		/// <summary>
		/// Handles Guardar and Cancelar on the bottom toolbar. Other tool names fall through the
		/// switch and do nothing.
		/// </summary>
		private void Botonera_ToolClicked(object sender, ToolClickedEventArgs args)
		{
			try
			{
                switch (args.ATool.Name)
                {
                    case Constantes.cBotonGuardar:
                        // Maintenance forms save through Guardar; every other control type saves
                        // through Guardar_grupos_SaveRow_Interno.
                        if (m_enumeraTipo == 2)
                        {
                            if (Guardar())
                            {
                                // Back to browse mode, which also disables Guardar and Cancelar
                                // until the next grid edit. The list and properties are then
                                // reloaded from the database.
                                EsNuevo(true);
                                f_Refresca_rptGrupos(true);
                                CargaGrupos();
                                ControlModificado?.Invoke(this, new frmConfiguradorGruposControlModificadoEventArgs(ControlCopia));
                            }
                        }
                        else if (Guardar_grupos_SaveRow_Interno())
                        {
                            EsNuevo(true);
                            f_Refresca_rptGrupos(true);
                            CargaGrupos();
                            ControlModificado?.Invoke(this, new frmConfiguradorGruposControlModificadoEventArgs(ControlCopia));
                        }
                        break;

                    // Cancel writes nothing. It discards pending grid edits by reloading the list
                    // and the properties from the database.
                    case Constantes.cBotonCancelar:
                        EsNuevo(true);
                        f_Refresca_rptGrupos(true);
                        CargaGrupos();
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
		}

		/// <summary>
		/// InitializeComponent must run before SetupEvents, because SetupEvents configures the
		/// toolbars the designer creates.
		/// </summary>
		public FrmConfiguradorGrupos()
		{
			try
			{
				InitializeComponent();
				SetupEvents();
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Deletes the selected group's property rows for this control after a confirmation prompt.
		/// </summary>
		private void EliminarGrupo()
		{
			const string cRuta = "FrmConfiguradorGrupos::EliminarGrupo";
			string cSql = Constantes.cVacio;
			string cMsgErr = Constantes.cVacio;

			try
			{
				// Deletion is refused outright for maintenance forms, whose groups live in
				// TSistPropGrpUsr.
				if (m_enumeraTipo == 2)
				{
					Interaction.MsgBox("No se pueden eliminar grupos en un formulario de mantenimiento", VbMsgBoxStyle.vbInformation, null, null);
					return;
				}

				if (m_control is null)
				{
					return;
				}

				// Any row in TSistPropGrpUsr for this module, form and control name blocks the
				// deletion.
				if (CUtil.VGetNumber(Renravia.DameValorCampo("SELECT COUNT(*) FROM TSistPropGrpUsr WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=?", new Valor[] { m_idPadre, m_idHijo, m_control.Name }, null)) > 0)
				{
					Interaction.MsgBox("El grupo está en uso y no se puede eliminar", VbMsgBoxStyle.vbInformation, null, null);
					return;
				}

				// Removes every property row of group pIdGrupo for this control, in TSistPropGrp
				// only.
				cSql = "DELETE FROM TSistPropGrp WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Grupo=? AND Id_Control=?";
				// The prompt shows the focused row's display text (column 1, "Name (Id)") and
				// pIdGrupo. It reads FocusedRow without a null check.
				if (Interaction.MsgBox("Desea eliminar el grupo " + rptGrupos.FocusedRow.Record[1].Value + " (" + pIdGrupo + ") del control " + m_control.Name + "?", VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, "Eliminar grupo", null) == VbMsgBoxResult.vbYes)
				{
					// Uses the parent's name when one is set, the same key the save path writes
					// under.
					if (!Renravia.ExecuteSql(cSql, new Valor[] { m_idPadre, m_idHijo, pIdGrupo, m_controlPadre is null ? m_control.Name : m_controlPadre.Name }, out cMsgErr))
					{
						Interaction.MsgBox(cMsgErr, VbMsgBoxStyle.vbCritical, "Error", null);
					}
					else
					{
						Interaction.MsgBox("Grupo eliminado", VbMsgBoxStyle.vbInformation, "Eliminar grupo", null);
						// Reloads the grid for the current pIdGrupo after the delete, then tells
						// the host screen through RestableceForm.
						CargaGrupos();
						RestableceForm?.Invoke(this, new EventArgs());
					}
				}

				// Both application caches are refreshed even when the user answers No.
				Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormularios);
				Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormulariosProp);
			}
			catch (Exception ex)
			{
				// Errors are only traced here, not shown to the user.
				Renravia.Tr.Trace(TracerOrigen.TError, Name, cRuta, 0, ex.Message, false);
			}
		}

		/// <summary>
		/// Switches between browse mode (aValor true: title, filter hidden, Nuevo and Copiar
		/// enabled) and add mode (false: filter shown, grid cleared, Nuevo and Copiar disabled). In
		/// both modes Guardar and Cancelar start disabled.
		/// </summary>
		private void EsNuevo(bool aValor)
		{
			string cTitulo = Constantes.cVacio;

			try
			{
				// m_Modificado is set before the null check, so the mode flag changes even when no
				// control is loaded.
				m_Modificado = aValor;

				// With no control, the title is cleared and the filter hidden. No buttons are
				// touched.
				if (m_control is null)
				{
					Titulo.Text = Constantes.cVacio;
					txtFiltro.Visible = false;
					return;
				}

				if (aValor)
				{
					cTitulo = CUtil.Sprintf("Propiedades del formulario ({0})", new Valor[] { m_control.Name });
					Titulo.Text = cTitulo;
					txtFiltro.Visible = false;
				}
				else
				{
					// Add-mode title, translated with resource 19656, with the control name filled
					// in.
					cTitulo = CUtil.Sprintf(Renravia.Traducir(19656, "Añadir grupo al control ({0})"), new Valor[] { m_control.Name });
					Titulo.Text = cTitulo;
					txtFiltro.Visible = true;
					// Clears the property grid, so no group's properties stay visible while the
					// user picks a new group.
					Limpia();
				}

				BotoneraGrupos.Boton(Constantes.cBotonNuevoInsertar).Enabled = aValor;
				BotoneraGrupos.Boton(Constantes.cBotonNuevoCopiar).Enabled = aValor;
				// Save and cancel are enabled again only by gridProp_ItemValueChanged.
				Botonera.Boton(Constantes.cBotonCancelar).Enabled = false;
				Botonera.Boton(Constantes.cBotonGuardar).Enabled = false;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Builds the group toolbar with three custom buttons (Nuevo, Copiar, Eliminar) and sets
		/// the bottom toolbar to accept/cancel buttons. It then adjusts the layout to the screen
		/// scale.
		/// </summary>
		private void SetupEvents()
		{
			try
			{
				BotoneraGrupos.SeguridadObjeto = EMenu.eMenuNinguno;
				BotoneraGrupos.BotonesMantenimiento = EBotonesMant.eBotMant_Ninguno;
				BotoneraGrupos.BotonAdd(Renravia.Traducir(984, "Nuevo"), Constantes.cBotonNuevoInsertar, Constantes.cVacio, ETipo_Menu.eTipo_Menu_Boton, false, 123, Constantes.cVacio, 0, Constantes.cVacio, Constantes.cVacio);
				BotoneraGrupos.BotonAdd(Renravia.Traducir(9432, "Copiar"), Constantes.cBotonNuevoCopiar, Constantes.cVacio, ETipo_Menu.eTipo_Menu_Boton, false, 123, Constantes.cVacio, 0, Constantes.cVacio, Constantes.cVacio);
				BotoneraGrupos.BotonAdd("Eliminar", Constantes.cBotonEliminar, Constantes.cVacio, ETipo_Menu.eTipo_Menu_Boton, true, null, Constantes.cVacio, 0, Constantes.cVacio, Constantes.cVacio);
				BotoneraGrupos.HabilitaBotones(false);
				Botonera.SeguridadObjeto = EMenu.eMenuNinguno;
				Botonera.SeguridadObjeto = EMenu.eMenuNinguno;
				Botonera.BotonesMantenimiento = EBotonesMant.eBotMant_AceptarCancelar;
				Botonera.HabilitaBotones(false);
				AjustaEscala();
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// A non-zero scale height means the screen is not at 100% scale, so the warning label is
		/// shown and the list is shortened from 170 to 115 scaled pixels to make room for it.
		/// </summary>
		// The screen's scale against its design size, as growth: empty at 100%.
		private SizeF ObtenerFactorEscala() => new SizeF(AutoScaleFactor.Width - 1f, AutoScaleFactor.Height - 1f);

		/// <summary>
		/// Only the vertical factor is checked. For example, at 120 DPI against the 96 DPI design,
		/// AutoScaleFactor.Height is 1.25, the growth is 0.25, and the label is shown.
		/// </summary>
		private void AjustaEscala()
		{
			if (ObtenerFactorEscala().Height != 0f)
			{
				labelEscala.Visible = true;
				rptGrupos.Height = CUtil.GetScaledHeight(this, 115);
				return;
			}

			labelEscala.Visible = false;
			rptGrupos.Height = CUtil.GetScaledHeight(this, 170);
		}

		/// <summary>
		/// Drops the references to the edited control, its parent and its copy when the form
		/// unloads.
		/// </summary>
		private void FrmConfigurador_Unload(object sender, UnloadEventArgs args)
		{
			try
			{
				m_control = null;
				m_controlPadre = null;
				ControlCopia = null;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Entry point that the host screen calls to show one control's group configuration.
		/// </summary>
		public void Carga(string aIdModulo, string aForm, IControl aControl, IControl aControlCopia, int aDivision, IControl aControlPadre = null)
		{
			const string cRuta = "FrmConfiguradorGrupos::MuestraCarga";
			string cSql = Constantes.cVacio;
			try
			{
				// When the session parameter is off, the form shows a notice, hides both toolbars
				// and stores none of the arguments.
				if (!Renravia.Sesion.ParametroBool("EXT_MEJORA_GRUPOS_MANTENIMIENTO", null))
				{
					Titulo.Text = "No está disponible la configuración de grupos";
					Botonera.Visible = false;
					BotoneraGrupos.Visible = false;
					return;
				}

				m_idPadre = aIdModulo;
				m_idHijo = aForm;

				// The parent's type name takes precedence. A control placed inside a maintenance
				// form is therefore handled as "IFormMantenimiento".
				if (!ReferenceEquals(aControlPadre, null))
				{
					m_tipo = Information.TypeName(aControlPadre);
				}
				else
				{
					m_tipo = Information.TypeName(aControl);
				}

				m_control = null;
				m_control = aControl;
                ControlCopia = null;
                ControlCopia = aControlCopia;
				m_division = aDivision;
				m_controlPadre = null;
				m_controlPadre = aControlPadre;

				// The same string check as f_Refresca_rptGrupos. Both must agree so that the list
				// and the saves use the same table.
				if (m_tipo == "IFormMantenimiento")
				{
					m_enumeraTipo = 2;
				}
				else
				{
					m_enumeraTipo = 1;
				}

				// The title names the control and form, or only the form when no control is given.
				if (!(aControl is null))
				{
					cSql = CUtil.Sprintf("Propiedades control ({0}) del formulario ({1})", new Valor[] { aControl.Name, aForm });
				}
				else
				{
					cSql = CUtil.Sprintf("Propiedades del formulario ({0})", new Valor[] { aForm });
				}
				Titulo.Text = cSql;

				// Starts in browse mode and loads the configured groups, including the "General"
				// row.
				EsNuevo(true);
				f_Refresca_rptGrupos(true);

				// Makes sure a row is focused whenever the list has rows.
				if (rptGrupos.Rows.Count > 0 && rptGrupos.FocusedRow is null)
				{
					rptGrupos.FocusedRow = rptGrupos.Rows[0];
				}

				// Without a control there is nothing to edit, so the grid is emptied.
				if (m_control is null)
				{
					Limpia();
				}
			}
			catch (Exception ex)
			{
				Renravia.Tr.Trace(TracerOrigen.TError, Name, cRuta, 0, ex.Message, false);
			}
		}


		/// <summary>
		/// Reloads the group list. aRecupera true lists this control's configured groups after a
		/// synthetic "General" row; false lists groups not yet used, for add mode. The focused
		/// group is kept across the reload by matching its id.
		/// </summary>
		private void f_Refresca_rptGrupos(bool aRecupera)
		{
			const string cRuta = "FrmConfiguradorGrupos::F_refresca_rptGrupos";
			IRecordSet cRsGrupos = null;
			string cSql = Constantes.cVacio;
            ICntReportRecord vCurrentRecord = null;

			try
			{
				// The focused record is remembered before DeleteAll, so its id can be matched
				// again afterwards.
				if (!ReferenceEquals(rptGrupos.FocusedRow, null))
				{
					vCurrentRecord = rptGrupos.FocusedRow.Record;
				}

				// Columns are created only once: a hidden id column (0) and a read-only display
				// column (1).
				if (rptGrupos.Columns.Count == 0)
				{
					rptGrupos.Columns.Add(rptGrupos.Columns.Count, "Id grupo", 0, true).Visible = false;
					rptGrupos.Columns.Add(rptGrupos.Columns.Count, "Nombre", 100, true).Editable = false;
				}

				rptGrupos.Records.DeleteAll();

				// The list stays empty when neither a control nor a parent is loaded.
				if (ReferenceEquals(m_controlPadre, null) && ReferenceEquals(m_control, null))
				{
					return;
				}

                if (aRecupera)
                {
                    // The "General" row has an empty id. This matches pIdGrupo being empty, which
                    // the save routines treat as the general group.
                    ICntReportRecord record = rptGrupos.Records.Add();
                    record.AddItem(Constantes.cVacio);
                    record.AddItem("General").Editable = false;
                }

				var aparametros = new List<Valor>();

				// The parent's name, when present, is the Id_Control key.
				string control = ReferenceEquals(m_controlPadre, null) ? m_control.Name : m_controlPadre.Name;

				aparametros.Add(m_idPadre);
                aparametros.Add(m_idHijo);
				aparametros.Add(control);

                // The placeholders are positional, so the parameters are added in the order the ?
                // marks appear: module, form, control, then division on the non-maintenance path,
                // and the filter last.
                if (m_tipo == "IFormMantenimiento")
                {
                    if (aRecupera)
                    {
                        // Filter text goes to LIKE as typed. Wildcards apply only if the user
                        // types them.
                        cSql = "SELECT Id_Grupo,Descripci AS Nombre " + "FROM TSistGruposUsr " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=? ";
                        if (!CUtil.IsBlank(txtFiltro.Text))
                        {
                            cSql = cSql + "AND Descripci LIKE ? ";
                            aparametros.Add(txtFiltro.Text);
                        }
                        cSql = cSql + "ORDER BY Id_Grupo ";
                    }
                    else
                    {
                        // In add mode the three key parameters fill the NOT IN subquery, so groups
                        // already holding rows in TSistPropGrpUsr for this control are excluded.
                        cSql = "SELECT Id_Grupo,Descripci AS Nombre " + "FROM TSistGruposUsr " + "WHERE Id_Grupo NOT IN " + "(SELECT Id_Grupo FROM TSistPropGrpUsr " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=?) ";
                        if (!CUtil.IsBlank(txtFiltro.Text))
                        {
                            cSql = cSql + "AND Descripci LIKE ? ";
                            aparametros.Add(txtFiltro.Text);
                        }
                        cSql = cSql + "ORDER BY Id_Grupo ";
                    }

                }
                else
                {
                    // Division is added before the optional filter, matching the placeholder order
                    // of both queries below.
                    aparametros.Add(m_division);

                    if (aRecupera)
                    {
                        cSql = "SELECT Id_Grupo,Descripci AS Nombre " + "FROM TSistGruposUsr " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=? " + "AND Division=? ";
                        if (!CUtil.IsBlank(txtFiltro.Text))
                        {
                            cSql = cSql + "AND Descripci LIKE ? ";
                            aparametros.Add(txtFiltro.Text);
                        }
                        cSql = cSql + "ORDER BY Id_Grupo ";
                    }
                    else
                    {
                        cSql = "SELECT Id_Grupo,Descripci AS Nombre " + "FROM TSistGruposUsr " + "WHERE Id_Grupo NOT IN " + "(SELECT Id_Grupo FROM TSistPropGrp " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=? " + "AND Division=?) ";
                        if (!CUtil.IsBlank(txtFiltro.Text))
                        {
                            cSql = cSql + "AND Descripci LIKE ? ";
                            aparametros.Add(txtFiltro.Text);
                        }
                        cSql = cSql + "ORDER BY Id_Grupo ";
                    }
                }
                cRsGrupos = Renravia.OpenResultSet(cSql, aparametros.ToArray());
                // Each result row becomes a record with the raw id in column 0 and "Name (Id)" in
                // column 1. For example, Nombre "Ventas" with Id_Grupo "G1" is shown as "Ventas
                // (G1)".
                while (!(cRsGrupos.EOF))
                {
                    ICntReportRecord record = rptGrupos.Records.Add();
                    record.AddItem(cRsGrupos.Campos["Id_Grupo"].Value);
                    record.AddItem(cRsGrupos.Campos["Nombre"].Value + " (" + cRsGrupos.Campos["Id_Grupo"].Value + ")").Editable = false;
                    cRsGrupos.MoveNext();
                }
			    rptGrupos.Populate();
                if (rptGrupos.Records.Count > 0)
                {
				    // Focus is cleared and restored by id. When several rows match, the last one
				    // wins; when none does, the first row is focused.
				    rptGrupos.FocusedRow = null;
                    if (vCurrentRecord != null)
			        {
				        foreach (ICntReportRow row in rptGrupos.Rows)
				        {
					        if (row.Record[0].Value == vCurrentRecord[0].Value)
					        {
						        rptGrupos.FocusedRow = row;
					        }
				        }
			        }

			        if (ReferenceEquals(rptGrupos.FocusedRow, null))
			        {
			    	    rptGrupos.FocusedRow = rptGrupos.Rows[0];
			        }
                }
			    cRsGrupos = null;
			}
			catch (Exception ex)
			{
				Renravia.Tr.Trace(TracerOrigen.TError, Name, cRuta, 0, ex.Message, false);
			}
		}

		/// <summary>
		/// Any edit in the property grid enables saving and cancelling.
		/// </summary>
		private void gridProp_ItemValueChanged(object sender, CntPropertyGridValueChangedEventArgs e)
		{
			try
			{
				Botonera.Boton(Constantes.cBotonGuardar).Enabled = true;
				Botonera.Boton(Constantes.cBotonCancelar).Enabled = true;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Save path for maintenance forms, writing to TSistPropGrpUsr. Returns true only when the
		/// SQL ran without error.
		/// </summary>
		private bool Guardar()
		{
			bool cResult = false;
			string cSql = Constantes.cVacio;
            int vi = 0;
			int cInteger = 0;
			string cMsgErr = Constantes.cVacio;
			string cParametro = Constantes.cVacio;

			try
			{
				// With a named group, only one value is saved: the first child of the first
				// category, converted to a number.
				if (pIdGrupo != Constantes.cVacio)
				{
					// An existing row for this group means UPDATE; none means INSERT.
					vi = Renravia.CuentaRegistros("SELECT 1 FROM TSistPropGrpUsr WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=? AND Id_Grupo=?", new Valor[] { m_idPadre, m_idHijo, m_control.Name, pIdGrupo }, true);

					Valor[] aparametros = null;

					if (vi == 0)
					{
						// A new row takes the current MAX(Division) for this form and control as
						// its Division.
						cInteger = (int)Renravia.DameValorCampo("SELECT MAX(Division) FROM TSistPropGrpUsr WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=?", new Valor[] { m_idPadre, m_idHijo, m_control.Name }, null);
						cSql = "INSERT INTO TSistPropGrpUsr (Division,Id_PadreForm,Id_Hijo,Id_Control,Id_Grupo,Integer_) " + "VALUES (?,?,?,?,?,?)";
						aparametros = new Valor[] { cInteger, m_idPadre, m_idHijo, m_control.Name, pIdGrupo, CUtil.VGetNumber(GridProp.Categories[0].Childs[0].Value) };
					}
					else
					{
						cSql = "UPDATE TSistPropGrpUsr " + "SET Integer_=? " + "WHERE Id_Grupo=? " + "AND Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=?";
						aparametros = new Valor[] { CUtil.VGetNumber(GridProp.Categories[0].Childs[0].Value), pIdGrupo, m_idPadre, m_idHijo, m_control.Name };
					}
					if (Renravia.ExecuteSql(cSql, aparametros, out cMsgErr))
					{
						cResult = true;
					}
					else
					{
						Interaction.MsgBox(cMsgErr, VbMsgBoxStyle.vbCritical, "Error", null);
					}
					return cResult;
				}

				// General group: builds one UPDATE that sets every grid property, used as a column
				// name, on all TSistPropGrpUsr rows of this form and control.
				cSql = Constantes.cVacio;
				foreach (IPropertyGridItem vItem in GridProp.Categories)
				{
					foreach (IPropertyGridItem cItem in vItem.Childs)
					{
						cParametro = Conversion.CStr(((ThisItemIdentification)cItem.Tag).Identificacion);

						// Booleans are stored as -1 for true and 0 for false. Other values go
						// through CInt.
						if (cItem.Type == PropertyItemType.PropertyItemBool)
						{
							cInteger = (bool)cItem.Value ? -1 : 0;
						}
						else
						{
							cInteger = Conversion.CInt(Constantes.cVacio + cItem.Value);
						}

						// For example, items Visible=true and Ancho="120" build "Visible=-1,
						// Ancho=120, ", and the Left call below drops the trailing ", ".
						cSql = cSql + cParametro + "=" + cInteger.ToString() + ", ";
					}
				}

				cSql = Strings.Left(cSql, Strings.Len(cSql) - 2);
				// Key values are quoted with CUtil.SqlString. Column names come from each item's
				// tag.
				cSql = "UPDATE TSistPropGrpUsr SET " + cSql + " WHERE Id_PadreForm=" + CUtil.SqlString(m_idPadre, true) + " AND Id_Hijo=" + CUtil.SqlString(m_idHijo, true) + " AND Id_Control=" + CUtil.SqlString(m_control.Name, true);

				if (Renravia.ExecuteSql(cSql, Array.Empty<Valor>(), out cMsgErr))
				{
					cResult = true;
				}
				else
				{
					Interaction.MsgBox(cMsgErr, VbMsgBoxStyle.vbCritical, "Error", null);
				}
			}
			catch (Exception)
			{
				// The trace records cMsgErr, which is empty unless ExecuteSql failed before the
				// exception.
				Renravia.Tr.Trace(TracerOrigen.TError, Name, "FrmConfiguradorGrupos::Guardar", 0, cMsgErr, false);
			}
			return cResult;
		}

		/// <summary>
		/// Removes every category and item from the property grid.
		/// </summary>
		public void Limpia()
		{
			try
			{
				GridProp.Categories.Clear();
			}
			catch (Exception)
			{
				throw;
			}
		}

        /// <summary>
        /// Fills the property grid for group pIdGrupo. Rows are read from TSistControles joined
        /// with group data and passed one by one to CargaPropiedad under category headers.
        /// </summary>
        private void CargaGrupos()
        {
            IRecordSet vRsPropiedades = null;
            IPropertyGridItem cItemCategoria = null;
            string categoria = "";
            string cSql = "";
            bool cAplicar = false;
            string cTipo = "";

            try
            {
                Limpia();

                // cTipo is matched against TSistControles.Tipo on the non-maintenance path:
                // "Formulario" for forms, the type name for other controls.
                if (m_control is IForm)
                {
                    cTipo = "Formulario";
                }
                else
                {
                    cTipo = Information.TypeName(m_control);
                }

                var aparametros = new List<Valor>();

                if (m_enumeraTipo == 2)
                {
                    aparametros.Add(m_idPadre);
                    aparametros.Add(m_idHijo);
                    aparametros.Add(m_control.Name);

                    // Maintenance general group: a single TSistControles query that fills in the
                    // literal category "&A_General" and division 0.
                    if (pIdGrupo == "")
                    {
                        cSql = "SELECT '' AS Id_Grupo,'General' AS Nombre, '&A_General' AS Categoria,'&A' AS Id_Categoria,0 AS Division,TSistControles.* " + "FROM TSistControles " + "WHERE TSistControles.Id_PadreForm=? " + "AND TSistControles.Id_Hijo=? " + "AND TSistControles.Id_Control=?";
                    }
                    else
                    {
                        // Named maintenance group: joins TSistGruposUsr only by Id_Grupo, and the
                        // category is "&A_" plus the group description.
                        cSql = "SELECT Id_Grupo,Descripci AS Nombre, '&A_'+Descripci AS Categoria,'&A' AS Id_Categoria, TSistGruposUsr.Division,TSistControles.* " + "FROM TSistControles, TSistGruposUsr " + "WHERE TSistControles.Id_PadreForm=? " + "AND TSistControles.Id_Hijo=? " + "AND TSistControles.Id_Control=? " + "AND TSistGruposUsr.Id_Grupo=?";
                        aparametros.Add(pIdGrupo);
                    }
                }
                else
                {
                    // Non-maintenance: TSistControles is matched by control type, and
                    // TSistGruposUsr by control or parent name, division and group.
                    cSql = "SELECT Id_Grupo,Descripci AS Nombre, '&A_'+Descripci AS Categoria, '&A' AS Id_Categoria, TSistGruposUsr.Division,TSistControles.* " + "FROM TSistControles," + "TSistGruposUsr " + "WHERE TSistControles.Id_PadreForm=? " + "AND TSistControles.Id_Hijo=? " + "AND TSistControles.Tipo=? " + "AND TSistGruposUsr.Id_Control=? " + "AND TSistGruposUsr.Division=? " + "AND TSistGruposUsr.Id_Grupo=?";
                    aparametros.Add(m_idPadre);
                    aparametros.Add(m_idHijo);
                    aparametros.Add(cTipo);
                    aparametros.Add(m_controlPadre is null ? m_control.Name : m_controlPadre.Name);
                    aparametros.Add(m_division);
                    aparametros.Add(pIdGrupo);
                }

                vRsPropiedades = Renravia.OpenResultSet(cSql, aparametros.ToArray());
                // A null recordset leaves the grid empty, since Limpia ran first.
                if (vRsPropiedades is null)
                {
                    return;
                }
                while (!(vRsPropiedades.EOF))
                {
                    cAplicar = true;

                    // Condicion names a boolean property on the control. A row is shown only if
                    // reading it raises no error and the value read is true.
                    if (!CUtil.IsBlank(vRsPropiedades.Campos["Condicion"].Value))
                    {
                        try
                        {
                            cAplicar = (bool)Interaction.CallByName(m_control, (string)vRsPropiedades.Campos["Condicion"].Value, VbCallType.VbGet, Array.Empty<object>());
                        }
                        catch (Exception ex)
                        {
                            Information.SetLastError(ex);
                        }

                        try
                        {
                            if (Information.Err().Number != 0)
                            {
                                Information.Err().Clear();
                                cAplicar = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Information.SetLastError(ex);
                        }
                    }

                    if (cAplicar)
                    {
                        // A new category starts whenever Categoria differs from the previous
                        // row's. Rows with equal Categoria must arrive together to share one
                        // header.
                        if (categoria != vRsPropiedades.Campos["Categoria"].Value)
                        {
                            categoria = (string)vRsPropiedades.Campos["Categoria"].Value;

                            cItemCategoria = GridProp.AddCategory(categoria);
                            cItemCategoria.Expanded = true;
                        }

                        CargaPropiedad(cItemCategoria, vRsPropiedades);
                    }

                    vRsPropiedades.MoveNext();
                }

                // Widths and sort order are applied once, after all items have been added.
                GridProp.AjustaAnchoFilas();
                GridProp.PropertySort = PropertySort.Categorized;
            }
            catch (Exception ex)
            {
                // Unlike the trace-only handlers, errors here are shown to the user.
                Renravia.MsgError(Name, "Error", ex.Message, 0, VbMsgBoxStyle.vbCritical);
            }
        }

		/// <summary>
		/// Save path for non-maintenance controls, writing to TSistPropGrp. It returns false at the
		/// first failing statement, and the statements that already ran stay applied.
		/// </summary>
		private bool Guardar_grupos_SaveRow_Interno()
		{
			const string cRuta = "FrmConfiguradorGrupos::Guardar_grupos_SaveRow_Interno";
			bool cResult = false;
			string cSql = Constantes.cVacio;
			string cMsgErr = Constantes.cVacio;
			string cfield = Constantes.cVacio;
			Valor vValue = ValorEmpty.Value;
			string cCampoPropiedad = Constantes.cVacio;
			bool cNuevoRegistro = false;
			string cTipo = Constantes.cVacio;
			bool cActualizar = false;

			try
			{
				// The hourglass cursor is reset in finally on every exit, including the early
				// return.
				CUtil.Hourglass(true);

				if (m_control is IForm)
				{
					cTipo = "Formulario";
				}
				else
				{
					cTipo = Information.TypeName(m_control);
				}

				// The parent's name, when set, is both Id_Control and Control for every row
				// written.
				if (m_controlPadre is null)
				{
					cCampoPropiedad = m_control.Name;
				}
				else
				{
					cCampoPropiedad = m_controlPadre.Name;
				}

				cSql = "SELECT Count(*) FROM TSistPropGrp WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=?";
				// True when TSistPropGrp already has any row for this form and for m_control.Name.
				// Every item is then written, changed or not.
				cNuevoRegistro = Renravia.CuentaRegistros(cSql, new Valor[] { m_idPadre, m_idHijo, m_control.Name }, true) > 0;

				foreach (IPropertyGridItem vitem in GridProp.Categories)
				{
					foreach (IPropertyGridItem vi in vitem.Childs)
					{
						// Each item's tag, set by CargaPropiedad, supplies the property name used
						// as the Propiedad column and the original value used for change
						// detection.
						var vIdent = (ThisItemIdentification)vi.Tag;
						cSql = Constantes.cVacio;
						cfield = Conversion.CStr(vIdent.Identificacion);

						switch (vi.Type)
						{
							case PropertyItemType.PropertyItemBool:
								// Booleans become -1 or 0. Colours become ARGB integers. Enums are
								// kept as their raw value. Everything else becomes a string.
								vValue = (bool)vi.Value ? -1 : 0;
								break;

							case PropertyItemType.PropertyItemEnum:
								vValue = vi.Value;
								break;

							case PropertyItemType.PropertyItemColor:
								// The colour value can arrive either as a Color or as an int. Both
								// end up as the same ARGB integer.
								if (vi.Value.ToObject() is Color)
								{
									vValue = ((Color)vi.Value.ToObject()).ToArgb();
								}
								else
								{
									vValue = Color.FromArgb((int)vi.Value).ToArgb();
								}

								break;

							default:
								vValue = Constantes.cVacio + vi.Value;
								break;
						}

						switch (vi.Type)
						{
							case PropertyItemType.PropertyItemBool:
								// An item is written only when the new value differs from the
								// value recorded when the grid was loaded.
								cActualizar = !(Conversion.CBool(vIdent.Valor ?? Constantes.cVacio) == (bool)vValue);
								break;

							case PropertyItemType.PropertyItemEnum:
								if (Information.IsNumeric(vValue))
								{
									if (CUtil.IsBlank(vIdent.Valor))
									{
										cActualizar = true;
									}
									else
									{
										// Numeric enum values are compared as integers after the
										// same character replacement on both sides. For example, a
										// stored "3" and a new 3 count as unchanged.
										cActualizar = !(Conversion.CInt(Strings.Replace(vIdent.Valor ?? Constantes.cVacio, "\u0001", "*", 1, -1, VbCompareMethod.vbBinaryCompare)) == Conversion.CInt(Strings.Replace(Constantes.cVacio + vValue, "\u0001", "*", 1, -1, VbCompareMethod.vbBinaryCompare)));
									}
								}
								else
								{
									cActualizar = (vIdent.Valor ?? Constantes.cVacio) != Constantes.cVacio + vValue;
								}

								break;

							case PropertyItemType.PropertyItemColor:
								// A colour with no recorded original value never counts as
								// changed, so it is written only when cNuevoRegistro is true.
								if (!string.IsNullOrEmpty(vIdent.Valor))
								{
									cActualizar = (vIdent.Valor ?? Constantes.cVacio) != Constantes.cVacio + vValue;
								}
								else
								{
									cActualizar = false;
								}

								break;

							default:
								cActualizar = (vIdent.Valor ?? Constantes.cVacio) != Constantes.cVacio + vValue;
								break;
						}

						Valor[] aParameters = null;

						if (cActualizar || cNuevoRegistro)
						{
							cSql = "SELECT Count(*) FROM TSistPropGrp WHERE Id_PadreForm=? AND Id_Hijo=? AND TS_Form=? AND Id_Padre=? AND Tipo=? AND Id_Control=? AND Control=? AND Tag=? AND Division=? AND Propiedad=? AND Id_Grupo=?";

							// The existence check matches the full insert key (TS_Form, Id_Padre,
							// Tipo, Tag -1 and the rest). The UPDATE below keys only on form,
							// control, division, property and group.
							if (Renravia.DameValorCampo(cSql, new Valor[] { m_idPadre, m_idHijo, m_tipo, cTipo, cTipo, cCampoPropiedad, cCampoPropiedad, -1, m_division, cfield, pIdGrupo }, null) == 0)
							{
								cSql = "INSERT INTO TSistPropGrp (Id_PadreForm,Id_Hijo,TS_Form,Id_Padre,Tipo,Id_Control,Control,Tag,Division,Propiedad,Integer_,Valor,Id_Grupo) " + "VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?)";
								// The value is stored in both the Integer_ and Valor columns.
								aParameters = new Valor[] { m_idPadre, m_idHijo, m_tipo, cTipo, cTipo, cCampoPropiedad, cCampoPropiedad, -1, m_division, cfield, vValue, vValue, pIdGrupo };
							}
							else
							{
								cSql = "UPDATE TSistPropGrp SET Valor=? WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=? AND Division=? AND Propiedad=? AND Id_Grupo=?";
								aParameters = new Valor[] { vValue, m_idPadre, m_idHijo, cCampoPropiedad, m_division, cfield, pIdGrupo };
							}

							// Con el grupo general el valor se aplica también al control
							if (pIdGrupo == Constantes.cVacio)
							{
								// For the general group the saved value is also applied right away
								// to the edited control and its copy, by property name or through
								// typed interfaces.
								switch (vi.Type)
								{
									case PropertyItemType.PropertyItemString:
										Interaction.CallByName(m_control, cfield, VbCallType.VbLet, new object[] { (string)vValue });
										Interaction.CallByName(ControlCopia, cfield, VbCallType.VbLet, new object[] { (string)vValue });
										break;

									case PropertyItemType.PropertyItemBool:
										Interaction.CallByName(m_control, cfield, VbCallType.VbLet, new object[] { (bool)vValue });
										Interaction.CallByName(ControlCopia, cfield, VbCallType.VbLet, new object[] { (bool)vValue });
										break;

									case PropertyItemType.PropertyItemEnum:
										// Enum type codes -206, -106 and -104 each set a specific
										// typed property. An enum with any other code is stored
										// but not applied to the controls.
										switch (vIdent.Tipo)
										{
											case -206:
											{
												ETipoDato cETipoDato = (ETipoDato)Enum.Parse(typeof(ETipoDato), (string)vValue);
												(m_control as IControlEnlazable).TipoDato = cETipoDato;
												(ControlCopia as IControlEnlazable).TipoDato = cETipoDato;
												break;
											}

											case -106:
											{
												// Single quotes are stripped from the stored value
												// before it is parsed as an EFormatoCampo name.
												EFormatoCampo cEFormatoCampo = (EFormatoCampo)Enum.Parse(typeof(EFormatoCampo), vValue.ToString().Replace("'", Constantes.cVacio));
												(m_control as IControlEnlazable).Formato = cEFormatoCampo;
												(ControlCopia as IControlEnlazable).Formato = cEFormatoCampo;
												break;
											}

											case -104:
											{
												ETipoDatoColumnaCombo cETipoDatoColumnaCombo = (ETipoDatoColumnaCombo)Enum.Parse(typeof(ETipoDatoColumnaCombo), (string)vValue);
												// Only the three column properties named here are
												// applied to the combo. Other names are stored only.
												if (cfield == "C1TipoDato")
												{
													(m_control as IComboUsuario).C1TipoDato = cETipoDatoColumnaCombo;
													(ControlCopia as IComboUsuario).C1TipoDato = cETipoDatoColumnaCombo;
												}
												else if (cfield == "C2TipoDato")
												{
													(m_control as IComboUsuario).C2TipoDato = cETipoDatoColumnaCombo;
													(ControlCopia as IComboUsuario).C2TipoDato = cETipoDatoColumnaCombo;
												}
												else if (cfield == "C3TipoDato")
												{
													(m_control as IComboUsuario).C3TipoDato = cETipoDatoColumnaCombo;
													(ControlCopia as IComboUsuario).C3TipoDato = cETipoDatoColumnaCombo;
												}

												break;
											}
										}

										break;

									case PropertyItemType.PropertyItemColor:
										var vPropColor = vi as CntPropertyGridItemEdColor;
										Interaction.CallByName(m_control, cfield, VbCallType.VbLet, new object[] { vPropColor.Color });
										Interaction.CallByName(ControlCopia, cfield, VbCallType.VbLet, new object[] { vPropColor.Color });
										break;

									default:
										// Values of other item types are not pushed onto forms.
										if (m_control is IForm)
										{
											break;
										}

										Interaction.CallByName(m_control, cfield, VbCallType.VbLet, new object[] { vValue.ToObject() });

										// The copy receives a string when the item has a
										// TipoClave, and a bool otherwise.
										if (Strings.Len(vIdent.TipoClave ?? Constantes.cVacio) > 0)
										{
											Interaction.CallByName(ControlCopia, cfield, VbCallType.VbLet, new object[] { (string)vValue });
										}
										else
										{
											Interaction.CallByName(ControlCopia, cfield, VbCallType.VbLet, new object[] { (bool)vValue });
										}

										break;
								}
							}
						}
						else if (!vIdent.Personalizado | cfield == "Visible")
						{
							cSql = "DELETE FROM TSistPropGrp WHERE Id_PadreForm=? AND Id_Hijo=? AND Id_Control=? AND Division=? AND Propiedad=? AND Id_Grupo=?";
							aParameters = new Valor[] { m_idPadre, m_idHijo, cCampoPropiedad, m_division, cfield, pIdGrupo };
						}

						// Items with nothing to do leave cSql blank and run no SQL. The first
						// failed statement is traced and ends the save with false.
						if (!CUtil.IsBlank(cSql) && !Renravia.ExecuteSql(cSql, aParameters, out cMsgErr))
						{
							Renravia.Tr.Trace(TracerOrigen.TError, Name, cRuta, 0, cMsgErr, false);
							return cResult;
						}
					}
				}

				// Caches are refreshed only after every item has been processed without error.
				Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormularios);
				Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormulariosProp);

				cResult = true;
			}
			catch (Exception ex)
			{
				Renravia.MsgError(Name, cRuta, ex.Message, 0, VbMsgBoxStyle.vbCritical);
			}
			finally
			{
				CUtil.Hourglass(false);
			}

			return cResult;
		}

		/// <summary>
		/// Builds one grid item from a TSistControles row. It picks the editor type, works out
		/// which value to show, and records in the tag what the save routines need for change
		/// detection.
		/// </summary>
		private void CargaPropiedad(IPropertyGridItem aCategoria, IRecordSet aRs)
		{
			PropertyItemType cTipoItem = PropertyItemType.PropertyItemString;
			IPropertyGridItem vItem = null;
			Valor vValor = ValorEmpty.Value;
			Valor vValorControl = ValorEmpty.Value;
			string cCaption = Constantes.cVacio;
			string cSqlEnumerado = Constantes.cVacio;
			var vIdentificacion = new ThisItemIdentification();

			try
			{
				string cPropiedad = (string)aRs.Campos["Propiedad"].Value;
				int cTipo = (int)aRs.Campos["TipoPropiedad"].Value;

				// TipoPropiedad -1 gives a colour editor and 5 a boolean editor. Any other code
				// gives an enum editor when the row has an Enumerado query, and a string editor
				// when it does not.
				switch (cTipo)
				{
					case -1:
						cTipoItem = PropertyItemType.PropertyItemColor;
						// A non-numeric colour value leaves vValor empty.
						if (Information.IsNumeric(aRs.Campos["Valor"].Value))
						{
							vValor = (int)aRs.Campos["Valor"].Value;
						}
						break;

					case 5:
						cTipoItem = PropertyItemType.PropertyItemBool;
						vValor = Constantes.cVacio + aRs.Campos["Valor"].Value;
						break;

					default:
						cSqlEnumerado = Constantes.cVacio + aRs.Campos["Enumerado"].Value;
						if (Strings.Len(cSqlEnumerado) > 0)
						{
							// The enum query has "[Valor]" rewritten as "Valor" before it is run.
							cSqlEnumerado = cSqlEnumerado.Replace("[Valor]", "Valor");
							cTipoItem = PropertyItemType.PropertyItemEnum;
						}
						else
						{
							cTipoItem = PropertyItemType.PropertyItemString;
						}
						vValor = Constantes.cVacio + aRs.Campos["Valor"].Value;
						break;
				}

				cCaption = Constantes.cVacio + aRs.Campos["Nombre"].Value;
				// A non-blank ValorGrupo marks the caption with " (*)", meaning the group has its
				// own value.
				if (!CUtil.IsBlank(aRs.Campos["ValorGrupo"].Value))
				{
					cCaption += " (*)";
				}

				// ValorDefecto is the fallback whenever reading the control is off or fails.
				vValorControl = Constantes.cVacio + aRs.Campos["ValorDefecto"].Value;

				// When LeerControl is set, the live property is read from the control by name and
				// converted according to its type code. Any failure keeps ValorDefecto.
				if ((bool)aRs.Campos["LeerControl"].Value)
				{
					try
					{
						switch (cTipo)
						{
							case -1:
								vValorControl = ((Color)Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>())).ToArgb();
								break;

							case -106:
								vValorControl = new Valor((object)Convert.ToInt32(Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>())));
								break;

							case -206:
								// For code -206, with no default and the control reporting -1, the
								// value is derived from the control's TipoDato. For example,
								// TipoDato 7 gives 2, and a failed read falls back to 15, which
								// gives 3.
								if (CUtil.IsBlank(vValorControl) && Convert.ToInt32(Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>())) == -1)
								{
									int cTipoDato;
									try
									{
										cTipoDato = Convert.ToInt32(Interaction.CallByName(m_control, "TipoDato", VbCallType.VbGet, Array.Empty<object>()));
									}
									catch
									{
										cTipoDato = 15;
									}

									switch (cTipoDato)
									{
										case 0:
										case 1:
										case 2:
										case 3:
										case 4:
										case 5:
										case 17:
											vValorControl = 0;
											break;

										case 7:
										case 8:
										case 9:
										case 10:
											vValorControl = 2;
											break;

										case 6:
										case 16:
											vValorControl = 1;
											break;

										case 12:
										case 13:
											vValorControl = 4;
											break;

										case 14:
										case 15:
											vValorControl = 3;
											break;

										default:
											// A TipoDato outside the table is resolved through
											// TSistEnumerados by type code.
											vValorControl = new Valor(Renravia.DameValorCampo("SELECT Valor FROM TSistEnumerados WHERE Tipo=?", new Valor[] { cTipo }, null));
											break;
									}
								}
								else
								{
									vValorControl = new Valor((object)Convert.ToInt32(Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>())));
								}
								break;

							case -104:
								vValorControl = new Valor((object)Convert.ToInt32(Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>())));
								break;

							default:
								vValorControl = new Valor(Interaction.CallByName(m_control, cPropiedad, VbCallType.VbGet, Array.Empty<object>()));
								break;
						}
					}
					catch (Exception)
					{
					}

					try
					{
						// The Personalizado value set here is replaced further down by the
						// ValorGrupo test.
						if (vValorControl != aRs.Campos["ValorDefecto"].Value)
						{
							vIdentificacion.Personalizado = true;
						}
					}
					catch (Exception)
					{
					}
				}

				// Shown value: the group's own value when present, else the control's value when
				// LeerControl is set, else Valor.
				if (Strings.Len(Constantes.cVacio + aRs.Campos["ValorGrupo"].Value) > 0)
				{
					vItem = aCategoria.AddChildItem(cTipoItem, cCaption, vValor);
				}
				else
				{
					vItem = aCategoria.AddChildItem(cTipoItem, cCaption, (Valor)Interaction.IIf((bool)aRs.Campos["LeerControl"].Value, vValorControl, vValor));
				}

				vItem.Description = Constantes.cVacio + aRs.Campos["Descripcion"].Value;
				vIdentificacion.Identificacion = cPropiedad;
				// Personalised means the row carries a ValorGrupo value.
				vIdentificacion.Personalizado = !(aRs.Campos["ValorGrupo"].Value is null);
				// The control or default value is stored as a string.
				// Guardar_grupos_SaveRow_Interno compares edits against it.
				vIdentificacion.Valor = Constantes.cVacio + vValorControl;
				vIdentificacion.Tipo = cTipo;
				vItem.Tag = vIdentificacion;

				if (Strings.Len(cSqlEnumerado) > 0)
				{
					// Enum items get their choices, and the matching selection, from the row's
					// query.
					AgregarEnumerado(vItem, cSqlEnumerado, (Valor)Interaction.IIf((bool)aRs.Campos["LeerControl"].Value, vValorControl, vValor));
				}

				if (vIdentificacion.Personalizado)
				{
					// Personalised items get an empty default value.
					vItem.DefaultValue = Constantes.cVacio;
				}
			}
			catch (Exception ex)
			{
				Renravia.MsgError(Name, "Error", ex.Message, 0, VbMsgBoxStyle.vbCritical);
			}
		}

		/// <summary>
		/// Handles the group toolbar. Nuevo switches to add mode, Copiar duplicates the focused
		/// group's rows, and Eliminar deletes the group.
		/// </summary>
		private void BotoneraGrupos_ToolClicked(object sender, ToolClickedEventArgs args)
		{
			string sql = Constantes.cVacio;
			string cMsgErr = Constantes.cVacio;
			string cId_grupo = Constantes.cVacio;

			try
			{
                switch (args.ATool.Name)
                {
                    case (Constantes.cBotonNuevoInsertar):

                        // Add mode lists groups not yet used and puts the cursor in the filter
                        // box.
                        EsNuevo(false);
                        f_Refresca_rptGrupos(false);
                        txtFiltro.Select();
                        break;

                    case (Constantes.cBotonNuevoCopiar):
                        // Copying needs a focused row and a Yes answer. Otherwise nothing changes.
                        if (rptGrupos.FocusedRow is null)
                        {
                            return;
                        }

                        cId_grupo = (string)rptGrupos.FocusedRow.Record[0].Value;

                        if (Interaction.MsgBox(Renravia.Traducir(19549, "Desea copiar la configuración de este grupo?"), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, Renravia.Traducir(16366, "Copiar grupo de configuración"), null) == VbMsgBoxResult.vbNo)
                        {
                            return;
                        }

                        Valor[] aparametros = null;

                        // INSERT…SELECT copies the listed columns unchanged within the same table.
                        // The maintenance branch takes the group id from
                        // rptGrupos.GetValue("Id_Grupo"), the other branch from column 0 of the
                        // focused row.
                        if (m_tipo == "IFormMantenimiento")
                        {
                            sql = "INSERT INTO TSistpropgrpusr " + "(Division,Id_PadreForm,Id_Hijo,Id_Control,Id_Grupo,Propiedad,Integer_,Valor) " + "SELECT Division,Id_PadreForm,Id_Hijo,Id_Control,Id_Grupo,Propiedad,Integer_,Valor " + "FROM TSistpropgrpusr " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=? " + "AND Id_Grupo=?";
                            aparametros = new Valor[] { m_idPadre, m_idHijo, m_control.Name, rptGrupos.GetValue("Id_Grupo") };
                        }
                        else
                        {
                            sql = "INSERT INTO TSistPropGrp " + "(Division,Id_PadreForm,Id_Hijo,Id_Control,Id_Grupo,Propiedad,Integer_,Valor) " + "SELECT Division,Id_PadreForm,Id_Hijo,Id_Control,Id_Grupo,Propiedad,Integer_,Valor " + "FROM TSistPropGrp " + "WHERE Id_PadreForm=? " + "AND Id_Hijo=? " + "AND Id_Control=? " + "AND Division=? " + "AND Id_Grupo=?";
                            aparametros = new Valor[] { m_idPadre, m_idHijo, m_controlPadre is null ? m_control.Name : m_controlPadre.Name, m_division, cId_grupo };
                        }

                        // A failed copy is only traced. On success, the list is reloaded in browse
                        // mode.
                        if (!Renravia.ExecuteSql(sql, aparametros, out cMsgErr))
                        {
                            Renravia.Tr.Trace(TracerOrigen.TError, Name, "FrmConfiguradorGrupos::BotoneraGrupos_ToolClicked", 0, cMsgErr, false);
                        }
                        else
                        {
                            f_Refresca_rptGrupos(true);
                        }
                        // Caches are refreshed whether or not the copy succeeded.
                        Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormularios);
                        Renravia.RefrescaCacheAplicacion(Constantes.cstrCacheFormulariosProp);
                        break;

                    case (Constantes.cBotonEliminar):
                        EliminarGrupo();
                        break;
                }
            }
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// In browse mode, focusing a row loads that group's properties. In add mode, selection
		/// only highlights the row.
		/// </summary>
		private void rptGrupos_SelectionChanged(object sender, EventArgs e)
		{
			string cRuta = "FrmConfiguradorGrupos::rptGrupos_SelectionChanged";
			string cGrupoSel = "";

			try
			{
				if (m_control is null)
				{
					return;
				}

				if (m_Modificado && rptGrupos.FocusedRow is not null)
				{
					// Column 0 holds the raw group id, which is empty for "General". The title's
					// second placeholder shows that id.
					cGrupoSel = (string)rptGrupos.FocusedRow.Record[0].Value;
					Titulo.Text = CUtil.Sprintf("Propiedades control ({0}) del formulario ({1})", new Valor[] { m_control.Name, cGrupoSel });
					if (Information.TypeName(m_control) == "IFormMantenimiento")
					{
						pIdGrupo = cGrupoSel;
						CargaGrupos();
					}
					else
					{
						pIdGrupo = cGrupoSel;
						CargaGrupos();
					}
				}
			}
			catch (Exception ex)
			{
				Renravia.Tr.Trace(TracerOrigen.TError, Name, cRuta, 0, ex.Message, false);
			}
		}

		/// <summary>
		/// Each keystroke reloads the list in add mode, with the filter applied through LIKE.
		/// </summary>
		private void txtFiltro_TextChanged(object sender, EventArgs e)
		{
			try
			{
				f_Refresca_rptGrupos(false);
			}
			catch (Exception)
			{
				throw;
			}
		}
        
        /// <summary>
        /// Carga los valores posibles de una propiedad enumerada a partir de una consulta.
        /// </summary>
        /// <param name="aItem"></param>
        /// <param name="aSql"></param>
        /// <param name="aValor"></param>
        public void AgregarEnumerado(IPropertyGridItem aItem, string aSql, Valor aValor)
        {
            // Uses the field at index 1 of the query's field list as the key and the last field as
            // the caption. The first row decides whether keys are numeric or text.
            ThisItemIdentification vIdentificacion = null;
            string[] aCampos = new string[0];
            string cFirst = "", cLast = "";
            IRecordSet cRs = null;
            bool cPrimero = false;

            bool cIsNotInt = false;
            int conti = 0, contind = 0;
            string cs = "";

            try
            {
                Renravia.DameCamposSelect(aSql, ref aCampos);

                // The key and caption fields are named by position in the SELECT list.
                cFirst = aCampos[1];
                cLast = aCampos[Information.UBound(aCampos, 1)];
                cRs = Renravia.OpenResultSet(aSql, Array.Empty<Valor>());
                // A null recordset leaves the item without choices.
                if (cRs is null)
                {
                    return;
                }
                conti = 1;
                cPrimero = true;
                while (!(cRs.EOF))
                {
                    if (cPrimero)
                    {
                        cPrimero = false;
                        // Text keys mark the tag with TipoClave "Texto". The save routine then
                        // hands the copy control a string.
                        if (!Information.IsNumeric(cRs.Campos[cFirst].Value))
                        {
                            vIdentificacion = (ThisItemIdentification)aItem.Tag;
                            vIdentificacion.TipoClave = "Texto";
                            aItem.Tag = vIdentificacion;
                            cIsNotInt = true;
                        }
                    }
                    if (!cIsNotInt)
                    {
                        // The numeric key is compared with aValor converted to an integer, and on
                        // a match the value is remembered for selection.
                        if (cRs.Campos[cFirst].Value == Conversion.CInt(Strings.Replace((string)aValor, "\u0001", "*", 1, -1, VbCompareMethod.vbBinaryCompare)).ToString())
                        {
                            cs = (string)aValor;
                        }
                        aItem.Constraints.Add((string)cRs.Campos[cLast].Value, Conversion.CInt(cRs.Campos[cFirst].Value));
                    }
                    else
                    {
                        // Text keys are numbered 1, 2, … in row order. For example, rows
                        // ("A","Alta") and ("B","Baja") with aValor "B" give Alta=1 and Baja=2,
                        // and the item is set to 2.
                        if (Constantes.cVacio + cRs.Campos[cFirst].Value == aValor)
                        {
                            contind = conti;
                        }
                        aItem.Constraints.Add((string)cRs.Campos[cLast].Value, conti);
                        conti += 1;
                    }
                    cRs.MoveNext();
                }
                // Text-keyed items show the matched index and keep the original text as their
                // default.
                if (cIsNotInt)
                {
                    aItem.Value = contind;
                    aItem.DefaultValue = (string)aValor;
                }
                else
                {
                    // Numeric items show the matched key. Their default is filled from aValor only
                    // when it is still blank.
                    aItem.Value = Strings.Trim(Conversion.CInt(Strings.Replace(cs, "\u0001", "*", 1, -1, VbCompareMethod.vbBinaryCompare)).ToString());
                    if (CUtil.IsBlank(aItem.DefaultValue))
                    {
                        aItem.DefaultValue = Strings.Trim(Conversion.CInt(Strings.Replace((string)aValor, "\u0001", "*", 1, -1, VbCompareMethod.vbBinaryCompare)).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are traced under this form's type name.
                Renravia.Tr.Trace(TracerOrigen.TError, Information.TypeName(this), "FrmConfiguradorGrupos::AddEnumerado ", 0, ex.Message, false);
            }
        }
        
        /// <summary>
        /// Al cambiar los parametros de un control se cambian estas propiedades.
        /// </summary>
        /// <param name="cual"></param>
        /// <param name="Valor"></param>
        public void CambiaPropiedad(string cual, Valor Valor)
        {
            // Sets the value of every grid item whose tag names property cual, across all
            // categories. When nothing matches, nothing changes.
            try
            {
                foreach (IPropertyGridItem vItem in GridProp.Categories)
                {
                    foreach (IPropertyGridItem cj in vItem.Childs)
                    {
                        if (((ThisItemIdentification)cj.Tag).Identificacion == cual)
                        {
                            cj.Value = Valor;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

		/// <summary>
		/// In add mode, for controls whose type name is not IFormMantenimiento, double-clicking a
		/// group returns to browse mode. The chosen group is appended to the reloaded list and
		/// focused.
		/// </summary>
		private void rptGrupos_RowDblClick(object sender, CntReportRowDblClickEventArgs e)
		{
			string cIdGrupo = "";
			string cNombreGrupo = "";

			try
			{
				if (!m_Modificado && rptGrupos.FocusedRow is not null && !string.Equals(Information.TypeName(m_control), "IFormMantenimiento", StringComparison.OrdinalIgnoreCase))
				{
					// Column 1 already holds the "Name (Id)" text and is copied as-is into the
					// appended row.
					cIdGrupo = (string)rptGrupos.FocusedRow.Record[0].Value;
					cNombreGrupo = (string)rptGrupos.FocusedRow.Record[1].Value;

					// Browse mode is restored first, so the reload lists configured groups before
					// the chosen one is added.
					EsNuevo(true);
					f_Refresca_rptGrupos(true);

					ICntReportRecord vRecord = rptGrupos.Records.Add();
					vRecord.AddItem(cIdGrupo);
					vRecord.AddItem(cNombreGrupo);
					rptGrupos.Populate();

					foreach (ICntReportRow row in rptGrupos.Rows)
					{
						// Focus moves to the row whose id matches the chosen group.
						if (row.Record[0].Value == cIdGrupo)
						{
							rptGrupos.FocusedRow = row;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Renravia.Tr.Trace(TracerOrigen.TError, Name, "FrmConfiguradorGrupos::rptGrupos_RowDblClick", 0, ex.Message, false);
			}
		}

	    /// <summary>
	    /// Per-item tag: Identificacion is the property and column name, Valor is the control or
	    /// default value used for change detection, Personalizado marks a group-owned value,
	    /// TipoClave marks text-keyed enums, and Tipo is the TipoPropiedad code.
	    /// </summary>
	    private class ThisItemIdentification
	    {
	        private string m_valor;

	        public string Identificacion { get; set; }

	        public string Valor
	        {
	            get { return m_valor; }
	            set { m_valor = value; }
	        }

	        public bool Personalizado { get; set; }

	        public string TipoClave { get; set; }

	        public int Tipo { get; set; }
	    }

	    /// <summary>
	    /// Its values 1 and 2 match the integers stored in m_enumeraTipo.
	    /// </summary>
	    private enum ETipoEnumeracion : int
	    {
	        Ninguno = 0,
	        Control = 1,
	        Mantenimiento = 2,
	    }
	}
}
