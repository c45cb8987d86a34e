/*
 * Wraps a WPF line shape inside a DevExpress Windows Forms user control and exposes the shape's
 * end points, stroke thickness and fill colour as plain integer and GDI colour properties. Every
 * coordinate and thickness read goes through the line object itself, so the control keeps no copy
 * of them. The rest of the class implements the ICntLinea and IControl interfaces explicitly,
 * passing each member straight to the matching member of the base control.
 */
using DraviVex;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

#nullable disable
namespace RalvoVex
{
  public class CntLinea : XtraUserControl, ICntLinea, IControl
  {
    /// <summary>
    /// Only stored and returned by DrawMode; nothing else in this class reads it.
    /// </summary>
    private int drawMode;
    private IContainer components;
    /// <summary>
    /// Holds every geometry and colour value behind the public properties below.
    /// </summary>
    private System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();


    public CntLinea()
    {
      // Runs first so that the components container and DPI scaling exist before the line is
      // configured.
      this.InitializeComponent();
      this.line.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      this.line.VerticalAlignment = System.Windows.VerticalAlignment.Center;
      // Default thickness, so BorderWidth reads 2 until a caller sets it.
      this.line.StrokeThickness = 2.0;
      this.line.Visibility = Visibility.Visible;
      // Keeps the control out of keyboard tab navigation by default.
      this.TabStop = false;
    }


    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color BorderColor
    {
      get
      {
        // With no brush assigned yet, the colour reads as Color.Empty instead of black.
        if (this.line.Fill == null)
          return Color.Empty;
        System.Windows.Media.Color color = (this.line.Fill as System.Windows.Media.SolidColorBrush).Color;
        // Copies the four WPF byte channels one by one into a GDI colour, so alpha is kept.
        return Color.FromArgb((int) color.A, (int) color.R, (int) color.G, (int) color.B);
      }
      set
      {
        // Each set replaces the line's Fill with a new solid brush built from the same ARGB bytes.
        this.line.Fill = (System.Windows.Media.Brush) new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(value.A, value.R, value.G, value.B));
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int BorderWidth
    {
      // Convert.ToInt32 rounds half to even, so a thickness of 2.5 reads as 2 and 3.5 reads as 4.
      get => Convert.ToInt32(this.line.StrokeThickness);
      set => this.line.StrokeThickness = (double) Convert.ToInt32(value);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int DrawMode
    {
      get => this.drawMode;
      set => this.drawMode = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int X1
    {
      // The same rounding applies to all four coordinate getters; the setters take whole numbers,
      // so values set here read back unchanged.
      get => Convert.ToInt32(this.line.X1);
      set => this.line.X1 = (double) Convert.ToInt32(value);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int X2
    {
      get => Convert.ToInt32(this.line.X2);
      set => this.line.X2 = (double) Convert.ToInt32(value);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Y1
    {
      get => Convert.ToInt32(this.line.Y1);
      set => this.line.Y1 = (double) Convert.ToInt32(value);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Y2
    {
      get => Convert.ToInt32(this.line.Y2);
      set => this.line.Y2 = (double) Convert.ToInt32(value);
    }

    /// <summary>
    /// Treats the integer as the Windows Forms BorderStyle enum: 0 is None, 1 FixedSingle, 2
    /// Fixed3D.
    /// </summary>
    int ICntLinea.BorderStyle
    {
      get => (int) base.BorderStyle;
      set => base.BorderStyle = (System.Windows.Forms.BorderStyle) value;
    }

    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new string Tag
    {
      get => (string) base.Tag;
      set => base.Tag = (object) value;
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container only during an explicit Dispose call, not from the
      // finaliser path.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Dpi;
    }

    /// <summary>
    /// Both this and IControl.Visible map to the one Visible property of the control.
    /// </summary>
    bool ICntLinea.Visible
    {
      get => this.Visible;
      set => this.Visible = value;
    }

    int IControl.Left
    {
      get => this.Left;
      set => this.Left = value;
    }

    string IControl.Name => this.Name;

    int IControl.Top
    {
      get => this.Top;
      set => this.Top = value;
    }

    int IControl.Width
    {
      get => this.Width;
      set => this.Width = value;
    }

    int IControl.Height
    {
      get => this.Height;
      set => this.Height = value;
    }

    /// <summary>
    /// The interface defaults apply only when called through IControl, so a call giving just x and
    /// y resizes the control to zero width and height.
    /// </summary>
    void IControl.SetBounds(int x, int y, int width = 0, int height = 0) => this.SetBounds(x, y, width, height);

    bool IControl.Enabled
    {
      get => this.Enabled;
      set => this.Enabled = value;
    }

    bool IControl.Visible
    {
      get => this.Visible;
      set => this.Visible = value;
    }

    int IControl.TabIndex
    {
      get => this.TabIndex;
      set => this.TabIndex = value;
    }

    bool IControl.TabStop
    {
      get => this.TabStop;
      set => this.TabStop = value;
    }

    Control IControl.Parent
    {
      get => this.Parent;
      set => this.Parent = value;
    }

    System.Windows.Forms.Form IControl.FindForm() => this.FindForm();

    void IControl.BringToFront() => this.BringToFront();

    void IControl.SendToBack() => this.SendToBack();

    /// <summary>
    /// Handlers attached through the interface go onto the control's own events, so detaching the
    /// same delegate through either route removes it.
    /// </summary>
    event EventHandler IControl.Click
    {
      add => this.Click += value;
      remove => this.Click -= value;
    }

    event EventHandler IControl.DoubleClick
    {
      add => this.DoubleClick += value;
      remove => this.DoubleClick -= value;
    }

    event EventHandler IControl.Enter
    {
      add => this.Enter += value;
      remove => this.Enter -= value;
    }

    event EventHandler IControl.Leave
    {
      add => this.Leave += value;
      remove => this.Leave -= value;
    }

    event EventHandler IControl.LostFocus
    {
      add => this.LostFocus += value;
      remove => this.LostFocus -= value;
    }

    event System.Windows.Forms.KeyEventHandler IControl.KeyDown
    {
      add => this.KeyDown += value;
      remove => this.KeyDown -= value;
    }

    event KeyPressEventHandler IControl.KeyPress
    {
      add => this.KeyPress += value;
      remove => this.KeyPress -= value;
    }

    event System.Windows.Forms.KeyEventHandler IControl.KeyUp
    {
      add => this.KeyUp += value;
      remove => this.KeyUp -= value;
    }

    event MouseEventHandler IControl.MouseDown
    {
      add => this.MouseDown += value;
      remove => this.MouseDown -= value;
    }

    event MouseEventHandler IControl.MouseMove
    {
      add => this.MouseMove += value;
      remove => this.MouseMove -= value;
    }

    event MouseEventHandler IControl.MouseUp
    {
      add => this.MouseUp += value;
      remove => this.MouseUp -= value;
    }

    event EventHandler IControl.Resize
    {
      add => this.Resize += value;
      remove => this.Resize -= value;
    }

    void IControl.Select() => this.Select();
  }
}
