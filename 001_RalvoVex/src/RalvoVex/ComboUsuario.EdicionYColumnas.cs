using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DraviVex;
using TorvoDex;

namespace RalvoVex
{
	public partial class ComboUsuario : DevExpress.XtraEditors.XtraUserControl, IComboUsuario, IControlScriptable, IControlEnlazable, DraviVex.IControl, IControlTraducible, DraviVex.IControlFont, IControlArray, IComboBuscable, ICampoPintable
    {
        [Browsable(false)]
        public Valor ObjetoSincrono
        {
            get { return objetoSincrono; }
        }

        [Browsable(false)]
        internal int ContadorInterno
        {
            get { return contadorInterno; }
            set { contadorInterno = value; }
        }

        [Browsable(false)]
        internal bool IndicadorInterno
        {
            get { return indicadorInterno; }
            set { indicadorInterno = value; }
        }

        public event IControlEnlazable.CaptionClickEventHandler CaptionClick
        {
            add { CaptionClickEvent += value; }
            remove { CaptionClickEvent -= value; }
        }

        //Metodo que muestra los datos de la colección asociada al combo
        private void CaptionClicked(object sender, EventArgs e)
        {
            // Caption clicks do nothing inside template forms.
            if (FindForm()!=null && FindForm() is IFrmPlantillaFormulario)
            {
                return;
            }
            // This runs for editable controls, and for locked ones only when CaptionLinkOnLocked
            // allows it. A script can cancel it, and so can a CaptionClick handler through
            // ACancel.
            if (captionLink && ReadOnly == false || captionLink && ReadOnly == true && CaptionLinkOnLocked)
            {
                bool cancel = false;
                if (ActivarScripts)
                {
                    cancel = EjecutaScriptCancel(aou.atu.aHY());
                    if (cancel)
                    {
                        return;
                    }
                }
                var cece = new CaptionClickEventArgs(cancel);
                this.CaptionClickEvent?.Invoke(this, cece);
                cancel = cece.ACancel;
                if (!cancel)
                {
                    if (MostrarAsistenteColeccion())
                    {
                        // Adding values is allowed only while the combo reloads, so the value just
                        // picked in the assistant is kept even if it is not yet in the list. The
                        // previous setting is then restored.
                        var bPermitirAgregarValor = popupPendiente;
                        popupPendiente = true;
                        RecargarCombo();
                        popupPendiente = bPermitirAgregarValor;
                        ((Control)this.ParentForm).SelectNextControl(this, true, true, true, true);
                        return;
                    }
                    else if (this.TipoDato == ETipoDato.Date && this.Formato != EFormatoCampo.HoraCorta && this.Formato != EFormatoCampo.HoraLarga)
                    {
                        MostrarCalendario();
                        return;
                    }
                }
            }
        }

        //Metodo que carga de nuevo el combo
        private void RecargarCombo()
        {
            // The previous ForzarRecargaDatosCombo value is saved and put back, so a reload forced
            // here does not stay on for later loads.
            var lForzarRecargaDatosCombo = ForzarRecargaDatosCombo;
            ForzarRecargaDatosCombo = true;
            Recargar();
            ForzarRecargaDatosCombo = lForzarRecargaDatosCombo;
        }

        private bool MostrarAsistenteColeccion()
        {
            Valor resultado;
            // The collection search assistant is used only when a collection is set and the
            // session parameter enables it.
            if (Coleccion != null && Coleccion != aou.atu.c() && conexion.Sesion.ParametroBool(aou.atu.aGm(), null))
            {
                var coleccion = CargarDesdeColeccion(Coleccion, Descripcion, Text);
                if (coleccion.ToString() != aou.atu.c() && coleccion != Text.ToString())
                {
                    Text = coleccion;
                    return true;
                }
            }
            //Chequea que si se ha llamado a las tablas de consulta indica que no se muestre más el formulario
            if (R == true)
            {
                return true;
            }
            resultado = MuestraAsistente();
            if (resultado is not null && resultado != aou.atu.c())
            {
                Text = resultado;
                valorReal = resultado;
                Value = resultado;
                return true;
            }
            return false;
        }

