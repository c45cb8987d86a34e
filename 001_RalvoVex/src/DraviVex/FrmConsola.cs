/*
 * Hosts a C# scripting console built on Roslyn. A single memo fills the form and holds the script,
 * and pressing F5 in it compiles and runs the whole text. The script's globals are a
 * ConsolaGlobals instance carrying the connection passed to the constructor. The constructor
 * builds those globals and the script options once, and Carga loads the starting text.
 * executeScript then writes either the result or the error messages back into the same memo. The
 * remaining members forward the IForm and IControl interface members to the inherited Form
 * members.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DraviVex;
using A = aou.atu;

public class FrmConsola : RalvoVex.Form, IFrmConsola, IForm, IControl, RalvoVex.IControlTraducible
{
    /// <summary>
    /// Built once in the constructor and reused unchanged for every F5 run.
    /// </summary>
    Microsoft.CodeAnalysis.Scripting.ScriptOptions opcionesScript = null;
    /// <summary>
    /// Passed to EvaluateAsync as the globals object, so script code names the connection as plain
    /// gCn, with no prefix.
    /// </summary>
    private ConsolaGlobals valorGlobal = null;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The memo is both the script editor and the output area: executeScript either replaces its
    /// text or appends to it.
    /// </summary>
    private DevExpress.XtraEditors.MemoEdit memoEdit1;

    public FrmConsola(TorvoDex.IConexion conexion)
    {
        this.InitializeComponent();

        this.scriptInitializeEjecutado = true;
        this.scriptShowEjecutado = true;
        this.scriptShownEjecutado = true;

        this.valorGlobal = new ConsolaGlobals()
        {
            gCn = conexion
        };
        // referenciamos al propio assembly para que los scripts puedan usar sus tipos
        this.opcionesScript = Microsoft.CodeAnalysis.Scripting.ScriptOptions.Default.AddReferences(
                        typeof(ConsolaGlobals).Assembly);
    }

    /// <summary>
    /// Always returns true, and its only effect is to load the memo's starting text from A.c().
    /// </summary>
    public bool Carga()
    {
        this.memoEdit1.Text = A.c();
        return true;
    }

    /* eventos */

    private void memoEdit1_KeyUp(object sender, KeyEventArgs e)
    {
        // KeyData includes modifier keys, so F5 held with Shift, Ctrl or Alt does not equal
        // Keys.F5 and does not run the script.
        if (e.KeyData == Keys.F5)
        {
            this.executeScript();
        }
    }

    /* funciones */

    private void executeScript()
    {
        string text = this.memoEdit1.Text;
        try
        {
            // Null or empty text skips evaluation entirely, but the finally block below still
            // moves the caret to the end.
            if (text != null && text.Length > 0)
            {
                var scriptOptions = this.opcionesScript;

                // The UI SynchronizationContext is cleared before blocking on .Result.
                // Continuations inside the script's task then resume on the thread pool instead of
                // queuing onto this blocked UI thread, which would deadlock.
                var contextoUi = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                object result;
                try
                {
                    // Blocks the UI thread until the script finishes. A failure raised through the
                    // task surfaces from .Result as an AggregateException.
                    result = Microsoft.CodeAnalysis.CSharp.Scripting.CSharpScript
                        .EvaluateAsync(text, options: scriptOptions, this.valorGlobal).Result;
                }
                finally
                {
                    // Restored in finally so the UI thread gets its context back even when
                    // evaluation throws.
                    System.Threading.SynchronizationContext.SetSynchronizationContext(contextoUi);
                }

                // On success the script text is replaced. A null result, as when the last
                // statement is not a bare expression, gives A.c(). Otherwise the text is
                // result.ToString() plus A.BD(), so the script "1 + 2" leaves "3" followed by
                // A.BD().
                string txtResultado = A.c();
                if(result != null)
                {
                    txtResultado = result.ToString() + A.BD();
                }
                this.memoEdit1.Text = txtResultado;
            }
        }
        catch (Microsoft.CodeAnalysis.Scripting.CompilationErrorException ex)
        {
            // Errors are appended instead of replacing the text, so the failing script stays in
            // the memo for editing. Each diagnostic is written on its own line.
            this.memoEdit1.Text += A.BD() + String.Join(Environment.NewLine, ex.Diagnostics) + A.BD();
        }
        catch (AggregateException ex)
        {
            // Writes the outer message first, then each inner exception's message. String.Join
            // given a single string returns that string unchanged.
            this.memoEdit1.Text += A.BD() + String.Join(Environment.NewLine, ex.Message) + A.BD();
            foreach (Exception ax in ex.InnerExceptions)
            {
                this.memoEdit1.Text += A.BD() + String.Join(Environment.NewLine, ax.Message) + A.BD();
            }
        }
        catch (Exception ex)
        {
            this.memoEdit1.Text += A.BD() + String.Join(Environment.NewLine, ex.Message) + A.BD();
        }
        finally
        {
            // Runs on every path, including empty text, leaving the caret after the last character
            // with nothing selected.
            this.memoEdit1.SelectionStart = this.memoEdit1.Text.Length;
            this.memoEdit1.SelectionLength = 0;
        }
    }

    /// <summary>
    /// The components container is disposed only on Dispose(true), while base.Dispose runs in both
    /// cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Docks the memo over the whole 711 by 443 client area as green text on black. Its KeyUp is
    /// wired to memoEdit1_KeyUp, the only caller of executeScript in this class.
    /// </summary>
    private void InitializeComponent()
    {
        this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
        ((System.ComponentModel.ISupportInitialize)this.memoEdit1.Properties).BeginInit();
        this.SuspendLayout();
        // 
        // memoEdit1
        // 
        this.memoEdit1.Cursor = Cursors.IBeam;
        this.memoEdit1.Dock = DockStyle.Fill;
        this.memoEdit1.EditValue = A.aOp();
        this.memoEdit1.Location = new Point(0, 0);
        this.memoEdit1.Name = A.aOQ();
        this.memoEdit1.Properties.AccessibleName = A.aOQ();
        this.memoEdit1.Properties.Appearance.BackColor = Color.Black;
        this.memoEdit1.Properties.Appearance.Font = new Font(A.aam(), 10.5f, FontStyle.Regular, GraphicsUnit.Point);
        this.memoEdit1.Properties.Appearance.ForeColor = Color.LawnGreen;
        this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
        this.memoEdit1.Properties.Appearance.Options.UseFont = true;
        this.memoEdit1.Properties.Appearance.Options.UseForeColor = true;
        this.memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.memoEdit1.Size = new Size(711, 443);
        this.memoEdit1.TabIndex = 0;
        this.memoEdit1.KeyUp += new KeyEventHandler(this.memoEdit1_KeyUp);
        // 
        // FrmConsola
        // 
        this.AccessibleName = A.aOq();
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new Size(711, 443);
        this.Controls.Add(this.memoEdit1);
        this.Name = A.aOq();
        this.Text = A.aOR();
        ((System.ComponentModel.ISupportInitialize)this.memoEdit1.Properties).EndInit();
        this.ResumeLayout(false);
    }

    /* IForm */

    FormBorderStyle IForm.FormBorderStyle
    {
        // Each IForm member forwards to the same-named inherited Form member, so a call through
        // the interface acts exactly like a direct call on the form.
        get { return base.FormBorderStyle; }
        set { base.FormBorderStyle = value; }
    }

    void IForm.Close()
    {
        base.Close();
    }

    bool IForm.KeyPreview
    {
        get { return base.KeyPreview; }
        set { base.KeyPreview = value; }
    }

    FormWindowState IForm.WindowState
    {
        get { return base.WindowState; }
        set { base.WindowState = value; }
    }

    event FormClosedEventHandler IForm.FormClosed
    {
        add { base.FormClosed += value; }
        remove { base.FormClosed -= value; }
    }

    event EventHandler IForm.Load
    {
        add { base.Load += value; }
        remove { base.Load -= value; }
    }

    event EventHandler IForm.Deactivate
    {
        add { base.Deactivate += value; }
        remove { base.Deactivate -= value; }
    }

    /* IControl */

    int IControl.Left
    {
        // The IControl members forward to the inherited Control members in the same way. Name is
        // exposed through the interface with a getter only.
        get { return base.Left; }
        set { base.Left = value; }
    }

    string IControl.Name
    {
        get { return base.Name; }
    }

    int IControl.Top
    {
        get { return base.Top; }
        set { base.Top = value; }
    }

    int IControl.Width
    {
        get { return base.Width; }
        set { base.Width = value; }
    }

    /// <summary>
    /// If width and height are omitted, both default to 0, and base.SetBounds applies all four
    /// values, so the form is sized 0 by 0.
    /// </summary>
    void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
    {
        base.SetBounds(x, y, width, height);
    }

    bool IControl.Visible
    {
        get { return base.Visible; }
        set { base.Visible = value; }
    }

    int IControl.TabIndex
    {
        get { return base.TabIndex; }
        set { base.TabIndex = value; }
    }

    bool IControl.TabStop
    {
        get { return base.TabStop; }
        set { base.TabStop = value; }
    }

    Control IControl.Parent
    {
        get { return base.Parent; }
        set { base.Parent = value; }
    }

    Form IControl.FindForm()
    {
        return base.FindForm();
    }

    void IControl.BringToFront()
    {
        base.BringToFront();
    }

    void IControl.SendToBack()
    {
        base.SendToBack();
    }

    event EventHandler IControl.Click
    {
        add { base.Click += value; }
        remove { base.Click -= value; }
    }

    event EventHandler IControl.DoubleClick
    {
        add { base.DoubleClick += value; }
        remove { base.DoubleClick -= value; }
    }

    event EventHandler IControl.Enter
    {
        add { base.Enter += value; }
        remove { base.Enter -= value; }
    }

    event EventHandler IControl.Leave
    {
        add { base.Leave += value; }
        remove { base.Leave -= value; }
    }

    event EventHandler IControl.LostFocus
    {
        add { base.LostFocus += value; }
        remove { base.LostFocus -= value; }
    }

    event KeyEventHandler IControl.KeyDown
    {
        add { base.KeyDown += value; }
        remove { base.KeyDown -= value; }
    }

    event KeyPressEventHandler IControl.KeyPress
    {
        add { base.KeyPress += value; }
        remove { base.KeyPress -= value; }
    }

    event KeyEventHandler IControl.KeyUp
    {
        add { base.KeyUp += value; }
        remove { base.KeyUp -= value; }
    }

    event MouseEventHandler IControl.MouseDown
    {
        add { base.MouseDown += value; }
        remove { base.MouseDown -= value; }
    }

    event MouseEventHandler IControl.MouseMove
    {
        add { base.MouseMove += value; }
        remove { base.MouseMove -= value; }
    }

    event MouseEventHandler IControl.MouseUp
    {
        add { base.MouseUp += value; }
        remove { base.MouseUp -= value; }
    }

    event EventHandler IControl.Resize
    {
        add { base.Resize += value; }
        remove { base.Resize -= value; }
    }

    void IControl.Select()
    {
        base.Select();
    }
}
