/*
 * Builds SQL script files that rebuild the DDA text and control configuration kept in the
 * GE_TextosDDA tables, so it can be loaded into another database. ObtenerRutaExportacion settles
 * the output folder first, from parameter RUTA_BDA_BASE or by asking the user, and every export
 * method starts by calling it. The export methods then read rows through the IConexion passed in
 * and turn each row into an IF EXISTS/DELETE guard plus an INSERT, so running a script replaces
 * target rows rather than duplicating them. Errors are traced through conexion.Tr and never
 * rethrown; the user only sees message boxes.
 */
namespace Exportacion;

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LorlaRo;
using DraviVex;
using DraviVex.VBA;
using TorvoDex;
using RalvoVex;
using BridaLor;

/// <summary>
/// Static and stateless: every method gets its connection and owner form as arguments and keeps all
/// its working values in locals.
/// </summary>
internal static class Exportar
{

  /// <summary>
  /// Resolves the export folder: reads RUTA_BDA_BASE, prompts for a folder when the value is blank
  /// or the folder is gone, and stores any existing folder back into GE_Parametros. Returns that
  /// folder, or whatever strParam holds when the prompt yields nothing usable or an exception
  /// occurs.
  /// </summary>
  public static string ObtenerRutaExportacion(IForm form, IConexion conexion) {
    var strParam = "";
    // Starts as ValorEmpty.Value so the variable holds a defined value even if ParametroValor
    // throws.
    Valor l_lpntrPath = (Valor)ValorEmpty.Value;
    try {
      l_lpntrPath = conexion.Sesion.ParametroValor("RUTA_BDA_BASE");
      if (CUtil.IsBlank(l_lpntrPath)) {
        strParam = "";
      }
      else {
        // The Valor is assigned straight to the string, relying on its conversion to string.
        strParam = l_lpntrPath;
      }

      if (CUtil.IsBlank(strParam)) {
        strParam = CUtil.OpenBrowseForFolder(form, "Indique la carpeta donde se generará el archivo ID_APL para volcar los datos", "");
      }
      else if (!Directory.Exists(strParam)) {
        strParam = CUtil.OpenBrowseForFolder(form, "Indique la carpeta donde se generará el archivo ID_APL para volcar los datos", "");
      }
      // Only a non-blank path to an existing folder is saved; the UPDATE runs even when the stored
      // value was already valid, writing the same text again.
      if (!(CUtil.IsBlank(strParam)) && Directory.Exists(strParam)) {
        conexion.ExecuteSql("UPDATE GE_Parametros SET Valor = @1 WHERE IdParametro = 'RUTA_BDA_BASE'", new Valor[] {strParam});
        // Refreshes the session parameters after the UPDATE so later ParametroValor calls in this
        // session see the saved folder.
        conexion.Sesion.RefrescarParametros();
      }

      return strParam;
    }
    catch (Exception ex) {
      // All four methods trace under this same origin text, so the message alone does not say
      // which export failed.
      conexion.Tr.Trace(TracerOrigen.TError, "Module Exportar.Exportar_Apl_Etiquetas", "", 0, ex.Message);
    }

    // Reached only after an exception, returning the path as far as it was resolved.
    return strParam;
  }