        private void MostrarCalendario()
        {
            bool ba;
            if (Enabled && this.ReadOnly == false)
            {
                if (this.TipoDato == ETipoDato.Date)
                {
                    var iformFechas = (JalsaVel.IFrmFechas)conexion.AhoraProceso(aou.atu.Wf(), out ba, conexion);
                    iformFechas.Ver(this, false, false);
                }
            }
        }

        //Metodo interno que carga un objeto desde la tabla de búsqueda de la colección
        internal Valor CargarDesdeColeccion(string coleccion, string descripcion, Valor valorActual = null)
        {
            // R is cleared first so that it reports only on this call. It becomes true only when
            // the assistant's Carga returns true.
            R = false;
            string s = aou.atu.c();
            // Only the first row of the filtered and sorted view is used. With no rows, s stays at
            // its initial value and the method returns ValorEmpty.
            foreach (DataRowView du in new DataView(conexion.CacheSesion(aou.atu.aGN()), string.Format(aou.atu.aHy(), coleccion), aou.atu.aGO(), DataViewRowState.CurrentRows))
            {
                s = du.Row[aou.atu.aGo()].ToString();
                break;
            }
            if (s != aou.atu.c())
            {
                var i = (IItem)conexion.Obj.DameObjeto(aou.atu.ev(), aou.atu.aHZ() + s + aou.atu.O(), false, false, false);
                if (i != null)
                {
                    Valor v1;
                    bool ba;
                    var frmA = (JalsaVel.IFrmAsistenteBuscador)conexion.AhoraProceso(aou.atu.aGQ(), out ba);
                    frmA.NombreForm = frmA.GetType().Name + aou.atu.Fc() + coleccion;
                    v1 = valorActual;
                    if (frmA.Carga(i, ref v1, (DraviVex.IForm)FindForm(), descripcion, aou.atu.c()) == true)
                    {
                        R = true;
                        // A value is returned only when it is non-empty and differs from the
                        // current one. Otherwise ValorEmpty tells the caller there is nothing to
                        // apply.
                        if (v1.ToString() != aou.atu.c() && v1 != valorActual.ToString())
                        {
                            return v1;
                        }
                    }
                }
            }
            return (Valor)ValorEmpty.Value;
        }

        private void ComprobarCambioTexto(object sender, EventArgs e)
        {
            var C = cboCombo.Text;
            var E = cboCombo.EditValue == null ? aou.atu.eG() : cboCombo.EditValue.ToString();
            string s = aou.atu.aHz();

            // The state is logged before and after the check so the change decision can be traced.
            this.Traza(s, $"GotFocus C=\"{C}\" E=\"{E}\" dwt={ultimoTexto} dvs={asignandoTexto} IsPopUpOpen={cboCombo.IsPopupOpen} o={o}");

            var changed = false;

            //Si no estamos en el proceso SetCampoTexto y el texto inicial es diferente al final se actualiza el dataset del formulario
            //O si no hay texto dentro
            if (asignandoTexto == false)
            {
                // An empty text also counts, but Modificado is set only when tracking (seguirCambios) is on,
                // and a change event is raised only when the text really differs.
                if (ultimoTexto != cboCombo.Text || cboCombo.Text == aou.atu.c())
                {
                    if (seguirCambios)
                    {
                        Modificado = true;
                        if (ultimoTexto != cboCombo.Text)
                        {
                            ultimoTexto = cboCombo.Text;
                            changed = true;
                        }
                    }
                }
            }

            s = aou.atu.ahb();
            this.Traza(s, $"GotFocus C=\"{C}\" E=\"{E}\" dwt={ultimoTexto} dvs={asignandoTexto} IsPopUpOpen={cboCombo.IsPopupOpen} o={o}");

            if (changed)
            {
                // dwz is raised only for the span of OnTextChanged, so handlers reached from it
                // can tell that the change came from the focus check and not from typing.
                dwz = true;
                OnTextChanged(e);
                dwz = false;
            }
        }

        private void Combo_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s = aou.atu.ahC();
            this.Traza(s, $"KeyPress KeyChar={e.KeyChar}");

            if((int)e.KeyChar == (int)Keys.Escape)
            {
                RestaurarValorAnterior();
            }
        }

