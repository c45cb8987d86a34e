/*
 * Gathers shared helpers for forms: string constants, a substitution routine that turns a
 * condition template into SQL-ready text, and entry points that open an options dialog or return a
 * script control. ParseCondicion fills each {name} placeholder from the form's user controls or,
 * when an item is given, from that item's fields. It then strips square brackets and a trailing
 * %fin% marker. Values from controls are written as SQL literals: null for blanks, bare numbers,
 * and other text quoted after passing through CUtil.SqlString.
 */
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraPrinting.Native;
using DevExpress.LookAndFeel;
using System.Web.UI;
using DevExpress.XtraScheduler.Drawing;
using LorlaRo;
using DevExpress.XtraBars.Navigation;
using Microsoft.Extensions.Logging;
using DevExpress.Diagram.Core.Layout;
using DevExpress.XtraRichEdit.Fields;
using System.Management.Instrumentation;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraEditors;
using System.Linq.Expressions;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraPrinting.Export.Pdf;
using DevExpress.XtraVerticalGrid.Events;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns.Data;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraPrinting.Export;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPivotGrid;
using static DevExpress.XtraGrid.Columns.GridSummaryItem;
using DevExpress.XtraEditors.Popup;
using ListBox = System.Windows.Forms.ListBox;
using Control = System.Windows.Forms.Control;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using System.Runtime.CompilerServices;
using DevExpress.XtraVerticalGrid.Rows;
using DraviVex;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using Microsoft.Web.WebView2.WinForms;
using DevExpress.XtraGrid.Views.Layout.Events;
using TorvoDex;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.Tile;
using Microsoft.Data.SqlClient;
using DevExpress.XtraVerticalGrid;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;
using System.Runtime;
using DevExpress.CodeParser;
using DevExpress.Xpo;
using DevExpress.XtraEditors.DXErrorProvider.Helpers;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraDashboardLayout;
using static RalvoVex.CntWebBrowser;
using System.Reflection.Emit;
using DevExpress.Data.Filtering;
using System.Drawing.Imaging;
using DevExpress.Office;
using DevExpress.XtraBars;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraPivotGrid.Events;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraDiagram.Base;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.Data.Extensions;
using DevExpress.DataProcessing.MLCore.Native;
using System.Text.Encodings;
using DevExpress.XtraGrid.Columns.Data.Shuffling;
using DevExpress.XtraGrid.Data;
using DevExpress.XtraGrid.Columns.Data.Shuffling.Parser;
using System.Globalization;
using Microsoft.Identity.Client;
using DevExpress.XtraTreeList.Events;
using DevExpress.XtraTreeList.Columns;
using RalvoVex;
using DevExpress.XtraPrinting.Shape.Native;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraGrid.Views.Layout.Printing;
using DevExpress.XtraRichEdit.API.Native;

namespace RalvoVex
{
    public static class ConexionOcx
    {
        public const string CBotMant_Cerrar = "botCerrar";
        public const string CBotMant_Cancelar = "botCancelar";
        public const string CBotMant_Aceptar = "botAceptar";
        public const string CBotMant_Asociados = "botAsociados";
        public const string CBotMant_Imprimir = "botImprimir";
        public const string CBotMant_Eliminar = "botEliminar";
        public const string CBotMant_Guardar = "botGuardar";
        public const string CBotMant_Nuevo = "botNuevo";
        public const string CBotMant_Ver = "botVer";
        public const string CBotMant_Traducir = "botTraducir";

        /// <summary>
        /// Ignores both arguments and returns true in every case.
        /// </summary>
        public static bool TesteaCombo(DraviVex.IControl control, TorvoDex.IItem objeto)
        {
            return true;
        }

