using System;
using System.ComponentModel;
using DraviVex;

namespace RalvoVex;

/// <summary>
/// Timer placed on a form as a control: while Enabled it raises Timer every Interval
/// milliseconds. It starts disabled.
/// </summary>
public class CntTimer : DevExpress.XtraEditors.XtraUserControl, ICntTimer
{
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

    public CntTimer()
    {
        timer.Tick += (sender, e) => Timer?.Invoke(this, e);
    }

    public event EventHandler Timer;

    [DefaultValue(100)]
    public int Interval { get => timer.Interval; set => timer.Interval = value; }

    /// <summary>
    /// Starts or stops the timer; the control itself stays enabled.
    /// </summary>
    public new bool Enabled { get => timer.Enabled; set => timer.Enabled = value; }

    string IControl.Tag { get => (string)Tag; set => Tag = value; }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            timer.Dispose();
        }
        base.Dispose(disposing);
    }
}