        private void Combo_KeyDown(object sender, KeyEventArgs e)
        {
            // A key code of zero is ignored.
            if ((int)e.KeyCode == 0) return;
            var s = aou.atu.ahD();
            this.Traza(s, $"KeyDown e.KeyCode={e.KeyCode.ToString()}");

            // F3 closes any open popup first, then behaves like a caption click.
            if (e.KeyCode == Keys.F3 && captionLink)
            {
                if (cboCombo.IsPopupOpen)
                {
                    cboCombo.ClosePopup();
                }
                CaptionClicked(sender, EventArgs.Empty);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            //Tecla F4 de acceso a las descripciones de usuario
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.None && Coleccion != null)
            {
                MostrarObjetoAsociado();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            if(e.Control && e.KeyCode == Keys.V && System.Windows.Forms.Clipboard.ContainsText())
            {
                N = true;
                cboCombo.ShowPopup();
                e.Handled = true;
            }

            //Tecla F5 de recarga del combo
            if (e.KeyCode == Keys.F5)
            {
                RecargarCombo();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // Back or Delete clears the value only when the whole text is selected, so deleting
            // part of the text still edits it normally. M is true only while the value is being
            // cleared.
            if(cboCombo.SelectionLength == cboCombo.Text.Length && ReadOnly == false)
            {
                if(e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
                {
                    M = true;
                    cboCombo.EditValue = System.DBNull.Value;
                    // When values outside the list may be added, the text, the last seen text, the
                    // stored value and the mask box are all cleared as well, so none of them can
                    // bring the old value back.
                    if (Agregar && AgregarFueraDeLista)
                    {
                        cboCombo.Text = aou.atu.c();
                        ultimoTexto = aou.atu.c();
                        valorReal = new Valor(aou.atu.c());
                        cboCombo.MaskBox.SetEditValue(null, aou.atu.c(), true);
                    }
                    e.Handled = true;
                    M = false;
                }
            }

            // A null EditValue, or an empty one with empty text, is turned into DBNull, so later
            // code has a single empty state to test.
            if (cboCombo.EditValue == null)
            {
                cboCombo.EditValue = System.DBNull.Value;
            }
            else if (cboCombo.EditValue.ToString().Length == 0 && cboCombo.Text.Length == 0)
            {
                cboCombo.EditValue = System.DBNull.Value;
            }

            // ultimoTexto records the text as it is after the key is handled. ComprobarCambioTexto and
            // Combo_EditValueChanging compare against it to detect edits.
            ultimoTexto = cboCombo.Text;

            // Enter always moves focus. Tab is handled here only when values outside the list may
            // be added. Because && binds tighter than ||, this condition reads as Enter || (Tab &&
            // AgregarFueraDeLista).
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab && AgregarFueraDeLista)
            {
                if (cboCombo.IsPopupOpen)
                {
                    // seguirCambios is turned off while the popup closes, so closing it does not mark the
                    // control as modified. It is turned back on afterwards.
                    if (AgregarFueraDeLista && !datosCargados) seguirCambios = false;
                    // If text was typed but no value was picked and no row is focused, an
                    // auto-search for that text runs before the popup closes, so the matching row
                    // can still be chosen.
                    if (!string.IsNullOrEmpty(ultimoTexto) && valorReal.IsBlank() && cboCombo.Properties.View.DataRowCount > 0 && cboCombo.Properties.PopupView.FocusedRowHandle < 0)
                    {
                        cboCombo.StartAutoSearch(ultimoTexto, false);
                    }
                    cboCombo.ClosePopup();
                    if (AgregarFueraDeLista) seguirCambios = true;
                }
                ((Control)this.ParentForm).SelectNextControl(this, true, true, true, true);
                pEnterFalso = false;
                e.Handled = true;
            }

            // Only keys that were not handled above are passed on to the control's own KeyDown.
            if(e.Handled == false)
            {
                this.OnKeyDown(e);
            }
        }

        private void Popup_KeyDown(object sender, KeyEventArgs e)
        {
            string s = aou.atu.ahE();
            this.Traza(s, $"KeyDown e.KeyCode={e.KeyCode.ToString()}");

            if ((int)e.KeyCode == 0) return;
            if (cboCombo.IsPopupOpen)
            {
                // Any key with no focused row focuses the first row, so that Enter then closes the
                // popup on a real row.
                if (cboCombo.Properties.View.FocusedRowHandle < 0)
                {
                    cboCombo.Properties.View.FocusedRowHandle = 0;
                }
                if (e.KeyCode == Keys.Enter)
                {
                    cboCombo.ClosePopup();
                    e.Handled = true;
                }
            }
        }

        private void ReiniciarEstadoFoco(object sender, EventArgs e)
        {
            if (Enabled || dwv)
            {
                formularioDeshabilitado = false;
                dwv = false;
            }
        }

        private void Combo_EditValueChanging(object sender, EventArgs e)
        {
            if (ignorarCambioValor == true)
            {
                return;
            }
            var myTxComboUsuario_Text = cboCombo.Text;
            var myTxComboUsuario_EditValue = cboCombo.EditValue == null ? aou.atu.eG() : cboCombo.EditValue.ToString();
            var cData = aou.atu.c();

            if (e is DevExpress.XtraEditors.Controls.ChangingEventArgs cambio)
            {
                cData = cambio.OldValue == null ? aou.atu.eG() : cambio.OldValue.ToString();
            }

            // A change counts when the text differs from the last seen text, when the text is
            // empty, or, for list-only combos, when a non-empty edit value differs from the old
            // value.
            var costring = ultimoTexto != myTxComboUsuario_Text || myTxComboUsuario_Text == aou.atu.c() ||
                (cboCombo.EditValue != null && !AgregarFueraDeLista && cboCombo.EditValue.ToString() != aou.atu.c() && cboCombo.EditValue.ToString() != (e as DevExpress.XtraEditors.Controls.ChangingEventArgs).OldValue.ToString());
            //Si el textbox del texto ha cambiado el estado es de modificado
            var s = aou.atu.ahe();
            this.Traza(s, $"EditValueChanging E=\"{myTxComboUsuario_Text}\" C=\"{myTxComboUsuario_EditValue}\" Data=\"{cData}\" IsPopupOpen={cboCombo.IsPopupOpen} o={o} Hay={costring}");

            // Modificado is set only outside the SetCampoTexto process (asignandoTexto) and while change
            // tracking (seguirCambios) is on.
            if (asignandoTexto == false && costring && seguirCambios)
            {
                Modificado = true;
            }

            if (cboCombo.EditValue != null && cboCombo.EditValue.ToString() != aou.atu.c())
            {
                r = true;
            }

            ValidarYActualizarValor();
        }

        private void Combo_KeyUp(object sender, KeyEventArgs e)
        {
            this.momentoKeyUp = System.DateTime.Now;
            string s = aou.atu.ahG();
            this.Traza(s, $"KeyUp dwp={momentoKeyUp}");
        }

        private void MaskBox_TextChanged(object sender, EventArgs e)
        {
            if (ignorarCambioTexto == true)
            {
                return;
            }
            var textoMascara = cboCombo.MaskBox.MaskBoxText;
            var texto = cboCombo.Text;
            var valorEdicion = cboCombo.EditValue == null ? aou.atu.eG() : cboCombo.EditValue.ToString();
            var diferencia = System.DateTime.Now - momentoKeyUp;

            // A paste is detected by matching the text against the clipboard. The key-up time must
            // be over 500 ms old, so text just typed that happens to equal the clipboard is not
            // taken as a paste, and the text must also differ from the current edit value. For
            // example, a key released 200 ms ago gives m = false even when the text equals the
            // clipboard.
            m = !string.IsNullOrEmpty(texto) && texto == System.Windows.Forms.Clipboard.GetText() && diferencia.TotalMilliseconds > 500 && texto != valorEdicion;

            if (!string.IsNullOrEmpty(texto) && texto == System.Windows.Forms.Clipboard.GetText() && !datosCargados)
            {
                if (texto == valorEdicion || m == true)
                {
                    // N is set before ShowPopup so the popup opens only once for a paste. The
                    // Ctrl+V branch in Combo_KeyDown sets the same flag.
                    if (m == true && N == false && cboCombo.IsPopupOpen == false)
                    {
                        N = true;
                        cboCombo.ShowPopup();
                    }
                    return;
                }
            }

            string s = aou.atu.ahH();
            this.Traza(s, $"MaskBoxTextChanged E=\"{textoMascara}\" C=\"{texto}\" Data=\"{valorEdicion}\" popup={cboCombo.IsPopupOpen} o={o} m={m}");

            if (n) { return; }

            //Si no estamos en proceso de carga inicial y no se están haciendo cambios en el proceso de crear el control útil para evitar un posterior desordenación del campo o de las descripciones
            if (datosCargados == false && dwm == false && usaListaInterna == false && dwn == true && seguirCambios && Visible ==true && cboCombo.MaskBox.EditText != aou.atu.c())
            {
                //Si no estamos en el proceso de GotFocus porque si estamos en el proceso de GotFocus se actualiza el combobox con EnterGot que se ejecuta posterior a este evento
                if (formularioDeshabilitado == false)
                {
                    dwq = true;
                    LanzaCarga(true);
                    dwn = false;
                    return;
                }
                formularioDeshabilitado = false;
                return;
            }

            //Si estamos en el proceso de búsqueda mediante introducción del teclado se cambia el estado a Modificado si se trata de combos que no es Agregar o agregar fuera lista
            if (AgregarFueraDeLista == false)
            {
                Modificado = true;
            }

            if (datosCargados == false && dwm == false && usaListaInterna == false && dwn == true && seguirCambios && Visible == true && cboCombo.MaskBox.EditText == aou.atu.c())
            {
                //Si se ha escrito algo y no está configurado el combo para poder pedir datos de otra colección o se ha configurado pero trata como error o sin valores a el fallo en la búsqueda asegurándose de que el valor anterior era diferente a nada
                if (valorConfirmado.ToString() != cboCombo.MaskBox.EditText)
                {
                    if (AgregarFueraDeLista) //Si se permite añadir cosas fuera de la lista marca el dataset como modificado. Si se fuerza la búsqueda y no se encuentra elemento quiere decir que ha de estar a cero el dataset
                    {
                        Modificado = true;
                    }
                    cboCombo.MaskBox.SetEditValue(null, aou.atu.c(), true);
                }
            }

            //Si se trata de peticiones pasaremos a grabar el valor que llevamos al mostrar la forma de agregar nuevos elementos al combo sea igual que el valor que se ha escrito a no ser que no haya nada escrito, en ese caso se recarga el texto anterior
            if (Agregar && AgregarFueraDeLista && (valorReal != aou.atu.c() && cboCombo.MaskBox.EditText.Length == 0)) //Si no tiene texto recarga el anterior (al salir del combo)
            {
                if(ultimoTexto != aou.atu.c())
                {
                    cboCombo.MaskBox.EditText = ultimoTexto;
                }
                else
                {
                    cboCombo.MaskBox.EditText = (string)valorReal;
                }
                return;
            }

            if (Agregar && AgregarFueraDeLista && !object.Equals(cboCombo.EditValue, cboCombo.MaskBox.EditText))
            {
                // ignorarCambioTexto stops MaskBox_TextChanged from re-entering while EditText is rewritten
                // below, and ignorarCambioValor stops Combo_EditValueChanging from running validation for the
                // EditValue set here. Both are cleared afterwards, so an exception between set and
                // clear would leave both handlers muted.
                ignorarCambioTexto = true;
                ignorarCambioValor = true;
                cboCombo.EditValue = cboCombo.MaskBox.EditText;
                ultimoTexto = cboCombo.EditValue.ToString();
                cboCombo.MaskBox.EditText = ultimoTexto;
                ignorarCambioTexto = false;
                ignorarCambioValor = false;
            }
        }

        private void RestaurarValorAnterior()
        {
            // The popup is closed only when the edit value is empty, before the previous value is
            // put back and validated again.
            if (cboCombo.EditValue.ToString().Length == 0 && cboCombo.IsPopupOpen)
            {
                cboCombo.ClosePopup();
            }
            cboCombo.EditValue = valorConfirmado;
            cboCombo.DoValidate();
            ultimoTexto = cboCombo.Text;
        }

        private void ValidarYActualizarValor()
        {
            // dvh is cleared on every pass, even when EditValue is null and the method returns
            // early.
            dvh = false; //Si hemos llegado a este punto se pasa a indicar que no es el inicio del control

            if (cboCombo.EditValue == null)
            {
                return;
            }

            if (Modificado)
            {
                //Valida que los datos son correctos y si lo son guarda el valor real del campo
                if (CompruebaDatosOKYGuardaValorReal((Valor)cboCombo.EditValue.ToString(), this.Name))
                {
                    Valor valorConfirmadoPrevio = valorConfirmado;
                    var valorConfirmadoCambia = false;
                    // valorConfirmado holds the committed value. valorConfirmadoCambia decides whether the update
                    // events run, so an unchanged value does not fire them.
                    if (valorConfirmado != valorReal)
                    {
                        valorConfirmado = valorReal;
                        valorConfirmadoCambia = true;
                    }

                    //Si se esta en un control que solo admite selección y tiene para cuando se tiene datos pero los datos del control no son correctos ni dándole a no se pone a nada
                    //No está así ya que si se tiene forzado a que no se sobreescriba en función de los que se encuentran y el campo está a vacío, los campos del formulario cogerían este como foco de los datos
                    //y los datos finales se verían afectados
                    if (datosCargados && usaListaInterna == false && dwn == false && this.cboCombo.EditValue != System.DBNull.Value
                                && cboCombo.Properties.GetRowByKeyValue(this.cboCombo.EditValue) == null
                                && cboCombo.Properties.DataSource != null)
                    {
                        valorConfirmadoCambia = false;
                    }

                    if (seguirCambios && valorConfirmadoCambia)
                    {
                        var cancelarUpdate = false;
                        // Modificado is cleared and asignandoTexto set before BeforeUpdate, so handlers that
                        // set the text do not start a second commit. asignandoTexto is cleared again when
                        // validation passes.
                        Modificado = false;
                        asignandoTexto = true;
                        BeforeUpdateEventArgs beu = new BeforeUpdateEventArgs(cancelarUpdate);
                        this.LanzaBeforeUpdate(this, beu);
                        if (!beu.Cancel)
                        {
                            // The object is updated before MarcaEnlaceModificado, LanzaAfterUpdate and the after-update script run,
                            // so they see the new value.
                            ActualizaObjeto();
                            MarcaEnlaceModificado();
                            LanzaAfterUpdate(this, EventArgs.Empty);
                            if (ActivarScripts)
                            {
                                EjecutaScript(aou.atu.aHd());
                            }
                        }
                        else
                        {
                            // On cancel, the previous committed value is put back with tracking
                            // off, so the restore is not treated as a user edit.
                            seguirCambios = false;
                            valorConfirmado = valorConfirmadoPrevio;
                            Text = valorConfirmadoPrevio;
                            seguirCambios = true;
                        }
                    }
                    // The stored value is shown formatted once the commit is done, but not while
                    // loading (usaListaInterna) or when UsaConsultaServidor() is true.
                    if (valorReal != aou.atu.c() && !valorReal.IsNull() && !usaListaInterna && !UsaConsultaServidor())
                    {
                        var d = AplicaFormato(valorReal, TipoDato, Formato, Presentacion);
                        if (d != cboCombo.Text)
                        {
                            cboCombo.Text = d.ToString();
                        }
                    }
                    asignandoTexto = false;
                }
                else
                {
                    // When validation fails, the text returns to the last committed value.
                    this.Text = valorConfirmado;
                }
            }
            r = false;
        }

        private void MostrarObjetoAsociado()
        {
            MuestraObjetoEventArgs moe = new MuestraObjetoEventArgs(objetoAsociado);
            // Handlers receive objetoAsociado before it is used. When objetoAsociado is null, the collection is opened
            // only if ColeccionWhere produces a non-empty filter.
            this.LanzaMuestraObjeto(this, moe);
            if (objetoAsociado != null)
            {
                objetoAsociado.Show(null, false, false);
            }
            else
            {
                if (ColeccionWhere == null) return;
                string strWhere = aou.atu.c();
                IEnlaceObjetos enlaceObjetos = ExtensionControl.EnlaceObjetosAsociado(this) as IEnlaceObjetos;
                IItemColeccion collection = null;
                if (enlaceObjetos != null)
                {
                    strWhere = conexion.Obj.ReemplazaCamposSql(ColeccionWhere, enlaceObjetos, (Valor)null);
                    if (strWhere != aou.atu.c()) collection = (IItemColeccion)conexion.Obj.DameObjeto(Coleccion, strWhere, false, false, false);
                }
                else
                {
                    strWhere = conexion.Obj.ReemplazaCamposSql(ColeccionWhere, (IComboUsuario)this);
                    if (strWhere != aou.atu.c()) collection = (IItemColeccion)conexion.Obj.DameObjeto(Coleccion, strWhere, false, false, false);
                }
                if (collection != null)
                {
                    collection.Show((DraviVex.IForm)this.FindForm(), false);
                }
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Nombre de la columna SQL a mostrar en la primera columna del combo")]
        public string C1Nombre
        {
            get { return c1Nombre; }
            set
            {
                // Changing a column name calls ActualizaColumnas right away, so the combo follows the new column.
                // The type and width setters do not do this.
                c1Nombre = value; ActualizaColumnas();
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Nombre de la columna SQL a mostrar en la segunda columna del combo")]
        public string C2Nombre
        {
            get { return c2Nombre; }
            set
            {
                c2Nombre = value; ActualizaColumnas();
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Nombre de la columna SQL a mostrar en la tercera columna del combo")]
        public string C3Nombre
        {
            get { return c3Nombre; }
            set
            {
                c3Nombre = value; ActualizaColumnas();
            }
        }

        [DefaultValue(ETipoDatoColumnaCombo.Texto)]
        [Category("Ahora")]
        [Description("Tipo de dato a mostrar en la primera columna del combo")]
        public ETipoDatoColumnaCombo C1TipoDato
        {
            get { return c1TipoDato; }
            set { c1TipoDato = value; }
        }

        [DefaultValue(ETipoDatoColumnaCombo.Texto)]
        [Category("Ahora")]
        [Description("Tipo de dato a mostrar en la segunda columna del combo")]
        public ETipoDatoColumnaCombo C2TipoDato
        {
            get { return c2TipoDato; }
            set { c2TipoDato = value; }
        }

        [DefaultValue(ETipoDatoColumnaCombo.Texto)]
        [Category("Ahora")]
        [Description("Tipo de dato a mostrar en la tercera columna del combo")]
        public ETipoDatoColumnaCombo C3TipoDato
        {
            get { return c3TipoDato; }
            set { c3TipoDato = value; }
        }

        [DefaultValue(50)]
        [Category("Ahora")]
        [Description("Tamaño de la primera columna del combo")]
        public int C1Anchura
        {
            get { return c1Anchura; }
            set { c1Anchura = value; }
        }

        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Tamaño de la segunda columna del combo")]
        public int C2Anchura
        {
            get { return c2Anchura; }
            set { c2Anchura = value; }
        }

        [DefaultValue(0)]
        [Category("Ahora")]
        [Description("Tamaño de la tercera columna del combo")]
        public int C3Anchura
        {
            get { return c3Anchura; }
            set { c3Anchura = value; }
        }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si se calculará automáticamente el ancho de las columnas en función de los datos recuperados o usará los valores de CXAnchura")]
        public bool CAnchuraAuto
        {
            // The value is not stored in a field. It is read back from the popup's BestFitMode, so
            // any mode other than BestFitResizePopup reads as false.
            get
            {
                if (this.cboCombo.Properties.BestFitMode == DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            set
            {
                if (value)
                {
                    this.cboCombo.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
                }
                else
                {
                    this.cboCombo.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.None;
                }
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Descripción a mostrar de la primera columna del combo. Si OcultarDescripColumnas está a true no se mostrará ")]
        public string C1Descrip
        {
            get { return c1Descrip; }
            set { c1Descrip = value; }
        }
    }
}