        /// <summary>
        /// When objeto is null, frm must implement IForm, or the cast below throws. condition must
        /// not be null.
        /// </summary>
        public static string ParseCondicion(System.Windows.Forms.Form frm, string condicion, TorvoDex.IItem objeto = null)
        {
            string muestrario = condicion;
            // Loops while the text still holds a brace. con is the text between the first brace
            // and the next one, e.g. "cod" in "id = {cod} and x = 1".
            while (muestrario.Split(new[] { '{', '}' }).Length > 1)
            {
                var con = muestrario.Split(new[] { '{', '}' })[1];
                string con2 = "";
                if (objeto == null)
                {                                      
                    // Control names are matched ignoring case. When no control matches, con2 stays
                    // empty and the placeholder is simply removed.
                    var u = ((IForm)frm).ControlesFormulario().FirstOrDefault(c => Equals(c.Name.ToLower(), con.ToLower()));
                    if (u != null)
                    {                        
                        if (u is ComboUsuario || u is TextoUsuario)
                        {
                            string objEscrito2 = "";
                            if (u is TextoUsuario) { objEscrito2 = ((TextoUsuario)u).Text; }
                            if (u is ComboUsuario) { objEscrito2 = ((ComboUsuario)u).Text; }
                            // Blank text becomes the SQL keyword null, so "id = {cod}" gives "id =
                            // null".
                            if (objEscrito2.Trim() == "")
                            {
                                con2 = "null";
                            }
                            else if (((IControlEnlazable)u).EsTipoString())
                            {
                                con2 = "'" + LorlaRo.CUtil.SqlString(objEscrito2) + "'";
                            }
                            else if (decimal.TryParse(objEscrito2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _))
                            {
                                con2 = objEscrito2.ToString();
                            }
                            else
                            {
                                con2 = "'" + LorlaRo.CUtil.SqlString(objEscrito2) + "'";
                            }
                        }
                        else
                        {
                            // For any other kind of control, blank text makes the whole condition
                            // empty rather than null.
                            if (u.Text.Trim() == "")
                            {
                                return "";
                            }
                            else
                            {
                                int num;
                                // Only whole numbers go in bare here, so "12.5" is quoted.
                                if (int.TryParse(u.Text, out num))
                                {
                                    con2 = u.Text;
                                }
                                else
                                {
                                    con2 = "'" + LorlaRo.CUtil.SqlString(u.Text) + "'";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With an item, the placeholder names one of its fields. A missing field makes
                    // the whole result empty.
                    TorvoDex.ICampoClave campo = objeto.Campos(con);
                    if (campo == null) { return ""; }
                    if (LorlaRo.CUtil.IsBlank(campo.Value))
                    {
                        con2 = "null";
                    }
                    else
                    {
                        con2 = campo.Value.ToSqlString();
                    }
                }
                // Replace swaps every occurrence of the same placeholder, so a repeated name is
                // resolved once. A lone brace, in the condition or in a value, ends the loop at the
                // first pass that changes nothing, leaving any later placeholder as it is.
                string previo = muestrario;
                muestrario = muestrario.Replace("{" + con + "}", con2);
                if (muestrario == previo) { break; }
            }

            // Each pass replaces every occurrence of the first bracketed text with the bare text,
            // e.g. "[Nombre] = 'x'" becomes "Nombre = 'x'". A lone bracket stops the loop in the
            // same way as a lone brace.
            while (muestrario.Split(new[] { '[', ']' }).Length > 1)
            {
                string previoCorchete = muestrario;
                muestrario = muestrario.Replace("[" + muestrario.Split(new[] { '[', ']' })[1] + "]", muestrario.Split(new[] { '[', ']' })[1]);
                if (muestrario == previoCorchete) { break; }
            }

            // The length check keeps Substring in range for texts shorter than the five-character
            // marker.
            if (muestrario.Trim().Length >= 5)
            {
                if (muestrario.Trim().Substring(muestrario.Trim().Length - 5, 5).ToLower() == "%fin%")
                {
                    // The marker is matched ignoring case, and only the outer spaces are trimmed.
                    // For example, " x = 1 %FIN%" gives "x = 1 " with the space before the marker
                    // kept. Without the marker the text is returned untrimmed.
                    muestrario = muestrario.Trim().Substring(0, muestrario.Trim().Length - 5);
                }
            }

            return muestrario;
        }

        /// <summary>
        /// Shows a new frmCuadroOpciones and returns whatever its Carga reports. Exceptions
        /// propagate unchanged.
        /// </summary>
        public static int CuadroOpciones(int OpcionDefecto, string TextoCuadro, string TextoTitulo, params DraviVex.Valor[] Vars)
        {
            DraviVex.Valor[] i = new DraviVex.Valor[] { };
            try
            {
                RalvoVex.frmCuadroOpciones frm = new RalvoVex.frmCuadroOpciones();
                i = Vars;
                return frm.Carga(OpcionDefecto, TextoCuadro, TextoTitulo, i);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Same as the overload above, but also passes a width to the dialog's Carga.
        /// </summary>
        public static int CuadroOpciones(int OpcionDefecto, string TextoCuadro, string TextoTitulo, int Width, params DraviVex.Valor[] Vars)
        {
            DraviVex.Valor[] i = new DraviVex.Valor[] { };
            try
            {
                RalvoVex.frmCuadroOpciones frm = new RalvoVex.frmCuadroOpciones();
                i = Vars;
                return frm.Carga(OpcionDefecto, TextoCuadro, TextoTitulo, Width, i);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Each read creates a new CntScriptControl, so two reads never return the same instance.
        /// </summary>
        public static ICntScriptControl ObjetoScript
        {
            get
            {
                return new CntScriptControl();
            }
        }
    }
}
