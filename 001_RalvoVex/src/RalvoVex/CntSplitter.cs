/*
 * Extends a DevExpress split container so both panes are CntSplitterPane objects and pane sizing,
 * locking and resize notification follow project rules. When GalmeTix.Current is null, both
 * classes treat themselves as being in design mode and skip pane event wiring and locking. Lock
 * flags live on the panes. Setting one calls the splitter's ApplyLocking, which waits for EndInit
 * and then sets FixedPanel and IsSplitterFixed. Pane Width and Height setters become
 * SplitterPosition values on the parent, and the requested position is kept and reapplied when the
 * control becomes visible.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalvoVex{
[Designer(typeof(A.ParentDesigner))]
public class CntSplitter : SplitContainerControl, ICntSplitter, IControl, IControlResizable
{
			
			/// <summary>
			/// Shadows the inherited Control.Resize and is raised only from OnPaneResize, while the
			/// explicit IControl.Resize below still forwards to the base event.
			/// </summary>
			public event ICntSplitter.SplitterResizeEventHandler Resize;

			private bool pLocked;
			
			protected IConexion pCn;
			/// <summary>
			/// Set by EndInit; until then ApplyLocking ignores lock changes, so flags assigned
			/// during initialization take effect together at EndInit.
			/// </summary>
			protected bool initialized;
			protected bool pDesignMode;
			/// <summary>
			/// Last value given to the SplitterPosition setter, which ApplyLocking and
			/// OnScaleControl also write; it starts at 0, so if the setter was never called,
			/// becoming visible sends position 0 to the base.
			/// </summary>
			protected int pSplitterPosition;
			
			private string pTag;
			
			private int pResizeV;
			private int pResizeH;
			private bool pResizeEnabled;
			private bool pResizeRestanteV;
			private bool pResizeRestanteH;
			private bool pResized;
			
			public CntSplitter() {
				var l = GalmeTix.Current;
				if(l != null)
				{
					pCn  = l.GetService<IConexion>();
					Panel1.Resize += OnPaneResize;
					Panel2.Resize += OnPaneResize;
					Panel1.ControlAdded += OnPaneControlAdded;
					Panel2.ControlAdded += OnPaneControlAdded;
				}
				this.VisibleChanged += OnVisibleChanged;
				ShowSplitGlyph = DefaultBoolean.True;
				this.FixedPanel = SplitFixedPanel.None;
				pDesignMode = l == null;
			}

			/// <summary>
			/// On becoming visible, reapplies the stored position if the base value no longer
			/// matches it.
			/// </summary>
			private void OnVisibleChanged(object sender, EventArgs e){
				if (Visible){
					if (base.SplitterPosition != pSplitterPosition){
						base.SplitterPosition = pSplitterPosition;
					}
				}
			}

			[DefaultValue(DefaultBoolean.True)]
			public override DefaultBoolean ShowSplitGlyph
			{
				get {return base.ShowSplitGlyph;}
				set { base.ShowSplitGlyph = value;}
			}


			/// <summary>
			/// The flag must be set before ApplyLocking, which returns early without it.
			/// </summary>
			public override void EndInit()
			{
				initialized = true;
				base.EndInit();
				ApplyLocking();
			}

			/// <summary>
			/// Only one mode applies: a Panel1 lock wins over a Panel2 lock, and Locked counts only
			/// when neither pane is locked; IsSplitterFixed is cleared before FixedPanel changes
			/// and set again afterwards.
			/// </summary>
			internal void ApplyLocking()
			{
				if (initialized) {
					if (pDesignMode)return;
					if (Panel1Locked) {
						base.IsSplitterFixed = false;
						this.FixedPanel = SplitFixedPanel.Panel1;
						base.IsSplitterFixed = true;
					} else if (Panel2Locked) {
						SuspendLayout();
						BeginUpdate();
						// Panel2's extent is read before fixing it and written back as the
						// position, which with Panel2 fixed is Panel2's size; a Panel2 150 wide in
						// a 500-wide horizontal splitter gives position 150.
						int fixedSize = this.Horizontal ? Panel2.Width : Panel2.Height;
						base.IsSplitterFixed = false;
						this.FixedPanel = SplitFixedPanel.Panel2;
						base.IsSplitterFixed = true;
						SplitterPosition = fixedSize;
						EndUpdate();
						ResumeLayout(false);
					} else {
						// With neither pane locked, the splitter is fixed exactly when Locked is
						// true.
						base.IsSplitterFixed = Locked;
						this.FixedPanel = SplitFixedPanel.None;
					}
				}
			}

			/// <summary>
			/// Scales by the horizontal factor whatever the orientation and writes through the
			/// setter so the stored field follows; 200 at factor 1.25 becomes 250, and
			/// Convert.ToInt32 rounds halves to even.
			/// </summary>
			protected override void OnScaleControl()
			{
				base.OnScaleControl();
				float factorx = ScaleHelper.ScaleFactorHorz;
				SplitterPosition = Convert.ToInt32( this.SplitterPosition*factorx);
			}

			/// <summary>
			/// The setter records the requested value before passing it to the base; this is what
			/// OnVisibleChanged restores.
			/// </summary>
			public override int SplitterPosition {
				get {
					return base.SplitterPosition;
				}
				set {
					pSplitterPosition = value;
					base.SplitterPosition = pSplitterPosition;
				}
			}

			protected override SplitGroupPanel CreatePanel() {
				return new CntSplitterPane(this);
			}
			
			/// <summary>
			/// Only IControlResizable controls are docked to fill the pane; others keep their own
			/// Dock.
			/// </summary>
			private void OnPaneControlAdded(object sender, ControlEventArgs e) {
				if (e.Control is IControlResizable) {
					e.Control.Dock = DockStyle.Fill;
				}
			}
			
			/// <summary>
			/// Fires Resize only once the handle exists and the resized pane is not empty. The
			/// ancestor walk keeps overwriting parentSplitter, so the outermost CntSplitter whose
			/// Name prefixes this Name wins: "ab.c" inside "ab" inside "a" reports the panes of
			/// "a". An ancestor with an empty Name always matches.
			/// </summary>
			private void OnPaneResize(object sender, EventArgs e) {
				if (this.IsHandleCreated) {
					if((sender as CntSplitterPane).Size.IsEmpty)return;
					
					CntSplitter parentSplitter = this;
					System.Windows.Forms.Control parent = this.Parent;
					while (parent != null) {
						if (parent is CntSplitter && this.Name.Length >= parent.Name.Length && this.Name.Substring(0, parent.Name.Length) == parent.Name) {
							parentSplitter = (CntSplitter)parent;
						}
						
						parent = parent.Parent;
					}
					SplitterResizeEventArgs d = new SplitterResizeEventArgs(parentSplitter.Panes);
					if ((Resize != null))
					{
						Resize(this, d);
					}
					
				}
			}
			
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
			public CntSplitterPane Panel1 {
				get {
					return base.Panel1 as CntSplitterPane;
				}
			}
			
	
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
			public CntSplitterPane Panel2 {
				get {
					return base.Panel2 as CntSplitterPane;
				}
			}

			/// <summary>
			/// Builds a new collection on each read, keyed by pane Name, taking only panes whose
			/// PaneIndex was set above -1 and whose parent's Name equals this Name or starts with
			/// this Name plus Cadena.Punto().
			/// </summary>
			public ICntSplitterPanes Panes{
				get{
					CntSplitterPanes s = new CntSplitterPanes(this);
					foreach(var c in this.GetControlsOfType<CntSplitterPane>()){
						if(c.PaneIndex>-1){
							if(c.Parent.Name.Equals(this.Name)||c.Parent.Name.StartsWith(this.Name+Cadena.Punto())){
								s.Add(c,c.Name);
							}
						}
					}
					return s;
				}
			}
			
            string IControl.Tag
            {
                get{ return pTag;}
                set{ pTag=value;}
            }
			
			public string Panel1Name
			{
				get{ return Panel1.Name;}
				set{ Panel1.Name = value;}
			}
			
			public string Panel2Name
			{
				get{ return Panel2.Name;}
				set{ Panel2.Name = value;}
			}
			
			public int Panel1Index
			{
				get{ return Panel1.PaneIndex;}
				set{ Panel1.PaneIndex = value;}
			}
			
			public int Panel2Index
			{
				get{ return Panel2.PaneIndex;}
				set{ Panel2.PaneIndex = value;}
			}
			
			[DefaultValue(false)]
			public bool Panel1Locked
			{
				// Reads LockWidth in horizontal layout and LockHeight otherwise, so changing
				// Horizontal later switches which flag is read.
				get{ if(!Horizontal)return Panel1.LockHeight;else return Panel1.LockWidth;}
				set{ if(Horizontal)Panel1.LockWidth = value; else Panel1.LockHeight = value;}
			}
			
			[DefaultValue(false)]
			public bool Panel2Locked
			{
				get{ if(!Horizontal)return Panel2.LockHeight;else return Panel2.LockWidth;}
				set{ if(Horizontal)Panel2.LockWidth = value; else Panel2.LockHeight = value;}
			}
			
			public bool Locked {
				get{return pLocked;}
				// Writes IsSplitterFixed at once, even before EndInit; a later ApplyLocking with a
				// locked pane overrides it.
				set{ pLocked = value; base.IsSplitterFixed = value;}
			}
			
			[DefaultValue(0)]
			public int ResizeV
			{
				get{ return pResizeV;}
				set{ pResizeV = value;}
			}
			
			[DefaultValue(0)]
			public int ResizeH
			{
				get{ return pResizeH;}
				set{ pResizeH = value;}
			}
			
			[DefaultValue(false)]
			public bool ResizeEnabled
			{
				get{ return pResizeEnabled;}
				set{ pResizeEnabled = value;}
			}
			
			[DefaultValue(false)]
			public bool ResizeRestanteV
			{
				get{ return pResizeRestanteV;}
				set{ pResizeRestanteV = value;}
			}
			
			[DefaultValue(false)]
			public bool ResizeRestanteH
			{
				get{ return pResizeRestanteH;}
				set{ pResizeRestanteH = value;}
			}
			
			[DefaultValue(false)]
			public bool Resized
			{
				get{ return pResized;}
				set{ pResized = value;}
			}
			
			//IControl Implementation
			int IControl.Left
			{
				get{return base.Left;}
				set{base.Left = value;}
			}
			
			string IControl.Name
			{
				get{ return base.Name;}
			}
			
			int IControl.Top
			{
				get{ return base.Top;}
				set{ base.Top = value;}
			}
			
			int IControl.Width
			{
				get{ return base.Width;}
				set{ base.Width = value;}
			}
			
			int IControl.Height
			{
				get{ return base.Height;}
				set{ base.Height = value;}
			}
			
			void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
			{
				base.SetBounds(x,y,width,height);
			}
			
			bool IControl.Enabled
			{
				get{ return base.Enabled;}
				set{ base.Enabled = value;}
			}
			
			bool IControl.Visible
			{
				get{ return base.Visible;}
				set{ base.Visible = value;}
			}

			int IControl.TabIndex
			{
				get{return base.TabIndex;}
				set{base.TabIndex = value;}
			}
			
			bool IControl.TabStop
			{
				get{ return base.TabStop;}
				set{ base.TabStop = value;}
			}
			
			Control IControl.Parent
			{
				get{ return base.Parent;}
				set{ base.Parent = value;}
			}
			
			System.Windows.Forms.Form IControl.FindForm()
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
			
			event EventHandler IControl.Click { add{base.Click += value;} remove{base.Click -= value;} }
			event EventHandler IControl.DoubleClick { add{base.DoubleClick += value;} remove{base.DoubleClick -= value;} }
			event EventHandler IControl.Enter { add{base.Enter += value;} remove{base.Enter -= value;} }
			event EventHandler IControl.Leave { add{base.Leave += value;} remove{base.Leave -= value;} }
			event EventHandler IControl.LostFocus { add{base.LostFocus += value;} remove{base.LostFocus -= value;} }
			event MouseEventHandler IControl.MouseDown { add{base.MouseDown += value;} remove{base.MouseDown -= value;} }
			event MouseEventHandler IControl.MouseMove { add{base.MouseMove += value;} remove{base.MouseMove -= value;} }
			event MouseEventHandler IControl.MouseUp { add{base.MouseUp += value;} remove{base.MouseUp -= value;} }
			event EventHandler IControl.Resize { add{base.Resize += value;} remove{base.Resize -= value;} }
			void IControl.Select()
			{
				base.Select();
			}
			//IControl ends

	
			
}
	
/// <summary>
/// Pane for both sides of CntSplitter; along the split axis its Width and Height setters move the
/// parent's splitter instead of sizing the pane, and its lock setters call back into the parent.
/// </summary>
[ToolboxItem(false)]
[Designer(typeof(A.CntSplitterPaneDesigner))]
public class CntSplitterPane : SplitGroupPanel, ICntSplitterPane
{
			protected bool pLockWidth;
			protected bool pLockHeight;
			protected int pMinWidth;
			protected int pMinHeight;
			protected bool pDesignMode;
			
			/// <summary>
			/// Stays -1 until assigned, and CntSplitter.Panes skips such panes.
			/// </summary>
			int pPaneIndex;
			
			internal CntSplitterPane(SplitContainerControl c): base(c){
				PaneIndex = -1;
				GalmeTix l = GalmeTix.Current;
				pDesignMode = l == null;
			}
			
			public bool LockWidth {
				get{ return pLockWidth;}
				// Outside design mode, calls the parent's ApplyLocking, which does nothing before
				// EndInit.
				set{ pLockWidth = value; if(!pDesignMode)((CntSplitter)base.Parent).ApplyLocking();}
			}
			
			public bool LockHeight {
				get {return pLockHeight; }
				set {pLockHeight = value; if(!pDesignMode)((CntSplitter)base.Parent).ApplyLocking();}
			}
			
			/// <summary>
			/// Ignored when LockHeight is set; otherwise clamps to MinHeight and MaxHeight, where 0
			/// means no limit. In vertical layout the value becomes the position, measured as
			/// Panel2's size when Panel2 is fixed: in a 400-high container, setting Panel2 to 100
			/// with no fixed panel gives position 300.
			/// </summary>
			public new int Height {
				get {return base.Height; }
				set {
					if (LockHeight)return;
					
					if (MinHeight > 0 && value < MinHeight) {
						value = MinHeight;
					}
					
					if (MaxHeight > 0 && value > MaxHeight) {
						value = MaxHeight;
					}
					
					if(pDesignMode)
						return;
					
					SplitContainerControl c = base.Parent as SplitContainerControl;
					if (c.Horizontal == false) {
						if (this == c.Panel1) {
							if (c.FixedPanel == SplitFixedPanel.Panel2) {
								c.SplitterPosition = c.Height - value;
							} else {
								c.SplitterPosition = value;
							}
						} else {
							if (c.FixedPanel == SplitFixedPanel.Panel2) {
								c.SplitterPosition = value;
							} else {
								c.SplitterPosition = c.Height - value;
								
							}
						}
					} else {
						base.Height = value;
					}
					this.Refresh();
				}
			}
			
			/// <summary>
			/// Same conversion along the width axis, but design mode returns before clamping;
			/// Panel1 set to 120 in a 500-wide container with Panel2 fixed gives position 380.
			/// </summary>
			public new int Width {
				get { return base.Width;}
				set {
					if (LockWidth)return;
					
					if(pDesignMode) return;
					
					if (MinWidth > 0 && value < MinWidth) {
						value = MinWidth;
					}
					
					if (MaxWidth > 0 && value > MaxWidth) {
						value = MaxWidth;
					}
					
					SplitContainerControl c = base.Parent as SplitContainerControl;
					if (c.Horizontal) {
						if (this == c.Panel1) {
							if (c.FixedPanel == SplitFixedPanel.Panel2) {
								c.SplitterPosition = c.Width - value;
							} else {
								c.SplitterPosition = value;
							}
						} else {
							if (c.FixedPanel == SplitFixedPanel.Panel2) {
								c.SplitterPosition = value;
							} else {
								c.SplitterPosition = c.Width - value;
							}
						}
					} else {
						base.Width = value;
					}
					
					this.Refresh();
				}
			}
			
			public int MaxHeight {
				get { return base.MaximumSize.Height;}
				set { base.MaximumSize = new System.Drawing.Size(base.MaximumSize.Width, value);}
			}
			
			public int MaxWidth {
				get { return base.MaximumSize.Width;}
				set { base.MaximumSize = new System.Drawing.Size(value, base.MaximumSize.Height);}
			}
			
			public int MinHeight {
				get {return pMinHeight;}
				// Raising the minimum resizes at once through the Height setter, which a lock or
				// design mode can still block.
				set {pMinHeight = value; if (this.Height < pMinHeight) { this.Height = value;}}
			}
			
			public int MinWidth {
				get {return pMinWidth;}
				set {pMinWidth = value; if (this.Width < pMinWidth) { this.Width = value;}}
			}
	
			public IControl Control
			{
				// A first child that does not implement IControl throws InvalidCastException.
				get{if(this.Controls.Count>0)return (IControl)this.Controls[0];return null;}
				set{
					if(this.Controls.Count>0){
						// Each child moved to the form leaves this collection, so the loop ends;
						// with no form, the Parent becomes null.
						System.Windows.Forms.Form f = this.FindForm();
						while(this.Controls.Count>0){
							this.Controls[0].Parent = f;
						}
					}
					// A top-level Form cannot be added as a child control, so it is made
					// non-top-level first.
					if(value is Form){
						(value as Form).TopLevel = false;
					}
					if(value!=null){
						this.Controls.Add((Control)value);
					}
				}
			}
			
			public string ControlName
			{
				get
				{
					if(this.Controls.Count>0){
						return this.Controls[0].Name;
					}
					return Cadena.Vacia();
				}
			}
			
			public int PaneIndex
			{
				get{ return pPaneIndex;}
				set{ pPaneIndex = value;}
			}
			
			Control.ControlCollection ICntSplitterPane.Controls
			{
				get{ return base.Controls;}
			}
			
			int ICntSplitterPane.Left
			{
				get{ return base.Left;}
				set{ base.Left = value;}
			}
			
			string ICntSplitterPane.Name
			{
				get{ return base.Name;}
				set{ base.Name = value;}
			}
			
}

}
namespace A
{
	
	/// <summary>
	/// Adds nothing to ParentControlDesigner; the Designer attribute on CntSplitterPane uses it so
	/// panes can hold dropped controls at design time.
	/// </summary>
	internal class CntSplitterPaneDesigner : System.Windows.Forms.Design.ParentControlDesigner
	{
		public CntSplitterPaneDesigner() : base(){
		}
	}
}
