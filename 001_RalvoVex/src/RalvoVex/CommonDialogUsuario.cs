/*
 * Hosts the standard WinForms dialogs (color, font, open, save, page setup, print) inside one user
 * control and exposes their settings as plain properties, most of which forward each assigned
 * value straight into the matching dialog objects. Setting Action, or calling a Show method
 * directly, opens a dialog, and the settings must be assigned first because each dialog reads its
 * own state when it opens. After a dialog closes, callers read the result back through FileName,
 * Color or the Font properties. CancelError turns a cancelled dialog into a thrown Exception
 * instead of a returned result. The explicit IControl members at the end forward to the base
 * Control, so code working through that interface moves and wires up the same control.
 */
using DraviVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace RalvoVex
{
    /// <summary>
    /// Summary description for CommonDialogUsuario.
    /// </summary>
    public class CommonDialogUsuario : DevExpress.XtraEditors.XtraUserControl, ICommonDialogUsuario, IControl, IControlFont
    {
        /// <summary>
        /// Holds the last value given to Action; it is stored before the dialog opens, so Action
        /// reads back that value even when the dialog then throws.
        /// </summary>
        private EAccionCD myAction;
        /// <summary>
        /// Max and Min are each shared by two dialogs: they bound the font sizes in the font dialog
        /// and the page range in the print dialog.
        /// </summary>
        private int myMax = 0;
        private int myMin = 0;
        /// <summary>
        /// When true, cancelling any dialog raises an Exception instead of letting the caller see
        /// DialogResult.Cancel.
        /// </summary>
        private bool myCancelError = false;
        private string myDefaultExt = "";
        private string myDialogTitle = "";
        /// <summary>
        /// Only ShowOpen and ShowSave write this field, and it is what the FileName getter returns.
        /// </summary>
        private string myFileName = "";
        private string myFileTitle = "";
        private string myFilter = "";
        private int myFilterIndex = 0;
        private FileOpenConstants myFlags;
        private string myInitDir = "";
        private int myMaxFileSize = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The dialogs are created in InitializeComponent and live for the life of the control, so
        /// settings stay on them between calls.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private OpenFileDialog openFileDialog1;
        private PageSetupDialog pageSetupDialog1;
        private PrintDialog printDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        private SaveFileDialog saveFileDialog1;

        public CommonDialogUsuario()
        {
            InitializeComponent();
            // Keeps the control out of the tab order.
            TabStop = false;
        }

        #region Propiedades

        public EAccionCD Action
        {
            get
            {
                return myAction;
            }
            set
            {
                myAction = value;
                // An Action value outside these five cases is only stored and opens no dialog.
                switch (value)
                {
                    case EAccionCD.CDAbrirFichero:
                        ShowOpen();
                        break;
                    case EAccionCD.CDColor:
                        ShowColor();
                        break;
                    case EAccionCD.CDFuente:
                        ShowFont();
                        break;
                    case EAccionCD.CDGuardarComo:
                        ShowSave();
                        break;
                    case EAccionCD.CDImprimir:
                        ShowPrinter();
                        break;
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool CancelError
        {
            get
            {
                return myCancelError;
            }
            set
            {
                myCancelError = value;
            }
        }

        /// <summary>
        /// "0, 0, 0" is black as an RGB triple, which the designer treats as the unchanged default.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "0, 0, 0")]
        public System.Drawing.Color Color
        {
            get
            {
                return colorDialog1.Color;
            }
            set
            {
                colorDialog1.Color = value;
            }
        }

        [System.ComponentModel.DefaultValue(1)]
        public int Copies
        {
            get
            {
                return printDialog1.PrinterSettings.Copies;
            }
            set
            {
                // The cast to short keeps only the low 16 bits in an unchecked context, so for
                // example 40000 becomes -25536 before it reaches PrinterSettings.Copies.
                printDialog1.PrinterSettings.Copies = (short)value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string DefaultExt
        {
            get
            {
                return myDefaultExt;
            }
            set
            {
                myDefaultExt = value;
                // Both file dialogs get the same extension, so the open and save paths behave
                // alike.
                saveFileDialog1.DefaultExt = this.myDefaultExt;
                openFileDialog1.DefaultExt = this.myDefaultExt;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string DialogTitle
        {
            get
            {
                return myDialogTitle;
            }
            set
            {
                myDialogTitle = value;
                openFileDialog1.Title = this.myDialogTitle;
                saveFileDialog1.Title = this.myDialogTitle;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string FileName
        {
            // Returns the path chosen by the last ShowOpen or ShowSave, not the value most
            // recently assigned to this property.
            get
            {
                return myFileName;
            }
            set
            {
                // The assigned name only pre-fills the two dialogs and stays there until a dialog
                // or a later assignment replaces it.
                openFileDialog1.FileName = (string)value;
                saveFileDialog1.FileName = (string)value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string FileTitle
        {
            get
            {
                return myFileTitle;
            }
            set
            {
                myFileTitle = value;
                // FileTitle writes into the same FileName of both dialogs, so whichever of
                // FileName and FileTitle is set last decides the pre-filled name.
                openFileDialog1.FileName = this.myFileTitle;
                saveFileDialog1.FileName = this.myFileTitle;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Filter
        {
            get
            {
                return myFilter;
            }
            set
            {
                myFilter = value;
                // FileDialog expects description and pattern pairs separated by '|', for example
                // "Text|*.txt|All|*.*", and throws ArgumentException for a string with an odd
                // number of parts.
                saveFileDialog1.Filter = this.myFilter;
                openFileDialog1.Filter = this.myFilter;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int FilterIndex
        {
            get
            {
                return myFilterIndex;
            }
            set
            {
                myFilterIndex = value;
                // FileDialog counts filter entries from 1, so with the filter "Text|*.txt|All|*.*"
                // an index of 2 selects All.
                saveFileDialog1.FilterIndex = this.myFilterIndex;
                openFileDialog1.FilterIndex = this.myFilterIndex;
            }
        }

        public FileOpenConstants Flags
        {
            get
            {
                return myFlags;
            }
            set
            {
                // Each test checks whether the value contains one constant. Options are only switched
                // on here, so a later Flags value keeps earlier ones. ShowPrinter also reads this
                // value.
                myFlags = value;
                if ((myFlags & FileOpenConstants.cdlCCFullOpen) == FileOpenConstants.cdlCCFullOpen)
                {
                    colorDialog1.FullOpen = true;
                }
                if ((myFlags & FileOpenConstants.cdlOFNAllowMultiselect) == FileOpenConstants.cdlOFNAllowMultiselect)
                {
                    openFileDialog1.Multiselect = true;
                }
                if ((myFlags & FileOpenConstants.cdlOFNFileMustExist) == FileOpenConstants.cdlOFNFileMustExist)
                {
                    openFileDialog1.CheckFileExists = true;
                }
                if ((myFlags & FileOpenConstants.cdlOFNHideReadOnly) == FileOpenConstants.cdlOFNHideReadOnly)
                {
                    // This flag turns an option off, unlike the other tests, which turn options
                    // on.
                    openFileDialog1.ShowReadOnly = false;
                }
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int FromPage
        {
            get
            {
                return printDialog1.PrinterSettings.FromPage;
            }
            set
            {
                // FromPage and ToPage are written straight into the print dialog's
                // PrinterSettings, where the print dialog picks them up when it opens.
                printDialog1.PrinterSettings.FromPage = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string InitDir
        {
            get
            {
                return myInitDir;
            }
            set
            {
                myInitDir = value;
                // Both file dialogs open in the same starting folder.
                openFileDialog1.InitialDirectory = this.myInitDir;
                saveFileDialog1.InitialDirectory = this.myInitDir;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int Max
        {
            get
            {
                return myMax;
            }
            set
            {
                myMax = value;
                // For example Max = 72 caps the font dialog at size 72 and also sets 72 as the
                // highest page the print dialog accepts.
                fontDialog1.MaxSize = this.myMax;
                printDialog1.PrinterSettings.MaximumPage = this.myMax;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int MaxFileSize
        {
            get
            {
                return myMaxFileSize;
            }
            set
            {
                myMaxFileSize = value;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int Min
        {
            get
            {
                return myMin;
            }
            set
            {
                myMin = value;
                // Sets the lowest font size and the lowest printable page together, mirroring Max.
                fontDialog1.MinSize = this.myMin;
                printDialog1.PrinterSettings.MinimumPage = this.myMin;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public EPrinterOrientationConstants Orientation
        {
            get
            {
                // The orientation is derived only from the Landscape flag of the default page
                // settings: true maps to cdlLandscape and false to cdlPortrait.
                if (printDialog1.PrinterSettings.DefaultPageSettings.Landscape)
                {
                    return EPrinterOrientationConstants.cdlLandscape;
                }
                else
                {
                    return EPrinterOrientationConstants.cdlPortrait;
                }

            }
            set
            {
                // Any value other than cdlPortrait, including an undefined one, selects landscape.
                if (value == EPrinterOrientationConstants.cdlPortrait)
                {
                    printDialog1.PrinterSettings.DefaultPageSettings.Landscape = false;
                }
                else
                {
                    printDialog1.PrinterSettings.DefaultPageSettings.Landscape = true;
                }

            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int ToPage
        {
            get
            {
                return printDialog1.PrinterSettings.ToPage;
            }
            set
            {
                printDialog1.PrinterSettings.ToPage = value;
            }
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public string FontName
        {
            get
            {
                return fontDialog1.Font.Name;
            }
            set
            {
                // The Font(string, float) constructor creates a font with regular style, so bold,
                // italic, underline and strikeout are lost; set FontName before the style
                // properties.
                fontDialog1.Font = new System.Drawing.Font((string)value, fontDialog1.Font.Size);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
            System.ComponentModel.DefaultValue(8.25), 
            System.ComponentModel.Browsable(false)]
        public decimal FontSize
        {
            get
            {
                // Font.Size is a float and is widened to decimal for callers, so 8.25 comes back
                // as 8.25.
                return (decimal)fontDialog1.Font.Size ;
            }
            set
            {
                // The decimal is narrowed to float for the font, and the new font keeps the
                // current name.
                fontDialog1.Font = ExtensionFont.CambiaFuente(fontDialog1.Font, fontDialog1.Font.Name, (float)(decimal)value);
               
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool FontItalic
        {
            get
            {
                return fontDialog1.Font.Italic;
            }
            set
            {
                // Each style setter replaces the whole font with one built from the current font,
                // the single style flag and its wanted state.
                fontDialog1.Font = ExtensionFont.CambiaEstilo(fontDialog1.Font, FontStyle.Italic , value);
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool FontStrikethru
        {
            get
            {
                return fontDialog1.Font.Strikeout;
            }
            set
            {
                fontDialog1.Font = ExtensionFont.CambiaEstilo(fontDialog1.Font, FontStyle.Strikeout, value);


            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool FontUnderline
        {
            get
            {
                return fontDialog1.Font.Underline;
            }
            set
            {
                fontDialog1.Font = ExtensionFont.CambiaEstilo(fontDialog1.Font, FontStyle.Underline , value);
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool FontBold
        {
            get
            {
                return fontDialog1.Font.Bold;
            }
            set
            {
                fontDialog1.Font = ExtensionFont.CambiaEstilo(fontDialog1.Font, FontStyle.Bold, value);
            }
        }

        [System.ComponentModel.DefaultValue((string)null), System.ComponentModel.Category("Ahora"), System.ComponentModel.Description("Información adicional del control")]
        public new string Tag
        {
            get
            {
                // The cast succeeds only when base.Tag is null or a string; any other object
                // stored there through the base class makes this getter throw
                // InvalidCastException.
                return (string)(object)base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        #endregion

        #region Métodos

        public DialogResult ShowColor()
        {
            DialogResult ShowColorRet = DialogResult.OK;


            // ShowDialog blocks until the user closes the dialog; the chosen color is then
            // available through the Color property.
            ShowColorRet = colorDialog1.ShowDialog();
            // A cancel raises a plain Exception with no message when CancelError is set; otherwise
            // Cancel is returned like any other result.
            if (ShowColorRet == DialogResult.Cancel && CancelError)
            {
                throw new Exception();
            }

            return ShowColorRet;
        }

        public void ShowFont()
        {


            // ShowFont returns nothing, so callers learn the choice only by reading the Font
            // properties afterwards.
            if (fontDialog1.ShowDialog() == DialogResult.Cancel && CancelError)
            {
                throw new Exception();
            }
        }

        public void ShowOpen()
        {

            // A file name equal to this exact literal path is cleared, so the dialog opens with an
            // empty name box.
            if (openFileDialog1.FileName == ("c:\\archivo.txt"))
            {
                openFileDialog1.FileName = "";
            }

            DialogResult resultado;
            resultado = openFileDialog1.ShowDialog();
            if (resultado == DialogResult.Cancel && CancelError)
            {
                throw new Exception();
            }else if (resultado == DialogResult.OK) {
                // Only an OK result updates myFileName; a cancel without CancelError keeps the
                // path from the previous call.
                if (openFileDialog1.FileName != null)
                    myFileName = openFileDialog1.FileName;
            }

        }

        public void ShowSave()
        {

            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel && CancelError)
            {
                throw new Exception();
            }
            // This copy also runs when the user cancels without CancelError, and then takes
            // whatever name the save dialog already held.
            myFileName = saveFileDialog1.FileName;
        }

        public void ShowPrinter()
        {

            // Page setup comes first only when Flags contains cdlPDPrintSetup; the print dialog
            // always follows, even after page setup is cancelled without CancelError.
            if ((myFlags & FileOpenConstants.cdlPDPrintSetup) == FileOpenConstants.cdlPDPrintSetup)
            {
                // Page setup works on the print dialog's settings and the result is copied back,
                // so paper and margin choices reach the print dialog that follows.
                pageSetupDialog1.PrinterSettings = printDialog1.PrinterSettings;
                if (pageSetupDialog1.ShowDialog() == DialogResult.Cancel && CancelError)
                {
                    throw new Exception();
                }
                printDialog1.PrinterSettings = pageSetupDialog1.PrinterSettings;
            }
            if (printDialog1.ShowDialog() == DialogResult.Cancel && CancelError)
            {
                throw new Exception();
            }
        }
        
        #endregion


        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonDialogUsuario));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();

            //
            //openFileDialog1
            //
            ((System.Windows.Forms.FileDialog)this.openFileDialog1).FileName = aou.atu.aBl ();

            //
            //printDialog1
            //
            this.printDialog1.UseEXDialog = true;

            //
            //printPreviewDialog1
            //
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject(aou.atu.aBM ()))) ;
            ((System.Windows.Forms.Control)(this.printPreviewDialog1)).Name = aou.atu.aBm ();
            this.printPreviewDialog1.Visible = false;

            //
            //CommonDialogUsuario
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = aou.atu.aBN  () ;
            this.Size = new System.Drawing.Size(148, 44);

            this.ResumeLayout(false);
        }


        #endregion

        #endregion

        /// <summary>
        /// Each explicit IControl member forwards to the same member of the base Control, so the
        /// interface and the control never diverge.
        /// </summary>
        int IControl.Left { get => base.Left; set => base.Left = value; }
        string IControl.Name => base.Name;
        int IControl.Top { get => base.Top; set => base.Top = value; }
        int IControl.Width { get => base.Width; set => base.Width = value; }
        int IControl.Height { get => base.Height; set => base.Height = value; }
        /// <summary>
        /// Calling with only xLeft and xTop passes 0 for width and height, and Control.SetBounds
        /// applies those zeros as the new size.
        /// </summary>
        void IControl.SetBounds(int xLeft, int xTop, int xWidth = 0, int xHeight = 0) { base.SetBounds(xLeft, xTop, xWidth, xHeight); }
        bool IControl.Enabled { get => base.Enabled; set => base.Enabled = value; }
        bool IControl.Visible { get => base.Visible; set => base.Visible = value; }
        int IControl.TabIndex { get => base.TabIndex; set => base.TabIndex = value; }
        bool IControl.TabStop { get => base.TabStop; set => base.TabStop = value; }
        System.Windows.Forms.Control IControl.Parent { get => base.Parent; set => base.Parent = value; }
        System.Windows.Forms.Form IControl.FindForm() { return base.FindForm(); }
        void IControl.BringToFront() { base.BringToFront(); }
        void IControl.SendToBack() { base.SendToBack(); }
        /// <summary>
        /// Handlers added through IControl subscribe to the control's own events, so they fire
        /// exactly as handlers attached directly do.
        /// </summary>
        event EventHandler IControl.Click { add { Click += value; } remove { Click -= value; } }
        event EventHandler IControl.DoubleClick { add { DoubleClick += value; } remove { DoubleClick -= value; } }
        event EventHandler IControl.Enter { add { Enter += value; } remove { Enter -= value; } }
        event EventHandler IControl.Leave { add { Leave += value; } remove { Leave -= value; } }
        event EventHandler IControl.LostFocus { add { LostFocus += value; } remove { LostFocus -= value; } }
        event KeyEventHandler IControl.KeyDown { add { KeyDown += value; } remove { KeyDown -= value; } }
        event KeyPressEventHandler IControl.KeyPress { add { KeyPress += value; } remove { KeyPress -= value; } }
        event KeyEventHandler IControl.KeyUp { add { KeyUp += value; } remove { KeyUp -= value; } }
        event MouseEventHandler IControl.MouseDown { add { MouseDown += value; } remove { MouseDown -= value; } }
        event MouseEventHandler IControl.MouseMove { add { MouseMove += value; } remove { MouseMove -= value; } }
        event MouseEventHandler IControl.MouseUp { add { MouseUp += value; } remove { MouseUp -= value; } }
        event EventHandler IControl.Resize { add { Resize += value; } remove { Resize -= value; } }

        void IControl.Select() { base.Select(); }
    }



}
