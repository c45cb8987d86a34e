/*
 * Wraps a DevExpress rich text editor in a captioned user control that takes part in the program's
 * data binding, its before/after update events and its scripts. Values arrive through Inicializa,
 * Text, Value or EObjetoValue: a string starting with Cadena.vbRTFAbre is loaded as RTF and
 * anything else as plain text, and the string given is kept in pTextoAnterior, which Text and
 * Value read back. Typing sets Modificado through the TextChanged handler unless pNoModificar is
 * raised. When a modified editor loses focus it runs BeforeUpdate and, unless cancelled, notifies
 * the change, runs AfterUpdate and scripts, and stores the document's RTF as the new Text.
 * AplicaEstilo lays out caption and editor once a window handle exists.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraBars;
using System.ComponentModel;

using TorvoDex;
using System.Windows.Forms;
using System.Drawing;

namespace RalvoVex
{
    [ToolboxItem(true)]
    public class TextoRtf : BaseTextoUsuario, ITextoRtf, IControlEnlazable, DraviVex.IControl, IControlTraducible, IControlScriptable, DraviVex.IControlFont
    {
        /// <summary>
        /// Set by the KeyDown and Click handlers and cleared on LostFocus; while true, a click with
        /// an empty selection does not select the whole document again.
        /// </summary>
        private bool VieneDelControl = false;
        /// <summary>
        /// Backing value for MostrarBarrasEdicion; it only records the last setting, and the bars
        /// themselves are switched in that setter.
        /// </summary>
        private bool pMostrarBarrasEdicion = false;
        /// <summary>
        /// Last text committed to the control, either RTF or plain, exactly as it was passed in.
        /// Text returns this rather than the live document, so edits typed since the last commit
        /// are not seen until LostFocus copies them in.
        /// </summary>
        private string pTextoAnterior = "";

        public TextoRtf()
            : base()
        {
            // The designer code must run first, because every later line in the constructor works
            // on rtcTexto and the bars it creates.
            InitializeComponent();
            InicializaControlTexto();
            // Keeps theme data out of exported RTF, so the RtfText that LostFocus stores into Text
            // carries only the document's own formatting.
            rtcTexto.Options.Export.Rtf.ExportTheme = false;
            rtcTexto.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            rtcTexto.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            // Hides all five toolbars by default; callers set MostrarBarrasEdicion to true to show
            // the editing bars.
            MostrarBarrasEdicion = false;
            // Has no effect while no handle exists, because of the IsHandleCreated guard; the call
            // in OnHandleCreated does the real first layout.
            AplicaEstilo();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The constructor's call to AplicaEstilo returns early when no handle exists yet, so
            // layout is applied again here once the window is real.
            AplicaEstilo();
        }

		#region Definición de Interfaces
        override public void AplicaEstilo()
        {
            // Child positions depend on sizes that are only reliable once the handle exists;
            // before that the method does nothing.
            if (!IsHandleCreated) return;

            // pOmiteResize is held true while this method moves and docks the children and is
            // reset at the end, so the flag is lowered only after layout finishes.
            pOmiteResize = true;
            SuspendLayout();

            // The else binds to the inner if: a non-blank CaptionControl wins, otherwise
            // ObjPOrigen is used when not null. If neither applies, the label keeps its previous
            // text.
            if (CaptionVisible)
                if (CaptionControl.Trim() != "")
                    lblCaption.Text = CaptionControl;
                else if (ObjPOrigen != null)
                    lblCaption.Text = ObjPOrigen;

            if (!CaptionVisible)
            {
                lblCaption.Visible = false;
                rtcTexto.Dock = DockStyle.Fill;
            }
            else
            {// mostramos el label
                // The label grows horizontally to fit its text, while CaptionWidth sets the space
                // reserved for it in the left and right cases.
                lblCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
                switch (CaptionPosition)
                {
                    // Caption on the left: the editor starts CaptionWidth pixels past the label
                    // and is that much narrower. With Width 347 and CaptionWidth 90 the editor is
                    // 257 wide, docked to the right, and the label is centred vertically against
                    // it.
                    case ECaptionPosition.eCaptionPositionLeft:
                        // Docking is dropped first so that the explicit Location and Size take
                        // effect before the editor is docked again.
                        rtcTexto.Dock = DockStyle.None;
                        this.rtcTexto.Location = new System.Drawing.Point(this.lblCaption.Location.X + CaptionWidth, 0);
                        this.rtcTexto.Size = new System.Drawing.Size(Size.Width - CaptionWidth, Height);
                        this.lblCaption.Location = new System.Drawing.Point(0, rtcTexto.Height / 2 - lblCaption.Height / 2);
                        rtcTexto.Dock = DockStyle.Right;
                        break;
                    // Caption on the right: the editor is CaptionWidth narrower and docked left,
                    // and the label sits at Width minus CaptionWidth. For example, 347 - 90 puts
                    // the label at x = 257.
                    case ECaptionPosition.eCaptionPositionRight:
                        rtcTexto.Dock = DockStyle.None;
                        this.rtcTexto.Size = new System.Drawing.Size(Size.Width - CaptionWidth, Size.Height);
                        this.lblCaption.Location = new System.Drawing.Point(this.Width - CaptionWidth, rtcTexto.Height / 2 - lblCaption.Height / 2);
                        rtcTexto.Dock = DockStyle.Left;
                        break;
                    // Caption on top: the editor is docked to the bottom and is one label height
                    // shorter than the control. The label is stretched to the editor's width and
                    // placed at y = 0. Any other CaptionPosition matches no case and leaves the
                    // editor's layout as it was.
                    case ECaptionPosition.eCaptionPositionTop:
                        rtcTexto.Dock = DockStyle.Bottom;
                        this.rtcTexto.Location = new System.Drawing.Point(0, 0);
                        this.rtcTexto.Size = new System.Drawing.Size(Size.Width, Size.Height - lblCaption.Height);
                        lblCaption.Width = rtcTexto.Width;
                        this.lblCaption.Location = new System.Drawing.Point(rtcTexto.Location.X, 0);
                        break;
                }
            }


            // Layout is resumed without an immediate pass and then forced once, so all the changes
            // above are applied together.
            ResumeLayout(false);
            PerformLayout();
            pOmiteResize = false;
        }
        #endregion


        #region Definición de Propiedades
        [DefaultValue("Tahoma")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string FontName
        {
            get
            {
                // Reads the editor's control font, not the character formatting inside the
                // document.
                return rtcTexto.Font.Name;
            }
            set
            {
                // Builds a new font that changes only the family name and keeps the current size
                // and style, then assigns it to the editor.
                rtcTexto.Font = ExtensionFont.CambiaFuente(rtcTexto.Font, value);
            }
        }

        [DefaultValue(8.25)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override decimal FontSize
        {
            get
            {
                // The float size is widened to decimal; the designer default of 8.25 matches the
                // default editor font size.
                return (decimal)rtcTexto.Font.Size;
            }
            set
            {
                // Passes null for the name so that only the size changes. The decimal is narrowed
                // to float, so precision beyond float is lost.
                rtcTexto.Font = ExtensionFont.CambiaFuente(rtcTexto.Font, null, (float)value);
            }
        }

        [DefaultValue(EBorderStyles.Default)]
        [Category("Ahora")]
        [Description("Determina el formato del borde del control")]
        public override EBorderStyles BorderStyle
        {
            get
            {
                // Casts directly between the two border enums, so the mapping depends on the
                // numeric values of EBorderStyles matching DevExpress BorderStyles.
                return (EBorderStyles)rtcTexto.BorderStyle;
            }
            set
            {
                rtcTexto.BorderStyle = (DevExpress.XtraEditors.Controls.BorderStyles)value;
            }
        }

        [DefaultValue("")]
        [Category("Ahora")]
        [Description("Determina el texto emergente de ayuda al posicionar el ratón encima")]
        public override string ToolTipText
        {
            get
            {
                // The tooltip is attached to the inner editor, because the editor covers the
                // control and receives the mouse.
                return toolTipController.GetToolTip(rtcTexto);
            }
            set
            {
                toolTipController.SetToolTip(rtcTexto, value);
            }
        }

        public override Color ForeColor
        {
            get
            {
                return rtcTexto.ForeColor;
            }
            set
            {
                rtcTexto.ForeColor = value;
            }
        }

        /// <summary>
        /// Redraws only the inner editor.
        /// </summary>
        public void Refresh()
        {
            rtcTexto.Refresh();
        }

        [DefaultValue(true)]
        public override bool Enabled
        {
            get
            {
                // Enabled and ReadOnly are read from and written to the inner editor, so the user
                // control itself stays enabled while the editor is disabled.
                return rtcTexto.Enabled;
            }
            set
            {
                rtcTexto.Enabled = value;
            }
        }

        [DefaultValue(false)]
        [Category("Ahora")]
        [Description("Determina si el campo es de sólo lectura")]
        public override bool ReadOnly
        {
            get
            {
                return rtcTexto.ReadOnly;
            }
            set
            {
                rtcTexto.ReadOnly = value;
            }
        }

        [DefaultValue(-1)]
        [Category("Ahora")]
        [Description("Determina el número de caracteres máximo del campo")]
        public override int Longitud
        {
            get
            {
                // Always reports -1 and ignores writes, so this property never imposes a length
                // limit on the RTF text.
                return -1;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override DraviVex.Valor Inicializa
        {
            set
            {
                // A value different from the last committed one becomes the new baseline:
                // listeners are notified and the control is marked unmodified, because loading a
                // value is not a user edit.
                if (pValorAnterior != value)
                {
                    pValorAnterior = value;

                    AvisaCambio();
                    Modificado = false;
                }

                // While pNoModificar is set, the TextChanged handler does not set Modificado for
                // the document changes made below.
                if (!Modificado)
                {
                    pNoModificar = true;
                }
                // A blank value clears the document and the stored text without raising change
                // events.
                if (!value.IsBlank())
                {
                    // pValorAnterior already equals value here, so the Text setter only loads the
                    // document and does not raise AfterUpdate or run scripts.
                    Text = value;
                }
                else
                {
                    rtcTexto.Document.Text = "";
                    pTextoAnterior = "";
                }
                // Both flags are lowered at the end, whichever branch was taken.
                pNoModificar = false;
                pOmiteResize = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override DraviVex.Valor EObjetoValue
        {
            set
            {
                // Compares the document's plain text with the incoming value; when they differ the
                // value is loaded as RTF or plain text by its prefix.
                if (rtcTexto.Document.Text != value)
                {
                    if (value.ToString().StartsWith(Cadena.vbRTFAbre))
                        rtcTexto.Document.RtfText = value.ToString();
                    else
                        rtcTexto.Document.Text = value.ToString();
                    // Raises AfterUpdate but runs no scripts and leaves pValorAnterior unchanged,
                    // unlike the Text setter.
                    pTextoAnterior = value.ToString();
                    Texto_AfterUpdate(this, new EventArgs());
                }
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [Category("Ahora")]
        [Description("Texto del control")]
        public override DraviVex.Valor Text
        {
            get
            {
                // Returns the last committed string, not the live document; see pTextoAnterior.
                return pTextoAnterior;
            }
            set
            {
                // AfterUpdate and scripts run only when the value differs from pValorAnterior, so
                // writing the same value again reloads the document silently.
                bool blnEventoCambioDisparado = false;
                if (pValorAnterior != value)
                {
                    pValorAnterior = value;
                    blnEventoCambioDisparado = true;
                }
                // A value starting with the RTF opening marker is parsed as RTF, so formatting
                // survives; any other value becomes plain text.
                if (value.ToString().StartsWith(Cadena.vbRTFAbre))
                    rtcTexto.Document.RtfText = value.ToString();
                else
                    rtcTexto.Document.Text = value;
                pTextoAnterior = value.ToString();
                if (blnEventoCambioDisparado)
                {
                    Texto_AfterUpdate(this, new EventArgs());
                    if (ActivarScripts)
                        CalculaScripts();
                }
            }
        }

        public override void ActualizaObjeto()
        {
            // Looks up the binding this control belongs to; without one, only the control is
            // marked modified.
            EnlaceObjetos objEnlace = RalvoVex.ExtensionControl.EnlaceObjetosAsociado(this);
            if (objEnlace != null)
            {
                // In a synchronous binding the value is written at once into the bound item under
                // the field named by ObjPOrigen. Either way the binding is flagged modified.
                if (objEnlace.Sincrono)
                    objEnlace.ObjItem[ObjPOrigen] = Value;
                objEnlace.Modificado = true;
            }
            Modificado = true;
        }

        [Browsable(false)]
        public override DraviVex.Valor Value
        {
            get
            {
                // An empty committed text is reported as DBNull, so an empty editor writes a
                // database null through the binding.
                if (Text.ToString() == "")
                    return (DraviVex.Valor)System.DBNull.Value;
                else
                    return Text;
            }
            set
            {
                // Setting Text may already raise AfterUpdate and run scripts when the value is new
                // to pValorAnterior; the calls below run them in addition to that.
                if (Text != value)
                {
                    Text = value;
                    Texto_AfterUpdate(this, new System.EventArgs());
                    if (ActivarScripts)
                        CalculaScripts();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelStart
        {
            get
            {
                // Offsets are character positions in the document, counted from its start.
                return rtcTexto.Document.Selection.Start.ToInt();
            }
            set
            {
                // Only moves the caret and gives no selection length; set SelLength after this to
                // select text.
                DocumentPosition posInicio = rtcTexto.Document.CreatePosition(value);
                rtcTexto.Document.CaretPosition = posInicio;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelLength
        {
            get
            {
                return rtcTexto.Document.Selection.Length;
            }
            set
            {
                // The new selection starts at the caret, not at the old selection's start, so
                // SelStart must be set first to choose where it begins.
                DocumentRange rngSeleccion = rtcTexto.Document.Selection;
                DocumentPosition posInicio = rtcTexto.Document.CaretPosition;
                DocumentRange rngRango = rtcTexto.Document.CreateRange(posInicio, value);
                rtcTexto.Document.Selection = rngRango;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelText
        {
            get
            {
                // Returns the plain text of the current selection; it is empty when only a caret
                // is placed.
                DocumentRange rngSeleccion = rtcTexto.Document.Selection;
                return rtcTexto.Document.GetText(rngSeleccion);
            }
            set
            {
                // Inserts at the caret without replacing the selected text. The insert must stay
                // between BeginUpdateDocument and EndUpdateDocument on the same sub-document.
                DocumentPosition posInicio = rtcTexto.Document.CaretPosition;
                SubDocument subDoc = posInicio.BeginUpdateDocument();
                subDoc.InsertText(posInicio, value);
                posInicio.EndUpdateDocument(subDoc);
            }
        }

        public bool MostrarBarrasEdicion
        {
            get
            {
                return pMostrarBarrasEdicion;
            }
            set
            {
                pMostrarBarrasEdicion = value;
                // Turns off the default look-and-feel for the bar controller whenever this
                // property is set.
                this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
                // Shows or hides every bar registered in barManager, which are the clipboard,
                // font, styles, paragraph and editing bars.
                foreach (Bar bar in barManager.Bars)
                {
                    bar.Visible = value;
                }
            }
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [Category("Ahora")]
        [Description("Texto RTF del control")]
        public string RtfText
        {
            get
            {
                // Reads and writes the live document's RTF directly, without going through
                // pTextoAnterior, Modificado or update events.
                return rtcTexto.Document.RtfText;
            }
            set
            {
                rtcTexto.Document.RtfText = value;
            }
        }
        #endregion

        #region Definición de Eventos
        private void rtcTexto_TextChanged(object sender, System.EventArgs e)
        {
            // Changes made during Inicializa or the LostFocus commit are not counted as user
            // edits.
            if (!pNoModificar)
                Modificado = true;
            // Re-raises the editor's change as this control's TextChanged, so outside handlers see
            // it.
            OnTextChanged(e);
        }

        private void rtcTexto_GotFocus(object sender, System.EventArgs e)
        {
            // If the editor gains focus with nothing selected, the whole document is selected.
            DocumentRange rngSeleccion = rtcTexto.Document.Selection;
            if (String.IsNullOrEmpty(rtcTexto.Document.GetText(rngSeleccion)))
                rtcTexto.SelectAll();
        }

        private void rtcTexto_Click(object sender, System.EventArgs e)
        {
            DocumentRange rngSeleccion = rtcTexto.Document.Selection;
            // Selects everything on a click only when nothing is selected and the flag is clear;
            // it then sets the flag so later clicks place the caret normally until focus is lost.
            if (String.IsNullOrEmpty(rtcTexto.Document.GetText(rngSeleccion)) && !VieneDelControl)
            {
                VieneDelControl = true;
                rtcTexto.SelectAll();
            }
            // Relays the editor's click as this control's own Click event.
            OnClick(e);
        }

        private void rtcTexto_KeyDown(object sender, System.EventArgs e)
        {
            // Any key press sets the flag, so a following click does not select the whole
            // document.
            VieneDelControl = true;
        }

        private void rtcTexto_LostFocus(object sender, System.EventArgs e)
        {
            VieneDelControl = false;
            if (Modificado)
            {
                // The committed text before the edit is saved so it can be restored if
                // BeforeUpdate cancels.
                DraviVex.Valor vObjetoAnterior = Text;
                bool blnCancel = false;

                // Modificado is cleared and pNoModificar raised before the handlers run, so the
                // Text writes below are not counted as new user edits.
                Modificado = false;
                pNoModificar = true;
                BeforeUpdateEventArgs Datos = new BeforeUpdateEventArgs(blnCancel);
                // Handlers can set Datos.Cancel to reject the edit; the cancel flag starts as
                // false.
                Texto_BeforeUpdate(sender, Datos);
                if (!Datos.Cancel)
                {
                    AvisaCambio();
                    Texto_AfterUpdate(this, new System.EventArgs());
                    if (ActivarScripts)
                        CalculaScripts();
                    // Copies the document's RTF into Text, so the formatting is kept; an empty
                    // document gives an empty Text. This write can also raise AfterUpdate again,
                    // when the text differs from pValorAnterior.
                    Text = rtcTexto.Document.Text == "" ? "" : rtcTexto.Document.RtfText;
                }
                else
                    Text = vObjetoAnterior;
                // Lowered only inside the modified branch, matching where it was raised.
                pNoModificar = false;
            }
        }
        #endregion

        #region Código generado por el Diseñador de Componentes 

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container owns the bar manager and bar controller, so disposing it
            // releases those along with the other components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Código generado por el Diseñador de Windows Forms"
        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.rtcTexto = new DevExpress.XtraRichEdit.RichEditControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController();
            this.richEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            this.clipboardBar = new DevExpress.XtraRichEdit.UI.ClipboardBar();
            this.pasteItem = new DevExpress.XtraRichEdit.UI.PasteItem();
            this.cutItem = new DevExpress.XtraRichEdit.UI.CutItem();
            this.copyItem = new DevExpress.XtraRichEdit.UI.CopyItem();
            this.pasteSpecialItem = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
            this.fontBar = new DevExpress.XtraRichEdit.UI.FontBar();
            this.changeFontNameItem = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.repositoryItemFontEditRichEdit = new DevExpress.XtraRichEdit.UI.RepositoryItemFontEditRichEdit();
            this.changeFontSizeItem = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            this.repositoryItemRichEditFontSizeEdit = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
            this.fontSizeIncreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            this.fontSizeDecreaseItem = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            this.toggleFontBoldItem = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.toggleFontItalicItem = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.toggleFontUnderlineItem = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.toggleFontDoubleUnderlineItem = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
            this.toggleFontStrikeoutItem = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.toggleFontDoubleStrikeoutItem = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
            this.toggleFontSuperscriptItem = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
            this.toggleFontSubscriptItem = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
            this.changeFontColorItem = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.changeFontHighlightColorItem = new DevExpress.XtraRichEdit.UI.ChangeFontHighlightColorItem();
            this.makeTextUpperCaseItem = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
            this.makeTextLowerCaseItem = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
            this.capitalizeEachWordCaseItem = new DevExpress.XtraRichEdit.UI.CapitalizeEachWordCaseItem();
            this.toggleTextCaseItem = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
            this.changeTextCaseItem = new DevExpress.XtraRichEdit.UI.ChangeTextCaseItem();
            this.clearFormattingItem = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
            this.showFontFormItem = new DevExpress.XtraRichEdit.UI.ShowFontFormItem();
            this.paragraphBar = new DevExpress.XtraRichEdit.UI.ParagraphBar();
            this.toggleBulletedListItem = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            this.toggleNumberingListItem = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            this.toggleMultiLevelListItem = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            this.decreaseIndentItem = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            this.increaseIndentItem = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            this.rtlToggleBulletedListItem = new DevExpress.XtraRichEdit.UI.RtlToggleBulletedListItem();
            this.rtlToggleNumberingListItem = new DevExpress.XtraRichEdit.UI.RtlToggleNumberingListItem();
            this.rtlToggleMultiLevelListItem = new DevExpress.XtraRichEdit.UI.RtlToggleMultiLevelListItem();
            this.rtlDecreaseIndentItem = new DevExpress.XtraRichEdit.UI.RtlDecreaseIndentItem();
            this.rtlIncreaseIndentItem = new DevExpress.XtraRichEdit.UI.RtlIncreaseIndentItem();
            this.toggleParagraphLeftToRightItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphLeftToRightItem();
            this.toggleParagraphRightToLeftItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphRightToLeftItem();
            this.toggleParagraphAlignmentLeftItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            this.toggleParagraphAlignmentCenterItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            this.toggleParagraphAlignmentRightItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            this.toggleParagraphAlignmentJustifyItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            this.toggleParagraphAlignmentArabicJustifyItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentArabicJustifyItem();
            this.toggleParagraphAlignmentJustifyLowItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyLowItem();
            this.toggleParagraphAlignmentJustifyMediumItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyMediumItem();
            this.toggleParagraphAlignmentJustifyHighItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyHighItem();
            this.toggleParagraphAlignmentArabicJustifyGroupItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentArabicJustifyGroupItem();
            this.toggleParagraphAlignmentDistributeItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentDistributeItem();
            this.toggleParagraphAlignmentThaiDistributeItem = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentThaiDistributeItem();
            this.toggleShowWhitespaceItem = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            this.setSingleParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            this.setSesquialteralParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            this.setDoubleParagraphSpacingItem = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            this.showLineSpacingFormItem = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            this.addSpacingBeforeParagraphItem = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            this.removeSpacingBeforeParagraphItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            this.addSpacingAfterParagraphItem = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            this.removeSpacingAfterParagraphItem = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            this.changeParagraphLineSpacingItem = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            this.changeParagraphBackColorItem = new DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem();
            this.showParagraphFormItem = new DevExpress.XtraRichEdit.UI.ShowParagraphFormItem();
            this.stylesBar = new DevExpress.XtraRichEdit.UI.StylesBar();
            this.changeStyleItem = new DevExpress.XtraRichEdit.UI.ChangeStyleItem();
            this.showEditStyleFormItem = new DevExpress.XtraRichEdit.UI.ShowEditStyleFormItem();
            this.repositoryItemRichEditStyleEdit = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
            this.editingBar = new DevExpress.XtraRichEdit.UI.EditingBar();
            this.findItem = new DevExpress.XtraRichEdit.UI.FindItem();
            this.replaceItem = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEditRichEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(109)))), ((int)(((byte)(156)))));
            this.lblCaption.Appearance.Options.UseForeColor = true;
            this.lblCaption.Appearance.Options.UseTextOptions = true;
            this.lblCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // rtcTexto
            // 
            this.rtcTexto.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtcTexto.Appearance.Text.Options.UseFont = true;
            this.rtcTexto.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.rtcTexto.Location = new System.Drawing.Point(90, 0);
            this.rtcTexto.MenuManager = this.barManager;
            this.rtcTexto.Name = "rtcTexto";
            this.rtcTexto.Options.Printing.PrintPreviewFormKind = DevExpress.XtraRichEdit.PrintPreviewFormKind.Default;
            this.rtcTexto.Size = new System.Drawing.Size(232, 212);
            this.rtcTexto.TabIndex = 0;
            this.rtcTexto.TextChanged += new System.EventHandler(this.rtcTexto_TextChanged);
            this.rtcTexto.GotFocus += new System.EventHandler(this.rtcTexto_GotFocus);
            this.rtcTexto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Texto_KeyDown);
            this.rtcTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            this.rtcTexto.LostFocus += new System.EventHandler(this.rtcTexto_LostFocus);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.clipboardBar,
            this.fontBar,
            this.paragraphBar,
            this.stylesBar,
            this.editingBar});
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.pasteItem,
            this.cutItem,
            this.copyItem,
            this.pasteSpecialItem,
            this.changeFontNameItem,
            this.changeFontSizeItem,
            this.fontSizeIncreaseItem,
            this.fontSizeDecreaseItem,
            this.toggleFontBoldItem,
            this.toggleFontItalicItem,
            this.toggleFontUnderlineItem,
            this.toggleFontDoubleUnderlineItem,
            this.toggleFontStrikeoutItem,
            this.toggleFontDoubleStrikeoutItem,
            this.toggleFontSuperscriptItem,
            this.toggleFontSubscriptItem,
            this.changeFontColorItem,
            this.changeFontHighlightColorItem,
            this.changeTextCaseItem,
            this.makeTextUpperCaseItem,
            this.makeTextLowerCaseItem,
            this.capitalizeEachWordCaseItem,
            this.toggleTextCaseItem,
            this.clearFormattingItem,
            this.showFontFormItem,
            this.toggleBulletedListItem,
            this.toggleNumberingListItem,
            this.toggleMultiLevelListItem,
            this.decreaseIndentItem,
            this.increaseIndentItem,
            this.rtlToggleBulletedListItem,
            this.rtlToggleNumberingListItem,
            this.rtlToggleMultiLevelListItem,
            this.rtlDecreaseIndentItem,
            this.rtlIncreaseIndentItem,
            this.toggleParagraphLeftToRightItem,
            this.toggleParagraphRightToLeftItem,
            this.toggleParagraphAlignmentLeftItem,
            this.toggleParagraphAlignmentCenterItem,
            this.toggleParagraphAlignmentRightItem,
            this.toggleParagraphAlignmentJustifyItem,
            this.toggleParagraphAlignmentArabicJustifyGroupItem,
            this.toggleParagraphAlignmentArabicJustifyItem,
            this.toggleParagraphAlignmentJustifyLowItem,
            this.toggleParagraphAlignmentJustifyMediumItem,
            this.toggleParagraphAlignmentJustifyHighItem,
            this.toggleParagraphAlignmentDistributeItem,
            this.toggleParagraphAlignmentThaiDistributeItem,
            this.toggleShowWhitespaceItem,
            this.changeParagraphLineSpacingItem,
            this.setSingleParagraphSpacingItem,
            this.setSesquialteralParagraphSpacingItem,
            this.setDoubleParagraphSpacingItem,
            this.showLineSpacingFormItem,
            this.addSpacingBeforeParagraphItem,
            this.removeSpacingBeforeParagraphItem,
            this.addSpacingAfterParagraphItem,
            this.removeSpacingAfterParagraphItem,
            this.changeParagraphBackColorItem,
            this.showParagraphFormItem,
            this.changeStyleItem,
            this.showEditStyleFormItem,
            this.findItem,
            this.replaceItem});
            this.barManager.MaxItemId = 64;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFontEditRichEdit,
            this.repositoryItemRichEditFontSizeEdit,
            this.repositoryItemRichEditStyleEdit});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(347, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 248);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(347, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 224);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(347, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 224);
            // 
            // richEditBarController
            // 
            this.richEditBarController.BarItems.Add(this.pasteItem);
            this.richEditBarController.BarItems.Add(this.cutItem);
            this.richEditBarController.BarItems.Add(this.copyItem);
            this.richEditBarController.BarItems.Add(this.pasteSpecialItem);
            this.richEditBarController.BarItems.Add(this.changeFontNameItem);
            this.richEditBarController.BarItems.Add(this.changeFontSizeItem);
            this.richEditBarController.BarItems.Add(this.fontSizeIncreaseItem);
            this.richEditBarController.BarItems.Add(this.fontSizeDecreaseItem);
            this.richEditBarController.BarItems.Add(this.toggleFontBoldItem);
            this.richEditBarController.BarItems.Add(this.toggleFontItalicItem);
            this.richEditBarController.BarItems.Add(this.toggleFontUnderlineItem);
            this.richEditBarController.BarItems.Add(this.toggleFontDoubleUnderlineItem);
            this.richEditBarController.BarItems.Add(this.toggleFontStrikeoutItem);
            this.richEditBarController.BarItems.Add(this.toggleFontDoubleStrikeoutItem);
            this.richEditBarController.BarItems.Add(this.toggleFontSuperscriptItem);
            this.richEditBarController.BarItems.Add(this.toggleFontSubscriptItem);
            this.richEditBarController.BarItems.Add(this.changeFontColorItem);
            this.richEditBarController.BarItems.Add(this.changeFontHighlightColorItem);
            this.richEditBarController.BarItems.Add(this.makeTextUpperCaseItem);
            this.richEditBarController.BarItems.Add(this.makeTextLowerCaseItem);
            this.richEditBarController.BarItems.Add(this.capitalizeEachWordCaseItem);
            this.richEditBarController.BarItems.Add(this.toggleTextCaseItem);
            this.richEditBarController.BarItems.Add(this.changeTextCaseItem);
            this.richEditBarController.BarItems.Add(this.clearFormattingItem);
            this.richEditBarController.BarItems.Add(this.showFontFormItem);
            this.richEditBarController.BarItems.Add(this.toggleBulletedListItem);
            this.richEditBarController.BarItems.Add(this.toggleNumberingListItem);
            this.richEditBarController.BarItems.Add(this.toggleMultiLevelListItem);
            this.richEditBarController.BarItems.Add(this.decreaseIndentItem);
            this.richEditBarController.BarItems.Add(this.increaseIndentItem);
            this.richEditBarController.BarItems.Add(this.rtlToggleBulletedListItem);
            this.richEditBarController.BarItems.Add(this.rtlToggleNumberingListItem);
            this.richEditBarController.BarItems.Add(this.rtlToggleMultiLevelListItem);
            this.richEditBarController.BarItems.Add(this.rtlDecreaseIndentItem);
            this.richEditBarController.BarItems.Add(this.rtlIncreaseIndentItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphLeftToRightItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphRightToLeftItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentLeftItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentCenterItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentRightItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentJustifyItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentArabicJustifyItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentJustifyLowItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentJustifyMediumItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentJustifyHighItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentArabicJustifyGroupItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentDistributeItem);
            this.richEditBarController.BarItems.Add(this.toggleParagraphAlignmentThaiDistributeItem);
            this.richEditBarController.BarItems.Add(this.toggleShowWhitespaceItem);
            this.richEditBarController.BarItems.Add(this.setSingleParagraphSpacingItem);
            this.richEditBarController.BarItems.Add(this.setSesquialteralParagraphSpacingItem);
            this.richEditBarController.BarItems.Add(this.setDoubleParagraphSpacingItem);
            this.richEditBarController.BarItems.Add(this.showLineSpacingFormItem);
            this.richEditBarController.BarItems.Add(this.addSpacingBeforeParagraphItem);
            this.richEditBarController.BarItems.Add(this.removeSpacingBeforeParagraphItem);
            this.richEditBarController.BarItems.Add(this.addSpacingAfterParagraphItem);
            this.richEditBarController.BarItems.Add(this.removeSpacingAfterParagraphItem);
            this.richEditBarController.BarItems.Add(this.changeParagraphLineSpacingItem);
            this.richEditBarController.BarItems.Add(this.changeParagraphBackColorItem);
            this.richEditBarController.BarItems.Add(this.showParagraphFormItem);
            this.richEditBarController.BarItems.Add(this.changeStyleItem);
            this.richEditBarController.BarItems.Add(this.showEditStyleFormItem);
            this.richEditBarController.BarItems.Add(this.findItem);
            this.richEditBarController.BarItems.Add(this.replaceItem);
            this.richEditBarController.Control = this.rtcTexto;
            // 
            // clipboardBar
            // 
            this.clipboardBar.Control = this.rtcTexto;
            this.clipboardBar.DockCol = 0;
            this.clipboardBar.DockRow = 0;
            this.clipboardBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.clipboardBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.pasteItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Despegar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.cutItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Cortar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.copyItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Copiar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteSpecialItem)});
            this.pasteItem.Id = 0;
            this.pasteItem.Name = "pasteItem";
            this.cutItem.Id = 1;
            this.cutItem.Name = "cutItem";
            this.copyItem.Id = 2;
            this.copyItem.Name = "copyItem";
            this.pasteSpecialItem.Id = 3;
            this.pasteSpecialItem.Name = "pasteSpecialItem";
            // 
            // fontBar
            // 
            this.fontBar.Control = this.rtcTexto;
            this.fontBar.DockCol = 1;
            this.fontBar.DockRow = 0;
            this.fontBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.fontBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeFontNameItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Tipo de letra", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontSizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.fontSizeIncreaseItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Aumentar tamaño de letra", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.fontSizeDecreaseItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Reducir tamaño de letra", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontBoldItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontItalicItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontUnderlineItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontDoubleUnderlineItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontStrikeoutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontDoubleStrikeoutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontSuperscriptItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontSubscriptItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeFontColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Color de la fuente", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeFontHighlightColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Color de fondo del texto", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeTextCaseItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.clearFormattingItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Borrar formato", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFontFormItem)});
            this.changeFontNameItem.Edit = this.repositoryItemFontEditRichEdit;
            this.changeFontNameItem.Id = 4;
            this.changeFontNameItem.Name = "changeFontNameItem";
            this.changeFontSizeItem.Edit = this.repositoryItemRichEditFontSizeEdit;
            this.changeFontSizeItem.Id = 5;
            this.changeFontSizeItem.Name = "changeFontSizeItem";
            this.fontSizeIncreaseItem.Id = 6;
            this.fontSizeIncreaseItem.Name = "fontSizeIncreaseItem";
            this.fontSizeDecreaseItem.Id = 7;
            this.fontSizeDecreaseItem.Name = "fontSizeDecreaseItem";
            this.toggleFontBoldItem.Id = 8;
            this.toggleFontBoldItem.Name = "toggleFontBoldItem";
            this.toggleFontItalicItem.Id = 9;
            this.toggleFontItalicItem.Name = "toggleFontItalicItem";
            this.toggleFontUnderlineItem.Id = 10;
            this.toggleFontUnderlineItem.Name = "toggleFontUnderlineItem";
            this.toggleFontDoubleUnderlineItem.Id = 11;
            this.toggleFontDoubleUnderlineItem.Name = "toggleFontDoubleUnderlineItem";
            this.toggleFontStrikeoutItem.Id = 12;
            this.toggleFontStrikeoutItem.Name = "toggleFontStrikeoutItem";
            this.toggleFontDoubleStrikeoutItem.Id = 13;
            this.toggleFontDoubleStrikeoutItem.Name = "toggleFontDoubleStrikeoutItem";
            this.toggleFontSuperscriptItem.Id = 14;
            this.toggleFontSuperscriptItem.Name = "toggleFontSuperscriptItem";
            this.toggleFontSubscriptItem.Id = 15;
            this.toggleFontSubscriptItem.Name = "toggleFontSubscriptItem";
            this.changeFontColorItem.Id = 16;
            this.changeFontColorItem.Name = "changeFontColorItem";
            this.changeFontHighlightColorItem.Id = 17;
            this.changeFontHighlightColorItem.Name = "changeFontHighlightColorItem";
            this.makeTextUpperCaseItem.Id = 19;
            this.makeTextUpperCaseItem.Name = "makeTextUpperCaseItem";
            this.makeTextLowerCaseItem.Id = 20;
            this.makeTextLowerCaseItem.Name = "makeTextLowerCaseItem";
            this.capitalizeEachWordCaseItem.Id = 21;
            this.capitalizeEachWordCaseItem.Name = "capitalizeEachWordCaseItem";
            this.toggleTextCaseItem.Id = 22;
            this.toggleTextCaseItem.Name = "toggleTextCaseItem";
            this.changeTextCaseItem.Id = 18;
            this.changeTextCaseItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextUpperCaseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextLowerCaseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.capitalizeEachWordCaseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTextCaseItem)});
            this.changeTextCaseItem.Name = "changeTextCaseItem";
            this.clearFormattingItem.Id = 23;
            this.clearFormattingItem.Name = "clearFormattingItem";
            this.showFontFormItem.Id = 24;
            this.showFontFormItem.Name = "showFontFormItem";
            // 
            // repositoryItemFontEditRichEdit
            // 
            this.repositoryItemFontEditRichEdit.AutoHeight = false;
            this.repositoryItemFontEditRichEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemFontEditRichEdit.Name = "repositoryItemFontEditRichEdit";
            // 
            // repositoryItemRichEditFontSizeEdit
            // 
            this.repositoryItemRichEditFontSizeEdit.AutoHeight = false;
            this.repositoryItemRichEditFontSizeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemRichEditFontSizeEdit.Control = this.rtcTexto;
            this.repositoryItemRichEditFontSizeEdit.Name = "repositoryItemRichEditFontSizeEdit";
            // 
            // paragraphBar
            // 
            this.paragraphBar.Control = this.rtcTexto;
            this.paragraphBar.DockCol = 3;
            this.paragraphBar.DockRow = 0;
            this.paragraphBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.paragraphBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleBulletedListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Viñeta", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleNumberingListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Numeración", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleMultiLevelListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Lista multi-nivel", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.decreaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Reducir nivel de lista", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.increaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Aumentar nivel de lista", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.rtlToggleBulletedListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Viñeta", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.rtlToggleNumberingListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Numeración", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.rtlToggleMultiLevelListItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Lista multi-nivel", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.rtlDecreaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Reducir nivel de lista", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.rtlIncreaseIndentItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Aumentar nivel de lista", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphLeftToRightItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphRightToLeftItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleParagraphAlignmentLeftItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Alinear a la izquierda", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleParagraphAlignmentCenterItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Centrar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleParagraphAlignmentRightItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Alinear a la derecha", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleParagraphAlignmentJustifyItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Justificar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentArabicJustifyGroupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentDistributeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentThaiDistributeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleShowWhitespaceItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeParagraphLineSpacingItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Interlineado", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.changeParagraphBackColorItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Color de fondo de párrafo", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.showParagraphFormItem)});
            this.toggleBulletedListItem.Id = 25;
            this.toggleBulletedListItem.Name = "toggleBulletedListItem";
            this.toggleNumberingListItem.Id = 26;
            this.toggleNumberingListItem.Name = "toggleNumberingListItem";
            this.toggleMultiLevelListItem.Id = 27;
            this.toggleMultiLevelListItem.Name = "toggleMultiLevelListItem";
            this.decreaseIndentItem.Id = 28;
            this.decreaseIndentItem.Name = "decreaseIndentItem";
            this.increaseIndentItem.Id = 29;
            this.increaseIndentItem.Name = "increaseIndentItem";
            this.rtlToggleBulletedListItem.Id = 30;
            this.rtlToggleBulletedListItem.Name = "rtlToggleBulletedListItem";
            this.rtlToggleNumberingListItem.Id = 31;
            this.rtlToggleNumberingListItem.Name = "rtlToggleNumberingListItem";
            this.rtlToggleMultiLevelListItem.Id = 32;
            this.rtlToggleMultiLevelListItem.Name = "rtlToggleMultiLevelListItem";
            this.rtlDecreaseIndentItem.Id = 33;
            this.rtlDecreaseIndentItem.Name = "rtlDecreaseIndentItem";
            this.rtlIncreaseIndentItem.Id = 34;
            this.rtlIncreaseIndentItem.Name = "rtlIncreaseIndentItem";
            this.toggleParagraphLeftToRightItem.Id = 35;
            this.toggleParagraphLeftToRightItem.Name = "toggleParagraphLeftToRightItem";
            this.toggleParagraphRightToLeftItem.Id = 36;
            this.toggleParagraphRightToLeftItem.Name = "toggleParagraphRightToLeftItem";
            this.toggleParagraphAlignmentLeftItem.Id = 37;
            this.toggleParagraphAlignmentLeftItem.Name = "toggleParagraphAlignmentLeftItem";
            this.toggleParagraphAlignmentCenterItem.Id = 38;
            this.toggleParagraphAlignmentCenterItem.Name = "toggleParagraphAlignmentCenterItem";
            this.toggleParagraphAlignmentRightItem.Id = 39;
            this.toggleParagraphAlignmentRightItem.Name = "toggleParagraphAlignmentRightItem";
            this.toggleParagraphAlignmentJustifyItem.Id = 40;
            this.toggleParagraphAlignmentJustifyItem.Name = "toggleParagraphAlignmentJustifyItem";
            this.toggleParagraphAlignmentArabicJustifyItem.Id = 42;
            this.toggleParagraphAlignmentArabicJustifyItem.Name = "toggleParagraphAlignmentArabicJustifyItem";
            this.toggleParagraphAlignmentJustifyLowItem.Id = 43;
            this.toggleParagraphAlignmentJustifyLowItem.Name = "toggleParagraphAlignmentJustifyLowItem";
            this.toggleParagraphAlignmentJustifyMediumItem.Id = 44;
            this.toggleParagraphAlignmentJustifyMediumItem.Name = "toggleParagraphAlignmentJustifyMediumItem";
            this.toggleParagraphAlignmentJustifyHighItem.Id = 45;
            this.toggleParagraphAlignmentJustifyHighItem.Name = "toggleParagraphAlignmentJustifyHighItem";
            this.toggleParagraphAlignmentArabicJustifyGroupItem.Id = 41;
            this.toggleParagraphAlignmentArabicJustifyGroupItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.toggleParagraphAlignmentArabicJustifyItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Justificar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentJustifyLowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentJustifyMediumItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentJustifyHighItem)});
            this.toggleParagraphAlignmentArabicJustifyGroupItem.Name = "toggleParagraphAlignmentArabicJustifyGroupItem";
            this.toggleParagraphAlignmentDistributeItem.Id = 46;
            this.toggleParagraphAlignmentDistributeItem.Name = "toggleParagraphAlignmentDistributeItem";
            this.toggleParagraphAlignmentThaiDistributeItem.Id = 47;
            this.toggleParagraphAlignmentThaiDistributeItem.Name = "toggleParagraphAlignmentThaiDistributeItem";
            this.toggleShowWhitespaceItem.Id = 48;
            this.toggleShowWhitespaceItem.Name = "toggleShowWhitespaceItem";
            this.changeParagraphLineSpacingItem.Id = 49;
            this.changeParagraphLineSpacingItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setSingleParagraphSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.setSesquialteralParagraphSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.setDoubleParagraphSpacingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showLineSpacingFormItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.addSpacingBeforeParagraphItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Add space before paragraph", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingBeforeParagraphItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingAfterParagraphItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingAfterParagraphItem)});
            this.changeParagraphLineSpacingItem.Name = "changeParagraphLineSpacingItem";
            this.setSingleParagraphSpacingItem.Id = 50;
            this.setSingleParagraphSpacingItem.Name = "setSingleParagraphSpacingItem";
            this.setSesquialteralParagraphSpacingItem.Id = 51;
            this.setSesquialteralParagraphSpacingItem.Name = "setSesquialteralParagraphSpacingItem";
            this.setDoubleParagraphSpacingItem.Id = 52;
            this.setDoubleParagraphSpacingItem.Name = "setDoubleParagraphSpacingItem";
            this.showLineSpacingFormItem.Id = 53;
            this.showLineSpacingFormItem.Name = "showLineSpacingFormItem";
            this.addSpacingBeforeParagraphItem.Id = 54;
            this.addSpacingBeforeParagraphItem.Name = "addSpacingBeforeParagraphItem";
            this.removeSpacingBeforeParagraphItem.Id = 55;
            this.removeSpacingBeforeParagraphItem.Name = "removeSpacingBeforeParagraphItem";
            this.addSpacingAfterParagraphItem.Id = 56;
            this.addSpacingAfterParagraphItem.Name = "addSpacingAfterParagraphItem";
            this.removeSpacingAfterParagraphItem.Id = 57;
            this.removeSpacingAfterParagraphItem.Name = "removeSpacingAfterParagraphItem";
            this.changeParagraphBackColorItem.Id = 58;
            this.changeParagraphBackColorItem.Name = "changeParagraphBackColorItem";
            this.showParagraphFormItem.Id = 59;
            this.showParagraphFormItem.Name = "showParagraphFormItem";
            // 
            // stylesBar
            // 
            this.stylesBar.Control = this.rtcTexto;
            this.stylesBar.DockCol = 2;
            this.stylesBar.DockRow = 0;
            this.stylesBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.stylesBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.changeStyleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showEditStyleFormItem)});
            this.changeStyleItem.Edit = this.repositoryItemRichEditStyleEdit;
            this.changeStyleItem.Id = 60;
            this.changeStyleItem.Name = "changeStyleItem";
            this.showEditStyleFormItem.Id = 61;
            this.showEditStyleFormItem.Name = "showEditStyleFormItem";
            // 
            // repositoryItemRichEditStyleEdit
            // 
            this.repositoryItemRichEditStyleEdit.AutoHeight = false;
            this.repositoryItemRichEditStyleEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemRichEditStyleEdit.Control = this.rtcTexto;
            this.repositoryItemRichEditStyleEdit.Name = "repositoryItemRichEditStyleEdit";
            // 
            // editingBar
            // 
            this.editingBar.Control = this.rtcTexto;
            this.editingBar.DockCol = 4;
            this.editingBar.DockRow = 0;
            this.editingBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.editingBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.findItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Buscar", ""),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.replaceItem, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "Reemplazar", "")});
            this.findItem.Id = 62;
            this.findItem.Name = "findItem";
            this.replaceItem.Id = 63;
            this.replaceItem.Name = "replaceItem";
            // 
            // TextoRtf
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.rtcTexto);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TextoRtf";
            this.Size = new System.Drawing.Size(347, 248);
            ((Control)this).Resize += new System.EventHandler(this.TextoUsuario_Resize);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.rtcTexto, 0);
            this.Controls.SetChildIndex(this.lblCaption, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEditRichEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region METODOS DE IAHORAIF
        /// <summary>
        /// The explicit DraviVex.IControl members all forward to the base Control members, so
        /// callers using the interface move, size and show the whole user control and not the inner
        /// editor.
        /// </summary>
        int DraviVex.IControl.Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        string DraviVex.IControl.Name
        {
            get
            {
                return base.Name;
            }
        }

        int DraviVex.IControl.Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }

        int DraviVex.IControl.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        int DraviVex.IControl.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        void DraviVex.IControl.SetBounds(int nLeft, int nTop, int nWidth, int nHeight)
        {
            base.SetBounds(nLeft, nTop, nWidth, nHeight);
        }

        bool DraviVex.IControl.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        int DraviVex.IControl.TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

        bool DraviVex.IControl.TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        /// <summary>
        /// Reparenting through the interface moves the whole control, caption and toolbars
        /// included.
        /// </summary>
        System.Windows.Forms.Control DraviVex.IControl.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return base.FindForm();
        }

        void DraviVex.IControl.BringToFront()
        {
            base.BringToFront();
        }

        void DraviVex.IControl.SendToBack()
        {
            base.SendToBack();
        }

        /// <summary>
        /// Event subscriptions go to this control's own events. The editor's click reaches them
        /// through OnClick in rtcTexto_Click, and its text changes through OnTextChanged.
        /// </summary>
        event System.EventHandler DraviVex.IControl.Click
        {
            add
            {
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }
        event System.EventHandler DraviVex.IControl.DoubleClick
        {
            add
            {
                base.DoubleClick += value;
            }
            remove
            {
                base.DoubleClick -= value;
            }
        }
        event System.EventHandler DraviVex.IControl.Enter
        {
            add
            {
                base.Enter += value;
            }
            remove
            {
                base.Enter -= value;
            }
        }
        event System.EventHandler DraviVex.IControl.Leave
        {
            add
            {
                base.Leave += value;
            }
            remove
            {
                base.Leave -= value;
            }
        }
        /// <summary>
        /// Subscribes to this control's LostFocus, which is separate from the editor's LostFocus
        /// that runs the commit logic.
        /// </summary>
        event System.EventHandler DraviVex.IControl.LostFocus
        {
            add
            {
                base.LostFocus += value;
            }
            remove
            {
                base.LostFocus -= value;
            }
        }
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyDown
        {
            add
            {
                base.KeyDown += value;
            }
            remove
            {
                base.KeyDown -= value;
            }
        }
        event System.Windows.Forms.KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add
            {
                base.KeyPress += value;
            }
            remove
            {
                base.KeyPress -= value;
            }
        }
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyUp
        {
            add
            {
                base.KeyUp += value;
            }
            remove
            {
                base.KeyUp -= value;
            }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseDown
        {
            add
            {
                base.MouseDown += value;
            }
            remove
            {
                base.MouseDown -= value;
            }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseMove
        {
            add
            {
                base.MouseMove += value;
            }
            remove
            {
                base.MouseMove -= value;
            }
        }
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseUp
        {
            add
            {
                base.MouseUp += value;
            }
            remove
            {
                base.MouseUp -= value;
            }
        }

        /// <summary>
        /// Focus goes to the user control, and from there to its first selectable child.
        /// </summary>
        void DraviVex.IControl.Select()
        {
            base.Select();
        }
        #endregion

        #region Declaraciones del Designer
        /// <summary>
        /// Designer-created components. rtcTexto is the editor that every property in the class
        /// reads and writes; the bars and their items are bound to it through their Control
        /// property and richEditBarController.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RichEditControl rtcTexto;
        /// <summary>
        /// Holds the five toolbars that MostrarBarrasEdicion shows or hides together, and serves as
        /// the editor's menu manager.
        /// </summary>
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarAndDockingController barAndDockingController;
        /// <summary>
        /// Links each registered bar item to rtcTexto so the item runs its command on that editor.
        /// </summary>
        private RichEditBarController richEditBarController;
        private ClipboardBar clipboardBar;
        private PasteItem pasteItem;
        private CutItem cutItem;
        private CopyItem copyItem;
        private PasteSpecialItem pasteSpecialItem;
        private FontBar fontBar;
        private ChangeFontNameItem changeFontNameItem;
        private RepositoryItemFontEditRichEdit repositoryItemFontEditRichEdit;
        private ChangeFontSizeItem changeFontSizeItem;
        private RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit;
        private FontSizeIncreaseItem fontSizeIncreaseItem;
        private FontSizeDecreaseItem fontSizeDecreaseItem;
        private ToggleFontBoldItem toggleFontBoldItem;
        private ToggleFontItalicItem toggleFontItalicItem;
        private ToggleFontUnderlineItem toggleFontUnderlineItem;
        private ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem;
        private ToggleFontStrikeoutItem toggleFontStrikeoutItem;
        private ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem;
        private ToggleFontSuperscriptItem toggleFontSuperscriptItem;
        private ToggleFontSubscriptItem toggleFontSubscriptItem;
        private ChangeFontColorItem changeFontColorItem;
        private ChangeFontHighlightColorItem changeFontHighlightColorItem;
        private ChangeTextCaseItem changeTextCaseItem;
        private MakeTextUpperCaseItem makeTextUpperCaseItem;
        private MakeTextLowerCaseItem makeTextLowerCaseItem;
        private CapitalizeEachWordCaseItem capitalizeEachWordCaseItem;
        private ToggleTextCaseItem toggleTextCaseItem;
        private ClearFormattingItem clearFormattingItem;
        private ShowFontFormItem showFontFormItem;
        private ParagraphBar paragraphBar;
        private ToggleBulletedListItem toggleBulletedListItem;
        private ToggleNumberingListItem toggleNumberingListItem;
        private ToggleMultiLevelListItem toggleMultiLevelListItem;
        private DecreaseIndentItem decreaseIndentItem;
        private IncreaseIndentItem increaseIndentItem;
        private RtlToggleBulletedListItem rtlToggleBulletedListItem;
        private RtlToggleNumberingListItem rtlToggleNumberingListItem;
        private RtlToggleMultiLevelListItem rtlToggleMultiLevelListItem;
        private RtlDecreaseIndentItem rtlDecreaseIndentItem;
        private RtlIncreaseIndentItem rtlIncreaseIndentItem;
        private ToggleParagraphLeftToRightItem toggleParagraphLeftToRightItem;
        private ToggleParagraphRightToLeftItem toggleParagraphRightToLeftItem;
        private ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem;
        private ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem;
        private ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem;
        private ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem;
        private ToggleParagraphAlignmentArabicJustifyGroupItem toggleParagraphAlignmentArabicJustifyGroupItem;
        private ToggleParagraphAlignmentArabicJustifyItem toggleParagraphAlignmentArabicJustifyItem;
        private ToggleParagraphAlignmentJustifyLowItem toggleParagraphAlignmentJustifyLowItem;
        private ToggleParagraphAlignmentJustifyMediumItem toggleParagraphAlignmentJustifyMediumItem;
        private ToggleParagraphAlignmentJustifyHighItem toggleParagraphAlignmentJustifyHighItem;
        private ToggleParagraphAlignmentDistributeItem toggleParagraphAlignmentDistributeItem;
        private ToggleParagraphAlignmentThaiDistributeItem toggleParagraphAlignmentThaiDistributeItem;
        private ToggleShowWhitespaceItem toggleShowWhitespaceItem;
        private SetSingleParagraphSpacingItem setSingleParagraphSpacingItem;
        private SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem;
        private SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem;
        private ShowLineSpacingFormItem showLineSpacingFormItem;
        private AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem;
        private RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem;
        private AddSpacingAfterParagraphItem addSpacingAfterParagraphItem;
        private RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem;
        private ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem;
        private ChangeParagraphBackColorItem changeParagraphBackColorItem;
        private ShowParagraphFormItem showParagraphFormItem;
        private StylesBar stylesBar;
        private ChangeStyleItem changeStyleItem;
        private ShowEditStyleFormItem showEditStyleFormItem;
        private RepositoryItemRichEditStyleEdit repositoryItemRichEditStyleEdit;
        private EditingBar editingBar;
        private FindItem findItem;
        private ReplaceItem replaceItem;
        #endregion
    }
}
