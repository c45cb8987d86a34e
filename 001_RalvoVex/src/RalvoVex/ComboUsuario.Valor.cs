/*
 * Keeps a lookup combo's selected value, its shown text and a stored value in step, working from
 * either an in-memory record list (listaInterna) or a SQL query from ConsultaCombo(). Values enter
 * through Inicializa, Text or Value. These call BuscaValor, which either scans listaInterna or
 * wraps the combo query in a lookup statement, runs it on conexion and writes the returned
 * description into the mask box. AsignaValorCombo converts each value to the data type of the
 * active column (CActiva) before it becomes EditValue. ultimoTexto and valorReal cache the shown
 * text and the stored value for the Text getter. The flags inicializando, seguirCambios,
 * asignandoTexto, ignorarCambioTexto and ignorarCambioValor are raised and lowered around internal
 * updates, so the order of those steps matters.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalvoVex
{
    public partial class ComboUsuario : XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
    {
        /// <summary>
        /// Brings the typed text in line with the popup state. With the popup closed or no rows
        /// cached, it only puts the current value back as text. Otherwise it copies the auto-search
        /// text into the mask box and, when in-memory filtering is allowed, reconciles EditValue
        /// with the text and filters the popup grid view.
        /// </summary>
        private void aB()
        {
            this.Traza(aou.atu.aHP(), aou.atu.c());
            //si el combo no esta abierto o no hay nada cargado en el combo
            if (!cboCombo.IsPopupOpen || tablaDatos == null)
            {
                // When neither Agregar nor AgregarFueraDeLista is set, the text is forced back to
                // the current EditValue and the caret moves to its end, so partial typing does not
                // remain as the shown text.
                if (
                    !AgregarFueraDeLista &&
                    !Agregar &&
                    cboCombo.EditValue != null)
                {
                    cboCombo.MaskBox.EditText = cboCombo.EditValue.ToString();
                    cboCombo.MaskBox.Focus();
                    cboCombo.SelectionStart = cboCombo.Text.Length;
                }
                return;
            }

            //filtrar
            if (((PopupBaseAutoSearchEdit)cboCombo.MaskBox.OwnerEdit).AutoSearchText.Length > 0)
            {
                // Text typed for auto-search takes priority over the current value. The cast
                // requires the mask box owner to be a PopupBaseAutoSearchEdit; any other owner
                // raises an InvalidCastException.
                cboCombo.MaskBox.EditText = ((PopupBaseAutoSearchEdit)cboCombo.MaskBox.OwnerEdit).AutoSearchText;
            }
            else if (cboCombo.EditValue != null)
            {
                cboCombo.MaskBox.EditText = cboCombo.EditValue.ToString();
            }
            // The caret moves to the end of the new text before filtering, so further typing
            // appends to it.
            cboCombo.SelectionStart = cboCombo.MaskBox.EditText.Length;
            // Filtering runs only with cached rows, a selected value and PermiteFiltrarEnMemoria()
            // returning true. On every other path, only focus and caret are reset further down.
            if (
                tablaDatos.Rows != null &&
                tablaDatos.Rows.Count > 0 &&
                cboCombo.EditValue != null &&
                PermiteFiltrarEnMemoria())
            {
                // ignorarCambioValor marks this block as an internal text change; it must be reset before
                // AsignaModificado(false) runs.
                if (cboCombo.EditValue.ToString() != cboCombo.MaskBox.EditText)
                {
                    ignorarCambioValor = true;
                    if (AgregarFueraDeLista)
                    {
                        //Necesario para AgregarFueraDeLista
                        cboCombo.EditValue = cboCombo.MaskBox.EditValue;
                    }
                    // Example: if the user clears the box while EditValue is 5, ultimoTexto
                    // becomes "5" and the mask box shows 5 again instead of staying empty.
                    if (cboCombo.MaskBox.EditText.Length == 0)
                    {
                        //si es vacio reestablecer al EditText anterior
                        ultimoTexto = cboCombo.EditValue.ToString();
                        cboCombo.MaskBox.EditValue = cboCombo.EditValue;
                        cboCombo.MaskBox.EditText = ultimoTexto;
                    }
                    else if (AgregarFueraDeLista)
                    {
                        cboCombo.EditValue = cboCombo.MaskBox.EditValue;
                    }
                    ignorarCambioValor = false;

                    AsignaModificado(false);
                }
                //Filtra las filas del grid del combo si deja de ser visible la fila seleccionada
                cboCombo.Properties.View.ApplyFindFilter(cboCombo.MaskBox.EditText);
                cboCombo.Properties.View.ApplyColumnsFilter();
                // After filtering, the focus goes to row handle 0, so the first row left by the
                // filter is highlighted.
                cboCombo.Properties.View.FocusedRowHandle = 0;
            }
            // Every path that reaches here leaves focus in the box with the caret at the end and
            // nothing selected, so typing continues where it left off.
            cboCombo.MaskBox.Focus();
            cboCombo.SelectionStart = cboCombo.Text.Length;
            cboCombo.SelectionLength = 0;
        }

        /// <summary>
        /// Para saber si el campo se ha modificado y saber si hay q guardarlo
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool Modificado
        {
            get
            {
                return modificado;
            }
            set
            {
                modificado = value;
            }
        }
        /// <summary>
        /// Objeto origen que se usará para enlazar el control
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Objeto origen que se usará para enlazar el control")]
        public string ObjOrigen
        {
            get
            {
                return objOrigen;
            }
            set
            {
                objOrigen = value;
            }
        }
        /// <summary>
        /// Nombre de la propiedad del objeto origen (ObjOrigen) que se usará para enlazar el control
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Nombre de la propiedad del objeto origen (ObjOrigen) que se usará para enlazar el control")]
        public string ObjPOrigen
        {
            get
            {
                return objPOrigen;
            }
            set
            {
                objPOrigen = value;
            }
        }
        /// <summary>
        /// Write-only entry for loading a value from code. It clears the cached rows and, when the
        /// value is accepted, records it as the confirmed value. It then gets the shown text from
        /// the combo query or from the internal list, with inicializando raised for the whole
        /// setter.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual Valor Inicializa
        {
            set
            {
                // Initialisation resets state: the internal row cache tablaDatos is cleared so the next
                // lookup reloads data, and inicializando marks that initialisation is in progress until the
                // end of this setter.
                this.Traza(aou.atu.aHp(), aou.atu.aHQ() + value);
                this.r = false;
                this.inicializando = true;
                this.tablaDatos = null;
                // text_changed records that Text was already assigned here, so the query branch
                // below skips a second BuscaValor call for the same value.
                bool text_changed = false;
                // A disabled form is recorded in formularioDeshabilitado so that later steps can behave differently.
                if (FindForm() != null && !FindForm().Enabled)
                {
                    this.formularioDeshabilitado = true;
                }
                // Only when CompruebaDatosOKYGuardaValorReal returns true are valorConfirmado,
                // Modificado and the text brought in line with valorReal.
                if (CompruebaDatosOKYGuardaValorReal(value, Name))
                {
                    // A new confirmed value resets Modificado, so a value loaded from code is not
                    // counted as a pending edit.
                    if (valorConfirmado != valorReal)
                    {
                        valorConfirmado = valorReal;
                        Modificado = false;
                    }
                    if (!Modificado)
                    {
                        // asignandoTexto is raised only when the control is unmodified and is
                        // lowered right after the optional Text assignment, so it brackets that
                        // assignment alone.
                        this.asignandoTexto = true;
                    }//y si no se ha modificado actualizar el texto
                    // Text is reassigned only when valorReal is non-null and differs from it. This
                    // avoids running the Text setter again for a value it already shows.
                    if (!valorReal.IsNull() && Text != valorReal)
                    {
                        Text = valorReal;
                        text_changed = true;
                    }
                    this.asignandoTexto = false;
                }
                this.seleccionPorUsuario = false;
                // For query-driven combos (ConsultaCombo() not empty and no internal list), the description
                // is looked up unless the text was already set above.
                if (!this.usaListaInterna && this.ConsultaCombo() != aou.atu.c())
                {
                    // seguirCambios stays false during the lookup and is set back to true at the
                    // end of this block. While it is false, the Text setter's later BuscaValor
                    // path is skipped.
                    this.seguirCambios = false;
                    if (!text_changed)
                    {
                        // al is false here, so BuscaValor does not call CargaInmediata when no
                        // rows are cached.
                        BuscaValor(value, false);
                    }
                    this.dwm = false;
                    // An empty value clears both Text and the mask box, so no description from an
                    // earlier value stays on screen.
                    if (value.ToString().Length == 0)
                    {
                        Text = DBNull.Value;
                        cboCombo.MaskBox.SetEditValue(null, null, true);
                    }
                    // datosCargados is cleared and Modificado is set false again after the lookup,
                    // so loading a value is not reported as a user edit.
                    this.datosCargados = false;
                    this.dwn = true;
                    this.Modificado = false;
                    this.seguirCambios = true;
                }//Rellenar lista interna, desde el codigo
                // Internal-list combos resolve any value whose text differs from aou.atu.c(). The
                // one-argument call passes al as true.
                if (usaListaInterna && value.ToString() != aou.atu.c())
                {
                    BuscaValor(value);
                }
                // inicializando stays true across all the calls above, so BuscaValor and
                // AsignaValorCombo take their initialisation branches: red text when there is no
                // match, and no fallback of ultimoTexto to the raw value.
                this.inicializando = false;
            }
        }

        /// <summary>
        /// Resolves ab into the editor's value and shown text. Without a combo query, it either
        /// keeps the current text or searches listaInterna. With a query, it builds a lookup
        /// statement, runs it with ab as the last parameter and writes the description into the
        /// mask box. al allows a full data load when tablaDatos is null.
        /// </summary>
        private void BuscaValor(Valor ab, bool al = true)
        {
            string am = this.ConsultaCombo();
            string an = aou.atu.c();
            string bg = aou.atu.aHq();
            this.Traza(bg, aou.atu.aHR() + ab);
            if (am == aou.atu.c())
            {
                //sencillo, datos desde un array
                if (this.cboCombo.MaskBox != null)
                {
                    this.cboCombo.MaskBox.SetEditValue(this.cboCombo.EditValue, ab, true);
                }
                if (!this.usaListaInterna)
                {
                    this.ultimoTexto = cboCombo.Text;
                }
                else
                {
                    //buscar de la lista interna de registros
                    foreach (RegistroCombo cb in this.listaInterna)
                    {
                        // n runs 1 and then 0, so each record is compared first on the column
                        // before CActiva and then on CActiva itself; column indexes at or below 0
                        // are skipped. Example: with CActiva 1, n=1 gives column 0, which is
                        // skipped, so only column 1 is compared.
                        for (int n = 1; n >= 0; n--)
                        {
                            if (this.CActiva - n <= 0)
                            {
                                continue;
                            }

                            // A match selects the record by its CActiva column. n == 1 tells
                            // AsignaValorCombo to use the type of the preceding column. The break
                            // only leaves the inner for loop, so the foreach goes on to check
                            // later records.
                            if (cb.GetValor(this.CActiva - n) == ab)
                            {
                                //seleccionar la fila, sin avisar
                                this.AsignaValorCombo(cb.GetValor(this.CActiva).ToString(), n == 1);
                                //actualizar el valor
                                this.cboCombo.MaskBox.SetEditValue(this.cboCombo.EditValue, cb.C1Valor.ToString(), true);
                                this.cboCombo.DoValidate();
                                this.ultimoTexto = cboCombo.Text;
                                // valorReal is taken from EditValue only after DoValidate, so it
                                // holds the value the editor accepted.
                                this.valorReal = new Valor(this.cboCombo.EditValue);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                //buscar
                LorlaRo.CadenaSqlSelect cadenaSql = LorlaRo.CadenaSqlSelect.ParseSql(am);
                string text = aou.atu.c();
                string aq = aou.atu.c();
                this.dwm = true;
                // text is the name of the active column: 2 and 3 map to C2Nombre and C3Nombre, and
                // any other CActiva maps to C1Nombre. This name is placed into the lookup
                // statement.
                switch (this.CActiva)
                {
                    case 2:
                        text = this.C2Nombre;
                        break;
                    case 3:
                        text = this.C3Nombre;
                        break;
                    default:
                        text = this.C1Nombre;
                        break;
                }
                // The ORDER BY text is cut out of the query string before the query is embedded in
                // the lookup statement.
                if (cadenaSql.OrderBy != null
                    && cadenaSql.OrderBy.Length > 0)
                {
                    am = am.Replace(cadenaSql.OrderBy, aou.atu.c());
                }
                an = aou.atu.aHr();
                // A query with no aliases adds only C1Nombre to the column list. Otherwise one
                // entry is appended per alias, using a different fragment when the matching field
                // without alias equals aou.atu.aT(), compared ignoring case.
                if (cadenaSql.CamposSelectSoloAlias.Count == 0)
                {
                    an = an + aou.atu.aHS() + this.C1Nombre + aou.atu.ax() + this.C1Nombre;
                }
                else
                {
                    for (int n = 0; n < cadenaSql.CamposSelectSoloAlias.Count; n++)
                    {
                        string cd = cadenaSql.CamposSelectSoloAlias[n];
                        if (cadenaSql.CamposSelectSinAlias[n].Equals(aou.atu.aT(), StringComparison.OrdinalIgnoreCase))
                        {
                            an = an + aou.atu.aHs() + cd + aou.atu.ad();
                        }
                        else
                        {
                            an = an + aou.atu.aHS() + cd + aou.atu.ax() + cd + aou.atu.ad();
                        }
                    }
                    an = an.Substring(0, an.Length - 1);
                }
                // O is cleared before each query lookup and set only from this lookup's result, so
                // a value from an earlier call does not carry over.
                O = false;
                if (ab.ToString() != aou.atu.c())
                {
                    bool need_return = false;
                    string consultaBase = aou.atu.cV() + an + aou.atu.aHT() + am + aou.atu.aHt() + text + aou.atu.aHU();
                    List<Valor> list = new List<Valor>();
                    if (this.pSqlParams != null)
                    {
                        list.AddRange(this.pSqlParams);
                    }
                    list.Add(ab);
                    // The parameters are pSqlParams followed by ab, so ab's index is list.Count -
                    // 1. Example: with two pSqlParams, ab is parameter 2 and the command text ends
                    // in "2".
                    string cmdText = consultaBase + Convert.ToString(list.Count - 1);
                    Valor[] parametros = list.ToArray();
                    IRecordSet recordSet = this.conexion.OpenResultSet(cmdText, parametros);
                    // O is set only when the field named by aou.atu.aHu() in the result equals 0.
                    if (recordSet[aou.atu.aHu()].Value == 0)
                    {
                        O = true;
                    }
                    // The description comes from the column named C1Nombre when the result has
                    // one, otherwise from the field at index 1. Both are cast straight to string.
                    if (recordSet.Campos.ContainsKey(this.C1Nombre))
                    {
                        aq = (string)recordSet[this.C1Nombre].Value;
                    }
                    else
                    {
                        aq = (string)recordSet[1].Value;
                    }
                    // The colour goes back to colorTextoAsignado before each result is shown, so
                    // red left by an earlier unmatched lookup is cleared.
                    if (this.cboCombo.ForeColor != this.colorTextoAsignado)
                    {
                        this.cboCombo.ForeColor = this.colorTextoAsignado;
                    }
                    // During initialisation an empty description ends the lookup early, with the
                    // text turned red to flag a code with no match, unless free entry outside the
                    // list is allowed.
                    if (inicializando && aq == aou.atu.c())
                    {
                        if (!AgregarFueraDeLista)
                        {
                            need_return = true;
                            this.cboCombo.ForeColor = Color.Red;
                        }
                        // The mask box is given a null value together with valorReal whether or
                        // not free entry is allowed. Only the non-free-entry case returns early.
                        this.cboCombo.MaskBox.SetEditValue(null, valorReal, true);
                        if (need_return)
                        {
                            return;
                        }
                    }
                    else if (tablaDatos == null & al)
                    {
                        /* si no hay info cargada,
                            * mostrar nueva info, pero pasar o ocultar el panel para no
                            * afectar al usuario */
                        bool pass = !Visible;
                        this.CargaInmediata(am, pass);
                    }
                    // When the description equals ab under Valor's == and the active column is the
                    // first one, ab is replaced by the description string before it is assigned.
                    if (!O
                        && aq == ab
                        && !aq.Equals(ab)
                        && text == C1Nombre
                        )
                    {
                        ab = aq;
                    }
                    // The value is converted and set as EditValue first; only then is the
                    // description written into the mask box as its text.
                    this.AsignaValorCombo(ab, false);
                    if (this.cboCombo.MaskBox != null)
                    {
                        // ignorarCambioTexto is raised only around SetEditValue so that handlers triggered by
                        // this internal update can tell it apart from user input.
                        this.ignorarCambioTexto = true;
                        this.cboCombo.MaskBox.SetEditValue(this.cboCombo.EditValue,
                            aq,
                            true);
                        this.ignorarCambioTexto = false;
                        // A hidden control records in dwv or dww whether it was disabled or
                        // enabled when the text was set.
                        if (!Visible && !Enabled)
                        {
                            this.dwv = true;
                        }
                        if (!Visible && Enabled)
                        {
                            this.dww = true;
                        }
                        // A hidden, disabled control that uses server queries loads its data at
                        // once, with pass false.
                        if (UsaConsultaServidor() && !Enabled && !Visible)
                        {
                            CargaInmediata(am, false);
                        }
                    }
                    // If the editor shows no text but the query returned a description,
                    // ultimoTexto takes the description, so the Text getter can still return it.
                    this.ultimoTexto = cboCombo.Text;
                    if (aq != aou.atu.c()
                        && ultimoTexto == aou.atu.c())
                    {
                        ultimoTexto = aq;
                    }
                    if (!O && Visible)
                    {
                        // The popup data source is refreshed only when the control is visible and
                        // O was not set by this lookup.
                        this.cboCombo.Properties.DataSource = this.DatosCombo();
                    }
                    // Example: during Inicializa with AgregarFueraDeLista true and an empty
                    // description, need_return stays false. Execution therefore reaches here,
                    // LanzaCarga(false) runs, and ab itself becomes Text.
                    if (aq == aou.atu.c() //esta vacio
                        && inicializando &&
                        !need_return)
                    {
                        LanzaCarga(false);
                        this.Text = ab;
                    }
                }
            }
        }
        /// <summary>
        /// The colour is kept in pBackColor and copied to the editor's appearance, so the getter
        /// returns the last value set here rather than the base control's colour.
        /// </summary>
        public override Color BackColor
        {
            get { return pBackColor; }
            set // override metodo set
            {
                pBackColor = value;
                this.cboCombo.Properties.Appearance.BackColor = pBackColor;
            }
        }

        #region IComboUsuario Members

        /// <summary>
        /// Determina si es un campo que deba tener valor a la hora de guardar los datos
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Determina si es un campo que deba tener valor a la hora de guardar los datos")]
        public bool Necesario
        {
            get
            {
                return necesario;
            }
            set
            {
                necesario = value;
            }
        }
        /// <summary>
        /// Identificador del recurso para el texto de la etiqueta
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Identificador del recurso para el texto de la etiqueta")]
        public int CaptionIdRecurso
        {
            get
            {
                return captionIdRecurso;
            }
            set
            {
                captionIdRecurso = value;
            }
        }
        /// <summary>
        /// Determina si el control va a mostrar sus cambios o es un dato calculado para uso interno
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Browsable(false)]
        public bool Actualizable
        {
            get
            {
                return actualizable;
            }
            set
            {
                actualizable = value;
            }
        }
        /// <summary>
        /// Associate an Ahora object (variant) with the control
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Valor EObjetoValue
        {
            // Write-only. It sets the editor text directly, without the Text property's lookup,
            // and only when the text differs.
            set
            {
                if (cboCombo.Text != value)
                {
                    cboCombo.Text = value;
                }
            }
        }
        /// <summary>
        /// Get/Set the variant associated with the control
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(null)]
        public Valor Text
        {
            get
            {
                // Text returns the stored display text ultimoTexto when it is set, or when free entry is
                // allowed and it differs from the editor value. Free entry returns the raw editor
                // value when ultimoTexto is empty or the other flags require it.
                if ((P && ultimoTexto != aou.atu.c())
                    || (AgregarFueraDeLista
                        && cboCombo.EditValue != null
                        && ultimoTexto != cboCombo.EditValue.ToString()))
                {
                    if (AgregarFueraDeLista)
                    {
                        if (ultimoTexto.Length == 0
                            || r
                            || (M
                                && cboCombo.EditValue == (object)(DBNull.Value)
                                ))
                        {
                            return new Valor(cboCombo.EditValue.ToString());
                        }
                    }
                    // With free entry, the raw editor value wins only when ultimoTexto is empty or
                    // one of the flags r or M allows it; otherwise the cached text is returned.
                    return ultimoTexto;
                }
                else if (AgregarFueraDeLista
                    && cboCombo.EditValue != null
                    && ultimoTexto.Equals(cboCombo.EditValue)
                    && UsaConsultaServidor())
                {
                    // With free entry and server queries, a ultimoTexto equal to EditValue is
                    // returned unchanged.
                    return ultimoTexto;
                }
                else
                    if (cboCombo.EditValue == null ||
                    cboCombo.EditValue.ToString() == aou.atu.c())
                {
                    // A null or empty editor value gives the aou.atu.c() value rather than
                    // valorReal.
                    return (Valor)aou.atu.c();
                }
                else if (cboCombo.EditValue != null &&
                    //obtener el valor original, sin formatear
                    this.dwz)
                {
                    return new Valor(cboCombo.EditValue.ToString());
                }
                else if (
                    (Descripcion == null || this.Descripcion == aou.atu.c()) &&
                    cboCombo.EditValue != null &&
                    cboCombo.EditValue.ToString() != aou.atu.c())
                {
                    // With no Descripcion, the editor value itself is the text.
                    return cboCombo.EditValue.ToString();
                }
                // All other cases return the stored valorReal, not the text the editor shows.
                return this.valorReal;

            }
            // Routes a value into the editor. Null becomes an empty Valor, and a value equal to
            // the one already shown returns early. A non-empty value is converted and resolved
            // through BuscaValor or listaInterna, and ultimoTexto and valorReal are updated. An
            // empty value clears the editor. Every path past the early return repaints the editor
            // and sets seguirCambios to true.
            set
            {
                // This condition reads the Text getter, so it depends on the state from before the
                // new value is applied.
                if (
                    value is not null && //item in list
                    value.ToString().Length > 0 &&
                    cboCombo.EditValue != null &&
                    Text.ToString().Length > 0 &&
                    AgregarFueraDeLista
                    )
                {
                    LanzaCarga(false);
                }
                if (value is null)
                {
                    // From here on value is never null; null input is handled as ValorEmpty.
                    value = new Valor(ValorEmpty.Value);
                }
                this.Traza(aou.atu.jA(), aou.atu.xK() + value + aou.atu.aHV() + cboCombo.EditValue + aou.atu.aHv() + cboCombo.Text);
                //se puede poner a 0 el combo pasando el texto vacio
                if (
                    valorReal.ToString().Length > 0 &&
                    valorReal == value &&
                    //para extras sin agregar al grid
                    cboCombo.EditValue != null &&
                    cboCombo.MaskBox.EditText != aou.atu.c() &&
                    cboCombo.MaskBox.EditValue.ToString() != aou.atu.c() &&
                    !AgregarFueraDeLista)
                {
                    // Example: setting 7 when valorReal is already 7, the mask box shows text and
                    // free entry is off returns here, with no lookup and no repaint.
                    return;
                }
                /* ajustar el datasoruce antes de asignar el EditValue, para que esté filtrado
                    * si el usuario no visita el combo */
                this.Traza(aou.atu.aHW(), aou.atu.xK() + value);
                bool ajusta_datasource = false;
                // dwm is raised for any non-empty value before it is applied.
                if (value.ToString().Length > 0)
                {
                    //nueva asignación al combo. still to load data
                    this.dwm = true;
                }
                if (value is not null &&
                    value.ToString() != aou.atu.c() &&
                    value != (Valor)DBNull.Value)
                {
                    // Only active columns 1 to 3 convert and assign the value here; any other
                    // CActiva skips AsignaValorCombo.
                    if (CActiva >= 1 && CActiva <= 3)
                    {
                        this.AsignaValorCombo(value, false);
                    }
                    /* cuando en table y column no vienen datos, sino en query solo, no ajustarlo otra vez */
                    if (!usaListaInterna && ConsultaCombo() != aou.atu.c() && this.tablaDatos == null)
                    {
                        // seguirCambios is lowered around this lookup. ajusta_datasource records
                        // that the lookup ran, so the branch further down does not call BuscaValor
                        // again.
                        this.seguirCambios = false;
                        BuscaValor(value, false);
                        ajusta_datasource = true;
                        this.seguirCambios = true;
                        this.cboCombo.Properties.DataSource = DatosCombo();
                    }
                    // For active column 1, the same string is set as both the mask box value and
                    // its text.
                    if (this.cboCombo.MaskBox != null && CActiva == 1)
                    {
                        /* shortcut */
                        this.cboCombo.MaskBox.SetEditValue(value.ToString(), value.ToString(), true);
                    }
                    this.ultimoTexto = cboCombo.Text;
                    // When adding is allowed, data is loaded and ConsultaCombo() equals
                    // Descripcion, the value is matched against listaInterna on the active column
                    // instead of being queried.
                    if ((Agregar || AgregarFueraDeLista)
                        && datosCargados
                        && this.ConsultaCombo() == this.Descripcion)
                    {
                        if (listaInterna != null)
                        {
                            foreach (RegistroCombo cb in listaInterna)
                            {
                                // The first record whose active column equals the value wins, and
                                // its C1Valor becomes the shown text.
                                if (cb.GetValor(CActiva) == value)
                                {
                                    this.AsignaValorCombo(cb.GetValor(CActiva).ToString(), false);
                                    this.cboCombo.MaskBox.SetEditValue(this.cboCombo.EditValue, cb.C1Valor.ToString(), true);
                                    this.cboCombo.DoValidate();
                                    ultimoTexto = cboCombo.Text;
                                    break;
                                }
                            }
                        }
                    }
                    else if (!inicializando && seguirCambios)
                    {
                        // Outside initialisation, and while seguirCambios is true, BuscaValor runs
                        // unless it already ran above. If it set O, the editor, ultimoTexto and
                        // valorReal are all cleared.
                        if (!ajusta_datasource)
                        {
                            BuscaValor(value, false);
                        }
                        if (O)
                        {
                            this.cboCombo.MaskBox.SetEditValue(null, aou.atu.c(), true);
                            this.cboCombo.Text = aou.atu.c();
                            this.ultimoTexto = cboCombo.Text;
                            this.valorReal = cboCombo.Text;
                        }
                        this.ultimoTexto = cboCombo.Text;
                    }
                    // An empty stored value is filled from the editor value so that valorReal is not
                    // left empty while the editor shows a value.
                    if (
                        this.valorReal.ToString().Length == 0 &&
                        cboCombo.EditValue != null && cboCombo.EditValue.ToString().Length > 0)
                    {
                        this.valorReal = new Valor(this.cboCombo.EditValue);
                    }
                }
                else
                {
                    // Null, empty or DBNull values clear the editor, and valorReal takes the
                    // resulting editor text.
                    this.seguirCambios = false;
                    this.cboCombo.EditValue = null;
                    if (this.cboCombo.MaskBox != null)
                    {
                        this.cboCombo.MaskBox.SetEditValue(null, aou.atu.c(), true);
                    }
                    this.ultimoTexto = cboCombo.Text;
                    this.valorReal = cboCombo.Text;

                }
                // RepintaEditor runs on both branches, after the stored values are updated.
                RepintaEditor();
                this.seguirCambios = true;
            }
        }
        /// <summary>
        /// Converts ab to the data type of the active column, or of the column before it when al is
        /// true, and sets it as EditValue. Text that fails to parse becomes DBNull. With
        /// usaListaInterna, results are wrapped in Valor; otherwise the plain CLR value is stored.
        /// ultimoTexto is then refreshed from the editor.
        /// </summary>
        private void AsignaValorCombo(Valor ab, bool al = false)
        {
            string text = cboCombo.EditValue == null ? aou.atu.eG() : cboCombo.EditValue.ToString();
            this.Traza(aou.atu.aHw(), aou.atu.aHX() + text + aou.atu.aHx() + ab);
            // Example: CActiva 2 with al true reads the type of column 1.
            int n = 0;
            if (al)
            {
                n = 1;
            }
            ETipoDatoColumnaCombo tDato = TipoDatoColumna(CActiva - n);
            //El tipo de datos del campo de lookup es el que se usa para devolver el resultado.
            object newValue;
            switch (tDato)
            {
                case ETipoDatoColumnaCombo.Boolean:
                    bool res;
                    if (!bool.TryParse(ab, out res))
                    {
                        newValue = DBNull.Value;
                    }
                    else
                    {
                        // With an internal list (usaListaInterna) values are wrapped in Valor; otherwise the
                        // raw CLR value is stored.
                        newValue = !usaListaInterna ? (object)res : new Valor(res);
                    }
                    break;
                case ETipoDatoColumnaCombo.Byte:
                    byte resByte;
                    if (!byte.TryParse(ab, out resByte))
                    {
                        newValue = DBNull.Value;
                    }
                    else
                    {
                        // Byte values are widened to short before they are stored.
                        newValue = !usaListaInterna ? (short)resByte : (Valor)(short)resByte;
                    }
                    break;
                case ETipoDatoColumnaCombo.Doble:
                    double numberDouble;
                    if (!double.TryParse(ab, out numberDouble))
                    {
                        newValue = DBNull.Value;
                    }
                    else
                    {
                        newValue = !usaListaInterna ? (object)numberDouble : new Valor(numberDouble);
                    }
                    break;
                case ETipoDatoColumnaCombo.Entero:
                case ETipoDatoColumnaCombo.Long:
                    // Entero and Long both parse as int, so text beyond the int range, such as
                    // "3000000000", fails TryParse.
                    if (!usaListaInterna)
                    {
                        if (int.TryParse(ab, out _))
                        {
                            newValue = int.Parse(ab);
                        }
                        else
                        {
                            newValue = DBNull.Value;
                        }
                    }
                    else
                    {
                        if (int.TryParse(ab, out _))
                        {

                            newValue = int.Parse(ab);
                        }
                        else
                        {
                            // Text that is not an integer is searched for in listaInterna on
                            // column 1, ignoring case. A match calls this method again with al
                            // true for that record's active column, and ab is replaced by the
                            // resulting valorReal so the parse below can succeed.
                            foreach (RegistroCombo ccc in listaInterna)
                            {
                                if (ccc.GetValor(1).ToString().Equals(ab.ToString(), StringComparison.OrdinalIgnoreCase))
                                {
                                    AsignaValorCombo(ccc.GetValor(CActiva).ToString(), true);
                                    cboCombo.MaskBox.SetEditValue(cboCombo.EditValue, ccc.C1Valor.ToString(), true);
                                    cboCombo.DoValidate();
                                    ultimoTexto = cboCombo.Text; valorReal = new Valor(cboCombo.EditValue);
                                    ab = valorReal;
                                    break;
                                }
                            }
                        }
                        // If no record matched, or the replacement still is not an integer, DBNull
                        // is stored.
                        newValue = int.TryParse(ab, out int valorEntero) ? (object)(Valor)valorEntero : DBNull.Value;
                    }
                    break;
                case ETipoDatoColumnaCombo.Fecha:
                    DateTime dt;
                    if (!DateTime.TryParse(ab, out dt))
                    {
                        newValue = DBNull.Value;
                    }
                    else
                    {
                        newValue = !usaListaInterna ? (object)dt : new Valor(dt);
                    }
                    break;
                case ETipoDatoColumnaCombo.Simple:
                case ETipoDatoColumnaCombo.Moneda:
                    decimal x;
                    // The TryParse overloads used here take no culture, so the current culture
                    // decides the decimal and date separators.
                    if (!decimal.TryParse(ab, out x))
                    {
                        newValue = DBNull.Value;
                    }
                    else
                    {
                        newValue = !usaListaInterna ? (object)x : new Valor(x);
                    }
                    break;
                default:
                    // Types with no case of their own keep the text unchanged, wrapped in Valor
                    // when the internal list is used.
                    newValue = usaListaInterna ? new Valor(ab.ToString()) : (object)ab.ToString();
                    break;
            }

            // Both operands are typed object, so this compares references. A freshly boxed number
            // differs from the current EditValue and is assigned even when the two are numerically
            // equal.
            if (newValue != cboCombo.EditValue)
            {
                cboCombo.EditValue = newValue;
            }
            this.ultimoTexto = cboCombo.Text;
            // Outside initialisation, an editor that shows no text but holds a value leaves that
            // value as ultimoTexto.
            if (cboCombo.Text.Length == 0 && cboCombo.EditValue != null && cboCombo.EditValue.ToString().Length > 0 && !this.inicializando)
            {
                this.ultimoTexto = cboCombo.EditValue.ToString();
            }
        }
        #endregion

        #region IControlScriptable Members
        /// <summary>
        /// Información adicional del control.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Información adicional del control")]
        public string Tag
        {
            get
            {
                // A direct cast is used, so any Tag set through the base control must be a string
                // or null for this getter to succeed.
                return (string)base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }
        #endregion

        #region IControlEnlazable Members
        /// <summary>
        /// Actualiza la propiedad asociada 
        /// </summary>
        public void ActualizaObjeto()
        {
            // Value is written into the bound object's ObjPOrigen property only when a linked
            // EnlaceObjetos is synchronous, ObjPOrigen is set and ObjItem exists. The control is
            // marked modified in every case.
            EnlaceObjetos enlaceObjetos = ExtensionControl.EnlaceObjetosAsociado(this);
            if ((object)enlaceObjetos != null && enlaceObjetos.Sincrono && !string.IsNullOrEmpty(ObjPOrigen) && enlaceObjetos.ObjItem != null)
            {
                enlaceObjetos.ObjItem[ObjPOrigen] = Value;
                enlaceObjetos.Modificado = true;
            }

            Modificado = true;
        }

        #endregion

        #region IComboUsuario Members

        /// <summary>
        /// Selecciona todo el contenido del control
        /// </summary>
        public void SelectAll()
        {
            cboCombo.SelectAll();
        }
        [System.ComponentModel.Browsable(false)]
        public Valor Value
        {
            get
            {
                // Empty text gives ValorEmpty. Active columns 1 to 3 parse Text into the column
                // type, and any other CActiva returns null. Parse is used rather than TryParse, so
                // text that does not fit the type throws; for example, "abc" on an Entero column
                // raises a FormatException.
                if (Text.ToString() == aou.atu.c())
                {
                    return new Valor(ValorEmpty.Value);
                }
                else if (CActiva >= 1 && CActiva <= 3)
                {
                    switch (TipoDatoColumna(CActiva))
                    {
                        case ETipoDatoColumnaCombo.Boolean:

                            return bool.Parse(Text);
                        case ETipoDatoColumnaCombo.Byte:
                            // Byte columns are widened to short, the same way AsignaValorCombo
                            // stores them.
                            return (short)byte.Parse(Text);
                        case ETipoDatoColumnaCombo.Doble:
                            return double.Parse(Text);
                        case ETipoDatoColumnaCombo.Entero:
                        case ETipoDatoColumnaCombo.Long:
                            return int.Parse(Text);
                        case ETipoDatoColumnaCombo.Fecha:
                            return DateTime.Parse(Text);
                        case ETipoDatoColumnaCombo.Simple:
                        case ETipoDatoColumnaCombo.Moneda:
                            return decimal.Parse(Text);
                        default:
                            return Text.ToString();
                    }
                }

                return null;
            }
            set
            {
                // AsignaModificado(false) runs before the value is assigned through Text.
                LanzaCarga(false);
                this.Text = value;
            }
        }
        #endregion

        #region IComboUsuario Members


        /// <summary>
        /// Reports whether the active column's type is Texto; a CActiva outside 1 to 3 gives false.
        /// </summary>
        public bool EsTipoString()
        {
            switch (CActiva)
            {
                case 1:
                    return C1TipoDato == ETipoDatoColumnaCombo.Texto;
                case 2:
                    return C2TipoDato == ETipoDatoColumnaCombo.Texto;
                case 3:
                    return C3TipoDato == ETipoDatoColumnaCombo.Texto;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Tabla de donde se obtienen los datos. 
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        [System.ComponentModel.Browsable(false)]
        public string TablaOrigen
        {
            get
            {
                return tablaOrigen;
            }
            set
            {
                tablaOrigen = value;
            }
        }
        /// <summary>
        /// Tabla de complemento. Ej. EmpresaDefecto
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        [System.ComponentModel.Browsable(false)]
        public string TablaCOrigen
        {
            get
            {
                return tablaCOrigen;
            }
            set
            {
                tablaCOrigen = value;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool Resized
        {
            get
            {
                return resized;
            }
            set
            {
                resized = value;
            }
        }

        #endregion

    }
}