  /// <summary>
  /// Exports the texts of one form into a single .sql file placed directly in the export folder:
  /// the GE_TextosDDA header, then every GE_TextosDDA_Titulos row, then every
  /// GE_TextosDDA_Etiquetas row for the form's system and name. Returns the full file path, or ""
  /// when no folder was chosen or an error occurred.
  /// </summary>
  public static string ExportarEtiquetasFormulario(IConexion conexion, IForm form) {
    string functionReturnValue = "";
    string NomDrive = "";
    // Idioma is never changed here, so the header DELETE and INSERT always target IdIdioma = -1.
    int Idioma = -1;
    string rutComple = "";
    IRecordSet rsTranslate = null;
    string consulta = "";
    string strBDADest = "";
    string ParametroDefecto = "";
    string nombre = "";
    string s1 = "";
    string s2 = "";
    var zsb = new StringBuilder();
    try {
      functionReturnValue = @"";
      string l_nomapl;
      var switchExpr = form;
      // Forms of type IfrmDDA_Pantalla are stored under the system name "BridaLor". Other forms
      // use their assembly name, and the form name is the NombreForm property when the form
      // provides one.
      if ((object)switchExpr is IfrmDDA_Pantalla)
      {
        l_nomapl = "BridaLor";
      }
      else
      {
        l_nomapl = form.GetType().Assembly.GetName().Name;
      }
      var l_nomform = form.GetType().Name;
      if ((object)form is INombreForm) {
        l_nomform = ((INombreForm)form).NombreForm;
      }
      functionReturnValue = @"";
      // Title and description come from two separate lookups keyed only on system and form, with
      // no language filter.
      s1 = (string)conexion.DameValorCampo(@"SELECT Titulo FROM GE_TextosDDA WHERE Sistema = @1 AND Formulario = @2", new Valor[] {l_nomapl, l_nomform}, null);
      s2 = (string)conexion.DameValorCampo(@"SELECT Descripcion FROM GE_TextosDDA WHERE Sistema = @1 AND Formulario = @2", new Valor[] {l_nomapl, l_nomform}, null);
      // File name pattern is <BDAActual>_<form name>_<yyyy.MM.dd_HH.mm>.sql; the time has minute
      // precision, so exporting the same form twice within a minute writes to the same name and
      // File.WriteAllText replaces the earlier file.
      NomDrive = conexion.BDAActual + @"_" + l_nomform + @"_" + System.DateTime.Now.ToString(@"yyyy.MM.dd_HH.mm") + @".sql";
      // May open the folder prompt before any script text has been built.
      rutComple = ObtenerRutaExportacion(form, conexion);
      if (CUtil.IsBlank(rutComple)) {
        Interaction.MsgBox(@"Debe seleccionar la ruta donde se generarán los ficheros de exportación.", VbMsgBoxStyle.vbOKOnly);
        return functionReturnValue;
      }
      // Guards against a path returned by ObtenerRutaExportacion from its exception branch, whose
      // folder was never checked.
      if (!Directory.Exists(@"" + rutComple)) {
        Interaction.MsgBox(@"No existe la ruta '" + rutComple, VbMsgBoxStyle.vbOKOnly);
        return functionReturnValue;
      }
      // A trailing backslash is added so the file name can be appended directly, e.g. a folder
      // without one would otherwise merge with the file name.
      if (!rutComple.EndsWith(@"\")) {
        rutComple = @"" + rutComple + @"\";
      }
      if (Directory.Exists(@"" + rutComple)) {
        // In T-SQL an IF governs only the next statement, so the guard covers just the DELETE and
        // the INSERT below always runs.
        zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA WHERE Sistema = " + CUtil.SqlString(l_nomapl, true) + @" AND Formulario = " + CUtil.SqlString(l_nomform, true) + @" AND IdIdioma = " + Idioma.ToString() + @")");
        zsb.AppendLine(@"DELETE FROM GE_TextosDDA WHERE Sistema = " + CUtil.SqlString(l_nomapl, true) + @" AND Formulario = " + CUtil.SqlString(l_nomform, true) + @" AND IdIdioma = " + Idioma.ToString());
        // The DELETE is emitted even when the title is blank, so a blank title makes the script
        // remove the target header row without replacing it.
        if (!CUtil.IsBlank(s1))
        {
            zsb.AppendLine(@"INSERT INTO GE_TextosDDA (IdIdioma, Sistema, Formulario, Descripcion, Titulo) VALUES (" + Idioma.ToString() + @", " + CUtil.SqlString(l_nomapl, true) + @", " + CUtil.SqlString(l_nomform, true) + @", " + CUtil.SqlString(s2, true) + @", " + CUtil.SqlString(s1, true) + @")");
        }

        // GO is the batch separator understood by SQL Server client tools, so the file is meant to
        // run through such a tool rather than as one command.
        zsb.AppendLine(@"GO");
        consulta = @"SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = @1 AND Formulario = @2";
        // Each Titulos row becomes a guard, delete and insert matched on Sistema, Formulario and
        // IdTitulo; IdIdioma is written but not part of the match.
        rsTranslate = conexion.OpenResultSet(@"" + consulta, new Valor[] {l_nomapl, l_nomform});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true) + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true));
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Titulos (Sistema, Formulario, IdTitulo, IdIdioma, Titulo) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdIdioma"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Titulo"].Value, true) + @")");
          rsTranslate.MoveNext();
        }

        // The same record set variable is reopened for the Etiquetas rows; the Titulos set is
        // fully consumed by now.
        consulta = @"SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = @1 AND Formulario = @2";
        rsTranslate = conexion.OpenResultSet(@"" + consulta, new Valor[] {l_nomapl, l_nomform});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          // nombre carries the SQL text for NivelMenu and is reused in the WHERE clauses and in
          // the VALUES list; a blank value becomes the literal NULL.
          if (CUtil.IsBlank(rsTranslate.Campos[@"NivelMenu"].Value))
          {
            nombre = @"NULL";
          }
          else
          {
            nombre = CUtil.SqlString(rsTranslate.Campos[@"NivelMenu"].Value, true);
          }

          // Etiqueta and Categoria follow the same blank-to-NULL rule; strBDADest is reused here
          // to hold the Categoria SQL text.
          ParametroDefecto = CUtil.IsBlank(rsTranslate.Campos[@"Etiqueta"].Value) ? @"NULL" : CUtil.SqlString(rsTranslate.Campos[@"Etiqueta"].Value, true);
          if (CUtil.IsBlank(rsTranslate.Campos[@"Categoria"].Value))
          {
            strBDADest = @"NULL";
          }
          else
          {
            strBDADest = CUtil.SqlString(rsTranslate.Campos[@"Categoria"].Value, true);
          }

          // Rows are matched on seven columns: Sistema, Formulario, Control, Tipo, Evento,
          // EventoAdicional and NivelMenu, with Tipo and Evento rendered through CUtil.SqlNumero.
          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre);
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Etiquetas (Sistema, Formulario, Control, Tipo, Evento, EventoAdicional, NivelMenu, UsrEtiqueta, UsrActualEtiqueta, Etiqueta, Categoria, IdWidth, IdHeight) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value + "", true) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @", " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value + "", true) + @", " + nombre + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrEtiqueta"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrActualEtiqueta"].Value + "", true) + @", " + ParametroDefecto + @", " + strBDADest + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdWidth"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdHeight"].Value + "", true) + @")");
          rsTranslate.MoveNext();
        }
        // The whole script is written in one call only after all rows were read, so an exception
        // while reading leaves no file behind.
        File.WriteAllText(@"" + rutComple + NomDrive, zsb.ToString());
        rsTranslate = null;
        // The return value is set before asking, so the path is returned whether or not the user
        // chooses to open the file.
        functionReturnValue = rutComple + NomDrive;
        if (Interaction.MsgBox(@"Se ha generado correctamente la Copia. ¿Desea abrir el Fichero generado?", VbMsgBoxStyle.vbYesNo) == VbMsgBoxResult.vbYes)
        {
          var arrProcInfo = new System.Diagnostics.ProcessStartInfo();
          arrProcInfo.FileName = NomDrive;
          arrProcInfo.WorkingDirectory = rutComple;
          // With UseShellExecute the shell opens the .sql file with whatever program is associated
          // with that extension.
          arrProcInfo.UseShellExecute = true;
          System.Diagnostics.Process.Start(arrProcInfo);
        }
      }
      else
      {
        Interaction.MsgBox(@"No existe la ruta '" + rutComple, VbMsgBoxStyle.vbOKOnly);
        functionReturnValue = @"";
      }
    }
    catch (Exception e) {
      // Any failure returns "", even if the file was already written.
      functionReturnValue = "";
      conexion.Tr.Trace(TracerOrigen.TError, @"Module Exportar.Exportar_Apl_Etiquetas", @"", 0, e.Message);
    }

    return functionReturnValue;
  }

  /// <summary>
  /// Exports the texts of every form into a new subfolder named after the current minute. A first
  /// pass writes one file per distinct GE_TextosDDA row; a second pass writes one file for each
  /// system/form that has Etiquetas but no GE_TextosDDA row. It counts the files and offers to open
  /// the folder in Explorer.
  /// </summary>
  public static void ExportarEtiquetasTodas(IConexion conexion, IForm form) {
    string strNombre = "";
    // Starts at -1 but is overwritten from each header row before use.
    int Idioma = -1;
    string l_sistema = "";
    string l_formulario = "";
    string DevDat = "";
    string strBDADest = "";
    IRecordSet rsTranslate = null;
    string l_nomtit = "";
    IRecordSet rsAux = null;
    int iTotalFormularios = 0;
    string nombre = "";
    string ParametroDefecto = "";
    string s1 = "";
    string s2 = "";
    string categoria_aux = "";
    var zsb = new StringBuilder();
    try {
      strBDADest = ObtenerRutaExportacion(form, conexion);
      if (CUtil.IsBlank(strBDADest)) {
        Interaction.MsgBox(@"Debe seleccionar la ruta donde se generarán los ficheros de exportación.", VbMsgBoxStyle.vbOKOnly);
        return;
      }
      if (!Directory.Exists(@"" + strBDADest)) {
        Interaction.MsgBox(@"No existe la ruta '" + strBDADest, VbMsgBoxStyle.vbOKOnly);
        return;
      }
      if (!strBDADest.EndsWith(@"\")) {
        strBDADest = @"" + strBDADest + @"\";
      }
      DevDat = System.DateTime.Now.ToString(@"yyyy.MM.dd_HH.mm");
      // Directory.CreateDirectory does not fail when the folder already exists, so two runs in the
      // same minute share one subfolder and overwrite files with matching names.
      Directory.CreateDirectory(@"" + strBDADest + DevDat);
      // From here strBDADest is the subfolder path, e.g. <export folder>\<yyyy.MM.dd_HH.mm>\, and
      // every file of this run goes there.
      strBDADest = @"" + strBDADest + DevDat + @"\";
      iTotalFormularios = 0;
      // DISTINCT is over the whole row, including IdIdioma, so a form with texts in two languages
      // yields two rows. The file name includes Sistema and IdIdioma, so each row gets its own
      // file.
      l_nomtit = @"SELECT DISTINCT Sistema, Formulario, IdIdioma, Descripcion, Titulo FROM GE_TextosDDA";
      // l_nomtit is reused as the holder of each query text in turn.
      rsAux = conexion.OpenResultSet(@"" + l_nomtit);
      while (!rsAux.EOF)
      {
        l_sistema = (string)rsAux.Campos[@"Sistema"].Value;
        l_formulario = (string)rsAux.Campos[@"Formulario"].Value;
        // The casts expect Sistema and Formulario as string and IdIdioma as int.
        Idioma = (int)rsAux.Campos[@"IdIdioma"].Value;
        s2 = (string)rsAux.Campos[@"Descripcion"].Value;
        s1 = (string)rsAux.Campos[@"Titulo"].Value;
        // File names include Sistema, the form name and IdIdioma, so two systems with the same form
        // name, or two languages of one form, write to separate files.
        strNombre = conexion.BDAActual + @"_" + l_sistema + @"_" + l_formulario + @"_" + Idioma.ToString() + @"_" + System.DateTime.Now.ToString(@"yyyy.MM.dd_HH.mm") + @".sql";
        // Unlike the single-form export, the guard and DELETE use the row's real IdIdioma.
        zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA WHERE Sistema = " + CUtil.SqlString(l_sistema, true) + @" AND Formulario = " + CUtil.SqlString(l_formulario, true) + @" AND IdIdioma = " + Idioma.ToString() + @")");
        zsb.AppendLine(@"DELETE FROM GE_TextosDDA WHERE Sistema = " + CUtil.SqlString(l_sistema, true) + @" AND Formulario = " + CUtil.SqlString(l_formulario, true) + @" AND IdIdioma = " + Idioma.ToString());
        if (!CUtil.IsBlank(s1))
        {
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA (IdIdioma, Sistema, Formulario, Descripcion, Titulo) VALUES (" + Idioma.ToString() + @", " + CUtil.SqlString(l_sistema, true) + @", " + CUtil.SqlString(l_formulario, true) + @", " + CUtil.SqlString(s2, true) + @", " + CUtil.SqlString(s1, true) + @")");
        }

        zsb.AppendLine(@"GO");
        l_nomtit = @"SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = @1 AND Formulario = @2";
        // Titulos and Etiquetas are selected by system and form only, so a form with two languages
        // gets the same Titulos and Etiquetas block in each of its two files.
        rsTranslate = conexion.OpenResultSet(@"" + l_nomtit, new Valor[] {l_sistema, l_formulario});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true) + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true));
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Titulos (Sistema, Formulario, IdTitulo, IdIdioma, Titulo) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdIdioma"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Titulo"].Value, true) + @")");
          rsTranslate.MoveNext();
        }

        l_nomtit = @"SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = @1 AND Formulario = @2";
        rsTranslate = conexion.OpenResultSet(@"" + l_nomtit, new Valor[] {l_sistema, l_formulario});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          if (CUtil.IsBlank(rsTranslate.Campos[@"NivelMenu"].Value))
          {
            nombre = @"NULL";
          }
          else
          {
            nombre = CUtil.SqlString(rsTranslate.Campos[@"NivelMenu"].Value, true);
          }

          ParametroDefecto = CUtil.IsBlank(rsTranslate.Campos[@"Etiqueta"].Value) ? @"NULL" : CUtil.SqlString(rsTranslate.Campos[@"Etiqueta"].Value, true);
          // Categoria gets its own variable here because strBDADest now holds the output folder.
          categoria_aux = CUtil.IsBlank(rsTranslate.Campos[@"Categoria"].Value) ? @"NULL" : CUtil.SqlString(rsTranslate.Campos[@"Categoria"].Value, true);

          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre);
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Etiquetas (Sistema, Formulario, Control, Tipo, Evento, EventoAdicional, NivelMenu, UsrEtiqueta, UsrActualEtiqueta, Etiqueta, Categoria, IdWidth, IdHeight) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value + "", true) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @", " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value + "", true) + @", " + nombre + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrEtiqueta"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrActualEtiqueta"].Value + "", true) + @", " + ParametroDefecto + @", " + categoria_aux + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdWidth"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdHeight"].Value + "", true) + @")");
          rsTranslate.MoveNext();
        }

        // The file for this header row is written before the builder is reused.
        File.WriteAllText(@"" + strBDADest + strNombre, zsb.ToString());
        // Clearing is required: without it each file would also contain the statements of every
        // earlier form.
        zsb.Clear();
        rsTranslate = null;
        iTotalFormularios += 1;
        rsAux.MoveNext();
      }
      rsAux = null;
      // Second pass: the NOT EXISTS matches on Sistema and Formulario only, so these forms have
      // labels but no header row at all.
      l_nomtit = @"SELECT DISTINCT E.Sistema, E.Formulario FROM GE_TextosDDA_Etiquetas E WHERE NOT EXISTS (SELECT * FROM GE_TextosDDA T WHERE T.Sistema = E.Sistema AND T.Formulario = E.Formulario)";
      rsAux = conexion.OpenResultSet(@"" + l_nomtit);
      while (!rsAux.EOF)
      {
        l_sistema = (string)rsAux.Campos[@"Sistema"].Value;
        l_formulario = (string)rsAux.Campos[@"Formulario"].Value;
        // No language part in this name, since there is no header row to supply one.
        strNombre = conexion.BDAActual + @"_" + l_sistema + @"_" + l_formulario + @"_" + System.DateTime.Now.ToString(@"yyyy.MM.dd_HH.mm") + @".sql";
        // These scripts start with GO and carry no GE_TextosDDA statements, only Titulos and
        // Etiquetas.
        zsb.AppendLine(@"GO");
        l_nomtit = @"SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = @1 AND Formulario = @2";
        rsTranslate = conexion.OpenResultSet(@"" + l_nomtit, new Valor[] {l_sistema, l_formulario});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true) + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Titulos WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND IdTitulo = " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value, true));
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Titulos (Sistema, Formulario, IdTitulo, IdIdioma, Titulo) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdTitulo"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdIdioma"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Titulo"].Value, true) + @")");
          rsTranslate.MoveNext();
        }

        l_nomtit = @"SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = @1 AND Formulario = @2";
        rsTranslate = conexion.OpenResultSet(@"" + l_nomtit, new Valor[] {l_sistema, l_formulario});
        while (!rsTranslate.EOF)
        {
          zsb.AppendLine(@"");
          if (CUtil.IsBlank(rsTranslate.Campos[@"NivelMenu"].Value))
          {
            nombre = @"NULL";
          }
          else
          {
            nombre = CUtil.SqlString(rsTranslate.Campos[@"NivelMenu"].Value, true);
          }

          ParametroDefecto = CUtil.IsBlank(rsTranslate.Campos[@"Etiqueta"].Value) ? @"NULL" : CUtil.SqlString(rsTranslate.Campos[@"Etiqueta"].Value, true);
          categoria_aux = CUtil.IsBlank(rsTranslate.Campos[@"Categoria"].Value) ? @"NULL" : CUtil.SqlString(rsTranslate.Campos[@"Categoria"].Value, true);

          zsb.AppendLine(@"IF EXISTS (SELECT * FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre + @")");
          zsb.AppendLine(@"DELETE FROM GE_TextosDDA_Etiquetas WHERE Sistema = " + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value, true) + @" AND Formulario = " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value, true) + @" AND Control = " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value, true) + @" AND Tipo = " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @" AND Evento = " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @" AND EventoAdicional = " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value, true) + @" AND NivelMenu = " + nombre);
          zsb.AppendLine(@"INSERT INTO GE_TextosDDA_Etiquetas (Sistema, Formulario, Control, Tipo, Evento, EventoAdicional, NivelMenu, UsrEtiqueta, UsrActualEtiqueta, Etiqueta, Categoria, IdWidth, IdHeight) VALUES (" + CUtil.SqlString(rsTranslate.Campos[@"Sistema"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Formulario"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"Control"].Value + "", true) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Tipo"].Value) + @", " + CUtil.SqlNumero(rsTranslate.Campos[@"Evento"].Value) + @", " + CUtil.SqlString(rsTranslate.Campos[@"EventoAdicional"].Value + "", true) + @", " + nombre + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrEtiqueta"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"UsrActualEtiqueta"].Value + "", true) + @", " + ParametroDefecto + @", " + categoria_aux + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdWidth"].Value + "", true) + @", " + CUtil.SqlString(rsTranslate.Campos[@"IdHeight"].Value + "", true) + @")");
          rsTranslate.MoveNext();
        }

        File.WriteAllText(@"" + strBDADest + strNombre, zsb.ToString());
        zsb.Clear();
        rsTranslate = null;
        iTotalFormularios += 1;
        rsAux.MoveNext();
      }
      rsAux = null;
      // The count covers both passes; when no file was written the method ends silently.
      if (iTotalFormularios > 0)
      {
        if (Interaction.MsgBox(@"Se han generado " + iTotalFormularios.ToString() + @" ficheros de exportación en la ruta " + strBDADest + "\r\nSeleccione SI, para abrir la ruta con los ficheros generados", VbMsgBoxStyle.vbYesNo) == VbMsgBoxResult.vbYes)
        {
          // Opens Explorer on the subfolder holding the generated files.
          Interaction.Shell(@"explorer " + strBDADest, VbAppWinStyle.vbNormalFocus);
        }
      }
    }
    catch (Exception e) {
      // Files written before the failure stay on disk; the user gets no message, only the trace
      // entry.
      rsTranslate = null;
      rsAux = null;
      conexion.Tr.Trace(TracerOrigen.TError, @"Module Exportar.Exportar_Apl_Etiquetas", @"", 0, e.Message);
    }
  }

  /// <summary>
  /// Exports control definitions from GE_TextosDDA_Etiq_Ctrls, one file per control row that has
  /// rows in GE_TextosDDA_Etiq_Recs; rows without them are skipped and not counted. pintIndTipo -1
  /// exports all rows, any other value only rows with that IndTipo. Returns the last file's full
  /// path in the filtered case, otherwise "".
  /// </summary>
  public static string ExportarControles(IConexion conexion, IForm form, int pintIndTipo = -1) {
    string functionReturnValue = "";
    string strNombre = "";
    string l_sys = "";
    string l_form = "";
    string l_texto = "";
    string strRuta = "";
    IRecordSet rsAux = null;
    string consulta = "";
    IRecordSet rsGrid = null;
    int iTotalFormularios = 0;
    int iGrid = 0;
    string l_clave = "";
    string l_control = "";
    int l_idCtrl = 0;
    bool ind_todos = false;
    string l_ultimoFichero = "";
    try {
      functionReturnValue = "";
      functionReturnValue = @"";
      strRuta = ObtenerRutaExportacion(form, conexion);
      if (CUtil.IsBlank(strRuta)) {
        Interaction.MsgBox(@"Debe seleccionar la ruta donde se generarán los ficheros de exportación.", VbMsgBoxStyle.vbOKOnly);
        return functionReturnValue;
      }
      if (!Directory.Exists(@"" + strRuta)) {
        Interaction.MsgBox(@"No existe la ruta '" + strRuta, VbMsgBoxStyle.vbOKOnly);
        return functionReturnValue;
      }
      if (!strRuta.EndsWith(@"\")) {
        strRuta = @"" + strRuta + @"\";
      }
      // The same timestamp names the subfolder and ends every file name, so all files of one run
      // share it.
      string l_fecha = System.DateTime.Now.ToString(@"yyyy.MM.dd_HH.mm");
      Directory.CreateDirectory(@"" + strRuta + l_fecha);
      strRuta = @"" + strRuta + l_fecha + @"\";
      iTotalFormularios = 0;
      // -1 is the default and selects the unfiltered query; both queries order by Sistema,
      // Formulario and Control.
      if (pintIndTipo == -1) {
        consulta = @"SELECT * FROM GE_TextosDDA_Etiq_Ctrls ORDER BY Sistema, Formulario, Control";
        ind_todos = true;
        rsGrid = conexion.OpenResultSet(@"" + consulta);
      }
      else {
        consulta = @"SELECT * FROM GE_TextosDDA_Etiq_Ctrls WHERE IndTipo = @1 ORDER BY Sistema, Formulario, Control";
        ind_todos = false;
        rsGrid = conexion.OpenResultSet(@"" + consulta, new Valor[] {pintIndTipo});
      }
      // The hourglass is turned on only after the early returns, and is turned off again both at
      // the normal end and in the catch block.
      LorlaRo.CUtil.Hourglass(true);
      // One builder serves all rows; it is cleared after each file is written.
      var zsb = new StringBuilder();
      while (!rsGrid.EOF)
      {
        // Clave has "\", "/" and ", " replaced by "-" to keep the name usable as a file name; e.g.
        // Clave "A/B, C" becomes "A-B, C" and then "A-B-C". IdCtrl is included so rows with the
        // same other parts still get distinct names.
        strNombre = conexion.BDAActual + @"_" + rsGrid.Campos[@"Sistema"].Value + @"_" + rsGrid.Campos[@"Formulario"].Value + @"_" + rsGrid.Campos[@"Control"].Value + @"_" + rsGrid.Campos[@"Clave"].Value.ToString().Replace(@"\", @"-").Replace(@"/", @"-").Replace(@", ", @"-") + @"_" + rsGrid.Campos[@"IdCtrl"].Value + @"_" + l_fecha + @".sql";
        // These four SQL texts identify the control in the target database; a blank value becomes
        // the literal NULL.
        l_sys = CUtil.IsBlank(rsGrid.Campos[@"Sistema"].Value) ? @"NULL" : CUtil.SqlString(rsGrid.Campos[@"Sistema"].Value, true);
        l_form = CUtil.IsBlank(rsGrid.Campos[@"Formulario"].Value) ? @"NULL" : CUtil.SqlString(rsGrid.Campos[@"Formulario"].Value, true);
        l_control = CUtil.IsBlank(rsGrid.Campos[@"Control"].Value) ? @"NULL" : CUtil.SqlString(rsGrid.Campos[@"Control"].Value, true);
        l_clave = CUtil.IsBlank(rsGrid.Campos[@"Clave"].Value) ? @"NULL" : CUtil.SqlString(rsGrid.Campos[@"Clave"].Value, true);
        // The casts expect IdGrid and IdCtrl to be int; IdGrid selects the Gr1 rows and IdCtrl the
        // Recs rows exported below.
        iGrid = (int)rsGrid.Campos[@"IdGrid"].Value;
        l_idCtrl = (int)rsGrid.Campos[@"IdCtrl"].Value;
        string consultaRecs = @"SELECT * FROM GE_TextosDDA_Etiq_Recs WHERE IdCtrl = @1";
        IRecordSet rsRecs = conexion.OpenResultSet(consultaRecs, new Valor[] {l_idCtrl});
        // A control without resources produces no file; the cursor is advanced here because the
        // else branch does its own MoveNext.
        if (rsRecs.EOF)
        {
          rsGrid.MoveNext();
        }
        else
        {
          zsb.AppendLine(@"");
          // NOCOUNT ON suppresses row-count messages and XACT_ABORT ON makes a runtime error abort
          // the batch, so a failing statement stops the script instead of continuing.
          zsb.AppendLine(@"SET NOCOUNT ON");
          zsb.AppendLine(@"SET XACT_ABORT ON");
          // Grid rows are removed by IdGrid for every target control row matching Sistema,
          // Formulario, Control and Clave.
          l_texto = @"DELETE FROM GE_TextosDDA_Etiq_Gr1 WHERE IdGrid IN (SELECT IdGrid FROM GE_TextosDDA_Etiq_Ctrls WHERE Sistema = " + l_sys + @" AND Formulario = " + l_form + @" AND Control = " + l_control + @" AND Clave = " + l_clave + @")";
          zsb.AppendLine(l_texto);
          l_texto = "";
          while (!rsRecs.EOF)
          {
            // One DELETE per resource of the source control, each limited to its Id_Recurso;
            // target resources absent in the source are left in place.
            l_texto = @"DELETE FROM GE_TextosDDA_Etiq_Recs WHERE IdCtrl IN (SELECT IdCtrl FROM GE_TextosDDA_Etiq_Ctrls WHERE Sistema = " + l_sys + @" AND Formulario = " + l_form + @" AND Control = " + l_control + @" AND Clave = " + l_clave + @") AND Id_Recurso = " + CUtil.SqlString(rsRecs.Campos[@"Id_Recurso"].Value, true);
            zsb.AppendLine(l_texto);
            rsRecs.MoveNext();
          }
          // Ends the delete batch; everything after it, from the DECLARE down to the last Recs
          // insert, must stay in one batch because @IdCtrl exists only within its batch.
          zsb.AppendLine(@"GO");
          l_texto = @"DECLARE @IdCtrl INT";
          zsb.AppendLine(l_texto);
          l_texto = @"INSERT INTO GE_TextosDDA_Etiq_Ctrls (Sistema, Formulario, Control, Clave, Descrip, IndTipo, IndRegistro, Evento, Eti_Antes, Evt_Antes, Ins_Antes, IdGrid)";
          // IdGrid is copied from the source row rather than generated, so the Gr1 rows inserted
          // below link to the control through the same IdGrid value.
          l_texto = l_texto + Environment.NewLine + @"VALUES (" + l_sys + @", " + l_form + @", " + l_control + @", " + l_clave + @", " + CUtil.SqlString(rsGrid.Campos[@"Descrip"].Value, true) + @", " + rsGrid.Campos[@"IndTipo"].Value.ToSqlString() + @", " + rsGrid.Campos[@"IndRegistro"].Value.ToSqlString() + @", " + rsGrid.Campos[@"Evento"].Value.ToSqlString() + @", " + rsGrid.Campos[@"Eti_Antes"].Value.ToSqlString() + @", " + rsGrid.Campos[@"Evt_Antes"].Value.ToSqlString() + @", " + rsGrid.Campos[@"Ins_Antes"].Value.ToSqlString() + @", " + rsGrid.Campos[@"IdGrid"].Value.ToSqlString() + @")";
          zsb.AppendLine(l_texto);
          // SCOPE_IDENTITY returns the identity created by the Ctrls INSERT in this scope, so the
          // Recs rows attach to the new control row rather than to the source IdCtrl.
          zsb.AppendLine(@"SET @IdCtrl = SCOPE_IDENTITY()");
          consulta = @"SELECT * FROM GE_TextosDDA_Etiq_Gr1 WHERE IdGrid = @1";
          // All Gr1 rows of the control's grid are copied with their column values formatted one
          // by one.
          rsAux = conexion.OpenResultSet(@"" + consulta, new Valor[] {iGrid});
          while (!rsAux.EOF)
          {
            l_texto = @"INSERT INTO GE_TextosDDA_Etiq_Gr1 (Sistema, Descrip, IdGrid, Hoja, Ordinal, ColId, Tipo, IndGrid, Ancho, Alto, Identificador, Etiqueta, Formato, Eti_Toolbar_img, Eti_Toolbar_txt, Eti_Tooltip, Eti_Mensaje, Visible, Bloqueado, Decimales, Longitud, Evt_PreSql, Evt_Antes, Evt_PosSql, Evt_SqlText, Evt_Toolbar_Sql, Evt_PreSql_Toolbar, Orden)";
            l_texto = l_texto + Environment.NewLine + @"VALUES (" + CUtil.SqlString(rsAux.Campos[@"Sistema"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Descrip"].Value, true) + @", " + rsAux.Campos[@"IdGrid"].Value.ToSqlString() + @", " + rsAux.Campos[@"Hoja"].Value.ToSqlString() + @", " + rsAux.Campos[@"Ordinal"].Value.ToSqlString() + @", " + rsAux.Campos[@"ColId"].Value.ToSqlString() + @", ";
            // IndGrid is appended as the value's plain text, without CUtil formatting; IndRecurso
            // is treated the same way further down.
            l_texto = l_texto + rsAux.Campos[@"Tipo"].Value.ToSqlString() + @", " + rsAux.Campos[@"IndGrid"].Value + @", " + CUtil.SqlNumero(rsAux.Campos[@"Ancho"].Value) + @", " + CUtil.SqlNumero(rsAux.Campos[@"Alto"].Value) + @", " + CUtil.SqlString(rsAux.Campos[@"Identificador"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Etiqueta"].Value, true) + @", " + rsAux.Campos[@"Formato"].Value.ToSqlString() + @", " + CUtil.SqlString(rsAux.Campos[@"Eti_Toolbar_img"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Eti_Toolbar_txt"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Eti_Tooltip"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Eti_Mensaje"].Value, true) + @", " + rsAux.Campos[@"Visible"].Value.ToSqlString() + @", " + rsAux.Campos[@"Bloqueado"].Value.ToSqlString() + @", ";
            // Decimales and Longitud become NULL when blank, otherwise their CUtil.SqlNumero
            // rendering.
            if (CUtil.IsBlank(rsAux.Campos[@"Decimales"].Value))
            {
              l_texto += @"NULL, ";
            }
            else
            {
              l_texto = l_texto + CUtil.SqlNumero(rsAux.Campos[@"Decimales"].Value) + @", ";
            }
            if (CUtil.IsBlank(rsAux.Campos[@"Longitud"].Value))
            {
              l_texto += @"NULL, ";
            }
            else
            {
              l_texto = l_texto + CUtil.SqlNumero(rsAux.Campos[@"Longitud"].Value) + @", ";
            }
            l_texto = l_texto + CUtil.SqlString(rsAux.Campos[@"Evt_PreSql"].Value, true) + @", " + rsAux.Campos[@"Evt_Antes"].Value.ToSqlString() + @", " + CUtil.SqlString(rsAux.Campos[@"Evt_PosSql"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Evt_SqlText"].Value, true) + @", " + rsAux.Campos[@"Evt_Toolbar_Sql"].Value.ToSqlString() + @", " + rsAux.Campos[@"Evt_PreSql_Toolbar"].Value.ToSqlString() + @", " + rsAux.Campos[@"Orden"].Value.ToSqlString() + @")";
            zsb.AppendLine(l_texto);
            rsAux.MoveNext();
          }
          zsb.AppendLine("");
          consulta = @"SELECT * FROM GE_TextosDDA_Etiq_Recs WHERE IdCtrl = @1";
          // The Recs set is opened again because rsRecs was already read to its end by the DELETE
          // loop.
          rsAux = conexion.OpenResultSet(@"" + consulta, new Valor[] {l_idCtrl});
          while (!rsAux.EOF)
          {
            l_texto = @"INSERT INTO GE_TextosDDA_Etiq_Recs (IdCtrl, ValRegistro, Id_Recurso, IndRecurso)";
            // Every resource row uses @IdCtrl from the preceding batch instead of its stored
            // IdCtrl.
            l_texto = l_texto + Environment.NewLine + @"VALUES (@IdCtrl, " + CUtil.SqlString(rsAux.Campos[@"ValRegistro"].Value, true) + @", " + CUtil.SqlString(rsAux.Campos[@"Id_Recurso"].Value, true) + @", " + rsAux.Campos[@"IndRecurso"].Value + @")";
            zsb.AppendLine(l_texto);
            rsAux.MoveNext();
          }
          File.WriteAllText(@"" + strRuta + strNombre, zsb.ToString());
          // Remembers the name so the filtered case can return and open the last file written.
          l_ultimoFichero = strNombre;
          zsb.Clear();
          rsAux = null;
          iTotalFormularios += 1;
          rsGrid.MoveNext();
        }
      }
      rsGrid = null;
      if (iTotalFormularios > 0)
      {
        // With all controls exported, only the folder is offered; with a filter, the single path
        // is returned and offered.
        if (ind_todos)
        {
          if (Interaction.MsgBox(@"Se han generado " + iTotalFormularios.ToString() + @" ficheros de exportación de controles en la ruta " + strRuta + "\r\nSeleccione SI, para abrir la ruta con los ficheros generados", VbMsgBoxStyle.vbYesNo) == VbMsgBoxResult.vbYes)
          {
            Interaction.Shell(@"explorer " + strRuta, VbAppWinStyle.vbNormalFocus);
          }
        }
        else
        {
          // If several rows matched the filter, all files are written but only the last one's path
          // is returned and offered for opening.
          functionReturnValue = strRuta + l_ultimoFichero;
          if (Interaction.MsgBox(@"Se ha generado el fichero " + functionReturnValue + "\r\nAcceda al manual de Soporte de Etiquetas y controles DDA para instrucciones de carga e instalación de datos.\r\n\r\n¿Desea abrir el fichero generado?", VbMsgBoxStyle.vbYesNo) == VbMsgBoxResult.vbYes)
          {
            var arrProcInfo = new System.Diagnostics.ProcessStartInfo();
            arrProcInfo.FileName = functionReturnValue;
            arrProcInfo.WorkingDirectory = strRuta;
            arrProcInfo.UseShellExecute = true;
            System.Diagnostics.Process.Start(arrProcInfo);
          }
        }
      }

      // Also reached when no file was written, so the cursor is always restored on the normal
      // path.
      LorlaRo.CUtil.Hourglass(false);
    }
    catch (Exception e) {
      // Resets the cursor after a failure; files already written stay on disk and the method
      // returns "".
      LorlaRo.CUtil.Hourglass(false);
      rsAux = null;
      rsGrid = null;
      conexion.Tr.Trace(TracerOrigen.TError, @"Module Exportar.Exportar_Apl_Etiquetas", @"", 0, e.Message);
    }

    return functionReturnValue;
  }
}
