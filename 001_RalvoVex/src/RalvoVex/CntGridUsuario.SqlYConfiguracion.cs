/*
 * Builds the grid's ORDER BY clause and its INSERT, UPDATE and DELETE text, and loads and applies
 * the stored column configuration and layouts. Ordenar merges several sort sources in rising
 * priority and normalises them; temporary n@ columns are sorted through the grid's SortInfo
 * instead of SQL. The public SqlUpdate and SqlDelete first get parameterised text with @n markers,
 * then inline each value as SQL literal text. ObtenerConfig runs the BeforeLoad script and reads
 * the session-cached tsuser_columns rows through ConfigGrid. It hands them to AplicaConfig,
 * snapshots the initial layout and then restores the registry layout, with flags such as
 * pAplicandoConfiguracion and pLayoutRegistryApply marking those phases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid.Columns;

namespace RalvoVex
{
   
    public partial class CntGridUsuario : DevExpress.XtraEditors.XtraUserControl , ICntGridUsuario, DraviVex.IControl, IControlResizable, IControlScriptable, IControlArray, DraviVex.IControlFont
    {
        /// <summary>
        /// Returns an empty string or " ORDER BY " plus a field list. The sort is picked in rising
        /// priority: pOrden, then pOrdenMultiple, then the stored user order flagged ultimo, and
        /// last the columns clicked in the grid, which are put in front of whatever came before.
        /// Example: Alias "f", no other order and the grid sorted by importe descending give
        /// "f.[importe] DESC". That has no comma, so it goes through OrdenValue and yields " ORDER
        /// BY f.[importe] desc".
        /// </summary>
        private string Ordenar()
        {

            //EL ÚLTIMO query.include y/o query.order que se le haya aplicado en ejecución del usuario (ordenar columnas) es el aplicado
            string orden = "";
            if (!string.IsNullOrEmpty(pOrden))
            {
                orden = pOrden;
            }
            if (!string.IsNullOrEmpty(pOrdenMultiple))
            {
                orden = pOrdenMultiple;
            }

            //Luego miramos si el último ordenado por el usuario en diseño de columnas
            int idcolumn = DameIdGrid();
            if (idcolumn != 0)
            {
                DataView orders = new DataView(pCn.CacheSesion("tsuser_orders"), "idcolumn=" + idcolumn, "", DataViewRowState.CurrentRows);
                if ((orders.Count > 0) && ((bool)orders[0]["ultimo"]))
                {
                    orden = orders[0]["orden"].ToString();
                }
            }

            //y al final cuando clicka en el grid de forma prioritaria
            if (gridView.SortInfo.Count > 0)
            {
                // Each clicked column adds one entry ending in ", ". The trailing separator is cut
                // when this is the only order, or kept as the joint when it is put in front of an
                // existing order.
                string ordenGrid = "";

                foreach (DevExpress.XtraGrid.Columns.GridColumnSortInfo q in gridView.SortInfo)
                {
                    string tmpOrderBy = (q.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending) ? "ASC" : "DESC";

                    // The branches below are tried in order and the first match wins: temporary n@
                    // names, formula columns, names where "@." is directly followed by "[", other
                    // "@." names, and last the alias-qualified or bare bracketed name.
                    ICampoGrid campoq = q.Column as ICampoGrid;

                    //si es numérico temporal no le ponemos el Alias
                    if (campoq.Nombre.StartsWith("n@"))
                    {
                        ordenGrid += $"{campoq.Nombre},{tmpOrderBy}, ";
                        continue;
                    }

                    if (!string.IsNullOrEmpty(campoq.FormulaSelect) && (campoq.FormulaSelect.Length > 0))
                    {
                        ordenGrid += $"[{campoq.Nombre.Replace("@.", ".")}],{tmpOrderBy}, ";
                        continue;
                    }

                    // Example: a name like "t@.[attr]" keeps only "[attr]", the text from the
                    // bracket on.
                    if ((campoq.Nombre.IndexOf("@.") > -1) && (campoq.Nombre.IndexOf("[") > -1) && (campoq.Nombre.IndexOf("@.") + 2 == campoq.Nombre.IndexOf("[")))//campos personalizados con atributos personzalizados de los tipos tree
                    {
                        ordenGrid+= $"{campoq.Nombre.Substring(campoq.Nombre.IndexOf("["))},{tmpOrderBy}, ";
                        continue;
                    }

                    if (campoq.Nombre.IndexOf("@.") > -1)//de cte_objetos por ejemplo
                    {
                        ordenGrid+= $"[{campoq.Nombre.Replace("@.", ".")}],{tmpOrderBy}, ";
                        continue;
                    }
                    if (!string.IsNullOrEmpty(Alias))
                    {
                        ordenGrid+= $"{Alias}.[{campoq.Nombre}] {tmpOrderBy}, ";
                        continue;
                    }

                    ordenGrid+= $"[{campoq.Nombre}] {tmpOrderBy}, ";

                }


                if (orden.Trim().Length == 0)
                {                    
                    orden = " ORDER BY " + ordenGrid.Substring(0, ordenGrid.Length-2);
                }
                else
                {
                    // The clicked columns go first, so they lead the sort and the earlier order
                    // only breaks ties; any ORDER BY inside the earlier text is stripped below.
                    orden = ordenGrid + orden;//le ponemos delante el ordenGrid
                }
            }

            if (orden.Trim().Length == 0)
            {
                return "";
            }

            // Removes every "__ ORDER BY" marker and any "ORDER BY" keyword, ignoring case, so a
            // single-field pOrdenMultiple whose SQL contains a comma, or the prefix added above for
            // clicked columns, does not end up with two ORDER BY keywords.
            orden = orden.Replace("__ ORDER BY", "", StringComparison.OrdinalIgnoreCase).Replace("ORDER BY", "", StringComparison.OrdinalIgnoreCase).Trim();//cuidado para cuando el ordenmultiple es solo de un campo con ',' en el sql 

            //si no tiene incluidas todas las ',' suponemos que es una fórmula (porque si es más de un campo estaría todo separado por ',' do ordenamiento )

            //si hay dos mios le asignamos a cada uno su tabla y su campo igual que si solo fuera uno
            if ((orden.IndexOf(",") < 0)&&!orden.StartsWith("n@"))
            {
                // A single entry without a comma is normalised by OrdenValue alone, which adds
                // desc when it names no direction.
                orden = this.OrdenValue(orden);
                if (orden.Length == 0)
                {
                    return "";
                }
                return " ORDER BY " + orden;
            }

            string[] v;
            // For several entries, each is normalised into ss for lookups (brackets removed, lower
            // case, direction stripped, underscores turned into dots, alias prefix removed). The
            // untouched entry s is what goes to OrdenValue for the SQL text.
            v = orden.Split(",");            

            List<string> order = new List<string>();
            List<string> tmp = new List<string>();

            List<DevExpress.XtraGrid.Columns.GridColumnSortInfo> orderSortInfo = new List<DevExpress.XtraGrid.Columns.GridColumnSortInfo>();

            // Set when any entry names a temporary n@ column; those are not put in the SQL, so the
            // grid sorts them itself.
            bool ordenandoTemporales = false;

            foreach (string s in v)
            {
                string ss = (s.Trim().Replace("[", "").Replace("]", "").ToLower());

                // drc true means descending, and it starts true, so an entry with no direction
                // counts as descending, the same default OrdenValue uses.
                bool drc = true;

                if (ss.EndsWith("desc", StringComparison.OrdinalIgnoreCase))
                {
                    ss = ss.Substring(0, ss.Length - 4).Trim();
                }

                if (ss.EndsWith("asc", StringComparison.OrdinalIgnoreCase))
                {
                    ss = ss.Substring(0, ss.Length - 4).Trim();
                    drc = false;
                }

                if (ss.Contains('_'))//de cte_personas.cli_codigocli quita el 'cte_personas.' por el modo de ordenar distinto
                {
                    ss = ss.Replace('_', '.');
                }

                int i = -1;
                if (!string.IsNullOrEmpty(Alias))
                {
                    i = ss.IndexOf(Alias + ".", 0, StringComparison.OrdinalIgnoreCase);
                }

                // Example: with Alias "cto", "cto.nombre desc" ends here as "nombre".
                if (i != -1)
                {
                    ss = ss.Substring(i + Alias.Length + 1).Trim();
                }

                // tmp holds the normalised names already seen, so a field listed twice, for
                // example by the clicked sort and by the earlier order, is kept only at its first,
                // higher-priority position.
                if (!tmp.Contains(ss))
                {
                    tmp.Add(ss);

                    if (ss.StartsWith("n@"))
                    {
                        ordenandoTemporales = true;
                    }
                    else
                    {
                        order.Add(OrdenValue(s));
                    }

                    if (ColIndex(ss) != -1)
                    {
                        //cachea las ordenaciones de las columnas, para el dataview posterior , sino al hacer el DataView.Sort del pArray, se peta porque no reconoce las columnas 
                        orderSortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo((DevExpress.XtraGrid.Columns.GridColumn)Campo(ss), drc ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending));
                    }
                }

            }

            if (ordenandoTemporales)//si hay columnas temporales
            {
                // The grid's SortInfo is replaced wholesale by the entries cached above and
                // pSortInfoPorArray is raised; SQL fields from the same list still go into the
                // ORDER BY returned below.
                pSortInfoPorArray = true;
                gridView.SortInfo.ClearAndAddRange(orderSortInfo.ToArray());
            }

            // When every entry was temporary, no SQL ordering is left and an empty string is
            // returned.
            if (order.Count() == 0)
            {
                return "";
            }


            return " ORDER BY " + string.Join(",", order.ToArray());
        }

        /// <summary>
        /// Splits a trailing desc or asc off one sort entry, ignoring case, and writes the
        /// direction back in lower case, defaulting to desc. Examples: "nombre ASC" gives "nombre
        /// asc", "nombre" gives "nombre desc", and a field starting with n@ gives an empty string.
        /// </summary>
        private string OrdenValue(string orden)
        {
			bool drc = true;
			string ordencampo = "";
            if (orden.ToLower().EndsWith("desc"))
            {
                ordencampo = orden.Substring(0, orden.Length - 4).Trim();
            }
            else if (orden.ToLower().EndsWith("asc"))
            {
                ordencampo = orden.Substring(0, orden.Length - 3).Trim();
                drc = false;
            }
            else
            {
                ordencampo = orden.Trim();
            }

            if (ordencampo.StartsWith("n@")) //al ser columnas temporales sin Alias, para ordenar hay que prescindir de la tabla
            {
                return "";
            }

			return ordencampo + " " + (drc ? "desc" : "asc");
		}

        private void SqlUpdate(ref bool aNew,ref bool aChg,ref string aObi,out string sql,out DraviVex.Valor[] valores)
        {
            
            aNew = gridView.IsNewItemRow(gridView.FocusedRowHandle);

            aChg = false;
            aObi = "";

            List<DraviVex.Valor> paramvalues = new List<DraviVex.Valor>();



            sql = "";
            valores = null;

            var io = (DataRowView)gridView.GetFocusedRow();

            IEnumerable<string> upd = null;

            if ((Seleccionado == null) && !CargaObjetos && !SoloArray)// es de un objeto qe no se ha creado con la herramienta de columnas y editamos
            {
                // Fields whose row value is not null and differs from the editor's EditValue,
                // among editable columns that have a real editor; used only for the message at the
                // end.
                upd = from GridColumn col in gridView.Columns where col.RealColumnEdit != null where !col.OptionsColumn.ReadOnly where col.ReadOnly != true where !col.ColumnEdit.ReadOnly where !io.Row.IsNull(col.FieldName) where !io.Row[col.FieldName].Equals(col.RealColumnEdit.EditValue) select $"{col.FieldName}";

                if (aNew)
                {
                    
                    StringBuilder sbi = new StringBuilder();

                    List<string> tmp = new List<string>();
                    List<string> tmp2 = new List<string>();

                    sbi.Append("INSERT INTO [");
                    sbi.Append(TablaObjeto);

                    foreach (ICntGridUsuarioColumn c in gridView.Columns)
                    {
                        // Example: with Alias "cto", a column whose CampoObjeto is "cto.nombre"
                        // maps to [nombre]. Any name that still contains a dot, starts with n@ or
                        // belongs to a LockedTabla column is left out of the statement.
                        string campoObjeto = (string.IsNullOrEmpty(c.CampoObjeto)) ? c.Nombre : c.CampoObjeto;
                        campoObjeto = campoObjeto.Replace((Alias + "."), "", StringComparison.OrdinalIgnoreCase);//ambitos cte_contactos cto quita el cto.

                        if (!c.LockedTabla && !c.Nombre.StartsWith("n@") && (campoObjeto.IndexOf(".") == -1))
                        {
                            aChg = true;

                            tmp.Add("[" + campoObjeto + "]");
                            DraviVex.Valor valor = new global::DraviVex.Valor(io[c.Nombre.Replace("@.", ".")]);


                            // The marker number is taken before the value is added, so @n always
                            // matches valores[n].
                            tmp2.Add("@" + paramvalues.Count);

                            paramvalues.Add(valor);
                        }

                    }

                    // Example: columns nombre and cto.ciudad with Alias "cto" and TablaObjeto t
                    // give "INSERT INTO [t] ([nombre],[ciudad]) VALUES (@0,@1)". With no
                    // qualifying column the text built so far is dropped and sql stays empty.
                    if (aChg)
                    {
                        sbi.Append("] (" + string.Join(",", tmp.ToArray()) + ")");
                        sbi.Append(" VALUES (");
                        sbi.Append(string.Join(",", tmp2.ToArray()));
                        sbi.Append(")");

                        sql = sbi.ToString();
                        valores = paramvalues.ToArray();

                    }
                }

                else//update
                {
                    // UPDATE is built only when TablaObjeto is set and, unlike INSERT, writes only
                    // columns flagged DataChanged.
                    if (!string.IsNullOrEmpty(TablaObjeto))
                    {
                        StringBuilder sbu = new StringBuilder();
                        List<string> tmp = new List<string>();

                        sbu.Append("UPDATE [");
                        sbu.Append(TablaObjeto);
                        sbu.Append("] SET ");

                        foreach (ICntGridUsuarioColumn c in gridView.Columns)
                        {
                            string campoObjeto = string.IsNullOrEmpty(c.CampoObjeto) ? c.Nombre : c.CampoObjeto;
                            campoObjeto = campoObjeto.Replace((Alias+"."), "", StringComparison.OrdinalIgnoreCase);//ambitos cte_contactos cto
                            if (!c.LockedTabla && c.DataChanged && !campoObjeto.StartsWith("n@") && !campoObjeto.Contains("."))
                            {
                                aChg = true;


                                DraviVex.Valor valor = new global::DraviVex.Valor(io[c.Nombre.Replace("@.", ".")]);

                                tmp.Add($"[{campoObjeto}]=@{paramvalues.Count}");

                                paramvalues.Add(valor);

                            }

                        }

                        if (aChg)
                        {
                            sbu.Append(string.Join(",", tmp.ToArray()));
                            // The row id parameter is added last, so its number equals the count
                            // of SET entries. Example: one changed column gives "UPDATE [t] SET
                            // [nombre]=@0 WHERE [_id_]=@1", with the _id_ value, converted by
                            // VGetNumber, as valores[1].
                            sbu.Append($" WHERE [_id_]=@{paramvalues.Count}");
                            paramvalues.Add(LorlaRo.CUtil.VGetNumber(new DraviVex.Valor(io["_id_"])));

                            sql = sbu.ToString();
                            valores = paramvalues.ToArray();

                        }

                    }


                }

            }

            else if (Seleccionado != null)
            {
                // For a grid bound to Seleccionado no SQL is built; only the names of columns
                // flagged DataChanged are gathered for the message.
                upd = from GridColumn col in gridView.Columns where ((ICntGridUsuarioColumn)col).DataChanged select $"{col.FieldName}";
                aObi = String.Join(",", upd);

            }

            // One changed name uses the singular message and several use the plural, both
            // translated through Traducir with the names joined by commas; otherwise aObi is
            // cleared.
            if (upd != null && upd.Count() == 1)
            {
                aObi = LorlaRo.CUtil.Sprintf(pCn.Traducir(19664, "El campo [{0}] ha cambiado"), String.Join(",", upd));
            }
            else if (upd != null && upd.Count() > 1)
            {

                aObi = LorlaRo.CUtil.Sprintf(pCn.Traducir(19665, "Los campos [{0}] han cambiado"), String.Join(",", upd));
            }
            else
            {
                aObi = "";
            }

        }

        public string SqlUpdate(ref bool aNew, ref bool aChg, ref string aObi)
        {
            this.SqlUpdate(ref aNew, ref aChg, ref aObi,out string sql, out DraviVex.Valor[] valores);

            if ((valores != null) && (valores.Length != 0))
            {
                // Markers are replaced from the highest index down, so replacing @1 cannot eat the
                // start of @10. With eleven values, going upward would turn @10 into the text of
                // value 1 followed by 0.
                for (int i = valores.Length - 1; i >= 0; i--)
                    sql = Regex.Replace(sql, "@" + i, valores[i].ToSqlString(), RegexOptions.IgnoreCase);
            }
            return sql;

        }

        /// <summary>
        /// The single value is the Array cell at the focused row and at column index
        /// gridView.Columns.Count, one past the last grid column index.
        /// </summary>
        private void SqlDelete(out string sql, out DraviVex.Valor[] valores)
        {
            sql = "DELETE FROM [" + this.TablaObjeto + "] WHERE [_id_]=@0";
			valores= new global::DraviVex.Valor[] { this.Array[gridView.FocusedRowHandle, gridView.Columns.Count] };
        }



        /// <summary>
        /// Builds the DELETE text only when the grid has no pObjeto and is not array-only, inlining
        /// the value as SqlUpdate does; otherwise returns an empty string.
        /// </summary>
        public string SqlDelete()
        {
            if (this.pObjeto == null && !this.pSoloArray)//es de un objeto qe no se ha creado con la herramienta de columnaas
            {
                this.SqlDelete(out string sql, out DraviVex.Valor[] valores);
                if ((valores != null) && (valores.Length != 0))
                {
                    for (int i = valores.Length - 1; i >= 0; i--)
                        sql = Regex.Replace(sql, "@" + i, valores[i].ToSqlString(), RegexOptions.IgnoreCase);
                }
                return sql;
            }

            return "";


        }

        /// <summary>
        /// Applies a sort given as a comma-separated field list, with aOrden as the direction put
        /// after every field. Array-only grids are sorted in memory and replaced at once. Other
        /// grids store the list in OrdenMultiple and reload only when aLoad and Refresca are set
        /// and RowCount is above zero.
        /// </summary>
        public void Ordenar(string aListaCampos, string aOrden = "", bool aLoad = true)
        {
            if (this.SoloArray == true)
            {
                if (this.pArray == null)
                {
                    return;
                }

                //para ordenar un array , NO SE PUEDE hacer un order by, hay que hacerlo por programacion ,asi que usamos dataview
                string[] l;
                l = aListaCampos.Trim().Split(',');
                for (int i = 0; i < l.Length; i++)
                {
                    string ss = l[i];

                    // An existing ASC or DESC suffix is cut together with the one character before
                    // it, and aOrden is appended instead. Example: "nombre ASC,fecha" with aOrden
                    // "DESC" becomes "nombre DESC,fecha DESC".
                    if (ss.EndsWith("ASC", StringComparison.OrdinalIgnoreCase))
                    {
                        ss = ss.Substring(0, ss.Length - 4);
                    }
                    if (ss.EndsWith("DESC", StringComparison.OrdinalIgnoreCase))
                    {
                        ss = ss.Substring(0, ss.Length - 5);
                    }

                    l[i] = ss + " " + aOrden.Trim();
                }

                // DataView.Sort takes the list by the DataTable's column names. The sorted copy
                // from ToTable is loaded into a new IXArrayDB from the scoped service, which
                // replaces Array.
                DataView d = pArray.AsDataTable().DefaultView;
                d.Sort = String.Join(",", l);

                DraviVex.IXArrayDB t = DraviVex.GalmeTix.Current.GetScopedService<DraviVex.IXArrayDB>();
                t.LoadFromDataTable(d.ToTable());
                this.Array = t;

                return;
            }

            // Without a direction the list is stored exactly as given, so each field keeps its own
            // ASC or DESC.
            if (string.IsNullOrEmpty(aOrden))
            {
                OrdenMultiple = aListaCampos;
            }
            else
            {
                string[] l;
                l = aListaCampos.Trim().Split(',');
                for (int i = 0; i < l.Length; i++)
                {
                    string ss = l[i];

                    if (ss.EndsWith("ASC", StringComparison.OrdinalIgnoreCase))
                    {
                        ss = ss.Substring(0, ss.Length - 4);
                    }
                    if (ss.EndsWith("DESC", StringComparison.OrdinalIgnoreCase))
                    {
                        ss = ss.Substring(0, ss.Length - 5);
                    }

                    l[i] = ss + " " + aOrden.Trim();

                }

                OrdenMultiple = string.Join(",", l);
            }


            if ((aLoad) && Refresca && (RowCount>0))
            {
                gridLoad(true,false);
            }
        }
         
        /// <summary>
        /// Loads and applies this grid's stored configuration, then the user's saved layout. Errors
        /// are traced and not thrown, and the finally block clears pEjecutandoScriptBeforeLoad, so
        /// a later call can run BeforeLoad again.
        /// </summary>
        public void ObtenerConfig()
        {
           
            try
            {
                //al declarar script antes de cargar del beforeload
                if ((ActivarScripts) && (pEjecutandoScriptBeforeLoad == false))
                {
                    pEjecutandoScriptBeforeLoad = true;
                    EjecutaScript("BeforeLoad");
                }

                // ConfigGrid reads the host form, so nothing past this point runs without one; the
                // BeforeLoad script above still runs.
                if (this.FindForm() == null)//un usercontrol suelto y perdido
                {
                    return;
                }

                DataView d = ConfigGrid(out _, out _, out _);

                // The configuration label is shown only to admin users, and only when
                // configuration rows exist.
                pHayPersonalizacion = d.Count != 0;
                this.pMostrarEtiquetaConfiguracion = pCn.Sesion.EsAdmonUser & pHayPersonalizacion;

                // Configuration is applied only when it exists, a refresh is pending and scripts
                // are active for the session. pColumnasOrdenadas is cleared first so the column order is rebuilt
                // from scratch.
                if (pHayPersonalizacion & pRefrescarConfiguracion & pCn.Sesion.ScriptsActivo)
                {
                    pColumnasOrdenadas.Clear();
                    this.AplicaConfig(d);
                }

                // pLayoutInicial takes one snapshot of the layout before any user layout is restored.
                // SaveLayoutUser later restores this snapshot.
                if (PermitirGuardarConfiguracionUsuario && (pLayoutInicial == null))
                {
                    using (MemoryStream mem = new MemoryStream())
                    {
                        gridView.SaveLayoutToStream(mem);
                        mem.Position = 0;
                        StreamReader m = new StreamReader(mem);

                        pLayoutInicial = m.ReadToEnd();
                    }

                    // If no registry key exists yet for this grid, the initial layout is written
                    // there, so the restore in SaveLayoutRegistry finds a key on first use.
                    string r = this.NombrePathRegistry();
                    if (r.Length > 0)
                    {
                        if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(r, false) == null)
                        {
                            gridView.SaveLayoutToRegistry(r); 
                        }
                    }
                }

                // Called on every pass, but it returns early once a user layout has been restored.
                this.SaveLayoutRegistry();

                return;

            }
            catch (Exception ex)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "cntGridUsuario.ObtenerConfig", "Error en aplicar configuración de usuario", 0, ex.Message, false);
            }
            finally
            {
                pEjecutandoScriptBeforeLoad = false;
            }


        }

        /// <summary>
        /// The grid's configuration rows, found by the host form's assembly and form, the control
        /// and the grid's tag; the key found is handed back as well.
        /// </summary>
        private DataView ConfigGrid(out string asm, out string tf, out string control)
        {
            // tsuser_columns comes from the session cache, so the filter below runs in memory on a
            // DataView.
            DataTable c = pCn.CacheSesion("tsuser_columns");

            System.Windows.Forms.Form t = this.FindForm();
            asm = t.GetType().Assembly.GetName().Name;
            tf = t.Name;
            control = this.Name;


            // Forms implementing INombreForm supply their own name. DDA screens use the fixed
            // assembly key "Tabla", and any control whose name starts with cnt in any case is
            // looked up as cntGrid, so such grids share the control key and differ only by tag.
            if (t is INombreForm) { tf = (t as INombreForm).NombreForm; }
            if (t is BridaLor.IfrmDDA_Pantalla)
            {
                asm = "Tabla";
                tf = ((t as BridaLor.IfrmDDA_Pantalla).NombreForm);

                if (control.ToLower().StartsWith("cnt"))
                {
                    control = "cntGrid";
                }
            }
            // All four keys must match; AplicaConfig reads only the first row of the result.
            return new DataView(c, "asm='" + asm + "' and [form]='" + tf + "' and [control]='" + control + "' and [tag]=" + LorlaRo.CUtil.SqlString(NombreGrid, true), "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Applies the first configuration row and its tsuser_orders rows, taken in stored orden,
        /// to the grid's columns. It needs a view with at least one row, which is how ObtenerConfig
        /// calls it. Errors are traced, and the finally block clears pAplicandoConfiguracion, so a
        /// failure cannot leave it raised.
        /// </summary>
        private void AplicaConfig(DataView aConfig)
        {

            try
            {
                pErroresDevueltosReglaColor = new Dictionary<string, string>();

                DataRow r = aConfig[0].Row;
                // Edit and print permissions come from the row only when its configurar flag is
                // set; otherwise the current values stay.
                if ((bool)(r["configurar"]))
                {
                    Agregar = (bool)(r["agregar"]);
                    Eliminar = (bool)(r["borrar"]);
                    Editar = (bool)(r["modificar"]);

                    ImprimirExp = (bool)(r["imprimir_exp"]);
                    MenuImprimir = (bool)(r["menu_imprimir"]);
                }

                pMenuDDAVisible = (bool)(r["menudda"]);

                int idcolumn = (int)(r["idcolumn"]);

                DataTable c = pCn.CacheSesion("tsuser_orders");
                DataView orders = new DataView(c, "idcolumn=" + idcolumn, "[orden]", DataViewRowState.CurrentRows);


                pCampoFetchRowStyle = null;//campo que al cargar de BD tiene el color de Fila

                bool aplicaAnchos = !PermitirGuardarConfiguracionUsuario || !pHasPersonalizacionUser; //si hay personalizacionGrid no aplicamos gridview.RestooreLayout

                // pAplicandoConfiguracion stays true while the column properties below are being
                // set.
                pAplicandoConfiguracion = true;

                foreach (DataRowView order in orders)
                {

                    string column = (string)order["column"];

                    // Columns flagged nueva that the grid lacks are created from the stored row
                    // first, then configured like the rest.
                    if (((bool)order["nueva"]) && (Campo(column) == null))
                    {

                        this.AgregaColumna(column, (int)order["orden"], order["cabezera"].ToString(), (bool)order["bloqueo"],//
                        order["combo"].ToString(), (bool)order["refrescarcombo"], order["formato"].ToString(), (bool)order["totales"],//
                        order["values"].ToString(),
                        false, DraviVex.ValorEmpty.Value, (bool)order["obligado"]);
                    }


                    ICntGridUsuarioColumn o = Columna(column);

                    if (o != null)
                    {
                        DevExpress.XtraGrid.Columns.GridColumn p = o as DevExpress.XtraGrid.Columns.GridColumn;

                        if ((bool)order["nueva"])
                        {
                            o.Nueva = true;// para el ordenaFilasTemporales del gridload
                        }

                        bool visible = (bool)order["visible"];

                        // Hidden stored columns get ObligadoOculto; their visibility itself
                        // changes only when aplicaAnchos holds and the column is not
                        // ObligadoVisible.
                        o.ObligadoOculto = !visible;
                        p.Caption = order["cabezera"].ToString();


                        p.OptionsColumn.ShowInCustomizationForm = true; //se queda aqui porque sirve para grid nativo, todavia se esta usando de momento
                        if (aplicaAnchos)
                        {
                            if (!o.ObligadoVisible)
                            {
                                this.ColumnaVisible(column, visible);
                            }
                        }

                        o.Locked = (bool)order["bloqueo"];
                        o.LockedTabla = (bool)order["bloqueotabla"];
                        o.Obligado = (bool)order["obligado"];
                        o.Totales = (bool)order["totales"];



                        if (aplicaAnchos)
                        {
                            p.Width = System.Convert.ToInt32(order["ancho"]);
                        }


                        // Boolean columns keep their format and alignment; for the rest, a
                        // non-empty format aligns right and none aligns left.
                        if (!o.Booleano)
                        {
                            o.NumberFormat = (order["formato"].ToString());
                            o.Alignment = string.IsNullOrEmpty(o.NumberFormat) ? DraviVex.AlignmentConstants.vbLeftJustify : DraviVex.AlignmentConstants.vbRightJustify;
                        }

                        o.Default = (DraviVex.Valor)order["defecto"].ToString();

                        o.NoTabStop = (bool)order["notabstop"];

                        o.ColorActivado = (bool)order["color_enabled"];



                        // With colour enabled, FetchStyle starts off and is switched on only when
                        // a background or text colour is stored.
                        if (o.ColorActivado)
                        {
                            o.Column.FetchStyle = false;
                            if (order["color_fondo"] != System.DBNull.Value)
                            {
                                // The stored integer is read with red and blue swapped and full
                                // alpha. Example: FromArgb reads 0x0000FF as blue 255, and the
                                // swap turns it into red.
                                System.Drawing.Color cbg = System.Drawing.Color.FromArgb((int)order["color_fondo"]);
                                o.BackColor = System.Drawing.Color.FromArgb(255, cbg.B, cbg.G, cbg.R);//para poder ver los cambios en el diseño
                                o.Column.FetchStyle = true;
                            }

                            if (order["color_texto"] != System.DBNull.Value)
                            {
                                System.Drawing.Color cfg = System.Drawing.Color.FromArgb((int)order["color_texto"]);
                                o.ForeColor = System.Drawing.Color.FromArgb(255, cfg.B, cfg.G, cfg.R);//para poder ver los cambios en el diseño
                                o.Column.FetchStyle = true;
                            }

                            o.ReglaColor = order["regla_color"].ToString();

                            // When several columns carry filacolor, the last one in stored order
                            // becomes pCampoFetchRowStyle.
                            if ((bool)order["filacolor"])
                            {
                                o.FilaColor = true;
                                pCampoFetchRowStyle = o;
                            }

                        }

                        o.HeadTip = order["cabezera_msg"].ToString();

                        // Key values are reloaded only when the column had no combo before and the
                        // stored row now sets one; a changed but non-empty combo is not reloaded
                        // here.
                        bool recargaCombo=false;
                        if ((o.Combo == null) || (o.Combo.ToString().Length == 0))
                        {
                            if (order["combo"].ToString().Length > 0)
                            {
                                recargaCombo = true;
                            }
                        }

                        o.Combo = order["combo"].ToString();
                        o.ComboWhere = order["combo_where"].ToString();
                        o.ComboInner = order["combo_join"].ToString();
                        o.RowRefreshCombo = (bool)order["refrescarcombo"];
                        o.Sustitucion = order["sustitucion"].ToString();
                        o.FormulaSelect = order["formula"].ToString();
                        o.ValueItems = order["values"].ToString();
                        
                        bool markup = false;
                        if (order["markup"] != System.DBNull.Value)
                        {
                            markup = Convert.ToBoolean(order["markup"].ToString());
                        }

                        // Value items are applied only when present; markup is parsed from the
                        // stored text and is false when the field is null.
                        if (!String.IsNullOrEmpty(o.ValueItems))
                        {
                            this.Itemsbyvalue((ICampoGrid)o, o.ValueItems, markup);
                        }

                        DraviVex.Valor valorOrden = new DraviVex.Valor(order["orden"]);
                        o.Orden = (int)valorOrden;
                        // Keeps pColumnasOrdenadas sorted by the stored Orden, so restoring a layout follows the
                        // database order.
                        AddOrdenCol(o);//para loadlayout y que quede ordenado como en el de la BD y no como se ha quedado en el layout del usuario

                        //si hemos cambiado el combo de la propiedad , para volver a cargar las keyvalues
                        if (recargaCombo)
                        {
                            this.KeyValues((ICampoGrid)o, o.Combo, null);
                        }
                    }
                }

                pAplicandoConfiguracion = false;

                this.pinta_celdas_totales();

                // Footers are shown when any column has Totales set and hidden otherwise.
                ColumnFooters = Columns.Any(x => x.Totales);

                // Row styling is switched on only when a filacolor column was found and it was
                // off; it is never switched off here.
                if (!FetchRowStyle && pCampoFetchRowStyle != null)
                {
                    FetchRowStyle = true;//provoca recarga del grid
                }

                // Clearing pRefrescarConfiguracion makes later ObtenerConfig calls skip
                // AplicaConfig until the flag is set again.
                this.pRefrescarConfiguracion = false;

                return;

            }
            catch (Exception e)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "cntGridUsuario.AplicaConfig", "Error aplicando configuración de usuario", 0, e.Message, false);
            }

            finally
            {
                pAplicandoConfiguracion = false;
            }

        }

        /// <summary>
        /// Inserts before the first column with a larger Orden, so the list stays in rising order
        /// and equal values keep their arrival order. Example: with orders 1 and 3, a column with 2
        /// goes to index 1, and a further one with 3 is added after the existing 3.
        /// </summary>
        private void AddOrdenCol(ICntGridUsuarioColumn aCol)
        {

            //ordenamos la lista por orden
            if (pColumnasOrdenadas.Count == 0)
            {
                pColumnasOrdenadas.Add(aCol);
                return;
            }

            for (int i = 0; i < pColumnasOrdenadas.Count; i++)
            {
                if (aCol.Orden < pColumnasOrdenadas[i].Orden)
                {
                    pColumnasOrdenadas.Insert(i, aCol);
                    return;
                }
            }

            pColumnasOrdenadas.Add(aCol);

        }

        //************layouts**********************

        private void SaveLayoutUser()
        {
            // Puts the grid back to the snapshot taken in ObtenerConfig by writing pLayoutInicial
            // to a stream and restoring from it; nothing happens when user layouts are off or no
            // snapshot exists.
            try
            {
                if (!this.PermitirGuardarConfiguracionUsuario) { return; }
                if (pLayoutInicial == null) { return; }

                System.IO.MemoryStream strm = new System.IO.MemoryStream();
                StreamWriter w = new StreamWriter(strm);
                w.Write(pLayoutInicial);
                w.Flush();
                // The stream is rewound after writing, otherwise the restore would start reading
                // at its end.
                strm.Position = 0;

                // pLayoutRegistryApply is true only while the layout is being restored, so handlers can tell a
                // restore apart from a change made by the user.
                pLayoutRegistryApply = true;

                gridView.RestoreLayoutFromStream(strm);

                pLayoutRegistryApply = false;

            }
            catch (Exception e)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "cntGridUsuario.SaveLayoutUser", "Error en aplicar layout usuario", 0, e.Message, false);
            }
        }
        private void SaveLayoutRegistry()
        {
            // Restores the grid layout saved under NombrePathRegistry, once per control. A report
            // with both flags is written on every call, before any early return.
            try
            {

                string mens = $"pLayoutRegistryApply:{pLayoutRegistryApply}-pHasPersonalizacionUser:{pHasPersonalizacionUser}";
                this.CrearInformeCntAvisoError("cntGridUsuario.LayoutRegistry", mens);

                if (!this.PermitirGuardarConfiguracionUsuario) { return; }

                // The registry layout is applied at most once per control. pHasPersonalizacionUser stays true
                // afterwards.
                if (pHasPersonalizacionUser) { return; }

                string r = this.NombrePathRegistry();
                if (r.Length > 0)
                {
                    gridControl.ForceInitialize();//para que cargue los repositorios del Customcontrol

                    pLayoutRegistryApply = true;
                    gridView.RestoreLayoutFromRegistry(r);
                    pLayoutRegistryApply = false;

                    pHasPersonalizacionUser = true;//para que no se repita en el evento PropertySetValue de CntGridLayout contando siempre las veces que se cambia el procesador
                }

            }
            catch (Exception e)
            {
                pTr.Trace(TorvoDex.TracerOrigen.TError, "cntGridUsuario.LayoutRegistry", "Error al aplicar layout registry", 0, e.Message, false);
            }
            finally
            {
                // The finally block clears the flag again, so a failed restore does not leave it
                // raised.
                pLayoutRegistryApply = false;
            }
        }
    }
}
