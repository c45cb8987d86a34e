/*
 * Evaluates a space-separated arithmetic expression held in L. For each token that is neither a
 * number nor an operator, it asks the host for a value through the Variable event. Reading Val
 * rebuilds the expression with the resolved values, computes it with DataTable.Compute and records
 * the outcome in Error, so Error is meaningful only after a read of Val. The control also exposes
 * its position, size, focus and input events through DraviVex.IControl by forwarding to the base
 * control. CntAwkVariableEventArgs carries one token to the handler and brings back its value and
 * whether it was accepted.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Design;

namespace RalvoVex
{
    public class CntAwk : DevExpress.XtraEditors.XtraUserControl, ICntAwk, DraviVex.IControl
    {
        #region Constructores
        public CntAwk()
        {            

            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Outcome of the last read of Val. It is reset to aerNone at the start of each read.
        /// </summary>
        private IAwkErrorSettings _Error;
        private string _L;
        private string _Tag;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Expression text. Tokens must be separated by single spaces, so "a+2" reaches the
        /// Variable event as one name.
        /// </summary>
        public string L { get => _L; set => _L = value; 
        }
        /// <summary>
        /// obtiene resultado de evaluar la formulña
        /// </summary>
        public decimal Val
        {
            get
            {                
                _Error = IAwkErrorSettings.aerNone;
                // Inside the form named frmGestorEventosMant, nothing is evaluated and no Variable
                // event is raised. Val returns 1 with no error.
                if (this.FindForm()?.Name == "frmGestorEventosMant") { return 1; }

                string sExpr = L;
                // Splitting on one space means a null L throws here. Consecutive spaces yield
                // empty tokens, and each empty token is sent to the Variable event.
                var dXP = sExpr.Split(' ');
                // Overwritten for every token, so after the loop it reflects only the last token.
                // It is true for a number, an operator or a resolved name, and false for a name
                // left unresolved.
                bool esCalculable = false;

                for (int i = 0; i < dXP.Length; i++)
                {
                    var tk = dXP[i];
                    if (!decimal.TryParse(tk, out decimal n))
                    {
                        if (tk == "+" || tk == "-" || tk=="*" || tk=="/" || tk == "(" || tk == ")") { esCalculable = true; continue; }
                        // Llamo al evento para reconocer las variables que se estánretornado.

                        CntAwkVariableEventArgs e = new CntAwkVariableEventArgs(tk, 0, 0);
                        // The handler receives the token with Value 0 and Accept 0. It must set
                        // Accept to a non-zero value and Value to the number for the token to be
                        // replaced.
                        Variable?.Invoke(this, e);
                        // An unresolved token keeps its text and sets Error to aerBadToken, which
                        // later resolved tokens leave in place.
                        if (e.Accept == 0) { _Error = IAwkErrorSettings.aerBadToken; }
                        else
                        {
                            if (_Error != IAwkErrorSettings.aerBadToken) { _Error = IAwkErrorSettings.aerNone; }
                            // The decimal is written with the current culture, so 3.5 becomes
                            // "3,5" under a comma-decimal culture. Every comma is turned back into
                            // a point before computing.
                            dXP[i] = e.Value.ToString();
                        }
                        esCalculable = decimal.TryParse(dXP[i], out n);
                    }
                    else
                    {
                        esCalculable = true;
                    }
                }

                // Example: with L "a * 2" and a handler answering 4 for a, the tokens become "4 *
                // 2" and Val returns 8.
                string sExpr2 = String.Join(" ", dXP);
                if (esCalculable)
                {
                    try
                    {
                        var dt = new DataTable();
                        // Compute evaluates the text with an empty filter, and whatever numeric
                        // object it returns is converted to decimal.
                        var d = (decimal)Convert.ToDecimal(dt.Compute(sExpr2.Replace(",", "."), ""));
                        return d;
                    }
                    // A failed sum gives 0 with its error, unless an unresolved name already
                    // explains it. An integer division by zero computes as infinity and fails
                    // the conversion as an overflow.
                    catch (DivideByZeroException)
                    { _Error = IAwkErrorSettings.aerDivBy0; return 0; }
                    catch (OverflowException)
                    { _Error = IAwkErrorSettings.aerOverflow; return 0; }
                    catch
                    { if (_Error == IAwkErrorSettings.aerNone) { _Error = IAwkErrorSettings.aerSyntax; } return 0; }
                }
                // Reached when the last token stayed unresolved. The joined text is returned only
                // if it parses as one number; otherwise the result is 0.
                if (decimal.TryParse(sExpr2, out decimal n2))
                {
                    return n2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Indica cual error sucedió
        /// </summary>
        public IAwkErrorSettings Error { get { return _Error; }}
        /// <summary>
        /// Kept in its own string field, apart from the base control's Tag object, so setting it
        /// through the interface leaves Control.Tag unchanged.
        /// </summary>
        string DraviVex.IControl.Tag { get { return _Tag; } set => _Tag = value; }
        #region Eventos
        public event ICntAwk.CntAwkVariableEventHandler Variable;
        #endregion

        /// <summary>
        /// Releases the container created in InitializeComponent before the base control disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        /// <summary>
        /// These explicit members forward each DraviVex.IControl property, method and event
        /// straight to the base control, so callers holding the interface act on the real control.
        /// </summary>
        int DraviVex.IControl.Left { get => base.Left; set => base.Left = value; }
        string DraviVex.IControl.Name { get => base.Name; }
        int DraviVex.IControl.Top { get => base.Top; set => base.Top = value; }
        int DraviVex.IControl.Width { get => base.Width; set => base.Width = value; }
        int DraviVex.IControl.Height { get => base.Height; set => base.Height = value; }
        /// <summary>
        /// Width and height default to 0, so omitting them sets the control's size to 0 by 0.
        /// </summary>
        void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0) { base.SetBounds(x, y, width, height); }
        bool DraviVex.IControl.Enabled { get => base.Enabled; set => base.Enabled = value; }
        bool DraviVex.IControl.Visible { get => base.Visible; set => base.Visible = value; }
        int DraviVex.IControl.TabIndex { get => base.TabIndex; set => base.TabIndex = value; }
        bool DraviVex.IControl.TabStop { get => base.TabStop; set => base.TabStop = value; }
        System.Windows.Forms.Control DraviVex.IControl.Parent { get => base.Parent; set => base.Parent = value; }
        System.Windows.Forms.Form DraviVex.IControl.FindForm() { return base.FindForm(); }
        void DraviVex.IControl.BringToFront() { base.BringToFront(); }
        void DraviVex.IControl.SendToBack() { base.SendToBack(); }
        event EventHandler DraviVex.IControl.Click { add => base.Click += value; remove => base.Click -= value; }
        event EventHandler DraviVex.IControl.DoubleClick { add => base.DoubleClick += value; remove => base.DoubleClick -= value; }
        event EventHandler DraviVex.IControl.Enter { add => base.Enter += value; remove => base.Enter -= value; }
        event EventHandler DraviVex.IControl.Leave { add => base.Leave += value; remove => base.Leave -= value; }
        event EventHandler DraviVex.IControl.LostFocus { add => base.LostFocus += value; remove => base.LostFocus -= value; }
        event KeyEventHandler DraviVex.IControl.KeyDown { add => base.KeyDown += value; remove => base.KeyDown -= value; }
        event KeyPressEventHandler DraviVex.IControl.KeyPress { add => base.KeyPress += value; remove => base.KeyPress -= value; }
        event KeyEventHandler DraviVex.IControl.KeyUp { add => base.KeyUp += value; remove => base.KeyUp -= value; }
        event MouseEventHandler DraviVex.IControl.MouseDown { add => base.MouseDown += value; remove => base.MouseDown -= value; }
        event MouseEventHandler DraviVex.IControl.MouseMove { add => base.MouseMove += value; remove => base.MouseMove -= value; }
        event MouseEventHandler DraviVex.IControl.MouseUp { add => base.MouseUp += value; remove => base.MouseUp -= value; }
        event EventHandler DraviVex.IControl.Resize { add => base.Resize += value; remove => base.Resize -= value; }
        void DraviVex.IControl.Select() { base.Select(); }
    }
    /// <summary>
    /// Argumentos del evento Variables
    /// </summary>
    public class CntAwkVariableEventArgs : EventArgs
    {
        private string _Variable;

        private decimal _Value;

        private int _Accept;
        /// <summary>
        /// Internal, so only this assembly builds these. Val creates one for each unresolved token,
        /// with Value 0 and Accept 0.
        /// </summary>
        internal CntAwkVariableEventArgs(string Variable, decimal Value, int Accept)
        {
            this.Variable = Variable;
            this.Value = Value;
            this.Accept = Accept;
        }
        /// <summary>
        /// nombre de la variable a obtener su valor
        /// </summary>
        public string Variable
        {
            get { return _Variable; }
            set { _Variable = value; }
        }
        /// <summary>
        /// Nuevo valor que devuelve el control de usuario para foirmual en Nombre Variable
        /// </summary>
        public decimal Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        /// <summary>
        /// Selección del usuario:
        /// </summary>
        public int Accept
        {
            // Zero means the handler did not recognise the variable. Any other value makes Val put
            // Value in place of the token.
            get { return _Accept; }
            set { _Accept = value; }
        }
    }
}
